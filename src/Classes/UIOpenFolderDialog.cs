/*
 * Shows a borderless modal form that asks for a folder, using a combo box filled from the install
 * directories returned by RegistrySteamGOG and from a history file under Program.System.
 * ShowDialog runs ReadRegistry, then ReadHistory, shows the form, then runs WriteHistory, and
 * returns ExitCode rather than the base result. Continue checks the typed text, stores a full path
 * ending in a backslash, adds it to the items and closes with OK. Any other close asks for
 * confirmation and sets Abort on Yes. LastPath marks the entry that the history file records as
 * the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace UnionOfflineInstaller.Classes
{
    public class UIOpenFolderDialog : UIShadowForm
    {
        /// <summary>
        /// Set by Continue to OK, or by Dialog_FormClosing to Abort; ShowDialog returns this value.
        /// </summary>
        public DialogResult ExitCode;
        /// <summary>
        /// Subfolder name appended to a browsed folder and to a default path from the registry;
        /// when empty, nothing is appended.
        /// </summary>
        public string directoryAfterSelect = "";
        /// <summary>
        /// Set by Continue just before Close, so Dialog_FormClosing closes without asking.
        /// </summary>
        private bool CloseForm;
        /// <summary>
        /// Full path from DirectoryInfo.FullName, with a trailing backslash added if it lacks one.
        /// </summary>
        public string FullPath;
        /// <summary>
        /// WriteHistory writes an empty line before the item equal to this, and ReadHistory turns
        /// that line back into the selection.
        /// </summary>
        public string LastPath = "";
        public Color buttonSelectedColor = Color.FromArgb(60, 60, 64);
        public Color buttonNormalColor = Color.FromArgb(40, 40, 43);
        public Color defaultForeColor = Color.WhiteSmoke;

        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox18;
        private PictureBox pictureBox17;
        private PictureBox pictureBox2;
        private ComboBox Path;
        private Label Reason;
        private Label label2;
        private Label label1;
        
        #region Дизайн
        
        /// <summary>
        /// Localized captions are set after InitializeComponent so they replace the designer texts.
        /// </summary>
        public UIOpenFolderDialog()
        {
            this.InitializeComponent();
            this.label1.Text = UILocalization.FindLocalValue("cancle");
            this.label2.Text = UILocalization.FindLocalValue("continue");
            this.Text = UILocalization.FindLocalValue("UIWindowTitle");
        }

        /// <summary>
        /// Same as the default constructor, but the given reason replaces the designer's prompt
        /// text.
        /// </summary>
        public UIOpenFolderDialog(string reason)
        {
            this.InitializeComponent();
            this.Reason.Text = reason;
            this.label1.Text = UILocalization.FindLocalValue("cancle");
            this.label2.Text = UILocalization.FindLocalValue("continue");
            this.Text = UILocalization.FindLocalValue("UIWindowTitle");
        }

        /// <summary>
        /// Releases the control's mouse capture, then sends the form WM_NCLBUTTONDOWN (161) with
        /// HTCAPTION (2), so Windows drags the borderless window as if by its title bar.
        /// </summary>
        private void MoveForm(Control caller)
        {
            caller.Capture = false;
            Message message = Message.Create(this.Handle, 161, new IntPtr(2), IntPtr.Zero);
            this.WndProc(ref message);
        }

        /// <summary>
        /// Wired to the form, both panels, the icon and the Reason label, so pressing on any of
        /// them drags the window.
        /// </summary>
        private void topBar_MouseDown(object sender, MouseEventArgs e) 
        {
            if(sender is Control)
            {
                Control control = (Control)sender;
                this.MoveForm(control);
            }
        }
        #endregion Дизайн
        #region История

        /// <summary>
        /// Reads one path per line. An "S:" line sets the text directly, an empty line makes the
        /// next existing folder the selection, and other existing folders are added once; folders
        /// that no longer exist are dropped. Example: "C:\A", "", "C:\B" adds both and selects
        /// C:\B, which also becomes LastPath.
        /// </summary>
        private void ReadHistory()
        {
            FileInfo historyFile = Installer.CreateFileInfo(Program.System + "history_d.cs");
            if (!historyFile.Exists)
                return;
            StreamReader sr = historyFile.OpenText();
            string[] array = sr.ReadToEnd().Replace("\r", "").Split('\n');
            bool selectNext = false;
            // The text here is the default chosen by ReadRegistry; it is kept so the check below
            // can tell whether the history replaced it.
            string registryPath = this.Path.Text;
            for (int i = 0; i < array.Length; i++)
            {
                string line = array[i];
                if (line.Length > 0)
                {
                    if (line.StartsWith("S:"))
                    {
                        line = line.Remove(0, 2);
                        this.Path.Text = line;
                        // An empty or vanished "S:" path clears the text rather than leaving a
                        // dead entry selected.
                        if (this.Path.Text.Length == 0 || !Installer.CreateDirectoryInfo(this.Path.Text).Exists)
                        {
                            this.Path.Text = "";
                        }
                        this.LastPath = this.Path.Text;
                    }
                    else if (Installer.CreateDirectoryInfo(line).Exists)
                    {
                        if (this.Path.Items.IndexOf(line) == -1)
                        {
                            this.Path.Items.Add(line);
                        }
                        if (selectNext)
                        {
                            this.LastPath = line;
                            this.Path.Text = line;
                            selectNext = false;
                        }
                    }
                }
                else
                {
                    // If the folder after a blank line no longer exists, the flag carries over to
                    // the next existing folder.
                    selectNext = true;
                }
            }
            sr.Close();
            // directoryAfterSelect is appended once, and only to a registry folder: a selection from
            // the history went through Continue and already holds it. It ends with a separator,
            // unlike the same step in Browse_Click.
            if (this.Path.Text.Length > 0 && this.Path.Text == registryPath && this.directoryAfterSelect.Length > 0)
            {
                this.Path.Text += (this.directoryAfterSelect + "\\");
            }
        }

        /// <summary>
        /// Overwrites the file with every combo item in list order, which is alphabetical because
        /// Path.Sorted is true. The only marker written is the empty line before the LastPath item;
        /// no "S:" line is produced.
        /// </summary>
        private void WriteHistory()
        {
            StreamWriter sw = new StreamWriter(Program.System + "history_d.cs");
            foreach (string item in this.Path.Items)
            {
                if (this.LastPath == item)
                {
                    sw.WriteLine();
                }
                sw.WriteLine(item);
            }
            sw.Close();
        }

        /// <summary>
        /// Ignores folders that do not exist. Removes one earlier entry whose FullName matches
        /// case-insensitively, then adds the new FullName. The break is needed because removing an
        /// item while the foreach is still enumerating would throw.
        /// </summary>
        private void AppendHistory(string value)
        {
            DirectoryInfo directoryInfo = Installer.CreateDirectoryInfo(value);
            if (!directoryInfo.Exists)
                return;
            foreach (string item in this.Path.Items)
            {
                DirectoryInfo itemInfo = Installer.CreateDirectoryInfo(item);
                if (directoryInfo.FullName.ToUpper() == itemInfo.FullName.ToUpper())
                {
                    this.Path.Items.Remove(item);
                    break;
                }
            }
            this.Path.Items.Add(directoryInfo.FullName);
        }
        
        /// <summary>
        /// Adds each existing install directory to the items; the first one becomes the text only
        /// if the box is still empty.
        /// </summary>
        public void ReadRegistry()
        {
            List<string> InstallationDirectories = RegistrySteamGOG.GetInstallationDirectories();
            foreach (string dir in InstallationDirectories)
            {
                if(Installer.CreateDirectoryInfo(dir).Exists)
                {
                    if (this.Path.Text.Length == 0)
                        this.Path.Text = dir;
                    this.AppendHistory(dir);
                }
            }
        }
        #endregion История

        /// <summary>
        /// The order is required: ReadHistory compares against the text ReadRegistry left, and
        /// WriteHistory runs after closing so the entry added by Continue is saved. Because this
        /// method hides Form.ShowDialog with new, a call through a Form reference bypasses all of
        /// it.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window window)
        {
            this.ReadRegistry();
            this.ReadHistory();
            base.ShowDialog(window);
            this.WriteHistory();
            return this.ExitCode;
        }

        /// <summary>
        /// Besides the invalid path characters, a NotSupportedException, ArgumentException or
        /// PathTooLongException while building the DirectoryInfo also counts as invalid.
        /// </summary>
        private bool IsFolderNameValid(string fileName)
        {
            if (fileName == null || fileName.IndexOfAny(System.IO.Path.GetInvalidPathChars()) != -1)
            {
                return false;
            }
            // Only building the DirectoryInfo is tested, not whether the folder exists, so a path
            // to a folder not yet created passes.
            try
            {
                Installer.CreateDirectoryInfo(fileName);
                return true;
            }
            catch (Exception e) when (e is NotSupportedException || e is ArgumentException || e is PathTooLongException)
            {
                return false;
            }
        }

        /// <summary>
        /// Example: "D:\Games" becomes FullPath "D:\Games\". AppendHistory skips folders that do
        /// not exist, so such a path is returned but not saved to history.
        /// </summary>
        private void Continue()
        {
            if (this.Path.Text.Length == 0)
            {
                MessageBox.Show(UILocalization.FindLocalValue("expectedPath"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!this.IsFolderNameValid(this.Path.Text))
            {
                MessageBox.Show(UILocalization.FindLocalValue("incorrectlyPath"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DirectoryInfo directory = Installer.CreateDirectoryInfo(this.Path.Text);
            this.FullPath = directory.FullName;
            if (this.FullPath.Last() != '\\')
            {
                this.FullPath += "\\";
            }
            this.AppendHistory(this.FullPath);
            this.ExitCode = DialogResult.OK;
            // Must be set before Close, or Dialog_FormClosing would ask for confirmation.
            this.CloseForm = true;
            Close();
        }
        
        #region Пиздец дизайн
        /// <summary>
        /// Lights the control by scaling its parent's color: ×1.5 in the dark theme, ×0.9 in the
        /// light theme. Example: panel2 (40,40,43) gives (60,60,64); the light panel1 (230,230,230)
        /// gives (207,207,207).
        /// </summary>
        private void Button_MouseEnter(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            float r = control.Parent.BackColor.R;
            float g = control.Parent.BackColor.G;
            float b = control.Parent.BackColor.B;
            float multiplier = Program.LightTheme ? .9f : 1.5F; 
            Color color = Color.FromArgb((int)(r * multiplier), (int)(g * multiplier), (int)(b * multiplier));
            control.BackColor = color;
        }

        /// <summary>
        /// Restores the parent's color, so every control using this handler is assumed to share its
        /// parent's normal color.
        /// </summary>
        private void Button_MouseLeave(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            control.BackColor = control.Parent.BackColor;
        }
        
        private void Hide_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        
        private void Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Adds a backslash, then directoryAfterSelect with no trailing separator: "D:\Games" with
        /// "X" becomes "D:\Games\X".
        /// </summary>
        private void Browse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fileDialog = new FolderBrowserDialog();
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                this.Path.Text = fileDialog.SelectedPath;
                if (!this.Path.Text.EndsWith("\\"))
                    Path.Text += "\\";
                if (directoryAfterSelect.Length > 0)
                    Path.Text += directoryAfterSelect;
            }
        }

        /// <summary>
        /// LastPath takes the raw text even if Continue rejects it; the history marker is written
        /// only where an item equals this text exactly.
        /// </summary>
        private void Continue_Click(object sender, EventArgs e)
        {
            this.LastPath = this.Path.Text;
            this.Continue();
        }
        
        /// <summary>
        /// Closes from the Cancel label, the close icon or the system reach here; Yes sets Abort
        /// and lets the close proceed, No cancels it.
        /// </summary>
        private void Dialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.CloseForm)
            {
                return;
            }
            if (MessageBox.Show(UILocalization.FindLocalValue("installCancleQuestion"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.ExitCode = DialogResult.Abort;
                return;
            }
            e.Cancel = true;
        }
        private void Path_TextUpdate(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Called from Load, so light-theme colors override the dark defaults set in
        /// InitializeComponent.
        /// </summary>
        public void CheckStyle()
        {
            if (Program.LightTheme)
                SetWhiteStyle();
        }
        
        public void SetBlackStyle()
        {
            
        }
        
        /// <summary>
        /// Recolors the panels and labels. Because the hover handlers derive colors from the
        /// parent, button highlights follow these panel colors.
        /// </summary>
        public void SetWhiteStyle()
        {
            this.panel1.BackColor = Color.FromArgb(230,230,230);
            this.panel2.BackColor = Color.WhiteSmoke;
            
            this.Reason.ForeColor = Color.DimGray;

            this.buttonSelectedColor = Color.LightGray;
            this.buttonNormalColor = this.panel1.BackColor;
            this.defaultForeColor = Color.DimGray;
			
            this.label1.ForeColor = this.defaultForeColor;
            this.label2.ForeColor = this.defaultForeColor;
        }
        #endregion
        
        private void UIOpenFolderDialog_Load(object sender, EventArgs e)
        {
            this.CheckStyle();
        }

        /// <summary>
        /// Enter in the combo box acts like clicking the continue label.
        /// </summary>
        private void Path_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                this.LastPath = this.Path.Text;
                Continue();
            }
        }

        /// <summary>
        /// Redraws the combo box when the pointer enters or leaves.
        /// </summary>
        private void Path_MouseEnter(object sender, EventArgs e)
        {
            Path.Refresh();
        }

        private void Path_MouseLeave(object sender, EventArgs e)
        {
            Path.Refresh();
        }

        /// <summary>
        /// Disposes the designer component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Handler wiring: label2 goes to Continue_Click, label1 and pictureBox17
        /// to Close_Click, pictureBox2 to Browse_Click, pictureBox18 to Hide_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UIOpenFolderDialog));
            this.panel1 = new Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.pictureBox2 = new PictureBox();
            this.Path = new ComboBox();
            this.Reason = new Label();
            this.panel2 = new Panel();
            this.pictureBox18 = new PictureBox();
            this.pictureBox17 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox18)).BeginInit();
            ((ISupportInitialize)(this.pictureBox17)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.FromArgb(35, 35, 38);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.Path);
            this.panel1.Controls.Add(this.Reason);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(451, 207);
            this.panel1.TabIndex = 1;
            this.panel1.MouseDown += new MouseEventHandler(this.topBar_MouseDown);
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label2.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label2.ForeColor = Color.WhiteSmoke;
            this.label2.ImageAlign = ContentAlignment.MiddleLeft;
            this.label2.Location = new Point(331, 167);
            this.label2.Name = "label2";
            this.label2.Size = new Size(113, 32);
            this.label2.TabIndex = 44;
            this.label2.Text = "Ok";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.label2.Click += new EventHandler(this.Continue_Click);
            this.label2.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.label2.MouseLeave += new EventHandler(this.Button_MouseLeave);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = Color.WhiteSmoke;
            this.label1.ImageAlign = ContentAlignment.MiddleLeft;
            this.label1.Location = new Point(212, 167);
            this.label1.Name = "label1";
            this.label1.Size = new Size(113, 32);
            this.label1.TabIndex = 43;
            this.label1.Text = "Cancel";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Click += new EventHandler(this.Close_Click);
            this.label1.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.label1.MouseLeave += new EventHandler(this.Button_MouseLeave);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox2.Image = Properties.Resources.Folder;
            this.pictureBox2.Location = new Point(408, 91);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(30, 30);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new EventHandler(this.Browse_Click);
            this.pictureBox2.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.pictureBox2.MouseLeave += new EventHandler(this.Button_MouseLeave);
            // 
            // Path
            // 
            this.Path.BackColor = Color.White;
            this.Path.FlatStyle = FlatStyle.Flat;
            this.Path.Font = new Font("Century Gothic", 9.75F);
            this.Path.ForeColor = Color.Black;
            this.Path.FormattingEnabled = true;
            this.Path.Location = new Point(11, 94);
            this.Path.Name = "Path";
            this.Path.Size = new Size(385, 25);
            this.Path.Sorted = true;
            this.Path.TabIndex = 42;
            this.Path.TextUpdate += new EventHandler(this.Path_TextUpdate);
            this.Path.KeyDown += new KeyEventHandler(this.Path_KeyDown);
            this.Path.MouseEnter += new EventHandler(this.Path_MouseEnter);
            this.Path.MouseLeave += new EventHandler(this.Path_MouseLeave);
            // 
            // Reason
            // 
            this.Reason.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Reason.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Reason.ForeColor = Color.WhiteSmoke;
            this.Reason.ImageAlign = ContentAlignment.MiddleLeft;
            this.Reason.Location = new Point(11, 32);
            this.Reason.Name = "Reason";
            this.Reason.Size = new Size(437, 59);
            this.Reason.TabIndex = 10;
            this.Reason.Text = "Укажите путь к установленной Gothic.";
            this.Reason.TextAlign = ContentAlignment.MiddleLeft;
            this.Reason.MouseDown += new MouseEventHandler(this.topBar_MouseDown);
            // 
            // panel2
            // 
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel2.BackColor = Color.FromArgb(40, 40, 43);
            this.panel2.Controls.Add(this.pictureBox18);
            this.panel2.Controls.Add(this.pictureBox17);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(451, 28);
            this.panel2.TabIndex = 2;
            this.panel2.MouseDown += new MouseEventHandler(this.topBar_MouseDown);
            // 
            // pictureBox18
            // 
            this.pictureBox18.BackgroundImageLayout = ImageLayout.None;
            this.pictureBox18.Image = Properties.Resources.Hide_B;
            this.pictureBox18.Location = new Point(400, 0);
            this.pictureBox18.Name = "pictureBox18";
            this.pictureBox18.Size = new Size(25, 30);
            this.pictureBox18.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox18.TabIndex = 11;
            this.pictureBox18.TabStop = false;
            this.pictureBox18.Click += new EventHandler(this.Hide_Click);
            this.pictureBox18.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.pictureBox18.MouseLeave += new EventHandler(this.Button_MouseLeave);
            // 
            // pictureBox17
            // 
            this.pictureBox17.BackgroundImageLayout = ImageLayout.None;
            this.pictureBox17.Image = Properties.Resources.Close2_B;
            this.pictureBox17.Location = new Point(425, 0);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new Size(25, 30);
            this.pictureBox17.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox17.TabIndex = 10;
            this.pictureBox17.TabStop = false;
            this.pictureBox17.Click += new EventHandler(this.Close_Click);
            this.pictureBox17.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.pictureBox17.MouseLeave += new EventHandler(this.Button_MouseLeave);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = ImageLayout.None;
            this.pictureBox1.Image = Properties.Resources.Cloud;
            this.pictureBox1.Location = new Point(8, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(22, 13);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new MouseEventHandler(this.topBar_MouseDown);
            // 
            // UIOpenFolderDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(453, 209);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UIOpenFolderDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new FormClosingEventHandler(this.Dialog_FormClosing);
            this.Load += new EventHandler(this.UIOpenFolderDialog_Load);
            this.MouseDown += new MouseEventHandler(this.topBar_MouseDown);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox18)).EndInit();
            ((ISupportInitialize)(this.pictureBox17)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace UnionOfflineInstaller.Classes
{
    /// <summary>
    /// Language choice on a first start. The culture guess in CurrentLanguage is preselected, and
    /// only the continue button changes it.
    /// </summary>
    public class UILanguageSelector : UIShadowForm
    {
        private Panel panel1;
        private ListBox Languages;
        private Label label1;

        public UILanguageSelector()
        {
            this.InitializeComponent();
            // The codes that UILocalization.GetCurrentCodePage knows.
            this.Languages.Items.AddRange(new object[] { "RUS", "ENG", "GER", "POL" });
            this.Languages.SelectedItem = UILocalization.CurrentLanguage;
            this.label1.Text = UILocalization.FindLocalValue("continue");
            this.Text = UILocalization.FindLocalValue("UIWindowTitle");
        }

        private void Continue_Click(object sender, EventArgs e)
        {
            UILocalization.CurrentLanguage = (string)this.Languages.SelectedItem;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.Languages = new ListBox();
            this.label1 = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(35, 35, 38);
            this.panel1.Controls.Add(this.Languages);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(200, 140);
            // 
            // Languages
            // 
            this.Languages.BackColor = Color.FromArgb(40, 40, 43);
            this.Languages.BorderStyle = BorderStyle.None;
            this.Languages.Font = new Font("Century Gothic", 9.75F);
            this.Languages.ForeColor = Color.WhiteSmoke;
            this.Languages.Location = new Point(11, 11);
            this.Languages.Name = "Languages";
            this.Languages.Size = new Size(178, 80);
            // 
            // label1
            // 
            this.label1.BackColor = Color.FromArgb(40, 40, 43);
            this.label1.Font = new Font("Century Gothic", 9.75F);
            this.label1.ForeColor = Color.WhiteSmoke;
            this.label1.Location = new Point(76, 100);
            this.label1.Name = "label1";
            this.label1.Size = new Size(113, 32);
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Click += new EventHandler(this.Continue_Click);
            // 
            // UILanguageSelector
            // 
            this.ClientSize = new Size(202, 142);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "UILanguageSelector";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UnionOfflineInstaller.Classes;
using Xunit;

namespace UnionOfflineInstaller.Tests
{
    public class UIOpenFolderDialogTests
    {
        public UIOpenFolderDialogTests()
        {
            Program.System = TestFolder.Create();
            Program.LightTheme = false;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Shows the dialog as Main does; once it is shown, the action runs and Continue is
        /// clicked with the given path, which must be valid so that no box stays open.
        /// </summary>
        private static UIOpenFolderDialog Run(string path, Action<UIOpenFolderDialog> shown = null, string directoryAfterSelect = "")
        {
            UIOpenFolderDialog dialog = new UIOpenFolderDialog("reason");
            dialog.directoryAfterSelect = directoryAfterSelect;
            dialog.Shown += (sender, e) =>
            {
                shown?.Invoke(dialog);
                Find<ComboBox>(dialog, "Path").Text = path;
                typeof(UIOpenFolderDialog).GetMethod("Continue_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
            };
            Assert.Equal(DialogResult.OK, dialog.ShowDialog(null));
            return dialog;
        }

        [Fact]
        public void ContinueSavesTheFolderThatTheNextDialogShows()
        {
            // The game's subfolder, chosen by Continue, gets no second one on the next start.
            string game = Directory.CreateDirectory(TestFolder.Create() + "System").FullName + "/";

            UIOpenFolderDialog dialog = Run(game);

            // Continue adds a Windows separator, which MONO_IOMAP maps.
            Assert.Equal(game + "\\", dialog.FullPath);
            Assert.Equal(Environment.NewLine + game + Environment.NewLine, File.ReadAllText(Program.System + "history_d.cs"));
            string shown = null;
            Run(game, d => shown = Find<ComboBox>(d, "Path").Text, "System");
            Assert.Equal(game, shown);
        }

        [Fact]
        public void ReadHistoryTakesTheSelectionLineAndSkipsMissingFolders()
        {
            string game = TestFolder.Create();
            string other = TestFolder.Create();
            File.WriteAllText(Program.System + "history_d.cs", "S:" + game + "\n" + game + "missing\n" + other + "\n");
            string shown = null;
            object[] items = null;

            Run(game, d => { shown = Find<ComboBox>(d, "Path").Text; items = Find<ComboBox>(d, "Path").Items.Cast<object>().ToArray(); });

            Assert.Equal(game, shown);
            Assert.Equal(new object[] { other }, items);
        }

        [Fact]
        public void AppendHistoryReplacesAFolderOfAnotherCase()
        {
            string parent = TestFolder.Create();
            Directory.CreateDirectory(parent + "game");
            Directory.CreateDirectory(parent + "GAME");
            File.WriteAllText(Program.System + "history_d.cs", parent + "game/\n");

            // Typed without the trailing separator, so the combo box selects no item of its own.
            Run(parent + "GAME");

            Assert.Equal(parent + "GAME/" + Environment.NewLine, File.ReadAllText(Program.System + "history_d.cs"));
        }

        [Fact]
        public void LightThemeSetsTheWhiteStyleOnLoad()
        {
            Program.LightTheme = true;
            Color back = Color.Empty;

            Run(TestFolder.Create(), d => back = Find<Panel>(d, "panel1").BackColor);

            Assert.Equal(Color.FromArgb(230, 230, 230), back);
        }
    }
}

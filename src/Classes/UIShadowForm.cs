using System.Windows.Forms;

namespace UnionOfflineInstaller.Classes
{
    /// <summary>
    /// The base of the borderless dialogs: a form with the system drop shadow.
    /// </summary>
    public class UIShadowForm : Form
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // CS_DROPSHADOW
                cp.ClassStyle |= 0x20000;
                return cp;
            }
        }
    }
}

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenriZo
{
    /// <summary>
    /// The menu column of a main window: a container docked at the left that holds the menu's
    /// controls; MTabContainer takes its colour from the menu's parent when placed in it.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class MainMenu : UserControl
    {
        [DefaultValue(DockStyle.Left)]
        public new DockStyle Dock
        {
            get { return base.Dock; }
            set { base.Dock = value; }
        }

        public MainMenu()
        {
            Dock = DockStyle.Left;
            Width = 420;
            BackColor = Color.Transparent;
        }
    }
}

/*
 * A top-bar container docked to the left; the designer attribute lets controls be placed inside it
 * at design time.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace FenriZo
{
    [Designer(typeof(System.Windows.Forms.Design.ParentControlDesigner))]
    public class TopBarGroupBox : TopBarObject
    {
        public TopBarGroupBox()
            : base()
        {
            Dock = DockStyle.Left;
        }
    }
}

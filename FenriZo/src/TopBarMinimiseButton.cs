/*
 * A window-control button with the minimise image that minimises its parent form when clicked, and
 * does nothing if there is no parent form.
 */
using System;

namespace FenriZo
{
    class TopBarMinimiseButton : TopBarControlButton
    {
        public TopBarMinimiseButton():base()
        {
            Picture = Properties.Resources.Minimise;
            Click += TopBarMinimiseButton_Click;
        }

        void TopBarMinimiseButton_Click(object sender, EventArgs e)
        {
            if (ParentForm != null)
            {
                ParentForm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            }
        }
    }
}

/*
 * A window-control button that toggles its parent form between normal and maximised and swaps its
 * image to match. On load it picks the image from the form's current state, and each click changes
 * the state and the image together.
 */
using System;
using System.Windows.Forms;

namespace FenriZo
{
    class TopBarRestoreButton : TopBarControlButton
    {
        public TopBarRestoreButton()
            : base()
        {
            Picture = Properties.Resources.Maximise;
            Load += TopBarRestoreButton_Load;
            Click += TopBarRestoreButton_Click;
        }

        void TopBarRestoreButton_Load(object sender, EventArgs e)
        {
            if (ParentForm != null)
            {
                if (ParentForm.WindowState == FormWindowState.Normal) //Because the title bar should not be on the form if maximised, we can use maximised as a test.
                {
                    Picture = Properties.Resources.Maximise;
                }
                else
                {
                    Picture = Properties.Resources.Restore;
                }
            }
        }

        void TopBarRestoreButton_Click(object sender, EventArgs e)
        {
            if (ParentForm != null)
            {
                // Any state other than normal, including minimised, is treated as maximised, so
                // the click returns the form to normal.
                if (ParentForm.WindowState == FormWindowState.Normal)
                {
                    ParentForm.WindowState = FormWindowState.Maximized;
                    Picture = Properties.Resources.Restore;
                }
                else
                {
                    ParentForm.WindowState = FormWindowState.Normal;
                    Picture = Properties.Resources.Maximise;
                }
            }
        }
    }
}

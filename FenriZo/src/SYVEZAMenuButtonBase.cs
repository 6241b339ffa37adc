/*
 * Makes a user control treat mouse activity on its child controls as if it happened on the control
 * itself. Each control added directly to it gets move, click, down and up handlers that map the
 * child's coordinates into this control's client space and raise the matching event here. A shared
 * isMouseDown flag pairs one down with one up, and each change repaints.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FenriZo
{
    public class SYVEZAMenuButtonBase : UserControl
    {

        [DefaultValue(true)]
        public bool ChangeOnClick { get; set; }
        /// <summary>
        /// Set by the first down from any source and cleared by the next up, so further presses are
        /// ignored until release.
        /// </summary>
        protected bool isMouseDown = false;
        public SYVEZAMenuButtonBase()
        {
            ChangeOnClick = true;
            // Only direct children are hooked; controls nested deeper get no forwarding.
            this.ControlAdded += SYVEZAMenuButtonBase_ControlAdded;
            this.MouseDown += SYVEZAMenuButtonBase_MouseDown;
            this.MouseUp += SYVEZAMenuButtonBase_MouseUp;
        }

        private void SYVEZAMenuButtonBase_ControlAdded(object sender, ControlEventArgs e)
        {
            Control c = e.Control;
            c.MouseMove += SYVEZAMenuButtonBase_MouseMove;
            c.MouseClick += SYVEZAMenuButtonBase_MouseClick;
            c.MouseDown += SYVEZAMenuButtonBase_MouseDown;
            c.MouseUp += SYVEZAMenuButtonBase_MouseUp;
        }

        private void SYVEZAMenuButtonBase_MouseMove(object sender, MouseEventArgs e)
        {
            // Maps the point through screen coordinates; for a borderless child at (10,5), the
            // point (3,4) becomes (13,9).
            Point point = PointToClient(((Control)sender).PointToScreen(e.Location));
            MouseEventArgs ex = new MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta);
            this.OnMouseMove(ex);
        }

        private void SYVEZAMenuButtonBase_MouseClick(object sender, MouseEventArgs e)
        {
            Point point = PointToClient(((Control)sender).PointToScreen(e.Location));
            MouseEventArgs ex = new MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta);
            this.OnMouseClick(ex);
        }

        private void SYVEZAMenuButtonBase_MouseUp(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                Point point = PointToClient(((Control)sender).PointToScreen(e.Location));
                MouseEventArgs ex = new MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta);
                isMouseDown = false;
                // When the sender is this control, the base class has already raised MouseUp, so
                // raising it again would deliver it twice.
                if (sender != this)
                    OnMouseUp(ex);
                this.Invalidate();
            }
        }

        private void SYVEZAMenuButtonBase_MouseDown(object sender, MouseEventArgs e)
        {
            if (!isMouseDown)
            {
                Point point = PointToClient(((Control)sender).PointToScreen(e.Location));
                MouseEventArgs ex = new MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta);
                isMouseDown = true;
                if (sender != this)
                    this.OnMouseDown(ex);
                this.Invalidate();
            }
        }
    }
}

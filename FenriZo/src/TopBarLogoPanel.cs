/*
 * A picture panel that lets the user drag the parent form and toggle maximise with a double-click.
 * Mouse down records the grab point. While the button is held, mouse move shifts the form by the
 * pointer's offset from that point, and mouse up ends the drag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace FenriZo
{
    class TopBarLogoPanel : TopBarImageObject
    {
        Point StartPoint;
        bool mouseDown = false;
        public bool DoubleClickRestoresForm { get; set; }
        public bool AllowDoubleClickMaximise { get; set; }

        public TopBarLogoPanel()
            : base()
        {
            DoubleClickRestoresForm = true;
            AllowDoubleClickMaximise = true;
            MouseDown += TopBarLogoPanel_MouseDown;
            MouseUp += TopBarLogoPanel_MouseUp;
            MouseMove += TopBarLogoPanel_MouseMove;
            DoubleClick += TopBarLogoPanel_DoubleClick;

        }

        void TopBarLogoPanel_MouseDown(object sender, MouseEventArgs e)
        {
            StartPoint = e.Location;
            mouseDown = true;
        }

        void TopBarLogoPanel_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        void TopBarLogoPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown && ParentForm != null)
            {
                Point pos = e.Location;
                // The form moves by the pointer's offset from the grab point. Because the panel
                // moves with the form, the pointer lands back on the grab point, so each move
                // stays a small offset.
                Point newLoc = new Point(ParentForm.Location.X + pos.X - StartPoint.X, ParentForm.Location.Y + pos.Y - StartPoint.Y);
                ParentForm.Location = newLoc;
            }
        }


        private void TopBarLogoPanel_DoubleClick(object sender, EventArgs e)
        {
            if (ParentForm != null)
            {
                // A normal window is maximised only if that is allowed. Any other state, or a
                // normal window with maximising disabled, returns to normal when
                // DoubleClickRestoresForm is set.
                if (ParentForm.WindowState ==  FormWindowState.Normal && AllowDoubleClickMaximise)
                    ParentForm.WindowState = FormWindowState.Maximized;
                else if (DoubleClickRestoresForm)
                    ParentForm.WindowState = FormWindowState.Normal;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TopBarLogoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "TopBarLogoPanel";
            this.Size = new System.Drawing.Size(52, 669);
            this.ResumeLayout(false);

        }
    }
}

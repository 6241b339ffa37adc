/*
 * Base control for top-bar items that show a single picture centred in their bounds. Setting
 * Picture can fit the width to the image, then recomputes the drawing rectangle and repaints.
 * Resize also recomputes the rectangle, and Paint draws the picture there. Derived buttons read
 * the protected picture and rectangle for their own painting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenriZo
{
     public class TopBarImageObject : TopBarObject
    {

        /// <summary>
        /// Protected so subclasses can draw the same picture in the same place.
        /// </summary>
        protected Image pic;
        protected Rectangle imageArea;

        public Image Picture
        {
            get { return pic; }
            set
            {
                pic = value;
                if (pic != null & this.AutoSize)
                {
                    // With AutoSize on, the width becomes exactly the image width plus horizontal
                    // padding, so the control can shrink as well as grow.
                    this.Width = pic.Width + Padding.Left + Padding.Right;
                }
                setImageLocation();
                Invalidate();
            }
        }

        public TopBarImageObject()
            : base()
        {
            InitializeComponent();
            // A default resource image is assigned so pic is set before the first paint.
            this.Picture = Properties.Resources.None;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TopBarImageObject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "TopBarImageObject";
            this.Size = new System.Drawing.Size(52, 716);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TopBarImageObject_Paint);
            this.Resize += new System.EventHandler(this.TopBarImageObject_Resize);
            this.ResumeLayout(false);
        }

        private void TopBarImageObject_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.DrawImage(pic, imageArea);
        }

        private void TopBarImageObject_Resize(object sender, EventArgs e)
        {
            setImageLocation();
        }

        private void setImageLocation()
        {
            if (Picture != null)
            {
                // Each dimension is the image size, capped at the space left inside Margin; the
                // result is then centred using integer halving.
                if (Picture.Width > Width - Margin.Left - Margin.Right)
                    imageArea.Width = (Width - Margin.Left - Margin.Right);
                else
                    imageArea.Width  = Picture.Width;

                if (Picture.Height > Height - Margin.Top - Margin.Bottom)
                    imageArea.Height = (Height - Margin.Top - Margin.Bottom);
                else
                    imageArea.Height = Picture.Height;

                imageArea.X = Width / 2 - imageArea.Width / 2;
                imageArea.Y = Height / 2 - imageArea.Height / 2;

            }
        }

        //Need to be able to handle these events passed up
        private void pb_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }
        private void pb_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        private void pb_MouseEnter(object sender, EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        private void pb_MouseLeave(object sender, EventArgs e)
        {
         this.OnMouseLeave(e);
        }

        private void pb_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void pb_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }
        private void pb_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }
    }
}

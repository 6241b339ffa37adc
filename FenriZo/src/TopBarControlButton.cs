/*
 * A window-control button that closes its form. It is built on a picture control docked to the
 * right edge. While the pointer is over it, the base border colour switches to the hover setting,
 * and Paint fills a vertical gradient from white to a lightened background before drawing the
 * picture. TopBarCloseButton adds only its image and a click handler that closes the parent form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace FenriZo
{
    class TopBarCloseButton : TopBarControlButton
    {
        public TopBarCloseButton()
            : base()
        {
            Picture = Properties.Resources.Close;
            Click += TopBarCloseButton_Click;
        }

        public void TopBarCloseButton_Click(object sender, EventArgs e)
        {
            ParentForm.Close();
        }
    }

    public class TopBarControlButton : TopBarImageObject
    {
        bool mouseOn = false;
        public TopBarControlButton()
            : base()
        {
            Dock = DockStyle.Right;
            MouseEnter += TopBarControlButton_MouseEnter;
            MouseLeave += TopBarControlButton_MouseLeave;
            Paint += TopBarControlButton_Paint;
        }

        void TopBarControlButton_MouseEnter(object sender, EventArgs e)
        {
            mouseOn = true;
            BorderColour = Properties.Settings.Default.TbBorderHoverColour;
            BackgroundImageLayout = ImageLayout.Tile;
            Refresh();
        }

        void TopBarControlButton_MouseLeave(object sender, EventArgs e)
        {
            mouseOn = false;
            BorderColour = Properties.Settings.Default.TbBorderColour;
            Refresh();
        }


        void TopBarControlButton_Paint(object sender, PaintEventArgs e)
        { 
            Graphics g = e.Graphics;
           
            if (mouseOn)
            {
                Color white = Color.White;
                // A transparent control takes its colour from its parent when it has one. Each
                // channel is then raised by 37 and capped at 255, so (230, 100, 20) becomes (255,
                // 137, 57).
                Color backCol = this.BackColor == Color.Transparent && Parent != null ? Parent.BackColor : this.BackColor;
                int red = backCol.R + 37 > 255 ? 255 : backCol.R + 37;
                int green = backCol.G + 37 > 255 ? 255 : backCol.G + 37;
                int blue = backCol.B + 37 > 255 ? 255 : backCol.B + 37;
                backCol = Color.FromArgb(red, green, blue);
                 g.SmoothingMode = SmoothingMode.None;
                // The fill starts 2 pixels in from the left, reaches the last column, and leaves 3
                // pixels clear above and below.
                Rectangle rect = new Rectangle(new Point(2,3), new Size(Width-3, Height-6));
                LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, Height), white, backCol);
                g.FillRectangle(brush, rect);
                brush.Dispose();

            }
            
            g.DrawImage(pic, imageArea);
        }
    }
}

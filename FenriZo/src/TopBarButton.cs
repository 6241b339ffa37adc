/*
 * A clickable control that shows a centred picture and draws a rounded-corner border while the
 * pointer is over it. Setting Picture widens the control under AutoSize, recomputes the centred
 * drawing rectangle and builds a faded copy of the image. Paint draws that faded copy instead of
 * the original while the control is disabled. Mouse enter and leave toggle the hover flag and
 * repaint at once, and Resize recomputes the image rectangle so the picture stays centred.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;


namespace FenriZo
{
    public class TopBarButton : UserControl
    {

        /// <summary>
        /// Faded copy made by CreateDisabledImage from the enabled image; it is rebuilt each time
        /// Picture is set.
        /// </summary>
        Image disabledImage;
        Image enabledImage;
        Color borderColour;
        /// <summary>
        /// Set on mouse enter and cleared on mouse leave; Paint draws the hover border only while
        /// it is true.
        /// </summary>
        bool mouseOver = false;
        /// <summary>
        /// Inset in pixels of the hover border from the top and bottom edges (V) and from the left
        /// and right edges (H).
        /// </summary>
        int borderMarginV;
        int borderMarginH;

        /// <summary>
        /// Where Paint draws the picture; computed by setImageLocation.
        /// </summary>
        Rectangle imageArea;
        public float CornerRadius { get; set; }
        public Image Picture
        {
            get { return enabledImage; }
            set
            {
                enabledImage = value;
                // With AutoSize on, the control grows to fit the image plus left and right padding
                // but never shrinks: with padding 3, a 40-pixel-wide control becomes 46 for a
                // 40-pixel image, while a 52-pixel width stays unchanged.
                if (enabledImage != null & AutoSize)
                    this.Width = Width < enabledImage.Width + Padding.Left +Padding.Right ? enabledImage.Width + Padding.Left + Padding.Right : Width; 
                // Order matters: the rectangle uses the new Width, and the faded copy must exist
                // before Invalidate repaints a disabled control.
                setImageLocation();
                CreateDisabledImage();
                Invalidate();
            }
        }

        public TopBarButton():base()
        {
            InitializeComponent();
            DoubleBuffered = true;
            borderColour = Properties.Settings.Default.TbButtonBorderColour;
            CornerRadius = 2.0f;
            borderMarginV = 5;
            borderMarginH = 5;
            Paint += TopBarButton_Paint;
            MouseEnter += TopBarButton_MouseEnter;
            MouseLeave += TopBarButton_MouseLeave;
        }

        private void InitializeComponent()
        {
            this.imageArea = new System.Drawing.Rectangle();
            this.SuspendLayout();
            // 
            // TopBarButton
            // 
            this.Name = "TopBarButton";
            this.Resize += new System.EventHandler(this.TopBarButton_Resize);
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(52, 47);
            this.ResumeLayout(false);

        }

        
        void TopBarButton_MouseEnter(object sender, EventArgs e)
        {
            mouseOver = true;
            // Refresh repaints at once, so the border appears or disappears without waiting for
            // the next paint.
            Refresh();
        }

        void TopBarButton_MouseLeave(object sender, EventArgs e)
        {
            mouseOver = false;
            Refresh();
        }

        void TopBarButton_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Image image = Enabled ? enabledImage : disabledImage;
            if (image != null)
                g.DrawImage(image, imageArea);
            if (mouseOver)
            {
                // A radius of zero or less is raised to 1 so the arcs always have a positive size;
                // r is the side of each corner arc's bounding square.
                float radius = CornerRadius <= 0 ? 1.0f : CornerRadius;
                float r = radius * 2;


                GraphicsPath path = new GraphicsPath();
                Pen p1 = new Pen(borderColour, 1);
                RectangleF rect = new RectangleF(borderMarginH, borderMarginV, r, r);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The four quarter-arcs run clockwise from the top-left corner, each in an r-by-r
                // square inset by the margins, and CloseFigure joins them with straight edges.
                // With the defaults (5-pixel margins, radius 2, a 52 by 47 control), the corner
                // squares start at (5,5), (43,5), (43,38) and (5,38).
                path.AddArc(rect, 180, 90);
                rect.Location = new PointF(Width - borderMarginH - r, borderMarginV);
                path.AddArc(rect, 270, 90);
                rect.Location = new PointF(Width - borderMarginH - r, Height - borderMarginV - r);
                path.AddArc(rect, 0, 90);
                rect.Location = new PointF(borderMarginH, Height - borderMarginV - r);
                path.AddArc(rect, 90, 90);

                path.CloseFigure();
                g.DrawPath(p1, path);
            }
        }

        private void pb_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }
        private void pb_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        private void TopBarButton_Resize(object sender, EventArgs e)
        {
            setImageLocation();
        }

        private void setImageLocation()
        {
            if (Picture != null)
            {
                int marginLeft = 3; // required for border display
                int marginTop = 3; // required for border display
                int marginRight = 3; // required for border display
                int marginBottom = 3; // required for border display

                // Each dimension is capped at the space left after the control's Margin and the
                // 3-pixel insets; a smaller image keeps its own size. On a 52 by 47 control with
                // Margin 3 on every side, a 60 by 30 image gets a 40 by 30 area at (6, 8).
                if (Picture.Width > Width - Margin.Left - Margin.Right - marginLeft - marginRight)
                    imageArea.Width = (Width - Margin.Left - Margin.Right - marginLeft - marginRight);
                else
                    imageArea.Width = Picture.Width;

                if (Picture.Height > Height - Margin.Top - Margin.Bottom - marginTop - marginBottom)
                    imageArea.Height = (Height - Margin.Top - Margin.Bottom - marginTop - marginBottom);
                else
                    imageArea.Height = Picture.Height;

                // Integer halving centres the rectangle, and odd sizes round toward the top-left.
                imageArea.X = Width / 2 - imageArea.Width / 2;
                imageArea.Y = Height / 2 - imageArea.Height / 2;

            }
        }

        private void CreateDisabledImage()
        {
            if (enabledImage != null)
            {
                // A blank bitmap of the same size, onto which the image is redrawn through a
                // colour matrix.
                disabledImage = new Bitmap(enabledImage.Width, enabledImage.Height);
                using (Graphics gfx = Graphics.FromImage(disabledImage))
                using (ImageAttributes adjustedImageAttributes = new ImageAttributes())
                {
                    ColorMatrix colourMatrix = new ColorMatrix();
                    // An identity matrix except for Matrix33, which scales alpha to 30%, so each
                    // pixel keeps its colour but becomes mostly transparent.
                    colourMatrix.Matrix33 = 0.3f;
                    adjustedImageAttributes.SetColorMatrix(colourMatrix);
                    Rectangle finalRect = new Rectangle(0, 0, enabledImage.Width, enabledImage.Height);
                    gfx.DrawImage(enabledImage, finalRect, finalRect.X, finalRect.Y, finalRect.Width, finalRect.Height, GraphicsUnit.Pixel, adjustedImageAttributes);
                }
            }
        }
    }
}

/*
 * Draws a control holding four rounded arrow buttons in a cross, with up and down in the middle
 * column and left and right beside them, and reports which button was clicked. Each paint rebuilds
 * the four outlines from the current size and margins. It then fills them with gradients whose
 * direction depends on hover and press state, outlines them, and stretches an arrow image into
 * each. Mouse movement hit-tests the pointer against the outlines from the latest paint, stores
 * the result in _mouseOver, and repaints only when it changes. A click raises ButtonClick with
 * that stored button, wrapped in MArrowButtonClickEventArgs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace FenriZo
{
    public class MArrows : SYVEZAMenuButtonBase
    {
        /// <summary>
        /// Which button the pointer is over; None means no outline contains it.
        /// </summary>
        public enum ButtonSelect
        {
            None,
            Up,
            Down,
            Left,
            Right
        }

        private const int RADIUS = 2;
        /// <summary>
        /// Set by MouseMove; read by paint for hover colouring and by the click handler to choose
        /// what to report.
        /// </summary>
        private ButtonSelect _mouseOver = ButtonSelect.None;
        /// <summary>
        /// Outlines in client coordinates, replaced on every paint by RefreshButtons and used
        /// afterwards for hit-testing.
        /// </summary>
        private GraphicsPath btnUp;
        private GraphicsPath btnDown;
        private GraphicsPath btnLeft;
        private GraphicsPath btnRight;



        private Color _backColour;
        /// <summary>
        /// Hides the inherited Dock so the designer default matches the Top that the constructor
        /// sets.
        /// </summary>
        [DefaultValue(DockStyle.Top)]
        public new DockStyle Dock
        {
            get => base.Dock;
            set => base.Dock = value;
        }
        public Color BorderColor { get; set; }
        public Color HoverColor { get; set; }
        /// <summary>
        /// Hides the inherited BackColor. The given colour is kept only as the gradient start for
        /// buttons that are not hovered, while the control's own background is forced to
        /// Transparent so the parent shows around the cross.
        /// </summary>
        public new Color BackColor
        {
            get => _backColour;
            set
            {
                _backColour = value;
                base.BackColor = Color.Transparent;
            }
        }



        public delegate void ButtonClickedEventHandler(object sender, MArrowButtonClickEventArgs e);

        /// <summary>
        /// Raised for a click over one of the four buttons, never for a click in the gaps between
        /// them.
        /// </summary>
        [Category("Action")]
        public event ButtonClickedEventHandler ButtonClick;

        private System.ComponentModel.IContainer components = null;



        public MArrows()
        {
            InitializeComponent();

            // With double-click recognition off, quick repeated presses are not merged into a
            // double-click.
            SetStyle(ControlStyles.StandardDoubleClick, false);
            DoubleBuffered = true;

            BorderColor = Color.Black;
            // InitializeComponent sets AutoScaleMode to Font; setting it here afterwards turns
            // scaling off, so the layout keeps its pixel sizes.
            AutoScaleMode = AutoScaleMode.None;
            Dock = DockStyle.Top;
        }


        /// <summary>
        /// Builds the outlines inside the margins. x and y are the inner width and height, h is a
        /// third of the width (one column) and w is half the height (one row). Left and right span
        /// y/4 to y/4*3 vertically, while up and down sit in the middle column in the top and
        /// bottom rows. Outer corners get 4x4 arcs. Example with a 318x66 inner area and zero
        /// margins: h=106 and w=33. Left covers x 0..106 and y 16..48 (66/4=16 by integer
        /// division). Up covers x 106..212 and y 0..33, down covers y 33..66, and right covers x
        /// 212..318.
        /// </summary>
        private void RefreshButtons()
        {
            int x = this.Width - Margin.Left - Margin.Right;
            int y = this.Height - Margin.Top - Margin.Bottom;

            int h = x / 3;
            int w = y / 2;

            btnUp = new GraphicsPath();
            btnDown = new GraphicsPath();
            btnLeft = new GraphicsPath();
            btnRight = new GraphicsPath();

            btnLeft.AddArc(Margin.Left, Margin.Top + y / 4, 4, 4, 180, 90);
            btnLeft.AddLine(Margin.Left + 2, Margin.Top + y / 4,
                            Margin.Left + x / 3, Margin.Top + y / 4);
            btnLeft.AddLine(Margin.Left + x / 3, Margin.Top + y / 4,
                            Margin.Left + x / 3, Margin.Top + y / 4 * 3);
            btnLeft.AddLine(Margin.Left + x / 3, Margin.Top + y / 4 * 3,
                            Margin.Left + 2, Margin.Top + y / 4 * 3);
            btnLeft.AddArc(Margin.Left, Margin.Top + y / 4 * 3 - 4, 4, 4, 90, 90);
            btnLeft.AddLine(Margin.Left, Margin.Top + y / 4 * 3 - 2,
                            Margin.Left, Margin.Top + y / 4 + 2);

            btnRight.AddArc(Margin.Left + h * 3 - 4, Margin.Top + y / 4, 4, 4, 270, 90);
            btnRight.AddLine(Margin.Left + h * 3, Margin.Top + y / 4 + 2,
                Margin.Left + h * 3, Margin.Top + y / 4 * 3 - 2);
            btnRight.AddArc(Margin.Left + h * 3 - 4, Margin.Top + y / 4 * 3 - 4, 4, 4, 0, 90);
            btnRight.AddLine(Margin.Left + h * 3 - 2, Margin.Top + y / 4 * 3,
                Margin.Left + h * 2, Margin.Top + y / 4 * 3);
            btnRight.AddLine(Margin.Left + h * 2, Margin.Top + y / 4 * 3,
                Margin.Left + h * 2, Margin.Top + y / 4);
            btnRight.AddLine(Margin.Left + h * 2, Margin.Top + y / 4,
                Margin.Left + h * 3 - 2, Margin.Top + y / 4);

            btnUp.AddArc(Margin.Left + h, Margin.Top, 4, 4, 180, 90);
            btnUp.AddLine(Margin.Left + h + 2, Margin.Top,
                Margin.Left + h * 2 - 2, Margin.Top);
            btnUp.AddArc(Margin.Left + h * 2 - 4, Margin.Top, 4, 4, 270, 90);
            btnUp.AddLine(Margin.Left + h * 2, Margin.Top + 2,
                Margin.Left + h * 2, Margin.Top + w);
            btnUp.AddLine(Margin.Left + h * 2, Margin.Top + w,
                Margin.Left + h, Margin.Top + w);
            btnUp.AddLine(Margin.Left + h, Margin.Top + w,
                Margin.Left + h, Margin.Top + 2);

            btnDown.AddArc(Margin.Left + h, Margin.Top + w * 2 - 4, 4, 4, 90, 90);
            btnDown.AddLine(Margin.Left + h, Margin.Top + w * 2 - 2,
                Margin.Left + h, Margin.Top + w);
            btnDown.AddLine(Margin.Left + h * 2, Margin.Top + w,
                Margin.Left + h, Margin.Top + w);
            btnDown.AddLine(Margin.Left + h * 2, Margin.Top + w,
                Margin.Left + h * 2, Margin.Top + w * 2 - 2);
            btnDown.AddArc(Margin.Left + h * 2 - 4, Margin.Top + w * 2 - 4, 4, 4, 0, 90);
            btnDown.AddLine(Margin.Left + h * 2 - 2, Margin.Top + w * 2,
                Margin.Left + h + 2, Margin.Top + w * 2);
        }



        private void MArrows_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen borderPen = new Pen(BorderColor, 1);
            SolidBrush sbFont = new SolidBrush(ForeColor);
            LinearGradientBrush shading;
            int gradientHeightExtension = 30; //always go outside the clipping region

            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Rebuilding first means fills, borders, images and later hit-tests all use the
            // current size.
            RefreshButtons();

            Color upColour = _mouseOver == ButtonSelect.Up ? HoverColor : _backColour;

            RectangleF rec = btnUp.GetBounds();
            // The bounds reach 30 pixels past the top edge. At rest the angle is 270, which puts
            // the colour at the bottom and white at the top, so the white end lies outside the
            // fill and the button fades only partway. While pressed the angle becomes 90, and the
            // colour moves to the top instead.
            rec.Y -= gradientHeightExtension;
            rec.Height += gradientHeightExtension;
            float angle = isMouseDown && _mouseOver == ButtonSelect.Up ? 90 : 270;
            shading = new LinearGradientBrush(rec, upColour,
                Color.White, angle);
            g.FillPath(shading, btnUp);

            Color downColour = _mouseOver == ButtonSelect.Down ? HoverColor : _backColour;

            // Mirrored for the bottom edge: the rest angle 90 puts the colour at the top, with
            // white beyond the bottom.
            rec = btnDown.GetBounds();
            rec.Height += gradientHeightExtension;
            angle = isMouseDown && _mouseOver == ButtonSelect.Down ? 270 : 90;
            shading = new LinearGradientBrush(rec, downColour,
                Color.White, angle);
            g.FillPath(shading, btnDown);

            Color leftColour = _mouseOver == ButtonSelect.Left ? HoverColor : _backColour;

            rec = btnLeft.GetBounds();
            // Extended leftward; the rest angle 180 puts the colour on the right, inner side.
            rec.X -= gradientHeightExtension;
            rec.Width += gradientHeightExtension;
            angle = isMouseDown && _mouseOver == ButtonSelect.Left ? 0 : 180;
            shading = new LinearGradientBrush(rec, leftColour,
                Color.White, angle);
            g.FillPath(shading, btnLeft);

            Color rightColour = _mouseOver == ButtonSelect.Right ? HoverColor : _backColour;

            rec = btnRight.GetBounds();
            // Extended rightward; the rest angle 0 puts the colour on the left, inner side.
            rec.Width += gradientHeightExtension;

            angle = isMouseDown && _mouseOver == ButtonSelect.Right ? 180 : 0;
            shading = new LinearGradientBrush(rec, rightColour,
                Color.White, angle);
            g.FillPath(shading, btnRight);

            // Borders are drawn after all fills so no fill covers an outline.
            g.DrawPath(borderPen, btnUp);
            g.DrawPath(borderPen, btnDown);
            g.DrawPath(borderPen, btnLeft);
            g.DrawPath(borderPen, btnRight);

            Image I;

            // A disabled control draws faded arrows. Each image is stretched into its button
            // bounds, shrunk by 5 pixels at top and bottom.
            I = this.Enabled ? Properties.Resources.arrow_n : GetDisabledImage(Properties.Resources.arrow_n);
            rec = btnUp.GetBounds();
            rec.Inflate(0, -5);
            g.DrawImage(I, rec);

            rec = btnDown.GetBounds();
            rec.Inflate(0, -5);
            I = this.Enabled ? Properties.Resources.arrow_s : GetDisabledImage(Properties.Resources.arrow_s);
            g.DrawImage(I, rec);


            rec = btnLeft.GetBounds();
            // Side images are inset 20 pixels on the left and right rather than at top and bottom.
            rec.Inflate(-20, 0);
            I = this.Enabled ? Properties.Resources.arrow_w : GetDisabledImage(Properties.Resources.arrow_w);
            g.DrawImage(I, rec);

            rec = btnRight.GetBounds();
            rec.Inflate(-20, 0);
            I = this.Enabled ? Properties.Resources.arrow_e : GetDisabledImage(Properties.Resources.arrow_e);
            g.DrawImage(I, rec);

        }


        /// <summary>
        /// Hit-tests by clipping a temporary Graphics to each outline in turn: up, down, left, then
        /// right. The first outline that contains the point wins, and None remains if none does. A
        /// repaint is requested only when the result changed, so movement inside one button causes
        /// no redraw.
        /// </summary>
        private void MArrows_MouseMove(object sender, MouseEventArgs e)
        {
            Graphics g = this.CreateGraphics();
            ButtonSelect oldSelect = _mouseOver;
            _mouseOver = ButtonSelect.None;
            g.SetClip(btnUp);
            if (g.IsVisible(e.Location))
                _mouseOver = ButtonSelect.Up;
            else
            {
                g.SetClip(btnDown);
                if (g.IsVisible(e.Location))
                    _mouseOver = ButtonSelect.Down;
                else
                {
                    g.SetClip(btnLeft);
                    if (g.IsVisible(e.Location))
                        _mouseOver = ButtonSelect.Left;
                    else
                    {
                        g.SetClip(btnRight);
                        if (g.IsVisible(e.Location))
                            _mouseOver = ButtonSelect.Right;
                    }
                }
            }
            g.Dispose();
            if (oldSelect != _mouseOver)
                this.Invalidate();
        }

        /// <summary>
        /// Clearing the hover here stops a button staying highlighted after the pointer leaves.
        /// </summary>
        private void MArrows_MouseLeave(object sender, EventArgs e)
        {
            _mouseOver = ButtonSelect.None;
            this.Invalidate();
        }

        /// <summary>
        /// Reports the button found by the last MouseMove instead of testing e.Location again.
        /// Nothing is raised without subscribers or when no button was under the pointer.
        /// </summary>
        private void MArrows_MouseClick(object sender, MouseEventArgs e)
        {
            if (ButtonClick != null && _mouseOver != ButtonSelect.None)
            {
                MArrowButtonClickEventArgs args = new MArrowButtonClickEventArgs(_mouseOver);
                ButtonClick(this, args);
            }
        }

        private void MArrows_ParentChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns a new bitmap of the same size, drawn through a colour matrix that is the
        /// identity except Matrix33. That entry scales alpha to 0.3, so colours stay intact at 30%
        /// opacity. A null image comes back as null.
        /// </summary>
        private Image GetDisabledImage(Image img)
        {
            Image result = img;
            if (img != null)
            {
                result = new Bitmap(img.Width, img.Height);
                using (Graphics gfx = Graphics.FromImage(result))
                {
                    using (ImageAttributes ia = new ImageAttributes())
                    {
                        ColorMatrix cm = new ColorMatrix();
                        cm.Matrix33 = 0.3f;
                        ia.SetColorMatrix(cm);
                        Rectangle area = new Rectangle(0, 0, img.Width, img.Height);
                        gfx.DrawImage(img, area, area.X, area.Y, area.Width, area.Height, GraphicsUnit.Pixel, ia);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Disposes the designer container when disposing explicitly, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Designer setup: sets a 318x66 default size and wires the paint and mouse handlers to
        /// this instance; the constructor later replaces its Font auto-scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MArrows
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MArrows";
            this.Size = new System.Drawing.Size(318, 66);
            this.MouseLeave += new System.EventHandler(this.MArrows_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MArrows_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MArrows_MouseMove);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MArrows_MouseClick);
            this.ResumeLayout(false);
        }
    }


    /// <summary>
    /// Carries which of the four buttons was clicked; the private setter fixes it at construction.
    /// </summary>
    public class MArrowButtonClickEventArgs : System.EventArgs
    {
        public MArrows.ButtonSelect ButtonClicked { get; private set; }

        public MArrowButtonClickEventArgs(MArrows.ButtonSelect pressedBtn)
        {
            ButtonClicked = pressedBtn;
        }
    }
}

/*
 * Draws a horizontal strip of equal-width buttons from the Buttons list and reports which one was
 * clicked. Paint lays out every visible item and stores each rectangle in the item's Area, so hit
 * testing in MouseMove always uses the layout of the most recent paint. MouseMove turns the
 * pointer position into an index into Buttons, held in _mouseOver. Paint uses that index for hover
 * shading, and MouseClick uses it to flip toggle items and raise ButtonClick. MouseLeave clears
 * the index so no button stays highlighted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace FenriZo
{
    public class MMultiButton : SYVEZAMenuButtonBase
    {
        // View https://msdn.microsoft.com/en-us/library/system.drawing.pen(v=vs.110).aspx
        // View http://www.dotnetperls.com/graphicspath


        #region Event Support
        public delegate void ButtonClickedEventHandler(object sender, MMultiButtonClickEventArgs e);

        /// <summary>
        /// Raised from MouseClick for an enabled item under the pointer. The event args carry the
        /// item's index in Buttons, with hidden items counted, and the mouse button that was
        /// pressed.
        /// </summary>
        [Category("Action")]
        public event ButtonClickedEventHandler ButtonClick;
        #endregion
        #region Properties

        /// <summary>
        /// Only forwards to the base Dock. Redeclaring it lets DefaultValue mark Top as the
        /// designer default, which matches what the constructor sets.
        /// </summary>
        [DefaultValue(DockStyle.Top)]
        public new DockStyle Dock
        {
            get { return base.Dock; }
            set
            {
                base.Dock = value;
            }
        }

        /// <summary>
        /// Get-only, so the same list instance lives as long as the control. Content visibility
        /// makes the designer write code that fills this list rather than replacing it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<MMultiButtonItem> Buttons
        {
            get
            {
                return _btns;
            }
        }
        private List<MMultiButtonItem> _btns = new List<MMultiButtonItem>();

        public Color BorderColor { get; set; }

        public Color HoverColor { get; set; }

        /// <summary>
        /// Holds the colour that Paint blends with white for the normal and pressed gradients. The
        /// base BackColor is kept Transparent, so the chosen colour reaches the screen only through
        /// those gradients.
        /// </summary>
        private Color _backColour;
        public new Color BackColor {
            get
            {
                return _backColour;
            }
            set
            {
                _backColour = value;
                // hack - the base gets applied somewhere...
                base.BackColor = Color.Transparent;
            }
        }

        #endregion

        /// <summary>
        /// Index into Buttons of the item under the pointer, or -1 when there is none. It counts
        /// hidden items, so it lines up with IndexOf in Paint and with the index passed to
        /// ButtonClick.
        /// </summary>
        private int _mouseOver = -1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Internal Constructor
        /// </summary>
        /// <remarks>
        /// Note that everything will be determined by the Control Designer...
        /// </remarks>
        public MMultiButton()
        {
            // InitializeComponent sets AutoScaleMode to Font and wires the event handlers. The
            // assignments after it run later, so their scale mode of None overrides it.
            InitializeComponent();

            DoubleBuffered = true;
            BorderColor = Color.Black;
            AutoScaleMode = AutoScaleMode.None;
            Dock = DockStyle.Top;
        }

        /// <summary>
        /// Fills each visible button shape, then draws its icon or text. Outlines are stroked only
        /// after every fill, so a neighbour's fill cannot paint over a shared edge.
        /// </summary>
        private void MMultiButton_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int btnCount = _btns.Count;

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Pen penOutline = new Pen(this.BorderColor, 1);

            // The gradient runs from 20 pixels above the top margin down to the bottom margin, so
            // the top of each button is already partly tinted. With Margin 0 and Height 66 it
            // spans y = -20 to 66. The pressed brush reverses the two colours.
            System.Drawing.Drawing2D.LinearGradientBrush bBack = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, Margin.Top - 20), new Point(0, Height - Margin.Bottom), Color.White, _backColour);
            System.Drawing.Drawing2D.LinearGradientBrush bOver = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, Margin.Top - 20), new Point(0, Height - Margin.Bottom), Color.White, HoverColor);
            System.Drawing.Drawing2D.LinearGradientBrush bDown = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, Margin.Top - 20), new Point(0, Height - Margin.Bottom), _backColour, Color.White);
            SolidBrush tBrush = new SolidBrush(ForeColor);

            SizeF sz;
            float radius = 2;
            float diameter = radius * 2;

            // While isMouseDown is set, the hover gradient is turned 180 degrees.
            if (isMouseDown)
                bOver.RotateTransform(180);

            // there is a bug when hiding the first control, so realign manually
            foreach (Control c in _btns)
            {
                // Removes hidden items from the count, so the width is shared only among the
                // buttons that are drawn.
                if (!c.Visible)
                {
                    btnCount--;
                }
            }

            // With no visible buttons nothing is drawn, which also keeps the division by btnCount
            // below from dividing by zero.
            if ((_btns != null) && (btnCount > 0))
            { 
                int ctr = 0;
                // Integer division: a 416-pixel width with zero margins and three visible buttons
                // gives 138 pixels each, placed at x = 0, 138 and 276. The 2 leftover pixels stay
                // unpainted.
                int barWidth = (Width - Margin.Left - Margin.Right) / btnCount;
                List<System.Drawing.Drawing2D.GraphicsPath> gpaths = new List<System.Drawing.Drawing2D.GraphicsPath>();
              
                foreach (MMultiButtonItem b in _btns)
                {
                    if (b.Visible)
                    {
                        // Area is rewritten on every paint and read by MouseMove for hit testing.
                        // Because ctr counts only visible items, hidden items leave no gap.
                        b.Area = new Rectangle(Margin.Left + (barWidth * ctr), Margin.Top, barWidth, Height - Margin.Top - Margin.Bottom);

                        System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();

                        // The first visible button rounds its left corners. With a single visible
                        // button only this branch runs, so its right corners stay square.
                        if (ctr == 0)
                        {
                            // Each corner arc sits in a diameter-sized square, giving a 2-pixel
                            // radius. Each added segment is joined to the previous point by a
                            // straight line.
                            RectangleF corners = new RectangleF(b.Area.Location, new SizeF(diameter, diameter));
                            p.AddArc(corners, 180, 90);

                            p.AddLine(b.Area.Left + b.Area.Width, b.Area.Top, b.Area.Left + b.Area.Width, b.Area.Top + b.Area.Height);

                            corners = new RectangleF(new PointF(b.Area.Left, (b.Area.Top + b.Area.Height) - diameter), new SizeF(diameter, diameter));
                            p.AddArc(corners, 90, 90);

                            p.AddLine(b.Area.Left, (b.Area.Top + b.Area.Height) - radius, b.Area.Left, b.Area.Top + radius);
                            p.CloseFigure();
                        }
                        else if (ctr == btnCount - 1)
                        {
                            // The last visible button rounds its right corners: a top-right arc
                            // and a bottom-right arc, then straight left and top edges back to the
                            // first arc.
                            RectangleF corners = new RectangleF(new PointF(b.Area.Left + b.Area.Width - diameter, b.Area.Top), new SizeF(diameter, diameter));
                            p.AddArc(corners, 270, 90);

                            corners = new RectangleF(new PointF(b.Area.Left + b.Area.Width - diameter, (b.Area.Top + b.Area.Height) - diameter), new SizeF(diameter, diameter));
                            p.AddArc(corners, 0, 90);

                            p.AddLine(b.Area.Left, b.Area.Top + b.Area.Height, b.Area.Left, b.Area.Top);
                            p.AddLine(b.Area.Left, b.Area.Top, b.Area.Left + b.Area.Width - radius, b.Area.Top);
                        }
                        else
                        {
                            // Inner buttons are plain rectangles, and the point list returns to
                            // its start to close the outline.
                            Point[] ps = { b.Area.Location, new Point(b.Area.Left + b.Area.Width, b.Area.Top), new Point(b.Area.Left + b.Area.Width, b.Area.Top + b.Area.Height), new Point(b.Area.Left, b.Area.Top + b.Area.Height), b.Area.Location };
                            p.AddLines(ps);
                        }
                        // The path is kept for the outline pass that follows all fills. Fill
                        // precedence is a pressed toggle item first, then the hovered item, then
                        // the normal gradient. A disabled item always gets the normal gradient.
                        gpaths.Add(p);
                        // Determine which background colour to use...
                        if ((b.ToggleDown)&&(b.ToggleButton)&&(b.Enabled))
                            g.FillPath(bDown, p);
                        else if ((_mouseOver == _btns.IndexOf(b))&&(b.Enabled))
                            g.FillPath(bOver, p);
                        else
                            g.FillPath(bBack, p);

                        // Draw the Content
                        if (b.Icon != null)
                        {
                            // The icon is centred in Area: for a 138 by 66 area and a 32 by 32
                            // icon it lands at Left + 53, Top + 17. Disabled items draw a faded
                            // copy that is built anew on each paint.
                            if (b.Enabled)
                                g.DrawImage(b.Icon, new Point(b.Area.Left + (b.Area.Width * 1 / 2 - b.Icon.Width * 1 / 2), b.Area.Top + (b.Area.Height / 2 - b.Icon.Height / 2)));
                            else
                                g.DrawImage(GetDisabledImage(b.Icon), new Point(b.Area.Left + (b.Area.Width * 1 / 2 - b.Icon.Width * 1 / 2), b.Area.Top + (b.Area.Height / 2 - b.Icon.Height / 2)));
                        }
                        else
                        {
                            // Text turns grey when either the whole control or the item is
                            // disabled. The brush is shared across items, so its colour is reset
                            // for each one.
                            if ((!Enabled)||(!b.Enabled))
                                tBrush.Color = System.Drawing.SystemColors.GrayText;
                            else
                                tBrush.Color = ForeColor;
                            // Measuring against the area width lets long text wrap, and the
                            // returned size is used to centre the text rectangle inside Area.
                            sz = g.MeasureString(b.Text, Font, b.Area.Width);
                            g.DrawString(b.Text, Font,
                                tBrush, new RectangleF(b.Area.Left + b.Area.Width / 2 - sz.Width / 2, b.Area.Top + b.Area.Height / 2 - sz.Height / 2, sz.Width, sz.Height));
                        }
                        ctr++;
                    }
                }
                foreach (System.Drawing.Drawing2D.GraphicsPath p in gpaths)
                    g.DrawPath(penOutline, p);
            }


        }

        /// <summary>
        /// Finds the first visible item whose last painted Area contains the pointer, and repaints
        /// only when the hovered index changes.
        /// </summary>
        private void MMultiButton_MouseMove(object sender, MouseEventArgs e)
        {
            Point l = e.Location;
            int btnHover = -1;
            bool bFound = false;
            bool bRedraw = false;

            if (sender != this)
            {
                // Events routed from another control carry that control's coordinates, so the
                // point is mapped through screen space into this control's client space.
                l = PointToClient(((Control)sender).PointToScreen(e.Location));
            }

            foreach (MMultiButtonItem c in _btns)
            {
                // The index counts every item in Buttons; hidden items keep a stale Area and are
                // skipped.
                btnHover++;
                if (c.Visible && c.Area.Contains(l))
                {
                    bFound = true;
                    break;
                }
            }

            // When nothing matched, the loop has run to its end and btnHover holds the last index,
            // so it must be reset to -1.
            if (!bFound) btnHover = -1;
            if (_mouseOver != btnHover) bRedraw = true;
            _mouseOver = btnHover;

            if (bRedraw) Invalidate();
        }


        /// <summary>
        /// Clears the hover index so the last hovered button is not left highlighted after the
        /// pointer leaves.
        /// </summary>
        private void MMultiButton_MouseLeave(object sender, EventArgs e)
        {
            _mouseOver = -1;
            Invalidate();
        }

        /// <summary>
        /// Acts on the hover index from the last MouseMove rather than on e.Location. A click that
        /// was not preceded by a move over a button therefore does nothing.
        /// </summary>
        private void MMultiButton_MouseClick(object sender, MouseEventArgs e)
        {
            if ((_mouseOver >= 0) && _btns[_mouseOver].Enabled)
            {
                if (_btns[_mouseOver].ToggleButton)
                {
                    // The toggle state flips before the event is raised, so handlers already see
                    // the new ToggleDown value.
                    _btns[_mouseOver].ToggleDown = !_btns[_mouseOver].ToggleDown;
                }

                if (ButtonClick != null) ButtonClick(this, new MMultiButtonClickEventArgs(_mouseOver, e.Button));
            }

        }

        private void MMultiButton_ParentChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns a new bitmap copy of img drawn with its alpha scaled to 30 percent. A null image
        /// comes back unchanged as null.
        /// </summary>
        private Image GetDisabledImage(Image img)
        {
            Image img2 = img;

            if (img != null)
            {
                img2 = new System.Drawing.Bitmap(img.Width, img.Height);

                using (Graphics gfx = System.Drawing.Graphics.FromImage(img2))
                using (System.Drawing.Imaging.ImageAttributes att = new System.Drawing.Imaging.ImageAttributes())
                {
                    // Scale the alpha channel so the image appears faded
                    System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
                    // The default ColorMatrix is the identity, so only alpha changes: a fully
                    // opaque pixel ends at roughly 0.3 × 255.
                    cm.Matrix33 = (float)0.3;
                    att.SetColorMatrix(cm);
                    Rectangle rec = new Rectangle(0, 0, img.Width, img.Height);
                    gfx.DrawImage(img, rec, rec.X, rec.Y, rec.Width, rec.Height, GraphicsUnit.Pixel, att);
                }
            }
            return img2;
        }

        /// <summary>
        /// Frees the designer components container when it was created, then hands off to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MMultiButton
            // 
            this.Size = new System.Drawing.Size(416, 66);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MMultiButton";
            this.MouseLeave += new EventHandler(MMultiButton_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MMultiButton_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MMultiButton_MouseMove);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MMultiButton_MouseClick);
            this.ParentChanged += new System.EventHandler(this.MMultiButton_ParentChanged);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

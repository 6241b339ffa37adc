/*
 * Draws a control split into left, middle and right regions, with rounded outer corners and text
 * on the two sides, and reports presses and clicks on whichever region is active. SizeChanged
 * computes the three rectangles from the margins and the scaled SideButtonWidth. Paint, the mouse
 * handlers and setControlsActiveState all read those rectangles, so they reflect the last size
 * change. MouseMove keeps a hover region for shading, while MouseClick and MouseDown work out the
 * region again from the event point and raise ButtonClick or ButtonDown. The active flags grey the
 * text, suppress hover shading and events, and enable or disable child controls placed in each
 * region.
 */
using System.ComponentModel;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace FenriZo
{
    /// <summary>
    /// ParentControlDesigner lets controls be dropped onto this one at design time.
    /// setControlsActiveState then enables or disables those children by region.
    /// </summary>
    [Designer(typeof(ParentControlDesigner))]
    public class MPlusMinusButton : SYVEZAMenuButtonBase
    {
        #region Event Support
        /// <summary>
        /// Region reported in the event args. None marks a point outside every active region and is
        /// never sent to handlers.
        /// </summary>
        public enum ClickedButton { Left = 0, Right = 1, Middle = 2, None = 3 }

        public delegate void ButtonClickedEventHandler(object sender, MPlusMinusButtonClickEventArgs e);

        /// <summary>
        /// Raised from MouseClick for a hit on the left, right or middle region while that region
        /// is active.
        /// </summary>
        [Category("Action")]
        public event ButtonClickedEventHandler ButtonClick;

        /// <summary>
        /// Raised from MouseDown under the same rules, so it fires on the press, before
        /// ButtonClick.
        /// </summary>
        [Category("Action")]
        public event ButtonClickedEventHandler ButtonDown;
        #endregion
        #region Properties
        /// <summary>
        /// Unscaled width of each side region in pixels. SizeChanged multiplies it by
        /// AutoScaleFactor.Width, so a new value takes effect only at the next size change.
        /// </summary>
        public int SideButtonWidth { get; set; }
        public Color BorderColor { get; set; }
        public Color HoverColor { get; set; }
        
        private Color _backColour;
        /// <summary>
        /// Stores the colour for the paint gradients only, while the base BackColor stays
        /// Transparent.
        /// </summary>
        public new Color BackColor {
            get {
                return _backColour;              
            }
            set {
                _backColour = value;
                // hack - the base gets applied somewhere...
                base.BackColor = Color.Transparent;
            } 
        }

        public string LeftButtonText { get; set; }

        public string RightButtonText { get; set; }

        /// <summary>
        /// Each setter re-applies Enabled to the child controls and repaints, so a change takes
        /// effect at once.
        /// </summary>
        [DefaultValue(true)]
        public bool MiddleButtonActive { get { return this.middleButtonActive; } set { middleButtonActive = value; setControlsActiveState(); } }

        [DefaultValue(true)]
        public bool SideButtonsActive { get { return this.sideButtonsActive; } set { sideButtonsActive = value; setControlsActiveState(); } }
        /// <summary>
        /// Keeps the inner area fixed when the margins change. With Width 304 and zero margins,
        /// setting 5 on every side gives Width 314, and Height 50 becomes 60.
        /// </summary>
        new public Padding Margin {
            get
            {
                return base.Margin;
            }
            set
            { 
                // These are read before base.Margin is replaced, so they are the inner sizes under
                // the old margins.
                int size_width = Width - Margin.Left - Margin.Right;
                int size_height = Height - Margin.Top - Margin.Bottom;

                base.Margin = value;
                Width = size_width + Margin.Left + Margin.Right;
                Height = size_height + Margin.Top + Margin.Bottom;
                // Copies the margins into the base Padding, so docked child controls keep clear of
                // them. The Padding property declared in this class is a separate value.
                base.Padding = base.Margin;
            }
        }

        /// <summary>
        /// Reports and accepts the size without margins. Setting 300 by 50 with 5-pixel margins
        /// makes the control 310 by 60, while Width and Height stay the full outer size.
        /// </summary>
        new public Size Size {
            get
            {
                return new Size(base.Size.Width - Margin.Left - Margin.Right, base.Size.Height - Margin.Top - Margin.Bottom);
            }
            set
            {
                Width = value.Width + Margin.Left + Margin.Right;
                Height = value.Height + Margin.Top + Margin.Bottom;
            }
        }

        /// <summary>
        /// Hidden from the property grid and separate from base.Padding. SizeChanged writes it with
        /// the margins plus the side width added on the left and right.
        /// </summary>
        [Browsable(false)]
        public new Padding Padding { get; set; }
        #endregion

        /// <summary>
        /// Region rectangles in client coordinates. Only SizeChanged rebuilds them.
        /// </summary>
        private Rectangle _btnLeft;
        private Rectangle _btnRight;
        private Rectangle _btnMiddle;

        /// <summary>
        /// Region under the pointer from the last MouseMove. It is set even for inactive regions,
        /// and Paint decides whether to shade it.
        /// </summary>
        private ClickedButton _mouseOver = ClickedButton.None;
        private bool middleButtonActive = true;
        private bool sideButtonsActive = true;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Panel Constructor
        /// </summary>
        /// <remarks>
        /// Note that everything will be determined by the Control Designer...
        /// </remarks>
        public MPlusMinusButton()
        {
            InitializeComponent();
            // With the standard double-click style turned off, a quick second click is raised as
            // another click, so rapid presses each count.
            SetStyle(ControlStyles.StandardDoubleClick, false);
            DoubleBuffered = true;
            BorderColor = Color.Black;
            SideButtonWidth = 50;
            // Runs setControlsActiveState now. Load runs it again once the child controls and
            // region rectangles exist.
            MiddleButtonActive = true;
        }

        private void MPlusMinusButton_Load(object sender, EventArgs e)
        {
            setControlsActiveState();
        }

        /// <summary>
        /// Builds three paths from the current rectangles, fills each with either the hover or the
        /// normal gradient, outlines them, then draws the side texts. Every pen, brush and path is
        /// disposed at the end.
        /// </summary>
        private void MPlusMinusButton_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Pen penOutline = new Pen(BorderColor, 1);
            // The gradients use the same span as the multi-button control: from 20 pixels above
            // the top margin to the bottom margin, blending white into the chosen colour.
            System.Drawing.Drawing2D.LinearGradientBrush bBack = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, Margin.Top-20), new Point(0, Height - Margin.Bottom), Color.White, _backColour);
            System.Drawing.Drawing2D.LinearGradientBrush bOver = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, Margin.Top-20), new Point(0, Height - Margin.Bottom), Color.White, HoverColor);
            SolidBrush tBrush = new SolidBrush(ForeColor);
            SizeF sz;
            System.Drawing.Drawing2D.GraphicsPath gpLeft = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath gpMiddle = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath gpRight = new System.Drawing.Drawing2D.GraphicsPath();

            // While isMouseDown is set, the hover gradient is turned 180 degrees.
            if (isMouseDown)
                bOver.RotateTransform(180);

            float radius = 2;
            float diameter = radius * 2;
            
            // Using the graphicspath approach allows use of strand paths (rather than rectangle), which gives good rounded corners

            // Left Button Area --> Rectangle with Left|Bottom|Top rounded corners
            RectangleF corners = new RectangleF(_btnLeft.Location, new SizeF(diameter, diameter));
            // Left region: top-left arc, right edge, bottom-left arc, left edge, then the figure
            // is closed. Each arc sits in a 4-pixel square at its corner.
            gpLeft.AddArc(corners, 180, 90);

            gpLeft.AddLine(_btnLeft.Left + _btnLeft.Width, _btnLeft.Top, _btnLeft.Left + _btnLeft.Width, _btnLeft.Top + _btnLeft.Height);

            corners = new RectangleF(new PointF(_btnLeft.Left, (_btnLeft.Top + _btnLeft.Height) - diameter), new SizeF(diameter, diameter));
            gpLeft.AddArc(corners, 90, 90);

            gpLeft.AddLine(_btnLeft.Left, (_btnLeft.Top + _btnLeft.Height) - radius, _btnLeft.Left, _btnLeft.Top + radius);
            gpLeft.CloseFigure();

            // Right Button Area --> Rectangle with Right|Bottom|Top rounded corners
            corners = new RectangleF(new PointF(_btnRight.Left+_btnRight.Width - diameter, _btnRight.Top), new SizeF(diameter, diameter));
            // Right region: top-right arc, bottom-right arc, left edge, top edge. The last line
            // ends at the first arc's start, so the outline has no gap.
            gpRight.AddArc(corners, 270, 90);

            corners = new RectangleF(new PointF(_btnRight.Left + _btnRight.Width - diameter, (_btnRight.Top + _btnRight.Height) - diameter), new SizeF(diameter, diameter));
            gpRight.AddArc(corners, 0, 90);

            gpRight.AddLine(_btnRight.Left, _btnRight.Top + _btnRight.Height , _btnRight.Left, _btnRight.Top);
            gpRight.AddLine(_btnRight.Left, _btnRight.Top, _btnRight.Left + _btnRight.Width - radius, _btnRight.Top);

            // Middle Button Area --> Rectangle
            Point[] p = { _btnMiddle.Location, new Point(_btnMiddle.Left + _btnMiddle.Width, _btnMiddle.Top), new Point(_btnMiddle.Left + _btnMiddle.Width, _btnMiddle.Top + _btnMiddle.Height), new Point(_btnMiddle.Left, _btnMiddle.Top + _btnMiddle.Height), _btnMiddle.Location };
            // The middle region is a plain rectangle, and its point list returns to the start.
            gpMiddle.AddLines(p);

            // Determine which background colour to use...
            if ((_mouseOver == ClickedButton.Left)&&(sideButtonsActive))
                g.FillPath(bOver, gpLeft);
            else
                g.FillPath(bBack, gpLeft);

            // Hover shading needs the pointer over the region and the region to be active. An
            // inactive region always gets the normal gradient.
            if ((_mouseOver == ClickedButton.Right)&&(sideButtonsActive))
                g.FillPath(bOver, gpRight);
            else
                g.FillPath(bBack, gpRight);

            if ((_mouseOver == ClickedButton.Middle)&&(MiddleButtonActive))
                g.FillPath(bOver, gpMiddle);
            else
                g.FillPath(bBack, gpMiddle);

            // Outlines are drawn after all fills, so the edges shared between regions stay
            // visible.
            g.DrawPath(penOutline, gpLeft);
            g.DrawPath(penOutline, gpRight);
            g.DrawPath(penOutline, gpMiddle);

            // Draw the Content
            if ((!Enabled)||(!sideButtonsActive))
                tBrush.Color = System.Drawing.SystemColors.GrayText;
            // Text is grey when the control is disabled or the side regions are inactive;
            // otherwise the brush keeps ForeColor. Only the side regions get text. It is measured
            // against the region width so long text wraps, then centred.
            sz = g.MeasureString(LeftButtonText, Font, _btnLeft.Width);
            g.DrawString(LeftButtonText, Font,
            tBrush, new RectangleF(_btnLeft.Left + _btnLeft.Width / 2 - sz.Width / 2, _btnLeft.Top + _btnLeft.Height / 2 - sz.Height / 2, sz.Width, sz.Height));

            sz = g.MeasureString(RightButtonText, Font, _btnRight.Width);
            g.DrawString(RightButtonText, Font,
            tBrush, new RectangleF(_btnRight.Left + _btnRight.Width / 2 - sz.Width / 2, _btnRight.Top + _btnRight.Height / 2 - sz.Height / 2, sz.Width, sz.Height));

            penOutline.Dispose(); bBack.Dispose(); bOver.Dispose(); tBrush.Dispose();
            gpLeft.Dispose(); gpMiddle.Dispose(); gpRight.Dispose();
        }

        private void MPlusMinusButton_SizeChanged(object sender, EventArgs e)
        {
            // Worked example: Width 304, Height 50, zero margins and a scaled side width of 50
            // give left (0,0,50,50), right (254,0,50,50) and middle (50,0,204,50). Below twice the
            // side width the middle width goes negative and the sides overlap. The hit tests then
            // prefer left, then right.
            int iSideButtonWidth = (int)(AutoScaleFactor.Width * SideButtonWidth);
            _btnLeft = new Rectangle(Margin.Left, Margin.Top, iSideButtonWidth, Height - Margin.Top - Margin.Bottom);
            _btnRight = new Rectangle(Width - Margin.Right - iSideButtonWidth, Margin.Top, iSideButtonWidth, Height - Margin.Top - Margin.Bottom);
            _btnMiddle = new Rectangle(Margin.Left + iSideButtonWidth, Margin.Top, Width - Margin.Left - Margin.Right - iSideButtonWidth * 2, Height - Margin.Top - Margin.Bottom);
            Padding = new Padding(Margin.Left + iSideButtonWidth, Margin.Top, Margin.Right + iSideButtonWidth, Margin.Bottom);
        }

        /// <summary>
        /// Uses e.Location directly and repaints only when the hovered region changes.
        /// </summary>
        private void MPlusMinusButton_MouseMove(object sender, MouseEventArgs e)
        {
            Point location = e.Location;
            ClickedButton p_MouseOver = _mouseOver;

            if (_btnLeft.Contains(location))
                _mouseOver = ClickedButton.Left;
            else if (_btnRight.Contains(location))
                _mouseOver = ClickedButton.Right;
            else if (_btnMiddle.Contains(location))
                _mouseOver = ClickedButton.Middle;
            else
                _mouseOver = ClickedButton.None;

            if (p_MouseOver != _mouseOver) Invalidate();
        }

        /// <summary>
        /// Clears the hover region so nothing stays shaded after the pointer leaves.
        /// </summary>
        private void MPlusMinusButton_MouseLeave(object sender, EventArgs e)
        {
            _mouseOver = ClickedButton.None;
            Invalidate();
        }

        /// <summary>
        /// Does nothing when there are no subscribers. Otherwise it maps the point into client
        /// space and picks the region in left, right, middle order, skipping inactive regions.
        /// </summary>
        private void MPlusMinusButton_MouseClick(object sender, MouseEventArgs e)
        {
         if (ButtonClick != null)
            {
                ClickedButton C;
                Point l = e.Location;

                if (sender != this)
                {
                    l = PointToClient(((Control)sender).PointToScreen(e.Location));
                }

            
                if ((_btnLeft.Contains(l))&&(SideButtonsActive))
                    C = ClickedButton.Left;
                else if ((_btnRight.Contains(l))&&(SideButtonsActive))
                    C = ClickedButton.Right;
                else if ((_btnMiddle.Contains(l))&&(MiddleButtonActive))
                    C = ClickedButton.Middle;
                else
                    C = ClickedButton.None;

                // A click in the margins, on an inactive region or outside every rectangle gives
                // None and raises nothing.
                if (C != ClickedButton.None)
                {
                    ButtonClick(this, new MPlusMinusButtonClickEventArgs(C, e.Button));
                }
            }
        }

        /// <summary>
        /// Mirrors MouseClick but raises ButtonDown on the press.
        /// </summary>
        private void MPlusMinusButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (ButtonDown != null)
            {
                ClickedButton C;
                Point l = e.Location;

                if (sender != this)
                {
                    l = PointToClient(((Control)sender).PointToScreen(e.Location));
                }


                // Inactive areas give None, as in MouseClick.
                if ((_btnLeft.Contains(l))&&(SideButtonsActive))
                    C = ClickedButton.Left;
                else if ((_btnRight.Contains(l))&&(SideButtonsActive))
                    C = ClickedButton.Right;
                else if ((_btnMiddle.Contains(l))&&(MiddleButtonActive))
                    C = ClickedButton.Middle;
                else
                    C = ClickedButton.None;

                if (C != ClickedButton.None)
                {
                    ButtonDown(this, new MPlusMinusButtonClickEventArgs(C, e.Button));
                }
            }
        }

        /// <summary>
        /// Forces Top docking whenever the parent changes, overriding any Dock value set before the
        /// control was added or moved.
        /// </summary>
        private void MPlusMinusButton_ParentChanged(object sender, EventArgs e)
        {
            Dock = DockStyle.Top;
        }

        /// <summary>
        /// Tests only each child's Location, its top-left corner. The middle region is checked
        /// first, and a child whose corner lies in no region keeps its Enabled state.
        /// Rectangle.Contains excludes the right and bottom edges.
        /// </summary>
        private void setControlsActiveState()
        {
            foreach (Control c in Controls)
            {
                if (_btnMiddle.Contains(c.Location))
                    c.Enabled = middleButtonActive;
                else if ((_btnLeft.Contains(c.Location)) || (_btnRight.Contains(c.Location)))
                    c.Enabled = sideButtonsActive;
            }
            Invalidate();
        }

        /// <summary>
        /// Frees the designer components container when present, then hands off to the base class.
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "MPlusMinusButton";
            this.Size = new System.Drawing.Size(304, 50);
            this.MouseLeave += new System.EventHandler(this.MPlusMinusButton_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MPlusMinusButton_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MPlusMinusButton_MouseMove);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MPlusMinusButton_MouseClick);
            this.ParentChanged += new System.EventHandler(this.MPlusMinusButton_ParentChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MPlusMinusButton_MouseDown);
            this.SizeChanged += new System.EventHandler(this.MPlusMinusButton_SizeChanged);
            this.Load += new System.EventHandler(this.MPlusMinusButton_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

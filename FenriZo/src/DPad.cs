/*
 * Draws a round control with an outer jog ring split into left and right halves, a middle ring of
 * four direction sectors with arrow triangles, and a centre button, and turns mouse presses on
 * those regions into events. DPad_SizeChanged builds every region as a GraphicsPath from three
 * nested rectangles. Paint fills those paths, and the mouse handlers hit-test the same ones.
 * MouseDown records the pressed region in downButton and Paint highlights it. MouseUp clears it
 * and raises the jog release events, while MouseClick tests the click location again and raises
 * one click event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FenriZo
{
    [Designer(typeof(System.Windows.Forms.Design.ParentControlDesigner))]
    public partial class DPad : SYVEZAMenuButtonBase
    {
        /// <summary>
        /// Start colour of the jog ring gradient, which fades to white; Paint reads it on every
        /// repaint.
        /// </summary>
        public Color JogDialColour { get; set; }
        public Color DPadColour { get; set; }
        /// <summary>
        /// Start colour of the centre button gradient; the pressed look flips the same gradient
        /// from 90 to 270 degrees.
        /// </summary>
        public Color SetButtonColour { get; set; }

        /// <summary>
        /// Region the current press began on, as found by DPad_MouseDown; None means no press, or a
        /// press outside every region.
        /// </summary>
        enum DownButton
        {
            None,
            JogLeft,
            JogRight,
            DUp,
            DDown,
            DLeft,
            DRight,
            Set,
        }

        /// <summary>
        /// Hit and fill regions. The empty paths made here are disposed and replaced by the
        /// DPad_SizeChanged call in the constructor, and again on each resize.
        /// </summary>
        GraphicsPath jogLeft = new GraphicsPath();
        GraphicsPath jogRight = new GraphicsPath();
        GraphicsPath dUp = new GraphicsPath();
        GraphicsPath dDown = new GraphicsPath();
        GraphicsPath dLeft = new GraphicsPath();
        GraphicsPath dRight = new GraphicsPath();
        GraphicsPath dSet = new GraphicsPath();

        /// <summary>
        /// Arrow triangles inside each direction sector. Paint fills them, and MouseMove uses them
        /// rather than the sectors to decide on the hand cursor.
        /// </summary>
        GraphicsPath btnUp = new GraphicsPath();
        GraphicsPath btnDown = new GraphicsPath();
        GraphicsPath btnLeft = new GraphicsPath();
        GraphicsPath btnRight = new GraphicsPath();

        /// <summary>
        /// Small 6 by 6 circle outlined on the jog ring. Paint draws jogDot at rest and one of the
        /// side dots while a jog half is held, so the mark seems to turn.
        /// </summary>
        GraphicsPath jogDot = new GraphicsPath();
        GraphicsPath jogDotLeft = new GraphicsPath();
        GraphicsPath jogDotRight = new GraphicsPath();

        /// <summary>
        /// Written only by the mouse down and up handlers, and read by Paint and DPad_MouseUp.
        /// </summary>
        DownButton downButton = DownButton.None;

        /// <summary>
        /// Nested bounds: rect1 is the outer edge of the jog ring, rect2 the boundary between the
        /// jog ring and the direction ring, and rect3 the centre button.
        /// </summary>
        Rectangle rect1;
        Rectangle rect2;
        Rectangle rect3;

        /// <summary>
        /// Press and release events exist only for the jog halves; the direction sectors and the
        /// centre raise click events only.
        /// </summary>
        [Category("Mouse")]
        public event EventHandler<EventArgs> JogLeftDown;
        [Category("Mouse")]
        public event EventHandler<EventArgs> JogLeftUp;
        [Category("Mouse")]
        public event EventHandler<EventArgs> JogRightDown;
        [Category("Mouse")]
        public event EventHandler<EventArgs> JogRightUp;

        [Category("Action")]
        public event EventHandler<EventArgs> JogLeftClick;
        [Category("Action")]
        public event EventHandler<EventArgs> JogRightClick;
        [Category("Action")]
        public event EventHandler<EventArgs> DUpClick;
        [Category("Action")]
        public event EventHandler<EventArgs> DDownClick;
        [Category("Action")]
        public event EventHandler<EventArgs> DLeftClick;
        [Category("Action")]
        public event EventHandler<EventArgs> DRightClick;
        [Category("Action")]
        public event EventHandler<EventArgs> SetClick;

        /// <summary>
        /// Builds the paths for the initial size before InitializeComponent hooks SizeChanged, so
        /// Paint and the hit tests have shapes even if no resize ever happens.
        /// </summary>
        public DPad()
        {
            DPad_SizeChanged(this, new EventArgs());
            DoubleBuffered = true;
            InitializeComponent();
        }
        /// <summary>
        /// Paints in layers. Grey arrows and the centre button go first, then a light blue or
        /// reversed-gradient overlay on the pressed one, then the jog ring, and finally the three
        /// outlines on top. The direction sectors themselves are not filled.
        /// </summary>
        private void DPad_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            var outline = new Pen(Color.Black, 1.0f);
            BackColor = Color.Transparent;
            // The three jog gradients differ only in angle: 90 at rest, 60 while the left half is
            // held and 120 while the right half is held, which tilts the ring's shading.
            var grad1 = new LinearGradientBrush(rect1, JogDialColour, Color.White, 90);
            var grad2 = new LinearGradientBrush(rect1, JogDialColour, Color.White, 60);
            var grad3 = new LinearGradientBrush(rect1, JogDialColour, Color.White, 120);
           
            var grad4 = new LinearGradientBrush(rect2, SetButtonColour, Color.White, 90);
            var grad5 = new LinearGradientBrush(rect2, SetButtonColour, Color.White, 270);

            var brush1 = new SolidBrush(Color.Gray);
            var brush2 = new SolidBrush(Color.LightBlue);

            g.FillPath(brush1, btnUp);
            g.FillPath(brush1, btnDown);
            g.FillPath(brush1, btnLeft);
            g.FillPath(brush1, btnRight);
            g.FillPath(grad4, dSet);

            // Only one overlay is drawn, since downButton holds a single region. A jog press gets
            // no overlay here; it changes the jog gradient below instead.
            if (downButton == DownButton.DUp)
                g.FillPath(brush2, btnUp);
            else if (downButton == DownButton.DDown)
                g.FillPath(brush2, btnDown);
            else if (downButton == DownButton.DLeft)
                g.FillPath(brush2, btnLeft);
            else if (downButton == DownButton.DRight)
                g.FillPath(brush2, btnRight);
            else if (downButton == DownButton.Set)
                g.FillPath(grad5, dSet);

            if (downButton == DownButton.JogLeft)
            {
                // Both halves take the same brush, so the whole ring changes shading, not only the
                // pressed half.
                g.FillPath(grad2, jogLeft);
                g.FillPath(grad2, jogRight);
                g.DrawPath(outline, jogDotLeft);
            }
            else if (downButton == DownButton.JogRight)
            {
                g.FillPath(grad3, jogLeft);
                g.FillPath(grad3, jogRight);
                g.DrawPath(outline, jogDotRight);
            }
            else
            {
                g.FillPath(grad1, jogLeft);
                g.FillPath(grad1, jogRight);
                g.DrawPath(outline, jogDot);
            }

            // Full-circle arcs trace the three boundaries with a 1 pixel black pen.
            g.DrawArc(outline, rect1, 0, 360);
            g.DrawArc(outline, rect2, 0, 360);
            g.DrawArc(outline, rect3, 0, 360);

            // Pens and brushes are created on each paint and disposed here; the paths are fields
            // and outlive the call.
            outline.Dispose(); grad1.Dispose(); grad2.Dispose(); grad3.Dispose(); grad4.Dispose(); grad5.Dispose();
            brush1.Dispose(); brush2.Dispose();
        }

        private void DPad_SizeChanged(object sender, EventArgs e)
        {
            // One pixel is kept free on each side so the outline drawn on rect1 stays inside the
            // control. Example with a 202 by 202 control: w and h are 200, so rect1 is
            // (1,1,200,200). rect2 is inset by w/8 = 25, giving (26,26,151,151). rect3 starts at 1
            // + 66 and is (67,67,67,67), roughly the middle third.
            int w = Width-2;
            int h = Height-2;
            rect1 = new Rectangle(1, 1, w, h);
            rect2 = new Rectangle(1 + w / 8, 1 + h / 8, 1 + (int)(w / 8f * 6), 1 + (int)(h / 8f * 6));
            rect3 = new Rectangle(1 + (int)(w / 6f * 2), 1 + (int)(h / 6f * 2), 1 + (int)(w / 6f * 2), 1 + (int)(h / 6f * 2));

            // Every path must be rebuilt here, since Paint and the mouse handlers use them as they
            // stand; a path left out would keep the old size. The old ones are freed first.
            foreach (var old in new[] { jogLeft, jogRight, dUp, dDown, dLeft, dRight, dSet, btnUp, btnDown, btnLeft, btnRight, jogDot, jogDotLeft, jogDotRight })
                old?.Dispose();
            jogLeft = new GraphicsPath();
            jogRight = new GraphicsPath();
            dUp = new GraphicsPath();
            dDown = new GraphicsPath();
            dLeft = new GraphicsPath();
            dRight = new GraphicsPath();
            dSet = new GraphicsPath();

            btnUp = new GraphicsPath();
            btnDown = new GraphicsPath();
            btnLeft = new GraphicsPath();
            btnRight = new GraphicsPath();

            jogDot = new GraphicsPath();
            jogDotLeft = new GraphicsPath();
            jogDotRight = new GraphicsPath();

            // GDI+ angles run clockwise from the positive x axis, so 90 is the bottom and 270 the
            // top. The outer arc goes from bottom through left to top, then the inner arc on rect2
            // comes back, closing the left half of the ring. This outer arc sweeps 0.4 degrees
            // further than the right half's 180.
            jogLeft.AddArc(rect1, 90, 180.4f);
            jogLeft.AddArc(rect2, 270.4f, -180);
            jogLeft.CloseFigure();

            // Mirror of jogLeft: bottom through right to top on rect1, then top through right back
            // to bottom on rect2.
            jogRight.AddArc(rect1, 90, -180);
            jogRight.AddArc(rect2, 270, 180);
            jogRight.CloseFigure();

            // Each direction sector is a 90 degree slice of the ring between rect2 and rect3,
            // centred on its direction; up spans 225 to 315, around the top at 270.
            dUp.AddArc(rect2, 225, 90);
            dUp.AddArc(rect3, 315, -90);
            dUp.CloseFigure();

            dDown.AddArc(rect2, 45, 90);
            dDown.AddArc(rect3, 135, -90);
            dDown.CloseFigure();

            dLeft.AddArc(rect2, 135, 90);
            dLeft.AddArc(rect3, 225, -90);
            dLeft.CloseFigure();

            dRight.AddArc(rect2, 315, 90);
            dRight.AddArc(rect3, 45, -90);
            dRight.CloseFigure();

            // The centre button is the whole rect3 ellipse.
            dSet.AddArc(rect3, 0, 360);

            // Each arrow points outward: its tip sits 2 pixels inside rect2, and its base runs
            // along the matching side of rect3, 2 pixels out. With the 202 pixel example, btnUp
            // has its tip at (100,28) and its base from (67,65) to (134,65).
            btnUp.AddPolygon(new Point[]
            {
                new Point(rect3.Left + rect3.Width / 2, rect2.Top + 2),
                new Point(rect3.Left, rect3.Top - 2),
                new Point(rect3.Left + rect3.Width, rect3.Top - 2),
            });

            btnDown.AddPolygon(new Point[]
            {
                new Point(rect3.Left + rect3.Width / 2, rect2.Top + rect2.Height - 2),
                new Point(rect3.Left, rect3.Top + rect3.Height + 2),
                new Point(rect3.Left + rect3.Width, rect3.Top + rect3.Height + 2),
            });

            btnLeft.AddPolygon(new Point[]
            {
                new Point(rect2.Left + 2, rect3.Top + rect3.Height / 2),
                new Point(rect3.Left - 2, rect3.Top),
                new Point(rect3.Left - 2, rect3.Top + rect3.Height),
            });

            btnRight.AddPolygon(new Point[]
            {
                new Point(rect2.Left + rect2.Width - 2, rect3.Top + rect3.Height / 2),
                new Point(rect3.Left + rect3.Width + 2, rect3.Top),
                new Point(rect3.Left + rect3.Width + 2, rect3.Top + rect3.Height),
            });

            // Dots are placed from w and h rather than from the rectangles: jogDot sits on the
            // ring above rect2, and the side dots sit near the upper left and upper right. With w
            // = 200 and rect2.Top = 26, jogDot's box starts at (97,11).
            jogDot.AddArc(w / 2-3, rect2.Top/2 - 2, 6, 6, 0, 360);
            jogDotLeft.AddArc(w / 5-2, h / 5-2, 6, 6, 0, 360);
            jogDotRight.AddArc(w / 5 * 4-1, h / 5-3, 6, 6, 0, 360);
        }

        /// <summary>
        /// Tests the regions in a fixed order and stops at the first that contains the point. Only
        /// the jog halves raise a down event, and every branch sets the hand cursor. Invalidate
        /// then repaints to show the new pressed state.
        /// </summary>
        private void DPad_MouseDown(object sender, MouseEventArgs e)
        {
            if (jogLeft.IsVisible(e.Location))
            {
                Cursor.Current = Cursors.Hand;
                downButton = DownButton.JogLeft;
                if (JogLeftDown != null)
                    JogLeftDown(this, new EventArgs());
            }
            else if (jogRight.IsVisible(e.Location))
            {
                Cursor.Current = Cursors.Hand;
                downButton = DownButton.JogRight;
                if (JogRightDown != null)
                    JogRightDown(this, new EventArgs());
            }
            else if (dUp.IsVisible(e.Location))
            {
                Cursor.Current = Cursors.Hand;
                downButton = DownButton.DUp ;
            }
            else if (dDown.IsVisible(e.Location))
            {
                Cursor.Current = Cursors.Hand;
                downButton = DownButton.DDown;
            }
            else if (dLeft.IsVisible(e.Location))
            {
                Cursor.Current = Cursors.Hand;
                downButton = DownButton.DLeft;
            }
            else if (dRight.IsVisible(e.Location))
            {
                Cursor.Current = Cursors.Hand;
                downButton = DownButton.DRight;
            }
            else if (dSet.IsVisible(e.Location))
            {
                Cursor.Current = Cursors.Hand;
                downButton = DownButton.Set;
            }
            else
            {
                Cursor.Current = Cursors.Hand;
                downButton = DownButton.None;
            }
            Invalidate();
        }

        /// <summary>
        /// Raises the release event for the jog half that was pressed, wherever the pointer is now,
        /// then clears the press so Paint drops the highlight.
        /// </summary>
        private void DPad_MouseUp(object sender, MouseEventArgs e)
        {
            if ((downButton == DownButton.JogLeft) && (JogLeftUp != null))
                JogLeftUp(this, new EventArgs());
            if ((downButton == DownButton.JogRight)&& (JogRightUp != null))
                JogRightUp(this, new EventArgs());
            downButton = DownButton.None;
            Invalidate();
        }



        /// <summary>
        /// Hit-tests the location carried by the click rather than reading downButton. A region
        /// whose event has no handler does not end the chain, so the later regions are still
        /// tested.
        /// </summary>
        private void DPad_MouseClick(object sender, MouseEventArgs e)
        {
            if (jogLeft.IsVisible(e.Location) && (JogLeftClick!=null))
                JogLeftClick(this, new EventArgs());
            else if (jogRight.IsVisible(e.Location) && (JogRightClick != null))
                JogRightClick(this, new EventArgs());
            else if (dUp.IsVisible(e.Location) && (DUpClick != null))
                DUpClick(this, new EventArgs());
            else if (dDown.IsVisible(e.Location) && (DDownClick != null))
                DDownClick(this, new EventArgs());
            else if (dLeft.IsVisible(e.Location) && (DLeftClick != null))
                DLeftClick(this, new EventArgs());
            else if (dRight.IsVisible(e.Location) && (DRightClick != null))
                DRightClick(this, new EventArgs());
            else if (dSet.IsVisible(e.Location) && (SetClick != null))
                SetClick(this, new EventArgs());
        }

        /// <summary>
        /// Shows the hand cursor over the jog halves, the centre and the four arrow triangles. Over
        /// the rest of a direction sector, the default cursor is restored.
        /// </summary>
        private void DPad_MouseMove(object sender, MouseEventArgs e)
        {
            if (jogLeft.IsVisible(e.Location) || jogRight.IsVisible(e.Location) || dSet.IsVisible(e.Location)  ||
                btnUp.IsVisible(e.Location) || btnDown.IsVisible(e.Location) || btnLeft.IsVisible(e.Location) || btnRight.IsVisible(e.Location))
            {
                if (Cursor.Current != Cursors.Hand)
                    Cursor.Current = Cursors.Hand;
            }
            else
            {
                if (Cursor.Current == Cursors.Hand)
                    Cursor.Current = Cursors.Default;
            }
        }
    }
}

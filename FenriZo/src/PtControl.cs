/***********************************************************************************
 * This is a custom built control for controlling a 2-way gimbal PTZ camera, or
 * any item which has two axis of movement.
 ***********************************************************************************/
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FenriZo
{
    /// <summary>
    /// Renders a circular two-axis direction pad and turns drags of a PtStick child into pan, tilt
    /// and distance values for subscribers. On construction, on every resize and on every
    /// DirectionCount change, PtControl_Resize rebuilds two parallel sets of GraphicsPath objects
    /// for the chosen mode. The area_* wedges are painted into a bitmap shown by pictureBox1, while
    /// the b_area_* hit regions stretch out to the control's border. Each StickMoved event
    /// hit-tests the knob centre against the b_area_* regions and scales its offset from the
    /// control centre into percentages rounded to tens. It then strips any axis the mode disallows
    /// and raises OnPtNavigateChange, and a cursor change back to the parent's cursor raises an
    /// all-stop navigation.
    /// </summary>
    public class PtControl : UserControl
    {
        /// <summary>
        /// Pixel margin between the control's border and the drawn ring. The ring rectangle,
        /// GetPoint's radii and the x and y percentage divisors all subtract it, so 100 percent is
        /// reached at the ring rather than at the border.
        /// </summary>
        private static int GRACE = 10;
        
        /// <summary>
        /// Painted wedges, one per direction, lying inside the ring. In two- and four-direction
        /// modes the unused ones are left as empty paths, so SetImage can fill all eight without
        /// checks.
        /// </summary>
        private GraphicsPath area_n;
        private GraphicsPath area_ne;
        private GraphicsPath area_e;
        private GraphicsPath area_se;
        private GraphicsPath area_s;
        private GraphicsPath area_sw;
        private GraphicsPath area_w;
        private GraphicsPath area_nw;
        /// <summary>
        /// Hit-test regions matching the wedges but reaching out to the control's border, so a knob
        /// pushed past the ring still maps to a direction. Empty paths never match.
        /// </summary>
        private GraphicsPath b_area_n;
        private GraphicsPath b_area_ne;
        private GraphicsPath b_area_e;
        private GraphicsPath b_area_se;
        private GraphicsPath b_area_s;
        private GraphicsPath b_area_sw;
        private GraphicsPath b_area_w;
        private GraphicsPath b_area_nw;
        /// <summary>
        /// Direction mode as stored; only the thresholds 4 and 8 matter, tested in PtControl_Resize
        /// and stick_StickMoved.
        /// </summary>
        private int dirs;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Most recent arguments sent to OnPtNavigateChange, starting as an all-stop value.
        /// </summary>
        private PtNavigateEventArgs lastNavigation = new PtNavigateEventArgs(0, Directions.None, PanAction.Stop, 0, TiltAction.Stop, 0);
        /// <summary>
        /// Draggable knob hosted inside pictureBox1. Because the picture box fills the control from
        /// its origin, the knob's Centre is compared directly against the control's own Width / 2
        /// and Height / 2.
        /// </summary>
        private PtStick stick = new PtStick();

        /// <summary>
        /// Gets or sets the controls main colour.
        /// </summary>
        /// <value>
        /// The controls main colour.
        /// </value>
        public Color NESW_Colour { get; set; }

        /// <summary>
        /// Gets or sets the controls highlighted colour.
        /// </summary>
        /// <value>
        /// The controls highlighted colour.
        /// </value>
        public Color NeSeSwNw_Colour { get; set; }

        /// <summary>
        /// Gets or sets the number of directions (2, 4, 8).
        /// </summary>
        /// <value>
        /// Values of 8 or more give eight directions. Values from 4 to 7
        /// give four directions. Values of less than 4 give two directions.
        /// </value>
        public int DirectionCount 
        {
            get
            {
                return this.dirs;
            }
            set
            {
                this.dirs = value;
                // Raises Resize, whose handler PtControl_Resize rebuilds the paths, the image and
                // the knob position for the new count.
                OnResize(null);
            }
        }

        /// <summary>
        /// Raised with a distance percentage, a direction, a pan action and amount, and a tilt
        /// action and amount, both when the knob moves and when the cursor returns to the parent's.
        /// </summary>
        public event PtNavigteEventDeligate OnPtNavigateChange;

        public PtControl()
        {
            InitializeComponent();
            stick.Diameter = 40;
            // Centred on the 200 by 200 designer size; PtControl_Resize recentres it on every
            // later resize.
            stick.Centre = new Point(Width / 2, Height / 2);
            stick.Anchor = AnchorStyles.None;

            stick.StickMoved += new EventHandler(stick_StickMoved);

            // Hosted in the picture box so it sits over the ring image; BringToFront puts it at
            // the top of that box's z-order.
            pictureBox1.Controls.Add(stick);
            stick.BringToFront();

            DoubleBuffered = true;
            BackColor = Color.Transparent;
            NESW_Colour = SystemColors.ControlDarkDark;
            NeSeSwNw_Colour = SystemColors.ControlDark;
            // dirs and both colours must be set before the call below, because the path builders
            // branch on dirs and SetImage paints with the colours. The explicit call is needed
            // because the designer size change happens before the Resize handler is attached.
            dirs = 8;
            PtControl_Resize(null, null);
        }

        ~PtControl()
        {
        }

        private void stick_StickMoved(object sender, EventArgs ea)
        {
            Invalidate();

            Directions direction = Directions.None;
            Point centrePoint = stick.Centre;
            
            // Offsets use integer halves, so on an odd width of 201 the centre column is 100.
            int iDiffX = Math.Abs(Width / 2 - centrePoint.X);
            int iDiffY = Math.Abs(Height / 2 - centrePoint.Y);
            
            int iZoomPercentage = 
                (int)Math.Sqrt(Math.Pow(iDiffX, 2) + Math.Pow(iDiffY, 2));
            // Distance as a percentage of Width / 2 - 2, rounded to the nearest ten. For example,
            // with width 200 and offset (30, 40) the distance is 50; 50 / 98 * 100 / 10 = 5.1
            // rounds to 5, and times ten gives 50. Only the width sets the scale, even when the
            // height differs.
            iZoomPercentage = 
                (int)Math.Round(
                        iZoomPercentage / (float)(Width / 2 - 2) * 100.0f / 10.0f
                        , 0
                        , MidpointRounding.AwayFromZero) * 10;

            // This Graphics is used only for hit-testing: SetClip to a path and then IsVisible
            // tells whether the knob centre lies inside that region.
            Graphics g = CreateGraphics();

            // Regions are tried in the order N, NE, E, SE, S, SW, W, NW and the first hit wins, so
            // a centre on a shared edge goes to the earlier region. A point outside every
            // non-empty region yields None.
            g.SetClip(b_area_n);
            if (g.IsVisible(centrePoint))
                direction = Directions.N;
            else
            {
                g.SetClip(b_area_ne);
                if (g.IsVisible(centrePoint))
                    direction = Directions.NE;
                else
                {
                    g.SetClip(b_area_e);
                    if (g.IsVisible(centrePoint))
                        direction = Directions.E;
                    else
                    {
                        g.SetClip(b_area_se);
                        if (g.IsVisible(centrePoint))
                            direction = Directions.SE;
                        else
                        {
                            g.SetClip(b_area_s);
                            if (g.IsVisible(centrePoint))
                                direction = Directions.S;
                            else
                            {
                                g.SetClip(b_area_sw);
                                if (g.IsVisible(centrePoint))
                                    direction = Directions.SW;
                                else
                                {
                                    g.SetClip(b_area_w);
                                    if (g.IsVisible(centrePoint))
                                        direction = Directions.W;
                                    else
                                    {
                                        g.SetClip(b_area_nw);
                                        if (g.IsVisible(centrePoint))
                                            direction = Directions.NW;
                                        else
                                            direction = Directions.None;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            g.Dispose();

            // The stick at rest sits on the centre that every region shares, and points nowhere.
            if (iDiffX == 0 && iDiffY == 0)
                direction = Directions.None;

            if (OnPtNavigateChange != null)
            {
                // Signed offsets as percentages of the ring radius, positive to the right and
                // downward. For example, with width 200 and X 145 this gives 45 * 100 / 90 = 50.
                // Past the ring the value exceeds 100 and is clamped below.
                int x = (int)((centrePoint.X - (Width / 2.0f)
                    ) * 100.0f / (Width / 2.0f - GRACE));
                int y = (int)((centrePoint.Y - (Height / 2.0f))
                    * 100.0f / (Height / 2.0f - GRACE));

                PanAction pan = PanAction.Stop;
                TiltAction tilt = TiltAction.Stop;

                // Pan and tilt come from the sign before the magnitude is rounded, so x = 3 still
                // gives Right even though its amount rounds to 0.
                if (x > 0) pan = PanAction.Right;
                else if (x < 0) pan = PanAction.Left;
                if (y > 0) tilt = TiltAction.Down;
                else if (y < 0) tilt = TiltAction.Up;

                // From here on x and y carry only a magnitude: x = -37 becomes 40 with pan Left,
                // and x = -123 becomes 100.
                int iMathX;
                if (Math.Abs(x) <= 100)
                    iMathX =
                        (int)Math.Round(
                            Math.Abs(x) / 10.0f
                            , 0
                            , MidpointRounding.AwayFromZero) * 10;
                else
                    x = iMathX = 100;
                x = iMathX;
   
                int iMathY;
                if (Math.Abs(y) <= 100)
                    iMathY =
                        (int)Math.Round(
                            Math.Abs(y) / 10.0f
                            , 0
                            , MidpointRounding.AwayFromZero) * 10;
                else
                    y = iMathY = 100;

                y = iMathY;
                // With fewer than four directions only pan survives. With four to seven, N and S
                // keep only tilt, and every other direction, None included, keeps only pan. Eight
                // or more keeps both axes.
                if (dirs < 4)
                {
                    tilt = TiltAction.Stop;
                    y = 0;
                }
                else if (dirs < 8)
                {
                    if (direction == Directions.N || direction == Directions.S)
                    {
                        pan = PanAction.Stop;
                        x = 0;
                    }
                    else
                    {
                        tilt = TiltAction.Stop;
                        y = 0;
                    }
                }

                // The distance percentage is passed through unchanged by the mode filtering above.
                PtNavigateEventArgs ptea = new PtNavigateEventArgs(iZoomPercentage, direction, pan, x, tilt, y);
                OnPtNavigateChange(this, ptea);
                lastNavigation = ptea;
            }
        }

        /// <summary>
        /// Order matters: the path set must be rebuilt before SetImage fills it, and the knob is
        /// recentred last, on the new centre that later moves are measured against.
        /// </summary>
        private void PtControl_Resize(object sender, EventArgs e)
        {
            if (dirs >= 8) SetEightDirs();
            else if (dirs >= 4) SetFourDirs();
            else SetTwoDirs();
            
            SetImage();
            stick.Centre = new Point(Width / 2, Height / 2);
        }

        private void SetTwoDirs()
        {
            // Ellipse bounds inset by GRACE; for 200 by 200 they span 10 to 189 on each axis.
            Rectangle rect = new Rectangle(GRACE, GRACE, this.Width - 1 - (GRACE * 2), this.Height - 1 - (GRACE * 2));

            area_e = new GraphicsPath();
            // GDI+ angles run clockwise from the positive x-axis on screen, so starting at 90
            // (bottom) and sweeping -180 passes through 0 (right) to 270 (top). CloseFigure joins
            // the ends along the vertical diameter, giving the right half-disc.
            area_e.AddArc(rect, 90, -180);
            area_e.CloseFigure();

            b_area_e = new GraphicsPath();
            // The hit region is the whole right half of the control, from the centre column to the
            // border.
            b_area_e.AddLine(Width / 2, 0, Width, 0);
            b_area_e.AddLine(Width, 0, Width, Height);
            b_area_e.AddLine(Width, Height, Width / 2, Height);
            b_area_e.CloseFigure();

            area_w = new GraphicsPath();
            // Sweeping +180 from the bottom passes through 180 (left), giving the left half-disc.
            area_w.AddArc(rect, 90, 180);
            area_w.CloseFigure();

            b_area_w = new GraphicsPath();
            b_area_w.AddLine(Width / 2, 0, 0, 0);
            b_area_w.AddLine(0, 0, 0, Height);
            b_area_w.AddLine(0, Height, Width / 2, Height);
            b_area_w.CloseFigure();

            // Every unused direction gets an empty path, so SetImage and the hit test handle all
            // eight directions the same way.
            area_n = new GraphicsPath();
            area_ne = new GraphicsPath();
            area_se = new GraphicsPath();
            area_s = new GraphicsPath();
            area_sw = new GraphicsPath();
            area_nw = new GraphicsPath();

            b_area_n = new GraphicsPath();
            b_area_ne = new GraphicsPath();
            b_area_se = new GraphicsPath();
            b_area_s = new GraphicsPath();
            b_area_sw = new GraphicsPath();
            b_area_nw = new GraphicsPath();
        }

        private void SetFourDirs()
        {
            Rectangle rect = new Rectangle(GRACE, GRACE, this.Width - 1 - (GRACE * 2), this.Height - 1 - (GRACE * 2));
            // d is the wedge's centre angle (270 points up) and startA its half-width, so each
            // wedge spans 90 degrees.
            float d = 270;
            float startA = 45;

            area_n = new GraphicsPath();
            // A line from the centre to the first edge, an arc along the ring to the second edge,
            // and CloseFigure back to the centre make a slice from 225 to 315 degrees.
            area_n.AddLine(new Point(Width / 2, Height / 2), GetPoint(d - startA));
            area_n.AddArc(rect, d - startA, (float)(startA * 2));
            area_n.CloseFigure();

            b_area_n = new GraphicsPath();
            // The hit regions are the four triangles cut by the control's diagonals, which meet at
            // the centre and together cover the whole control.
            b_area_n.AddLine(Width / 2, Height / 2, 0, 0);
            b_area_n.AddLine(0, 0, Width, 0);
            b_area_n.CloseFigure();

            // d becomes 360, so the east arc starts at 315 and sweeps to 405, the same direction
            // as 45.
            d += 90;
            area_e = new GraphicsPath();
            area_e.AddLine(new Point(Width / 2, Height / 2), GetPoint(d - startA));
            area_e.AddArc(rect, d - startA, (float)(startA * 2));
            area_e.CloseFigure();

            b_area_e = new GraphicsPath();
            b_area_e.AddLine(Width / 2, Height / 2, Width, 0);
            b_area_e.AddLine(Width, 0, Width, Height);
            b_area_e.CloseFigure();

            d = 90;
            area_s = new GraphicsPath();
            area_s.AddLine(new Point(Width / 2, Height / 2), GetPoint(d - startA));
            area_s.AddArc(rect, d - startA, (float)(startA * 2 + 1));
            area_s.CloseFigure();

            b_area_s = new GraphicsPath();
            b_area_s.AddLine(Width / 2, Height / 2, Width, Height);
            b_area_s.AddLine(Width, Height, 0, Height);
            b_area_s.CloseFigure();

            d += 90;
            area_w = new GraphicsPath();
            area_w.AddLine(new Point(Width / 2, Height / 2), GetPoint(d - startA));
            area_w.AddArc(rect, d - startA, (float)(startA * 2));
            area_w.CloseFigure();

            b_area_w = new GraphicsPath();
            b_area_w.AddLine(Width / 2, Height / 2, 0, Height);
            b_area_w.AddLine(0, Height, 0, 0);
            b_area_w.CloseFigure();

            area_ne = new GraphicsPath();
            area_se = new GraphicsPath();
            area_sw = new GraphicsPath();
            area_nw = new GraphicsPath();

            b_area_ne = new GraphicsPath();
            b_area_se = new GraphicsPath();
            b_area_sw = new GraphicsPath();
            b_area_nw = new GraphicsPath();
        }

        private void SetEightDirs()
        {
            Rectangle rect = new Rectangle(GRACE, GRACE, this.Width - 1 - (GRACE * 2), this.Height - 1 - (GRACE * 2));
            float d = 270;
            // Eight 45-degree wedges, centred every 45 degrees starting from 270 (up).
            float startA = 22.5f;
            // Border cut points for the hit triangles, 29 percent in from each edge. On a
            // 200-pixel side this is 58, so the N region's top edge runs from x = 58 to 142.
            int iCutX = (int)(Width * 0.29);
            int iCutY = (int)(Height * 0.29);

            area_n = new GraphicsPath();
            area_n.AddLine(new Point(Width / 2, Height / 2), GetPoint(d - startA));
            area_n.AddArc(rect, d - startA, (float)(startA * 2));
            // These paths end with a line back to the centre instead of CloseFigure; regions built
            // from them still fill each figure as closed.
            area_n.AddLine(GetPoint(d + startA), new Point(Width / 2, Height / 2));

            // Each hit region fans out from the centre to the border, and the diagonal ones take
            // in a corner, so the eight together tile the whole control.
            b_area_n = new GraphicsPath();
            b_area_n.AddLine(new Point(Width / 2, Height / 2), new Point(iCutX, 0));
            b_area_n.AddLine(new Point(iCutX, 0), new Point(Width - iCutX, 0));
            b_area_n.AddLine(new Point(Width - iCutX, 0), new Point(Width / 2, Height / 2));

            d += 45;
            area_ne = new GraphicsPath();
            area_ne.AddLine(new Point(Width / 2, Height / 2), GetPoint(d - startA));
            area_ne.AddArc(rect, d - startA, (float)(startA * 2));
            area_ne.AddLine(GetPoint(d + startA), new Point(Width / 2, Height / 2));

            b_area_ne = new GraphicsPath();
            b_area_ne.AddLine(new Point(Width / 2, Height / 2), new Point(Width - iCutX, 0));
            b_area_ne.AddLine(new Point(Width - iCutX, 0), new Point(Width, 0));
            b_area_ne.AddLine(new Point(Width, 0), new Point(Width, iCutY));
            b_area_ne.AddLine(new Point(Width, iCutY), new Point(Width / 2, Height / 2));

            // For east, d reaches 360; GetPoint wraps its end edge of 382.5 to 22.5.
            d += 45;
            area_e = new GraphicsPath();
            area_e.AddLine(new Point(Width / 2, Height / 2), GetPoint(d - startA));
            area_e.AddArc(rect, d - startA, (float)(startA * 2));
            area_e.AddLine(GetPoint(d + startA), new Point(Width / 2, Height / 2));

            b_area_e = new GraphicsPath();
            b_area_e.AddLine(new Point(Width / 2, Height / 2), new Point(Width, iCutY));
            b_area_e.AddLine(new Point(Width, iCutY), new Point(Width, Height - iCutY));
            b_area_e.AddLine(new Point(Width, Height - iCutY), new Point(Width / 2, Height / 2));

            // d restarts at 45, so the remaining wedges SE, S, SW, W and NW sit at 45 to 225
            // degrees.
            d = 45;
            area_se = new GraphicsPath();
            area_se.AddLine(new Point(Width / 2, Height / 2), GetPoint(d - startA));
            area_se.AddArc(rect, d - startA, (float)(startA * 2));
            area_se.AddLine(GetPoint(d + startA), new Point(Width / 2, Height / 2));

            b_area_se = new GraphicsPath();
            b_area_se.AddLine(new Point(Width / 2, Height / 2), new Point(Width, Height - iCutY));
            b_area_se.AddLine(new Point(Width, Height - iCutY), new Point(Width, Height));
            b_area_se.AddLine(new Point(Width, Height), new Point(Width - iCutX, Height));
            b_area_se.AddLine(new Point(Width - iCutX, Height), new Point(Width / 2, Height / 2));

            d += 45;
            area_s = new GraphicsPath();
            area_s.AddLine(new Point(Width / 2, Height / 2), GetPoint(d - startA));
            area_s.AddArc(rect, d - startA, (float)(startA * 2));
            area_s.AddLine(GetPoint(d + startA), new Point(Width / 2, Height / 2));

            b_area_s = new GraphicsPath();
            b_area_s.AddLine(new Point(Width / 2, Height / 2), new Point(Width - iCutX, Height));
            b_area_s.AddLine(new Point(Width - iCutX, Height), new Point(iCutX, Height));
            b_area_s.AddLine(new Point(iCutX, Height), new Point(Width / 2, Height / 2));

            d += 45;
            area_sw = new GraphicsPath();
            area_sw.AddLine(new Point(Width / 2, Height / 2), GetPoint(d - startA));
            area_sw.AddArc(rect, d - startA, (float)(startA * 2));
            area_sw.AddLine(GetPoint(d + startA), new Point(Width / 2, Height / 2));

            b_area_sw = new GraphicsPath();
            b_area_sw.AddLine(new Point(Width / 2, Height / 2), new Point(iCutX, Height));
            b_area_sw.AddLine(new Point(iCutX, Height), new Point(0, Height));
            b_area_sw.AddLine(new Point(0, Height), new Point(0, Height - iCutY));
            b_area_sw.AddLine(new Point(0, Height - iCutY), new Point(Width / 2, Height / 2));

            d += 45;
            area_w = new GraphicsPath();
            area_w.AddLine(new Point(Width / 2, Height / 2), GetPoint(d - startA));
            area_w.AddArc(rect, d - startA, (float)(startA * 2));
            area_w.AddLine(GetPoint(d + startA), new Point(Width / 2, Height / 2));

            b_area_w = new GraphicsPath();
            b_area_w.AddLine(new Point(Width / 2, Height / 2), new Point(0, Height - iCutY));
            b_area_w.AddLine(new Point(0, Height - iCutY), new Point(0, iCutY));
            b_area_w.AddLine(new Point(0, iCutY), new Point(Width / 2, Height / 2));

            d += 45;
            area_nw = new GraphicsPath();
            area_nw.AddLine(new Point(Width / 2, Height / 2), GetPoint(d - startA));
            area_nw.AddArc(rect, d - startA, (float)(startA * 2));
            area_nw.AddLine(GetPoint(d + startA), new Point(Width / 2, Height / 2));

            b_area_nw = new GraphicsPath();
            b_area_nw.AddLine(new Point(Width / 2, Height / 2), new Point(0, iCutY));
            b_area_nw.AddLine(new Point(0, iCutY), new Point(0, 0));
            b_area_nw.AddLine(new Point(0, 0), new Point(iCutX, 0));
            b_area_nw.AddLine(new Point(iCutX, 0), new Point(Width / 2, Height / 2));
        }

        /// <summary>
        /// Returns the point on the ring's ellipse at a GDI+ angle, using radii Width / 2 - GRACE
        /// and Height / 2 - GRACE around the integer centre. For example, 200 by 200 at 315 degrees
        /// gives (164, 36).
        /// </summary>
        private Point GetPoint(double deg)
        {
            if (deg >= 360)
                deg -= 360;
            double x = this.Width / 2 + (this.Width / 2 - GRACE) * Math.Cos(deg * Math.PI / 180);
            double y = this.Height / 2 + (this.Height / 2 - GRACE) * Math.Sin(deg * Math.PI / 180);
            x = Math.Round(x, MidpointRounding.ToEven);
            y = Math.Round(y, MidpointRounding.ToEven);
            return new Point((int)x, (int)y);
        }

        /// <summary>
        /// Paints the current area_* set into a new bitmap the size of the control and gives it to
        /// pictureBox1. Width and Height must be positive, since Bitmap rejects a zero size.
        /// </summary>
        private void SetImage()
        {
            Bitmap image = new Bitmap(Width, Height);
            double deg = 270;
            // Centre-side gradient colours: each channel is raised by 1.5 twice and capped at 255.
            Color c1b = lightenColour(lightenColour(NESW_Colour));
            Color c2b = lightenColour(lightenColour(NeSeSwNw_Colour));
            Graphics g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            SolidBrush sb1 = new SolidBrush(NESW_Colour);
            SolidBrush sb2 = new SolidBrush(NeSeSwNw_Colour);

            // Each gradient runs from the ring point in the wedge's direction toward the centre,
            // base colour at the rim and lighter at the middle. The compass wedges use NESW_Colour
            // and the diagonals use NeSeSwNw_Colour.
            LinearGradientBrush lgb = new LinearGradientBrush(GetPoint(deg), new Point(Width / 2, Height / 2), NESW_Colour, c1b);
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_n));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_ne));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_e));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_se));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_s));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_sw));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_w));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_nw));
            g.FillRegion(lgb, new Region(area_n));

            deg = 0;
            lgb = new LinearGradientBrush(GetPoint(deg), new Point(Width / 2, Height / 2), NESW_Colour, c1b);
            g.FillRegion(lgb, new Region(area_e));

            deg += 90;
            lgb = new LinearGradientBrush(GetPoint(deg), new Point(Width / 2, Height / 2), NESW_Colour, c1b);
            g.FillRegion(lgb, new Region(area_s));

            deg += 90;
            lgb = new LinearGradientBrush(GetPoint(deg), new Point(Width / 2, Height / 2), NESW_Colour, c1b);
            g.FillRegion(lgb, new Region(area_w));

            deg = 45;
            lgb = new LinearGradientBrush(GetPoint(deg), new Point(Width / 2, Height / 2), NeSeSwNw_Colour, c2b);
            g.FillRegion(lgb, new Region(area_se));

            deg += 90;
            lgb = new LinearGradientBrush(GetPoint(deg), new Point(Width / 2, Height / 2), NeSeSwNw_Colour, c2b);
            g.FillRegion(lgb, new Region(area_sw));

            deg += 90;
            lgb = new LinearGradientBrush(GetPoint(deg), new Point(Width / 2, Height / 2), NeSeSwNw_Colour, c2b);
            g.FillRegion(lgb, new Region(area_nw));

            deg += 90;
            lgb = new LinearGradientBrush(GetPoint(deg), new Point(Width / 2, Height / 2), NeSeSwNw_Colour, c2b);
            g.FillRegion(lgb, new Region(area_ne));

            // Two-pixel ring outline over the same bounds as the wedges' arcs.
            g.DrawArc(new Pen(NESW_Colour, 2f), new Rectangle(GRACE, GRACE, this.Width - 1 - (GRACE * 2), this.Height - 1 - (GRACE * 2)), 0, 360);
            g.Dispose();
            pictureBox1.Image = image;
        }

        /// <summary>
        /// Scales each channel by 1.5, truncating, capping at 255 and keeping alpha; for example
        /// (100, 160, 200) becomes (150, 240, 255).
        /// </summary>
        private Color lightenColour(Color c)
        {
            int x = (int)((c.R * 1.5) > 255 ? 255 : c.R * 1.5);
            int y = (int)((c.G * 1.5) > 255 ? 255 : c.G * 1.5);
            int z = (int)((c.B * 1.5) > 255 ? 255 : c.B * 1.5);
            return Color.FromArgb(c.A, x, y, z);
        }

        /// <summary>
        /// Halves each channel with truncation and keeps alpha, so 255 becomes 127.
        /// </summary>
        private Color darkenColour(Color c)
        {
            return Color.FromArgb(c.A,
                (int)((c.R * 0.5)),
                (int)((c.G * 0.5)),
                (int)((c.B * 0.5)));
        }
        
        private void PtControl_MouseLeave(object sender, EventArgs e)
        {
            // Matching the parent's cursor is the condition PtControl_CursorChanged checks before
            // sending a stop.
            Cursor = Parent.Cursor;
        }

        private void PtControl_CursorChanged(object sender, EventArgs e)
        {
            // Runs only on an actual cursor change. When the cursor now equals the parent's,
            // subscribers receive an all-stop, zero-distance navigation.
            if (Cursor == Parent.Cursor && OnPtNavigateChange != null)
            {
                PtNavigateEventArgs ptea = new PtNavigateEventArgs(0, Directions.None, PanAction.Stop, 0, TiltAction.Stop, 0);
                OnPtNavigateChange(this, ptea);
                lastNavigation = ptea;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container when present, then the base control and
            // its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: pictureBox1 fills the control and stretches its image, so the bitmap
        /// from SetImage scales with the control. The Resize handler is attached after the 200 by
        /// 200 size is set, so that change does not reach PtControl_Resize.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 200);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // PtControl
            // 
            this.Controls.Add(this.pictureBox1);
            this.Name = "PtControl";
            this.Size = new System.Drawing.Size(200, 200);
            this.CursorChanged += new System.EventHandler(this.PtControl_CursorChanged);
            this.Resize += new System.EventHandler(this.PtControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer component container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}

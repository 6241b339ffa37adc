/*
 * Draws an elliptical pan/tilt pad split into two, four or eight pie slices and turns left-button
 * drags on it into navigation events. The Resize handler, which the DirectionCount setter also
 * triggers, rebuilds two sets of GraphicsPath fields: the area_ slices that Paint fills with
 * gradients, and the b_area_ polygons that tile the client rectangle for hit-testing. MouseDown
 * confines the system cursor to the control and runs MouseMove once. MouseMove picks the region
 * under the pointer, sets a pan cursor and raises OnPtNavigateChange with rounded pan and tilt
 * speeds. MouseUp, and any return to the parent's cursor, raise a stop event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenriZo
{
    public class PtControl2 : UserControl
    {
        /// <summary>
        /// Pixel inset between the control's edge and the drawn ellipse. GetPoint and the
        /// background rectangles use the same inset, and MouseMove divides by half-size less GRACE,
        /// so full speed (100) is reached at the ellipse rim rather than at the control edge.
        /// </summary>
        private static int GRACE = 10;

        /// <summary>
        /// Painted slices: pie shapes from the centre to the inset ellipse, filled by Paint.
        /// Directions the current layout does not use hold empty paths, so Paint can fill every
        /// field unconditionally.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath area_n;
        private System.Drawing.Drawing2D.GraphicsPath area_ne;
        private System.Drawing.Drawing2D.GraphicsPath area_e;
        private System.Drawing.Drawing2D.GraphicsPath area_se;
        private System.Drawing.Drawing2D.GraphicsPath area_s;
        private System.Drawing.Drawing2D.GraphicsPath area_sw;
        private System.Drawing.Drawing2D.GraphicsPath area_w;
        private System.Drawing.Drawing2D.GraphicsPath area_nw;

        /// <summary>
        /// Hit-test regions: polygons from the centre out to the control's edge that together cover
        /// the whole client rectangle, so a pointer outside the ellipse still selects a direction.
        /// MouseMove tests them in the order N, NE, E, SE, S, SW, W, NW, and the first match wins
        /// on shared edges.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath b_area_n;
        private System.Drawing.Drawing2D.GraphicsPath b_area_ne;
        private System.Drawing.Drawing2D.GraphicsPath b_area_e;
        private System.Drawing.Drawing2D.GraphicsPath b_area_se;
        private System.Drawing.Drawing2D.GraphicsPath b_area_s;
        private System.Drawing.Drawing2D.GraphicsPath b_area_sw;
        private System.Drawing.Drawing2D.GraphicsPath b_area_w;
        private System.Drawing.Drawing2D.GraphicsPath b_area_nw;

        /// <summary>
        /// Fill for the N, E, S and W slices and the colour of the 2-pixel ellipse outline. Each
        /// slice's gradient fades from this colour at the rim to the colour lightened twice at the
        /// centre.
        /// </summary>
        public Color NESW_Colour { get; set; }
        /// <summary>
        /// Fill for the four diagonal slices, with the same twice-lightened fade toward the centre.
        /// </summary>
        public Color NeSeSwNw_Colour { get; set; }

        /// <summary>
        /// A value of 8 or more selects the eight-slice layout, 4 to 7 the four-slice layout, and
        /// anything lower, zero and negatives included, the two-slice east/west layout. MouseMove
        /// also reads it to drop tilt or pan.
        /// </summary>
        int dirs;
        public int DirectionCount
        {
            get
            {
                return dirs;
            }
            set
            {
                dirs = value;
                // Going through OnResize raises Resize, whose handler rebuilds all sixteen paths
                // for the new count. Without it the old layout would stay in use until the next
                // real resize.
                OnResize(null);
            }
        }

        public event PtNavigteEventDeligate OnPtNavigateChange;

        /// <summary>
        /// Holds the most recent navigation arguments. It starts as a full stop and is replaced
        /// each time an event is raised.
        /// </summary>
        private PtNavigateEventArgs lastJsPtEventArgs =
            new PtNavigateEventArgs(0, Directions.None, PanAction.Stop, 0, TiltAction.Stop, 0);

        private System.ComponentModel.IContainer components = null;

        public PtControl2()
        {
            InitializeComponent();
            // Double buffering keeps the gradient slices from flickering when the control
            // repaints.
            DoubleBuffered = true;
            BackColor = Color.Transparent;
            NESW_Colour = SystemColors.ControlDarkDark;
            NeSeSwNw_Colour = SystemColors.ControlDark;

            // InitializeComponent sets Size before it attaches the Resize handler, so no paths
            // exist yet. dirs is set first and the handler is called directly, so the eight-slice
            // paths are built before the first paint or mouse move, both of which dereference
            // them.
            dirs = 8;
            PtControl2_Resize(null, null);
            
        }

        ~PtControl2()
        {
           
        }

        /// <summary>
        /// Cursor clip that was in force before the left button was pressed. MouseDown saves it and
        /// MouseUp restores it.
        /// </summary>
        Rectangle clip;
        private void PtControl2_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releases the confinement set in MouseDown, then reports a full stop: zero
                // distance, no direction and zero speeds.
                Cursor.Clip = clip;

                PtNavigateEventArgs p = new PtNavigateEventArgs(0, Directions.None, PanAction.Stop, 0,
                    TiltAction.Stop, 0);

                // The stop is raised only when a handler is attached, but it is recorded either
                // way.
                if (OnPtNavigateChange != null)
                    OnPtNavigateChange(this, p);
             
                lastJsPtEventArgs = p;
            }
        }

        private void PtControl2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Saves the current clip, then confines the pointer to the control's screen
                // rectangle so a drag cannot leave the pad.
                clip = Cursor.Clip;
                Point p = new Point(0, 0);

                Cursor.Clip = new Rectangle(this.PointToScreen(p), this.Size);
                // Runs the move logic immediately, so a press alone, without any movement, already
                // raises an event for the point under the pointer.
                PtControl2_MouseMove(sender, e);
            }
        }

        private void PtControl2_MouseMove(object sender, MouseEventArgs e)
        {
            bool DoIt = false;
            Directions dir = Directions.None;

            // Distance from the centre as a percentage of half the width less 2, rounded to the
            // nearest 10. For a 199-wide control the half-width is 99 and the divisor 97; a
            // pointer 50 px away gives 50/97 = 0.515, times 10 is 5.15, which rounds to 5, so s =
            // 50. Only Width is used, and the value can exceed 100 outside the ellipse.
            int x = Math.Abs(this.Width / 2 - e.X);
            int y = Math.Abs(this.Height / 2 - e.Y);
            int s = (int)Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
            s = (int)(Math.Round(s / ((float)(Width / 2 - 2)) * 100 / 10, 0, MidpointRounding.AwayFromZero) * 10);

            // Each region is tried by making it the Graphics clip and asking IsVisible. Without
            // the left button only the cursor changes and DoIt stays false.
            Graphics g = this.CreateGraphics();
            g.SetClip(b_area_n);
            if (g.IsVisible(e.Location))
            {
                Cursor = Cursors.PanNorth;
                dir = Directions.N;
                DoIt = e.Button == MouseButtons.Left;
            }
            else
            {
                g.SetClip(b_area_ne);
                if (g.IsVisible(e.Location))
                {
                    Cursor = Cursors.PanNE;
                    dir = Directions.NE;
                    DoIt = e.Button == MouseButtons.Left;
                }
                else
                {
                    g.SetClip(b_area_e);
                    if (g.IsVisible(e.Location))
                    {
                        Cursor = Cursors.PanEast;
                        dir = Directions.E;
                        DoIt = e.Button == MouseButtons.Left;
                    }
                    else
                    {
                        g.SetClip(b_area_se);
                        if (g.IsVisible(e.Location))
                        {
                            Cursor = Cursors.PanSE;
                            dir = Directions.SE;
                            DoIt = e.Button == MouseButtons.Left;
                        }
                        else
                        {
                            g.SetClip(b_area_s);
                            if (g.IsVisible(e.Location))
                            {
                                Cursor = Cursors.PanSouth;
                                dir = Directions.S;
                                DoIt = e.Button == MouseButtons.Left;
                            }
                            else
                            {
                                g.SetClip(b_area_sw);
                                if (g.IsVisible(e.Location))
                                {
                                    Cursor = Cursors.PanSW;
                                    dir = Directions.SW;
                                    DoIt = e.Button == MouseButtons.Left;
                                }
                                else
                                {
                                    g.SetClip(b_area_w);
                                    if (g.IsVisible(e.Location))
                                    {
                                        Cursor = Cursors.PanWest;
                                        dir = Directions.W;
                                        DoIt = e.Button == MouseButtons.Left;
                                    }
                                    else
                                    {
                                        g.SetClip(b_area_nw);
                                        if (g.IsVisible(e.Location))
                                        {
                                            Cursor = Cursors.PanNW;
                                            dir = Directions.NW;
                                            DoIt = e.Button == MouseButtons.Left;
                                        }
                                        else
                                        {
                                            // No region contains the point. Restoring the parent's
                                            // cursor raises a stop through CursorChanged if the
                                            // cursor actually changes. DoIt is set regardless of
                                            // the button, so an event with Directions.None and
                                            // speeds taken from the pointer offset is raised as
                                            // well.
                                            Cursor = Parent.Cursor;
                                            dir = Directions.None;
                                            DoIt = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (DoIt)
            {
                if (OnPtNavigateChange != null)
                {
                    // Signed percentage of the offset from the centre against the half-size less
                    // GRACE, truncated toward zero. With Width 199 the half is 99.5 and the
                    // divisor 89.5, so e.X 150 gives 50.5 × 100 / 89.5 = 56.4, which becomes 56.
                    // Positive means right or down, negative means left or up, and zero means
                    // stop.
                    int PanSpeed = (int)((e.X - Width / 2f) * 100f / (Width / 2f - GRACE));
                    int TiltSpeed = (int)((e.Y - Height / 2f) * 100f / (Height / 2f - GRACE));

                    PanAction p = PanAction.Stop;
                    TiltAction t = TiltAction.Stop;

                    if (PanSpeed > 0)
                        p = PanAction.Right;
                    else if (PanSpeed < 0)
                        p = PanAction.Left;

                    if (TiltSpeed > 0)
                        t = TiltAction.Down;
                    else if (TiltSpeed < 0)
                        t = TiltAction.Up;

                    // The magnitude is rounded to the nearest 10 with midpoints away from zero: 56
                    // becomes 60 and 5 becomes 10. Anything above 100 is clamped, because the
                    // false branch assigns 100 to PanSpeed and yields it.
                    int PanSp = (Math.Abs(PanSpeed) <= 100) ? (int)(Math.Round(Math.Abs(PanSpeed) / 10f, 0, MidpointRounding.AwayFromZero) * 10) : (PanSpeed = 100);
                    int TiltSp = (Math.Abs(TiltSpeed) <= 100) ? (int)(Math.Round(Math.Abs(TiltSpeed) / 10f, 0, MidpointRounding.AwayFromZero) * 10) : (TiltSpeed = 100);

                    // Below 4 directions only pan is kept. From 4 to 7, a north or south cursor
                    // keeps only tilt and any other cursor keeps only pan, so in these modes pan
                    // and tilt are never reported together. The cursor set just above stands in
                    // for the hit direction here.
                    if (dirs < 4)
                    {
                        t = TiltAction.Stop;
                        TiltSp = 0;
                    }
                    else if (dirs < 8)
                    {
                        if ((Cursor == Cursors.PanSouth) || (Cursor == Cursors.PanNorth))
                        {
                            p = PanAction.Stop;
                            PanSp = 0;
                        }
                        else
                        {
                            t = TiltAction.Stop;
                            TiltSp = 0;
                        }
                    }

                    // Arguments in order: the rounded distance s, the hit direction, then the pan
                    // action and speed and the tilt action and speed.
                    PtNavigateEventArgs pe = new PtNavigateEventArgs(s, dir, p, PanSp,
                        t, TiltSp);

                    OnPtNavigateChange(this, pe);
                    lastJsPtEventArgs = pe;
                }
            }
        }

        /// <summary>
        /// Picks the layout from dirs using the current Width and Height. Every branch reassigns
        /// all sixteen path fields, so changing the count also clears slices from the previous
        /// layout.
        /// </summary>
        private void PtControl2_Resize(object sender, EventArgs e)
        {
            if (dirs >= 8)
            {
                SetEightDirs();
            }
            else if (dirs >= 4)
            {
                SetFourDirs();
            }
            else
            {
                SetTwoDirs();
            }
        }

        private void SetTwoDirs()
        {
            // Ellipse bounds inset by GRACE on each side, with the -1 keeping the right and bottom
            // edges inside the client area. For 199×195 this gives (10, 10, 178, 174).
            Rectangle background = new Rectangle(GRACE,
                                                 GRACE,
                                                  this.Width - 1 - GRACE * 2,
                                                  this.Height - 1 - GRACE * 2);

            //East
            area_e = new System.Drawing.Drawing2D.GraphicsPath();
            // GDI+ angles run clockwise from the positive x-axis because y grows downward.
            // Sweeping −180° from 90° (bottom) passes through 0° (right) to 270° (top), and
            // closing the figure joins top to bottom, giving the right half-ellipse.
            area_e.AddArc(background, 90, -180);
            area_e.CloseFigure();

            // Right half of the whole client rectangle, starting at x = Width/2. The west region
            // mirrors it, so the two together cover the control.
            b_area_e = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_e.AddLine(Width / 2, 0, Width, 0);
            b_area_e.AddLine(Width, 0, Width, Height);
            b_area_e.AddLine(Width, Height, Width / 2, Height);
            b_area_e.CloseFigure();

            //Left
            area_w = new System.Drawing.Drawing2D.GraphicsPath();
            // Sweeping +180° from the bottom passes through 180°, giving the left half-ellipse.
            area_w.AddArc(background, 90, 180);
            area_w.CloseFigure();

            b_area_w = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_w.AddLine(Width / 2, 0, 0, 0);
            b_area_w.AddLine(0, 0, 0, Height);
            b_area_w.AddLine(0, Height, Width / 2, Height);
            b_area_w.CloseFigure();

            //Nuller it all :-)
            area_n = new System.Drawing.Drawing2D.GraphicsPath();
            // The unused directions get empty paths. An empty region fills nothing and contains no
            // point, so Paint and MouseMove can use every field.
            area_ne = new System.Drawing.Drawing2D.GraphicsPath();
            area_se = new System.Drawing.Drawing2D.GraphicsPath();
            area_s = new System.Drawing.Drawing2D.GraphicsPath();
            area_sw = new System.Drawing.Drawing2D.GraphicsPath();
            area_nw = new System.Drawing.Drawing2D.GraphicsPath();

            b_area_n = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_ne = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_se = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_s = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_sw = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_nw = new System.Drawing.Drawing2D.GraphicsPath();
        }

        private void SetFourDirs()
        {
            Rectangle background = new Rectangle(GRACE,
                                                 GRACE,
                                                  this.Width - 1 - GRACE * 2,
                                                  this.Height - 1 - GRACE * 2);

            // Each slice spans 90° centred on its compass angle: north 270°, east 360°, south 90°,
            // west 180°. The slice edges therefore fall on the diagonals at 225°, 315°, 45° and
            // 135°.
            float deg = 270;
            float rng = 45;

            //North
            area_n = new System.Drawing.Drawing2D.GraphicsPath();
            // A radius out to the slice's starting point on the ellipse, then the arc. Closing the
            // figure runs back to the centre, which makes a pie slice.
            area_n.AddLine(new Point(this.Width / 2, this.Height / 2), GetPoint(deg - rng));
            area_n.AddArc(background, deg - rng, rng * 2);
            area_n.CloseFigure();

            // Triangle from the centre to the two top corners. The four triangles split the
            // rectangle along its diagonals.
            b_area_n = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_n.AddLine(Width / 2, Height / 2, 0, 0);
            b_area_n.AddLine(0, 0, Width, 0);
            b_area_n.CloseFigure();

            //East
            deg += 90;
            area_e = new System.Drawing.Drawing2D.GraphicsPath();
            area_e.AddLine(new Point(this.Width / 2, this.Height / 2), GetPoint(deg - rng));
            area_e.AddArc(background, deg - rng, rng * 2);
            area_e.CloseFigure();

            b_area_e = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_e.AddLine(Width / 2, Height / 2, Width, 0);
            b_area_e.AddLine(Width, 0, Width, Height);
            b_area_e.CloseFigure();

            //South
            deg = 90;
            area_s = new System.Drawing.Drawing2D.GraphicsPath();
            area_s.AddLine(new Point(this.Width / 2, this.Height / 2), GetPoint(deg - rng));
            // This sweep is 91°, ending one degree into the west slice, which starts at 135°.
            area_s.AddArc(background, deg - rng, rng * 2 + 1);
            area_s.CloseFigure();

            b_area_s = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_s.AddLine(Width / 2, Height / 2, Width, Height);
            b_area_s.AddLine(Width, Height, 0, Height);
            b_area_s.CloseFigure();

            //west
            deg += 90;
            area_w = new System.Drawing.Drawing2D.GraphicsPath();
            area_w.AddLine(new Point(this.Width / 2, this.Height / 2), GetPoint(deg - rng));
            area_w.AddArc(background, deg - rng, rng * 2);
            area_w.CloseFigure();

            b_area_w = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_w.AddLine(Width / 2, Height / 2, 0, Height);
            b_area_w.AddLine(0, Height, 0, 0);
            b_area_w.CloseFigure();

            //Nuller it all :-)
            area_ne = new System.Drawing.Drawing2D.GraphicsPath();
            area_se = new System.Drawing.Drawing2D.GraphicsPath();
            area_sw = new System.Drawing.Drawing2D.GraphicsPath();

            area_nw = new System.Drawing.Drawing2D.GraphicsPath();


            b_area_ne = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_se = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_sw = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_nw = new System.Drawing.Drawing2D.GraphicsPath();
        }

        private void SetEightDirs()
        {
            Rectangle background = new Rectangle(GRACE,
                                                 GRACE,
                                                  this.Width - 1 - GRACE * 2,
                                                  this.Height - 1 - GRACE * 2);

            // Eight 45° slices, centred at 270, 315 and 360, then, after the reset to 45, at 45
            // through 225. The largest end angle is 360 + 22.5 = 382.5, which GetPoint wraps to
            // 22.5.
            float deg = 270;
            float rng = 22.5f;
            // Corner cut-offs for the hit regions are 29% of each dimension, truncated. A 199×195
            // control gives 57 and 56, so the north region's top edge runs from x 57 to 142, and
            // NE takes the top edge from 142 to 199 plus the right edge down to y 56.
            int spc_x = (int)(this.Width * 0.29);
            int spc_y = (int)(this.Height * 0.29);
            
            #region North
            area_n = new System.Drawing.Drawing2D.GraphicsPath();
            area_n.AddLine(new Point(this.Width / 2, this.Height / 2), GetPoint(deg - rng));
            area_n.AddArc(background, deg - rng, rng * 2);
            // Ends with an explicit line back to the centre instead of CloseFigure. The filled
            // shape is still the pie slice.
            area_n.AddLine(GetPoint(deg + rng), new Point(this.Width / 2, this.Height / 2));

            b_area_n = new System.Drawing.Drawing2D.GraphicsPath();
            // Region bounded by the centre and the middle stretch of the top edge. Neighbouring
            // regions share these edge points, so the eight polygons tile the rectangle.
            b_area_n.AddLine(new Point(this.Width / 2, this.Height / 2), new Point(spc_x, 0) );
            b_area_n.AddLine(new Point(spc_x, 0), new Point(this.Width - spc_x, 0));
            b_area_n.AddLine(new Point(this.Width - spc_x, 0), new Point(this.Width / 2, this.Height / 2));
            #endregion

            #region North-East
            deg += 45;
            area_ne = new System.Drawing.Drawing2D.GraphicsPath();
            area_ne.AddLine(new Point(this.Width / 2, this.Height / 2), GetPoint(deg - rng));
            area_ne.AddArc(background, deg - rng, rng * 2);
            area_ne.AddLine(GetPoint(deg + rng), new Point(this.Width / 2, this.Height / 2));

            b_area_ne = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_ne.AddLine(new Point(this.Width / 2, this.Height / 2), new Point(this.Width - spc_x, 0));
            b_area_ne.AddLine(new Point(this.Width - spc_x, 0), new Point(this.Width, 0));
            b_area_ne.AddLine(new Point(this.Width, 0), new Point(this.Width, spc_y));
            b_area_ne.AddLine(new Point(this.Width, spc_y), new Point(this.Width / 2, this.Height / 2));
            #endregion

            #region East
            deg += 45;
            area_e = new System.Drawing.Drawing2D.GraphicsPath();
            area_e.AddLine(new Point(this.Width / 2, this.Height / 2), GetPoint(deg - rng));
            area_e.AddArc(background, deg - rng, rng * 2);
            area_e.AddLine(GetPoint(deg + rng), new Point(this.Width / 2, this.Height / 2));

            b_area_e = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_e.AddLine(new Point(this.Width / 2, this.Height / 2), new Point(this.Width, spc_y));
            b_area_e.AddLine(new Point(this.Width, spc_y), new Point(Width, this.Height - spc_y));
            b_area_e.AddLine(new Point(this.Width, this.Height - spc_y), new Point(this.Width / 2, this.Height / 2));
            #endregion

            #region South-East
            deg = 45;
            area_se = new System.Drawing.Drawing2D.GraphicsPath();
            area_se.AddLine(new Point(this.Width / 2, this.Height / 2), GetPoint(deg - rng));
            area_se.AddArc(background, deg - rng, rng * 2);
            area_se.AddLine(GetPoint(deg + rng), new Point(this.Width / 2, this.Height / 2));

            b_area_se = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_se.AddLine(new Point(this.Width / 2, this.Height / 2), new Point(this.Width, this.Height - spc_y));
            b_area_se.AddLine(new Point(this.Width, this.Height - spc_y), new Point(this.Width, this.Height));
            b_area_se.AddLine(new Point(this.Width, this.Height), new Point(this.Width - spc_x, this.Height));
            b_area_se.AddLine(new Point(this.Width - spc_x, this.Height), new Point(this.Width / 2, this.Height / 2));
            #endregion

            #region South
            deg += 45;
            area_s = new System.Drawing.Drawing2D.GraphicsPath();
            area_s.AddLine(new Point(this.Width / 2, this.Height / 2), GetPoint(deg - rng));
            area_s.AddArc(background, deg - rng, rng * 2);
            area_s.AddLine(GetPoint(deg + rng), new Point(this.Width / 2, this.Height / 2));

            b_area_s = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_s.AddLine(new Point(this.Width / 2, this.Height / 2), new Point(this.Width - spc_x, this.Height));
            b_area_s.AddLine(new Point(this.Width - spc_x, this.Height), new Point(spc_x, this.Height));
            b_area_s.AddLine(new Point(spc_x, this.Height), new Point(this.Width / 2, this.Height / 2));
            #endregion

            #region South-West
            deg += 45;
            area_sw = new System.Drawing.Drawing2D.GraphicsPath();
            area_sw.AddLine(new Point(this.Width / 2, this.Height / 2), GetPoint(deg - rng));
            area_sw.AddArc(background, deg - rng, rng * 2);
            area_sw.AddLine(GetPoint(deg + rng), new Point(this.Width / 2, this.Height / 2));

            b_area_sw = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_sw.AddLine(new Point(this.Width / 2, this.Height / 2), new Point(spc_x, this.Height));
            b_area_sw.AddLine(new Point(spc_x, this.Height), new Point(0, this.Height));
            b_area_sw.AddLine(new Point(0, this.Height), new Point(0, this.Height - spc_y));
            b_area_sw.AddLine(new Point(0, this.Height - spc_y), new Point(this.Width / 2, this.Height / 2));
            #endregion

            #region West
            deg += 45;
            area_w = new System.Drawing.Drawing2D.GraphicsPath();
            area_w.AddLine(new Point(this.Width / 2, this.Height / 2), GetPoint(deg - rng));
            area_w.AddArc(background, deg - rng, rng * 2);
            area_w.AddLine(GetPoint(deg + rng), new Point(this.Width / 2, this.Height / 2));

            b_area_w = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_w.AddLine(new Point(this.Width / 2, this.Height / 2), new Point(0, this.Height - spc_y));
            b_area_w.AddLine(new Point(0, this.Height - spc_y), new Point(0, spc_y));
            b_area_w.AddLine(new Point(0, spc_y), new Point(this.Width / 2, this.Height / 2));
            #endregion

            #region North-West
            deg += 45;
            area_nw = new System.Drawing.Drawing2D.GraphicsPath();
            area_nw.AddLine(new Point(this.Width / 2, this.Height / 2), GetPoint(deg - rng));
            area_nw.AddArc(background, deg - rng, rng * 2);
            area_nw.AddLine(GetPoint(deg + rng), new Point(this.Width / 2, this.Height / 2));

            b_area_nw = new System.Drawing.Drawing2D.GraphicsPath();
            b_area_nw.AddLine(new Point(this.Width / 2, this.Height / 2), new Point(0, spc_y));
            b_area_nw.AddLine(new Point(0, spc_y), new Point(0, 0));
            b_area_nw.AddLine(new Point(0, 0), new Point(spc_x, 0));
            b_area_nw.AddLine(new Point(spc_x, 0), new Point(Width / 2, Height / 2));
            #endregion
        }

        /// <summary>
        /// Returns the point on the ellipse centred at (Width/2, Height/2), with radii equal to the
        /// half-sizes less GRACE, at a GDI+ angle in degrees. For 199×195 at 270° the centre is
        /// (99, 97) and the radii 89 and 87; cos 0 and sin −1 give (99, 10), the top of the inset
        /// ellipse.
        /// </summary>
        private System.Drawing.Point GetPoint(double deg)
        {
            // Callers pass angles from 0 to 382.5, so a single wrap brings every input below 360.
            if (deg >= 360)
                deg -= 360;

            double X = Width / 2 + (Width / 2 - GRACE)*
                       Math.Cos(deg*Math.PI/180.0);
            double Y = Height / 2 + (Height / 2 - GRACE) *
                       Math.Sin(deg * Math.PI / 180.0);

            // Coordinates are rounded half-to-even before the cast to int.
            X = Math.Round(X, MidpointRounding.ToEven);
            Y = Math.Round(Y, MidpointRounding.ToEven);
            return new Point((int)X, (int)Y);
         }

        private void PtControl2_Paint(object sender, PaintEventArgs e)
        {           
            double deg = 270;
            // Twice-lightened colours used at the centre end of each gradient. lightenColour
            // clamps at each step, so a channel of 100 becomes 150 then 225, while 200 becomes 255
            // and stays there.
            Color light_c = lightenColour(lightenColour(NESW_Colour));
            Color light_c2 = lightenColour(lightenColour(NeSeSwNw_Colour));

            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            SolidBrush b1 = new SolidBrush(NESW_Colour);
            SolidBrush b2 = new SolidBrush(NeSeSwNw_Colour);

            // Each slice gets its own gradient, running from the rim point at the slice's centre
            // angle (base colour) to the control centre (lightened colour). The colour therefore
            // fades inward along the slice's axis.
            System.Drawing.Drawing2D.LinearGradientBrush lgb1 = new System.Drawing.Drawing2D.LinearGradientBrush(GetPoint(deg), new Point(this.Width / 2, this.Height / 2), NESW_Colour, light_c);

            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_n));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_ne));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_e));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_se));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_s));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_sw));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_w));
            g.FillRegion(new SolidBrush(Color.Transparent), new Region(b_area_nw));

            g.FillRegion(lgb1, new Region(area_n));

            deg = 0;
            lgb1 = new System.Drawing.Drawing2D.LinearGradientBrush(GetPoint(deg), new Point(this.Width / 2, this.Height / 2), NESW_Colour, light_c);
            g.FillRegion(lgb1, new Region(area_e));

            deg += 90;
            lgb1 = new System.Drawing.Drawing2D.LinearGradientBrush(GetPoint(deg), new Point(this.Width / 2, this.Height / 2), NESW_Colour, light_c);
            g.FillRegion(lgb1, new Region(area_s));

            deg += 90;
            lgb1 = new System.Drawing.Drawing2D.LinearGradientBrush(GetPoint(deg), new Point(this.Width / 2, this.Height / 2), NESW_Colour, light_c);
            g.FillRegion(lgb1, new Region(area_w));

            // The diagonal slices use NeSeSwNw_Colour at 45° (SE), 135° (SW), 225° (NW) and 315°
            // (NE). In the four-slice layout these paths are empty, and in the two-slice layout N
            // and S are empty too, so they draw nothing.
            deg = 45;
            lgb1 = new System.Drawing.Drawing2D.LinearGradientBrush(GetPoint(deg), new Point(this.Width / 2, this.Height / 2), NeSeSwNw_Colour, light_c2);
            g.FillRegion(lgb1, new Region(area_se));

            deg += 90;
            lgb1 = new System.Drawing.Drawing2D.LinearGradientBrush(GetPoint(deg), new Point(this.Width / 2, this.Height / 2), NeSeSwNw_Colour, light_c2);
            g.FillRegion(lgb1, new Region(area_sw));

            deg += 90;
            lgb1 = new System.Drawing.Drawing2D.LinearGradientBrush(GetPoint(deg), new Point(this.Width / 2, this.Height / 2), NeSeSwNw_Colour, light_c2);
            g.FillRegion(lgb1, new Region(area_nw));

            deg += 90;
            lgb1 = new System.Drawing.Drawing2D.LinearGradientBrush(GetPoint(deg), new Point(this.Width / 2, this.Height / 2), NeSeSwNw_Colour, light_c2);
            g.FillRegion(lgb1, new Region(area_ne));
            
            // Outline of the same inset ellipse the slices are cut from, 2 pixels wide, in
            // NESW_Colour.
            g.DrawArc(new Pen(NESW_Colour, 2), new Rectangle(GRACE, GRACE, Width - 1 - GRACE * 2, Height - 1 - GRACE * 2), 0, 360);
        }

        /// <summary>
        /// Scales each RGB channel by 1.5, clamps at 255 and keeps alpha; for example 60 becomes 90
        /// and 180 becomes 255.
        /// </summary>
        Color lightenColour(Color c)
        {
            int R = (int)((c.R * 1.5) > 255 ? 255 : (c.R * 1.5));
            int G = (int)((c.G * 1.5) > 255 ? 255 : (c.G * 1.5));
            int B = (int)((c.B * 1.5) > 255 ? 255 : (c.B * 1.5));

            return Color.FromArgb(c.A, R, G, B);
        }

        /// <summary>
        /// Halves each RGB channel, truncating (201 becomes 100), and keeps alpha.
        /// </summary>
        Color darkenColour(Color c)
        {
            return Color.FromArgb(c.A, (int)(c.R * 0.5), (int)(c.G * 0.5), (int)(c.B * 0.5));
        }

        private void PtControl2_MouseLeave(object sender, EventArgs e)
        {
            // Restoring the parent's cursor triggers CursorChanged, which raises a stop if the
            // cursor actually changed.
            Cursor = Parent.Cursor;
        }

        /// <summary>
        /// A return to the parent's cursor is treated as leaving the pad: a full stop is raised and
        /// recorded. Changes to any pan cursor are ignored, and nothing happens when no handler is
        /// attached.
        /// </summary>
        private void PtControl2_CursorChanged(object sender, EventArgs e)
        {
            if ((Cursor == Parent.Cursor))
            {
                if (OnPtNavigateChange != null)
                {
                    PtNavigateEventArgs p = new PtNavigateEventArgs(0, Directions.None, PanAction.Stop, 0,
                                                                    TiltAction.Stop, 0);

                    OnPtNavigateChange(this, p);
                    lastJsPtEventArgs = p;
                }

            }
        }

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
            // PtControl2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "PtControl2";
            this.Size = new System.Drawing.Size(199, 195);
            this.CursorChanged += new System.EventHandler(this.PtControl2_CursorChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PtControl2_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PtControl2_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PtControl2_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PtControl2_MouseUp);
            this.Resize += new System.EventHandler(this.PtControl2_Resize);
            this.ResumeLayout(false);

        }

        #endregion

    }
}

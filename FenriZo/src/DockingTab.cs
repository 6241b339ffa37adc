/*
 * Draws a vertical strip of tabs down one side of the control and lets the user pick one by
 * clicking. Each property setter, a font change or a resize calls UpdateTabs, which measures every
 * text, builds one polygon path per tab stacked downward, and invalidates the control. The Paint
 * handler fills, outlines and labels those paths, and the click handler hit-tests the same paths,
 * so tabAreas is the state all three share. LeftTab mirrors the shapes and text rotation to the
 * other edge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FenriZo
{
    public class DockingTab : UserControl
    {
        /// <summary>
        /// Depth in pixels of each tab's slanted end, and also how far each tab overlaps the one
        /// above it.
        /// </summary>
        private const int SLOPE = 6;
        /// <summary>
        /// Rebuilt from scratch by UpdateTabs, in the same order as tabTexts; Paint and MouseClick
        /// only read it.
        /// </summary>
        List<Tab> tabAreas = new List<Tab>();
        private IContainer components = null;
        public string[] Tabs
        {
            set
            {
                tabTexts = value;
                UpdateTabs();
            }
            get
            {
                return tabTexts;
            }
        }
        private string[] tabTexts = new string[0];
        public int SelectedIndex
        {
            set
            {
                int ind = selectedIndex;
                selectedIndex = value;
                UpdateTabs();
                // The tabs are rebuilt on every set, but the event fires only when the value
                // changes. No range check is made, so -1 or an index past the last tab leaves
                // every tab unselected.
                if(SelectedIndexChanged!=null && selectedIndex!=ind)
                    SelectedIndexChanged(this, new EventArgs());
            }
            get
            {
                return selectedIndex;
            }
        }
        public bool LeftTab { set { leftTab = value; UpdateTabs(); } get { return leftTab; } }
        public int TextBuffer { set { textBuffer = value; UpdateTabs(); } get { return textBuffer; } }
        public Color TabColor { set { tabColor = value; UpdateTabs(); } get { return tabColor; } }

        private bool leftTab = true;
        private int textBuffer = 5;
        private Color tabColor = Color.LightGreen;
        private int selectedIndex = -1;

        public DockingTab()
        {
            SelectedIndex = -1;
            Tabs = new string[0];
            this.DoubleBuffered = true;
            InitializeComponent();
            // The tabs span the width, so a new width rebuilds them.
            SizeChanged += (s, e) => UpdateTabs();
        }

        private void DockingTab_Paint(object sender, PaintEventArgs e)
        {
            BackColor = Color.Transparent;
            System.Drawing.Graphics graph = e.Graphics;
            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(Color.Black);
            System.Drawing.Drawing2D.LinearGradientBrush gradb;

            System.Drawing.StringFormat format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.DirectionVertical);

            if (leftTab)
            {
                // The gradient angle flips with the side, so the fade is mirrored along with the
                // shapes.
                gradb = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0,0,Width,Height)
                    , tabColor, BackColor, 180);
            }
            else
            {
                gradb = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height)
                    , tabColor, BackColor, 0f);
            }

            foreach (Tab tb in tabAreas)
            {
                graph.FillPath(gradb, tb.Area);
            }
            // Outlines go in a second pass after all fills, because neighbouring tabs overlap by
            // SLOPE and a later fill would otherwise cover the previous tab's edge.
            foreach (Tab tb in tabAreas)
            {
                graph.DrawPath(new System.Drawing.Pen(b, 1), tb.Area);
            }
            int ind = 0;
            
            if (leftTab)
            {
                int start = 1;
                // After a 90 degree rotation, (x, y) lands at device (-y, x). So x runs down the
                // strip, centred on each tab, and -height centres the text box across Width / 2.
                graph.RotateTransform(90);
                foreach (Tab tb in tabAreas)
                {
                    // Only the first four tabs get a label; later tabs are still filled and
                    // outlined.
                    if (ind < 4)
                    {
                        int height = Width / 2 + (int)(tb.TextSize.Height / 2);

                        graph.DrawString(tb.Text, Font, b,
                        new Point(start + tb.Height / 2 - (int)(tb.TextSize.Width / 2), -height));
                        ind++;
                        start += tb.Height - SLOPE;
                    }
                }
            }
            else
            {
                int start = -1;
                // Rotating by -90 maps (x, y) to device (y, -x), so tab positions run along
                // negative x, and start at -1 matches the first tab's top at y = 1.
                graph.RotateTransform(-90);
                foreach (Tab tb in tabAreas)
                {
                    if (ind < 4)
                    {
                        int height = Width / 2 - (int)(tb.TextSize.Height / 2);

                        graph.DrawString(tb.Text, Font, b,
                        new Point(start - tb.Height / 2 - (int)(tb.TextSize.Width / 2), height));
                        ind++;
                        start -= tb.Height - SLOPE;
                    }
                }
            }
        }

        private void UpdateTabs()
        {
            System.Drawing.StringFormat format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.DirectionVertical);
            System.Drawing.Graphics graph = CreateGraphics();

            int start = 1;
            // With Width 34, GetCrossHeight returns 15, the x of the notch point; on the
            // right-hand side it is mirrored to 34 - 1 - 15 = 18.
            int lineHeight = (int)Math.Round(GetCrossHeight(), 0, MidpointRounding.ToEven);
            int s = 1;
            int e = Width - 1;
            int count = 0;

            if (!leftTab)
            {
                // s is the edge that carries the notch points and the selected tab's open side; e
                // is the straight outer edge.
                s = Width - 1; e = 1;
                lineHeight = Width - 1 - lineHeight;
            }

            tabAreas.Clear();
            foreach (string str in tabTexts)
            {
                System.Drawing.SizeF size = graph.MeasureString(str, Font);
                // A tab is its text width plus TextBuffer at both ends plus SLOPE per slanted end.
                // For example, a 40-pixel text with the defaults gives 40 + 10 + 12 = 62.
                RectangleF rect =
                    new System.Drawing.RectangleF(1, start, (Width - 1), (int)size.Width + TextBuffer * 2 + SLOPE * 2);

                Tab tab = new Tab();
                tab.Text = str;
                tab.Rectangle = rect;
                tab.Area = new System.Drawing.Drawing2D.GraphicsPath();

                List<Point> points = new List<Point>();

                // The first tab and the selected tab get a square top corner on s; every other
                // tab's top is pinched in to x = lineHeight.
                if (count == 0 || count == SelectedIndex)
                {
                    points.Add(new Point(s, start));
                }
                else
                {
                    points.Add(new Point(s, start + SLOPE));
                    points.Add(new Point(lineHeight, start + SLOPE / 2));
                }
                points.Add(new Point(e, start + SLOPE));
                points.Add(new Point(e, (int)(start + rect.Height - SLOPE)));
                // When the next tab is selected, this tab's bottom is pinched instead, giving way
                // to it.
                if (count + 1 == SelectedIndex)
                {
                    points.Add(new Point(lineHeight, (int)(start + rect.Height) - SLOPE / 2));
                    points.Add(new Point(s, (int)(start + rect.Height - SLOPE)));
                }
                else
                    points.Add(new Point(s, (int)(start + rect.Height)));
                tab.Area.AddLines(points.ToArray());

                // The selected tab's figure stays open, so DrawPath omits the segment from its
                // last point back to its first along s, while FillPath still fills it as closed.
                if (count != SelectedIndex)
                    tab.Area.CloseFigure();

                tab.Height = (int)rect.Height;
                tab.Width = (int)rect.Width;
                tab.TextSize = size;

                tabAreas.Add(tab);


                // Each next tab starts SLOPE above the previous bottom, so a 62-pixel tab starting
                // at 1 puts the next one at 57.
                start += (int)rect.Height - SLOPE;
                count++;
            }
            graph.Dispose();
            Invalidate();
        }

        private double GetCrossHeight()
        {
            // (Width - 1) / SLOPE and SLOPE / 2 are integer divisions, and Tan undoes Atan. For
            // Width 34 that gives 33 / 6 = 5, times 3 = 15.
            double ang = Math.Atan(((Width - 1) / SLOPE));
            double shft = Math.Tan(ang) * (SLOPE / 2);

            return shft;
        }

        private void DockingTab_FontChanged(object sender, EventArgs e)
        {
            UpdateTabs();
        }

        private void DockingTab_MouseClick(object sender, MouseEventArgs e)
        {
            int ind = 0, ret = -1;
            // Tabs are tested in list order and the first hit wins, so in an overlap the upper tab
            // is chosen.
            foreach (Tab tb in tabAreas)
            {
                if(tb.Area.IsVisible(e.Location))
                {
                    ret = ind;
                    break;
                }
                ind++;
            }
            if(ret>-1)
            {
                // Unlike the SelectedIndex setter, this path raises SelectedIndexChanged on every
                // hit, including a click on the tab already selected.
                selectedIndex = ret;
                UpdateTabs();
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, new EventArgs());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DockingTab";
            this.Size = new System.Drawing.Size(34, 282);
            this.FontChanged += new System.EventHandler(this.DockingTab_FontChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DockingTab_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DockingTab_MouseClick);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Area is the control-space polygon that is filled, outlined and hit-tested; Height and
        /// TextSize place the label in Paint.
        /// </summary>
        private struct Tab
        {
            public string Text;
            public int Height;
            public int Width;
            public System.Drawing.SizeF TextSize;
            public RectangleF Rectangle;
            public System.Drawing.Drawing2D.GraphicsPath Area;
        }

        [Category("Action")]
        public event EventHandler<EventArgs> SelectedIndexChanged;
    }
}

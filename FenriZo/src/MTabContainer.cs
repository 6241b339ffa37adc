/*
 * The control draws a row of tabs in its top padding, one for each MTabPanel child, above a framed
 * body that the selected panel fills. Children of any other type are removed as they are added,
 * and each MTabPanel is wrapped in an MTab that goes into _tabs, with its SelectedChanged and
 * TabIndexChanged events hooked. A click toggles Selected on the tab under the cursor. The panel's
 * SelectedChanged then reaches tab_SelectedChanged, which clears the other tabs, records
 * currentTab and repaints. setTabAreas rebuilds every tab rectangle after the width, count or
 * order changes, and Paint draws everything from those rectangles plus the currentTab and
 * mouseoverindex positions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;


namespace FenriZo
{
    /// <summary>
    /// The selected and hovered tabs are kept as positions in _tabs, so every sort or removal must
    /// look them up again before Paint indexes the list.
    /// </summary>
    [Designer(typeof(MTabDesigner))]
    public class MTabContainer : UserControl
    {
        /// <summary>
        /// Radius of the rounded corners in getTabPath and getFramePath; the arc boxes are twice
        /// this wide.
        /// </summary>
        public float CornerRadius { get; set; }

        [Browsable(false)]
        public MTabCollection Tabs { get { return _tabs; } }
        public Color BorderColor { get; set; }

        /// <summary>
        /// The setter copies the colour to every panel present at that moment; panels added later
        /// keep their own BackColor.
        /// </summary>
        private Color _tabColour;
        /// <summary>
        /// Position in _tabs of the selected tab, or -1 when none is open; Paint reads
        /// _tabs[currentTab] whenever it is 0 or more.
        /// </summary>
        private int currentTab = -1;
        /// <summary>
        /// Position of the hovered tab, which is never the selected one; -1 when nothing is
        /// hovered.
        /// </summary>
        private int mouseoverindex = -1;
        public bool ShowIcons { get; set; }

        private int _tabWidth = 50;
        public int TabWidth
        {
            get
            {
                return _tabWidth;
            }
            set
            {
                // Changing the width lays the strip out again at once.
                _tabWidth = value;
                setTabAreas();
            }
        }

        /// <summary>
        /// One-based: 1 picks the first tab, and 0 or a number above the tab count falls back to
        /// the first tab in Load.
        /// </summary>
        public int StartWithPanel { get; set; }

        public Color TabColour
        {
            get
            {
                return _tabColour;
            }
            set
            {
                _tabColour = value;
                foreach (MTab t in _tabs)
                    t.Panel.BackColor = value;
            }
        }

        private MTabCollection _tabs = new MTabCollection();
        /// <summary>
        /// Clearing the other tabs raises their SelectedChanged again, and this flag makes those
        /// nested calls return at once.
        /// </summary>
        private bool selection_changing = false;
        private IContainer components = null;

        public MTabContainer()
        {
            InitializeComponent();
            _tabs = new MTabCollection();

            CornerRadius = 3;
            this.DoubleBuffered = true;

            BorderColor = Color.Black;
            _tabColour = this.BackColor;
            this.ShowIcons = true;
        }

        /// <summary>
        /// With 3 tabs, Width 278 and width 50: 150 fits, so the gap is (278-150)/4 = 32 and the
        /// tabs start at 32, 114 and 196. With 7 tabs, 350 overflows, so the width becomes 278/7 =
        /// 39 with no gaps.
        /// </summary>
        private void setTabAreas()
        {
            int tw = _tabWidth;
            int x = 0;
            int j = 0;
            if ((_tabs.Count * tw) > this.Width)
            {
                tw = this.Width / this.Tabs.Count;

            }
            else
            {
                x = (this.Width - (_tabs.Count * tw)) / (this._tabs.Count + 1);
            }

            foreach (MTab t in _tabs)
            {
                // Height is Padding.Top, so the tabs exactly fill the top padding.
                t.TabArea = new Rectangle(x + (x + tw) * j, 0, tw, this.Padding.Top);
                j++;
            }
        }

        /// <summary>
        /// The sort can move the selected tab, so its position and every rectangle are taken again
        /// in the new order.
        /// </summary>
        private void tab_IndexChanged(object sender, EventArgs e)
        {
            _tabs.Sort();
            currentTab = _tabs.FindIndex(t => t.Selected);
            setTabAreas();
        }

        private void tab_SelectedChanged(object sender, EventArgs e)
        {
            int i = 0;
            if (!selection_changing)
            {
                selection_changing = true;
                foreach (MTab t in _tabs)
                {
                    // The sender is the panel, so tabs are matched by their Panel.
                    if (sender != t.Panel)
                    {
                        t.Selected = false;
                    }
                    else
                    {
                        // A tab that was just turned off leaves no tab open.
                        if (t.Selected)
                        {
                            currentTab = i;
                            t.Panel.Focus();
                        }
                        else
                            currentTab = -1;
                    }
                    i++;
                }
                Invalidate();
                selection_changing = false;
            }
        }

        private void MTabContainer_ControlAdded(object sender, ControlEventArgs e)
        {
            // The exact type is compared, so a subclass of MTabPanel is removed too.
            if (e.Control.GetType() != typeof(MTabPanel))
            {
                //Removing only works at this point, not while doing some  painting.
                this.Controls.Remove(e.Control);
            }
            else
            {
                MTab t = new MTab((MTabPanel)e.Control);

                _tabs.Add(t);
                t.Panel.SelectedChanged += tab_SelectedChanged;
                t.Panel.TabIndexChanged += tab_IndexChanged;

                // Fill docking honours Padding, so the panel sits below the tab strip.
                e.Control.Dock = DockStyle.Fill;
                setTabAreas();
            }
        }

        private void MTabContainer_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (e.Control.GetType() == typeof(MTabPanel))
            {
                MTab r = null;
                foreach (MTab t in _tabs)
                {
                    if (t.Panel == e.Control)
                        r = t;
                }
                if (r != null)
                {
                    _tabs.Remove(r);
                    // The open and hovered indexes follow the shorter list, and the strip is laid
                    // out again.
                    currentTab = _tabs.FindIndex(t => t.Selected);
                    mouseoverindex = -1;
                    setTabAreas();
                }
            }
        }

        /// <summary>
        /// Clicking the open tab closes it and leaves no tab selected.
        /// </summary>
        private void MTabContainer_MouseClick(object sender, MouseEventArgs e)
        {
            foreach (MTab t in _tabs)
            {
                if (t.TabArea.Contains(e.Location))
                {
                    t.Selected = !t.Selected;
                }
            }
        }

        private void MTabContainer_MouseMove(object sender, MouseEventArgs e)
        {
            int j = 0;
            int f = -1;

            foreach (MTab t in _tabs)
            {
                // The open tab never gets a hover highlight.
                if (t.TabArea.Contains(e.Location) && (!t.Selected))
                {
                    f = j;
                    break;
                }
                j++;
            }
            // Repaints only when the hovered tab changes, not on every move.
            if (f != mouseoverindex)
            {
                mouseoverindex = f;
                this.Invalidate();
            }
        }

        private void MTabContainer_MouseLeave(object sender, EventArgs e)
        {
            if (mouseoverindex >= 0)
            {
                this.mouseoverindex = -1;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Draws in order: body background, hover highlight, open tab, frame outline, then each
        /// tab's icon or text.
        /// </summary>
        private void MTabContainer_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle currentarea = new Rectangle();
            Pen borderpen = new Pen(BorderColor, 1);
            Pen borderpenLight = new Pen(ControlPaint.Light(BorderColor), 1);
            // Shades from white just above the control down to TabColour at the bottom of the
            // strip.
            LinearGradientBrush tabbrush = new LinearGradientBrush(new Point(0, -5), new Point(0, this.Padding.Top), Color.White, TabColour);
            // Under a MainMenu parent, the grandparent's colour is painted first behind the
            // rounded corners.
            if (this.Parent.GetType() == typeof(MainMenu))
            {
                g.FillRectangle(new SolidBrush(Parent.Parent.BackColor), new Rectangle(-1, 0, Width + 1, Height));
            }
            // Left empty when no tab is open, so getFramePath draws only the strip outline.
            if (currentTab >= 0)
            {
                currentarea = _tabs[currentTab].TabArea;
            }

            GraphicsPath panelpath = getFramePath(currentarea);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillPath(new SolidBrush(this.BackColor), panelpath);

            GraphicsPath mousepath;
            if (mouseoverindex >= 0)
            {
                mousepath = getTabPath(_tabs[mouseoverindex].TabArea);
                g.FillPath(new SolidBrush(ControlPaint.Light(_tabs[mouseoverindex].Panel.BackColor)), mousepath);
                g.DrawPath(borderpenLight, mousepath);
            }
            GraphicsPath currentpath;
            if (currentTab >= 0)
            {
                currentpath = getTabPath(_tabs[currentTab].TabArea);
                g.FillPath(tabbrush, currentpath);
                g.DrawPath(borderpen, currentpath);
            }
            g.DrawPath(borderpen, panelpath);

            foreach (MTab i in _tabs)
            {
                if (ShowIcons && i.Icon != null)
                {
                    Rectangle r = i.TabArea;
                    // Leaves a 3 pixel margin. A 50x50 tab gives 44x44, so a 64x32 icon scales by
                    // 44/64 to 44x22 and is moved down (44-22)/2 = 11 pixels.
                    r.Inflate(-3, -3);
                    if (r.Width < i.IconSize.Width)
                    {
                        float f = r.Width / (float)i.IconSize.Width;
                        // The reduced size is stored back on the tab, so it carries over to later
                        // paints.
                        i.IconSize = new Size((int)(i.IconSize.Width * f), (int)(i.IconSize.Height * f));
                    }

                    if (r.Height < i.IconSize.Height)
                    {
                        float f = r.Height / (float)i.IconSize.Height;
                        i.IconSize = new Size((int)(i.IconSize.Width * f), (int)(i.IconSize.Height * f));
                    }

                    r.Y += (r.Height - i.IconSize.Height) / 2;
                    r.X += (r.Width - i.IconSize.Width) / 2;
                    r.Size = i.IconSize;

                    g.DrawImage(i.Icon, r);
                }
                else
                    g.DrawString(i.Text, this.Font, new SolidBrush(this.ForeColor), new PointF(i.TabArea.X, i.TabArea.Y + i.TabArea.Height / 2 - 5));
            }
        }

        /// <summary>
        /// Outline of one tab: up the left edge, round top corners, down the right edge, and
        /// CloseFigure adds the bottom edge.
        /// </summary>
        private GraphicsPath getTabPath(Rectangle r)
        {
            float curve = this.CornerRadius;
            float diameter = this.CornerRadius * 2;
            GraphicsPath tabpath = new GraphicsPath();
            RectangleF arc = new RectangleF(r.Location, new SizeF(diameter, diameter));
            // Line to bottom left
            tabpath.AddLine(r.X, r.Y + r.Height, r.X, r.Y + curve);
            // Arc to top left
            tabpath.AddArc(arc, 180, 90);
            // Line to Top Right
            arc.Location = new PointF(r.Left + r.Width - arc.Width, arc.Top);
            // AddArc joins the previous point with a straight line, which forms the top edge.
            tabpath.AddArc(arc, 270, 90);
            // Line to bottom right
            tabpath.AddLine(r.X + r.Width, r.Y + curve, r.X + r.Width, r.Y + r.Height);

            tabpath.CloseFigure();
            return tabpath;
        }

        /// <summary>
        /// The first figure covers the strip, from above the top edge down to rounded corners at
        /// Padding.Top. When a tab is open, a second outline runs around the body and leaves a gap
        /// under that tab so it looks joined to its panel.
        /// </summary>
        private GraphicsPath getFramePath(Rectangle r)
        {
            float curve = this.CornerRadius;
            float diameter = this.CornerRadius * 2;
            GraphicsPath panelpath = new GraphicsPath();

            RectangleF arc = new RectangleF(0, this.Padding.Top - diameter, diameter, diameter);

            // Left vertical line starts above the top so it's not visible
            panelpath.AddLine(0.0f, -1, 0, arc.Top + curve);
            // Arc to top left corner
            panelpath.AddArc(arc, 180, -90);
            // Top Horizontal line
            arc.Location = new PointF(this.Width - diameter - 1, this.Padding.Top - diameter);
            panelpath.AddArc(arc, 90, -90);
            // Right vertical line
            panelpath.AddLine(this.Width - 1, arc.Top + curve, this.Width - 1, -1);
            // close the loop
            panelpath.CloseFigure();

            // An empty rectangle means no tab is open, and the body outline is skipped.
            if (r.Width > 0)
            {
                panelpath.AddLine(r.Left, this.Padding.Top - 1, 0, this.Padding.Top - 1);
                panelpath.AddLine(0, this.Padding.Top - 1, 0, this.Height);
                panelpath.AddLine(0, this.Height - 1, this.Width - 1, this.Height - 1);
                panelpath.AddLine(this.Width - 1, this.Height - 1, this.Width - 1, this.Padding.Top - 1);
                panelpath.AddLine(this.Width - 1, this.Padding.Top - 1, r.Left + r.Width, this.Padding.Top - 1);
            }



            return panelpath;
        }

        /// <summary>
        /// A chosen panel is cleared and set again so it ends up selected. Otherwise the first tab
        /// is toggled on and then off, which leaves it unselected.
        /// </summary>
        private void MTabContainer_Load(object sender, EventArgs e)
        {
            if ((StartWithPanel > 0) && !(StartWithPanel > _tabs.Count))
            {
                if (_tabs[StartWithPanel - 1].Selected)
                    _tabs[StartWithPanel - 1].Selected = false;
                _tabs[StartWithPanel - 1].Selected = true;
            }
            else if (_tabs.Count > 0)
            {
                if (!_tabs[0].Selected)
                    _tabs[0].Selected = true;
                _tabs[0].Selected = false;
            }
            // Tab indexes set in the designer apply here, so order, currentTab and rectangles are
            // rebuilt.
            _tabs.Sort();
            currentTab = _tabs.FindIndex(t => t.Selected);
            setTabAreas();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 50 pixel top padding is the height of the tab strip, and all mouse, paint and child
        /// handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "MTabContainer";
            this.Padding = new Padding(1, 50, 1, 1);
            this.Size = new Size(278, 380);
            this.Load += MTabContainer_Load;
            this.MouseLeave += MTabContainer_MouseLeave;
            this.Paint += MTabContainer_Paint;
            this.MouseMove += MTabContainer_MouseMove;
            this.ControlAdded += MTabContainer_ControlAdded;
            this.MouseClick += MTabContainer_MouseClick;
            this.ControlRemoved += MTabContainer_ControlRemoved;
            this.ResumeLayout(false);
        }
    }
}

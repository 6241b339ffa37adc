/*
 * Provides a title bar docked to the top of its parent that hosts a logo panel on the left and
 * minimise, restore and close buttons on the right, and a base control for bar items. Its public
 * properties forward to those child controls, and the show properties re-run the z-order so
 * docking places the visible buttons correctly. TopBarObject gives each item transparent back
 * colour, double buffering and its own edge painting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FenriZo
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public partial class TopBar : UserControl
    {
        /// <summary>
        /// Getter only, so callers cannot resize the bar; the designer also pins it between
        /// MinimumSize and MaximumSize of 58.
        /// </summary>
        public new int Height {get { return base.Height; } }
        public System.Drawing.Image Logo { get { return topBarLogoPanel1.Picture; } set { topBarLogoPanel1.Picture = value; } }
        public int LogoWidth { get { return topBarLogoPanel1.Width; } set { topBarLogoPanel1.Width = value; } }

        [DefaultValue(true)]
        public bool ShowMaximise { get { return topBarRestoreButton1.Visible; } set { topBarRestoreButton1.Visible = value; topBarLogoPanel1.DoubleClickRestoresForm = value; OrderControls(); } }
        [DefaultValue(true)]
        public bool AllowDoubleClickMaximise { get { return topBarLogoPanel1.AllowDoubleClickMaximise; } set { topBarLogoPanel1.AllowDoubleClickMaximise = value; } }
        [DefaultValue(true)]
        public bool ShowMinimise { get { return topBarMinimiseButton1.Visible; } set { topBarMinimiseButton1.Visible = value; OrderControls(); } }
        public TopBar()
        {
            InitializeComponent();
            this.Dock = DockStyle.Top;
        }

        private void TopBar_Load(object sender, EventArgs e)
        {
            // Index 999 moves each control to the end of the collection in this order, the same
            // layout OrderControls produces.
            this.Controls.SetChildIndex(topBarLogoPanel1,999);
            this.Controls.SetChildIndex(topBarMinimiseButton1, 999);
            this.Controls.SetChildIndex(topBarRestoreButton1, 999);
            this.Controls.SetChildIndex(topBarCloseButton1, 999);
        }

        private void TopBar_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            Color top = Color.White;
            g.SmoothingMode = SmoothingMode.None;

            // The gradient runs from white at y = -5 to BackColor at y = Height, so with a height
            // of 58 the top edge at y = 3 already shows 8/63 of BackColor.
            Rectangle newbounds = new Rectangle(new Point(1, 3), new Size(this.Width , Height ));
            LinearGradientBrush lgb = new LinearGradientBrush(new Point(0, -5), new Point(0, newbounds.Height), top, this.BackColor);
            g.FillRectangle(lgb, newbounds);
            lgb.Dispose();
        }

        private void TopBar_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void OrderControls()
        {
            // Each SendToBack moves a control to the end of the collection, and docking handles
            // the last one first: the logo docks left, then close takes the far right, then
            // restore and minimise to its left.
            topBarMinimiseButton1.SendToBack();
            topBarRestoreButton1.SendToBack();
            topBarCloseButton1.SendToBack();
            topBarLogoPanel1.SendToBack();
        }
    }

    public partial class TopBarObject:UserControl
    {
        protected Color BorderColour { get; set; }
        protected int BorderWidth { get; set; }

        /// <summary>
        /// Hides the base property, so setting it only stores a flag and never turns on base
        /// auto-sizing.
        /// </summary>
        public new bool AutoSize { get; set; }

        bool resetcolour = false;
        public TopBarObject()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            // If the setting cannot be read, the failure is ignored and BorderColour keeps its
            // default value.
            try {BorderColour = FenriZo.Properties.Settings.Default.TbBorderColour;} catch { }
            BorderWidth = 1;
            this.Dock = DockStyle.Left;
            AutoSize=false;
        }

        private void TopBarObject_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            
            Color top = Color.White ;
            // At the designer size of 52 by 47, the edge strips sit at x = 1 and x = 51, running
            // from y = 3 to 44, and the bottom line is drawn at y = 44.
            Rectangle newbounds = new Rectangle(new Point(1, 3), new Size(this.Width-2, this.Height-6));
            LinearGradientBrush lgb = new LinearGradientBrush(new Point(0, -20), new Point(0, this.Height), top, BorderColour);
            g.FillRectangle(lgb, new Rectangle(1, 3, 1, newbounds.Height));
            g.FillRectangle(lgb, new Rectangle(this.Width - 1, 3, 1, newbounds.Height)); 
            Pen p = new Pen(BorderColour, BorderWidth);
            g.DrawLine(p, new Point(1, this.Height - 3), new Point(this.Width - 1, this.Height - 3));
        }

        private void TopBarObject_BackColorChanged(object sender, EventArgs e)
        {
            // Setting BackColor raises this event again, and the flag stops that nested call from
            // recursing; only alpha is forced to zero, so red, green and blue are kept.
            if (!resetcolour)
            {
                resetcolour = true;
                this.BackColor = Color.FromArgb(0, this.BackColor.R, this.BackColor.G, this.BackColor.B);
                resetcolour = false;
            }
        }

        private void TopBarObject_SizeChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

    }
}

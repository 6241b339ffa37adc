using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FenriZo
{
    /// <summary>
    /// The round knob of PtControl. Dragging it moves Centre (in the parent's coordinates) and
    /// raises StickMoved; on release it springs back to where it started and raises StickMoved
    /// again.
    /// </summary>
    public class PtStick : Control
    {
        private int diameter = 40;
        private Point restCentre;
        private Point grab;
        private bool dragging = false;

        public event EventHandler StickMoved;

        public PtStick()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Size = new Size(diameter, diameter);
        }

        public int Diameter
        {
            get { return diameter; }
            set
            {
                Point c = Centre;
                diameter = value;
                Size = new Size(value, value);
                Centre = c;
            }
        }

        public Point Centre
        {
            get { return new Point(Left + Width / 2, Top + Height / 2); }
            set
            {
                Location = new Point(value.X - Width / 2, value.Y - Height / 2);
                if (!dragging)
                    restCentre = value;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                dragging = true;
                grab = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                Centre = new Point(Centre.X + e.X - grab.X, Centre.Y + e.Y - grab.Y);
                StickMoved?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragging)
            {
                dragging = false;
                Centre = restCentre;
                StickMoved?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle r = new Rectangle(1, 1, Width - 3, Height - 3);
            using (var brush = new LinearGradientBrush(r, Color.White, SystemColors.ControlDarkDark, 45f))
                e.Graphics.FillEllipse(brush, r);
            e.Graphics.DrawEllipse(Pens.Black, r);
        }
    }
}

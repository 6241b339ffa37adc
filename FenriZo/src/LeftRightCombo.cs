/*
 * Draws a button bar with a left and a right arrow button around a label and, when ListItems is
 * not empty, the selected item of a hidden ListBox that opens in a popup when its middle area is
 * clicked. SizeChanged builds the geometry: triangles to paint the arrows, larger polygons to
 * hit-test the buttons, and the rectangle that opens the popup. Paint draws from that geometry and
 * does nothing until SizeChanged has run once. The mouse handlers hit-test against the same
 * geometry, set the pressed flags that Paint reads, and raise the Down, Up and Click events. A
 * pick in the ListBox closes the popup, repaints and raises SelectedIndexChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FenriZo
{
    public class LeftRightCombo : UserControl
    {
        /// <summary>
        /// Set by MouseDown when the press lands in the left hit area and cleared by MouseUp; Paint
        /// fills the left arrow with DownColor while it is true.
        /// </summary>
        private bool leftDown = false;

        /// <summary>
        /// Right-button counterpart of leftDown.
        /// </summary>
        private bool rightDown = false;
        /// <summary>
        /// Triangle drawn as the left arrow; smaller than btnLeftArea, which is used for
        /// hit-testing.
        /// </summary>
        private GraphicsPath btnLeftDraw;
        /// <summary>
        /// Triangle drawn as the right arrow.
        /// </summary>
        private GraphicsPath btnRightDraw;
        /// <summary>
        /// Six-point polygon covering the left end of the outline; the mouse handlers test clicks
        /// and hovers against it.
        /// </summary>
        private GraphicsPath btnLeftArea;
        /// <summary>
        /// Six-point polygon covering the right end of the outline, used only for hit-testing.
        /// </summary>
        private GraphicsPath btnRightArea;
        /// <summary>
        /// Clicking inside this rectangle toggles the popup list; MouseClick tests it before either
        /// button area.
        /// </summary>
        private Rectangle dropdownArea;
        
        /// <summary>
        /// Starts as an empty array so the Length checks in Paint and MouseClick work before any
        /// items are set.
        /// </summary>
        private string[] listItems = new string[0];
        /// <summary>
        /// Never added to this control; it holds the items and the selection and is shown only
        /// inside the popup.
        /// </summary>
        private System.Windows.Forms.ListBox cmb = new ListBox();
        /// <summary>
        /// A new popup is made each time the list is opened, and it is closed when a selection
        /// changes.
        /// </summary>
        private PopupWindow popup;

        public string Label { get; set; }
        /// <summary>
        /// Setting the items rebuilds the ListBox and clears its selection.
        /// </summary>
        public string[] ListItems { get { return listItems; } set { listItems = value; updatePopup(); } }

        /// <summary>
        /// Returns an empty string when nothing is selected; setting it selects the matching item
        /// in the ListBox.
        /// </summary>
        public string Text
        {
            get
            {
                if(cmb.SelectedItem != null)
                    return cmb.SelectedItem.ToString();
                else
                    return string.Empty;
            }
            set
            {
                cmb.SelectedItem = value;
            }
        }

        /// <summary>
        /// Reads and writes the ListBox selection directly.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return cmb.SelectedIndex;
            }
            set
            {
                // Values at or above the item count are ignored without error, so the selection
                // stays as it was.
                if (cmb.Items.Count > value)
                {
                    cmb.SelectedIndex = value;
                }
            }
        }

        public int SideButtonWidth { get; set; }
        public Color BorderColor { get; set; }
        public Color ButtonColor { get; set; }
        public Color DownColor { get; set; }
        /// <summary>
        /// Fill colour of the outline; it hides Control.BackColor, which Paint sets to transparent
        /// so the corners outside the outline show what lies behind.
        /// </summary>
        public new Color BackColor { get; set; }
        [Browsable(false)]
        public new Padding Padding { get; set; }

        [Category("Action")]
        public event System.EventHandler<System.EventArgs> ButtonDownLeft;
        [Category("Action")]
        public event System.EventHandler<System.EventArgs> ButtonDownRight;

        [Category("Action")]
        public event System.EventHandler<System.EventArgs> ButtonUpLeft;
        [Category("Action")]
        public event System.EventHandler<System.EventArgs> ButtonUpRight;

        [Category("Action")]
        public event System.EventHandler<System.EventArgs> ButtonClickLeft;
        [Category("Action")]
        public event System.EventHandler<System.EventArgs> ButtonClickRight;
        
        [Category("Action")]
        public event System.EventHandler<System.EventArgs> SelectedIndexChanged;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Double buffering avoids flicker from the full redraw done on each Invalidate.
        /// </summary>
        public LeftRightCombo()
        {         
            this.DoubleBuffered = true;
            // Goes through updatePopup, so the ListBox starts empty with no selection.
            this.ListItems = new string[0];
            InitializeComponent();
            // Attached after ListItems is set, so clearing the selection during construction
            // raises no SelectedIndexChanged.
            cmb.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);         
        }

        /// <summary>
        /// Paints the outline, the two arrows, the label and, if there are items, the selection
        /// field.
        /// </summary>
        private void LeftRightCombo_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The paths are created in SizeChanged; until that has run there is nothing to draw.
            if(btnLeftDraw == null || btnRightDraw == null)
                return;

            base.BackColor = Color.Transparent;

            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Pen borderPen = new Pen(BorderColor, 1);
            SolidBrush backBrush = new SolidBrush(this.ForeColor);

         
            // Create rounded rectangle by combining straight lines with arcs
            GraphicsPath border = new GraphicsPath();
            // Outline coordinates for the default 304x54 size: w=300, h=50, xLeftArc1=21,
            // xLeftArc2=281, yTopArc1=7, yTopArc2=44.
            int w = this.Width - 4, h = this.Height - 4;
            int xLeft = 1;
            // The outline corners are cut inward by one fifteenth of the width horizontally and
            // one eighth of the height vertically.
            int xLeftArc1 = w / 15 + 1;
            int xLeftArc2 = (int)((w / 15f) * 14) + 1;
            int xRight = w;
            int yTop = 1;
            int yTopArc1 = h / 8 + 1;
            int yTopArc2 = (int)((h / 8f) * 7) + 1;
            int yBottom = h;
            int r = 2;//radius
            int d = r*2;//diameter
            // Eight 45-degree arcs of radius 2, placed clockwise from the left edge; the path
            // joins each arc to the next with a straight line, which makes an octagon with
            // slightly rounded corners.
            RectangleF r2 = new RectangleF(xLeft - 1, yTopArc1 - 1, d, d);//draw the arcs
            border.AddArc(r2, 180, 45);
            r2 = new RectangleF(xLeftArc1 - 1, yTop, d, d);
            border.AddArc(r2, 225, 45);
            r2 = new RectangleF(xLeftArc2 - 1, yTop, d, d);
            border.AddArc(r2, 270, 45);
            r2 = new RectangleF(xRight - 2, yTopArc1 - 1, d, d);
            border.AddArc(r2, 315, 45);
            r2 = new RectangleF(xRight - 2, yTopArc2 - 1, d, d);
            border.AddArc(r2, 0, 45);
            r2 = new RectangleF(xLeftArc2 - 1, yBottom - 2, d, d);
            border.AddArc(r2, 45, 45);
            r2 = new RectangleF(xLeftArc1 - 1, yBottom - 2, d, d);
            border.AddArc(r2, 90, 45);
            r2 = new RectangleF(xLeft - 1, yTopArc2 - 1, d, d);
            border.AddArc(r2, 135, 45);
            // Closes the last edge back to the first arc, so both FillPath and DrawPath see one
            // shape.
            border.CloseFigure();

            // fill border
            g.FillPath(new SolidBrush(this.BackColor), border);

            //draw the border
            g.DrawPath(borderPen, border);
            //fill button areas
            if (this.leftDown)
                g.FillPath(new SolidBrush(this.DownColor), this.btnLeftDraw);
            else
                g.FillPath(new SolidBrush(this.ButtonColor), this.btnLeftDraw);

            if (this.rightDown)
                g.FillPath(new SolidBrush(this.DownColor), this.btnRightDraw);
            else
                g.FillPath(new SolidBrush(this.ButtonColor), this.btnRightDraw);

            //draw texts
            SizeF textSize = g.MeasureString(Label, this.Font);
            // Centres the label in the control; it moves to the upper quarter when a selection
            // field is shown.
            Point textLocation = new Point(w / 2 - (int)(textSize.Width / 2), h / 2 - (int)(textSize.Height / 2));

            // With items present the lower half becomes the selection field and the label moves
            // up.
            if(this.listItems.Length != 0)
            {
                // The field leaves 50 px at each end for the arrows; with h=50 it spans y 27 to
                // 48.
                Rectangle textArea = new Rectangle(50, h / 2 + 2, w - 100, h / 2 - 4);
                // Centres the label on a quarter of the height, plus 2 px.
                textLocation.Y = (int)(h / 4 - (textSize.Height / 2) + 2);
                //draw background for selection field
                g.FillRectangle(new SolidBrush(this.ButtonColor), textArea);

                // Nothing is drawn in the field while there is no selection, for example right
                // after ListItems is set.
                if (cmb.SelectedIndex >= 0)
                {
                    string selectedItem = cmb.SelectedItem.ToString();
                    SizeF descSize = g.MeasureString(selectedItem, this.Font);
                    Point descLocation = new Point(w / 2 - (int)(descSize.Width / 2), (int)(h / 4f * 3 - (textSize.Height / 2)));

                    // Text wider than the field is drawn into the rectangle, so it wraps and is
                    // clipped there; shorter text is centred at three quarters of the height.
                    if (descSize.Width > textArea.Width)
                        g.DrawString(selectedItem, this.Font, new SolidBrush(Color.White), textArea);
                    else
                        g.DrawString(selectedItem, this.Font, new SolidBrush(Color.White), descLocation);
                }
            }
            // The label is drawn last, so it sits on top of the outline fill.
            g.DrawString(Label, this.Font, new SolidBrush(this.ButtonColor), textLocation);
        }

        /// <summary>
        /// Rebuilds all hit and draw geometry for the new size, then repaints.
        /// </summary>
        private void LeftRightCombo_SizeChanged(object sender, System.EventArgs e)
        {
            // Uses an inset of 3 where Paint uses 4, so the hit polygons end 1 px beyond the drawn
            // outline. At 304x54, w=301 and h=51.
            int w = this.Width - 3, h = this.Height - 3;
            int xLeft = 1;
            int xLeftArc1 = w / 15 + 1;
            int xLeftArc2 = (int)((w / 15f) * 14) + 1;
            int xRight = w;
            int yTop = 2;
            int yTopArc1 = h / 8 + 2;
            int yTopArc2 = (int)((h / 8f) * 7) + 2;
            int yBottom = h;
            btnLeftDraw = new GraphicsPath();
            btnRightDraw = new GraphicsPath();
            btnLeftArea = new GraphicsPath();
            btnRightArea = new GraphicsPath();
            // Starts 5 px after the inner 40 px button edge and is 90 px narrower than w; at the
            // default size it is (45, 7, 211, 44).
            dropdownArea = new Rectangle(45, 7, w - 90, h - 7);

            // A left-pointing triangle with its tip 10 px from the edge and its base on x=40; at
            // h=51 the points are (10,27), (40,10) and (40,44).
            Point[] dl = new Point[3]
            {
                new Point(10, h / 2+2),
                new Point(40, 10),
                new Point(40, h-7)
            };//draw triangle pointing left for outer arrow

            // Follows the cut outline corners on the left and runs straight down at x=40, so a
            // click anywhere on the left end counts, not only on the triangle.
            Point[] dl2 = new Point[6]//draw button shape for outer button
            {
                new Point(xLeft, yTopArc1),
                new Point(xLeftArc1, yTop),
                new Point(40, yTop),
                new Point(40,yBottom),
                new Point(xLeftArc1, yBottom),
                new Point(xLeft, yTopArc2)
            };

            Point[] dr = new Point[3]//draw same for right side
            {
                new Point(w-10, h / 2 + 2),
                new Point(w-40, 10),
                new Point(w-40, h-7)
            };

            Point[] dr2 = new Point[6]
            {
                new Point(w-40, yTop),
                new Point(xLeftArc2, yTop),
                new Point(xRight, yTopArc1),
                new Point(xRight, yTopArc2),
                new Point(xLeftArc2, yBottom),
                new Point(w-40, yBottom)
            };
            // Each polygon gets its own path so drawing and hit-testing stay separate.
            btnLeftDraw.AddPolygon(dl);
            btnLeftDraw.CloseFigure();

            btnLeftArea.AddPolygon(dl2);
            btnLeftArea.CloseFigure();

            btnRightDraw.AddPolygon(dr);
            btnRightDraw.CloseFigure();

            btnRightArea.AddPolygon(dr2);
            btnRightArea.CloseFigure();
            // Paint reads the rebuilt paths, so a repaint is needed after every resize.
            this.Invalidate();
        }

        /// <summary>
        /// Hit-tests the press against both button areas, marks the pressed button and raises its
        /// Down event.
        /// </summary>
        private void LeftRightCombo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            EventHandler<EventArgs> handler = null;

            if (btnLeftArea.IsVisible(e.Location))
            {
                this.leftDown = true;
                Cursor.Current = Cursors.Hand;
                handler = ButtonDownLeft;
            }
            // Not an else-if: if the areas overlap on a narrow control, both flags are set and the
            // right handler wins.
            if (btnRightArea.IsVisible(e.Location))
            {
                this.rightDown = true;
                Cursor.Current = Cursors.Hand;
                handler = ButtonDownRight;
            }
            // Repaints before raising the event so the pressed colour shows even if a handler
            // takes time.
            this.Invalidate();
            if (handler != null)
                handler(this, new EventArgs());
        }

        /// <summary>
        /// Raises the Up event of the button that was pressed, even if the mouse is released
        /// outside it, and clears both pressed flags.
        /// </summary>
        private void LeftRightCombo_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            EventHandler<EventArgs> handler = null;
            // Left takes precedence when both flags were set.
            if (leftDown)
            {
                handler = ButtonUpLeft;
            }
            else if (rightDown)
            {
                handler = ButtonUpRight;
            }
            // Both flags are cleared on every release, pressed or not.
            this.leftDown = false;
            this.rightDown = false;

            this.Invalidate();

            if (handler != null)
                handler(this, new EventArgs());
        }

        /// <summary>
        /// Decides in order between the popup area, the left button and the right button; the first
        /// match wins.
        /// </summary>
        private void LeftRightCombo_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // At the default size this area and the button areas do not overlap, so the order only
            // matters on very small controls.
            if (dropdownArea.Contains(e.Location))
            {
                // A second click on the area closes an open list instead of opening a new one.
                if (this.popup != null && popup.Visible)
                    this.popup.Hide();
                else
                {
                    // With no items there is nothing to show, so the click is ignored.
                    if(this.listItems.Length == 0)
                        return;
                 
                    int w = this.Width - 4;
                    // Row height is the measured height of a sample string in the ListBox font,
                    // rounded away from zero; for example, 13.4 gives 13.
                    int itemHeight = (int)Math.Round(cmb.CreateGraphics().MeasureString("HELLO", cmb.Font).Height, 0, MidpointRounding.AwayFromZero);
                    // Height is one row per item, such as 5 items × 13 = 65, and the width matches
                    // the dropdown area's width.
                    cmb.MinimumSize = new Size(w - 90, itemHeight * ListItems.Length);
                    cmb.Width = w - 90;
                    // The popup is built around the ListBox each time the list opens.
                    this.popup = new PopupWindow(this, cmb);
                    // Opens under the control, aligned with the left edge of the dropdown area at
                    // x=45, at the bottom less the bottom margin, converted to screen coordinates.
                    Point location = this.PointToScreen(new Point(45, this.Height - this.Margin.Bottom));
                    popup.Show(location);
                }
            }
            else if (btnLeftArea.IsVisible(e.Location))
            {
                // Click events come from the area polygons, not the drawn triangles.
                if (ButtonClickLeft != null)
                    ButtonClickLeft(this, new EventArgs());
            }
            else if (btnRightArea.IsVisible(e.Location))
            {
                if (ButtonClickRight != null)
                    ButtonClickRight(this, new EventArgs());
            }
        }

        /// <summary>
        /// Copies ListItems into the ListBox and clears the selection. If an item was selected,
        /// clearing it raises SelectedIndexChanged through cmb_SelectedIndexChanged.
        /// </summary>
        private void updatePopup()
        {
            int w = this.Width - 4;
            cmb.Items.Clear();
            foreach (string item in ListItems)
            {
                cmb.Items.Add(item);
            }
            // -1 leaves nothing selected, so Text returns empty and Paint draws no item.
            cmb.SelectedIndex = -1;
        }

        /// <summary>
        /// A pick in the list closes the popup, repaints the selection field and passes the change
        /// on to subscribers.
        /// </summary>
        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null until the list has been opened once.
            if (this.popup != null)
            {
                this.popup.Close();
            }         
            this.Invalidate();
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, new EventArgs());
            }
        }


        /// <summary>
        /// Keeps the list in the control's font, so the row height measured in MouseClick matches
        /// the text.
        /// </summary>
        private void LeftRightCombo_FontChanged(object sender, System.EventArgs e)
        {
            this.cmb.Font = this.Font;
        }

        /// <summary>
        /// Shows a hand over either button area and restores the default cursor elsewhere.
        /// </summary>
        private void LeftRightCombo_MouseMove(object sender, MouseEventArgs e)
        {
            if(btnLeftArea.IsVisible(e.Location) || btnRightArea.IsVisible(e.Location))
            {
                // Sets the cursor only when it differs, and resets only a hand cursor, so any
                // other cursor set elsewhere is left alone.
                if(Cursor.Current != Cursors.Hand)
                {
                    Cursor.Current = Cursors.Hand;
                }
            }
            else
            {
                // Only the hand cursor set here is reset.
                if (Cursor.Current == Cursors.Hand)
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            // LeftRightCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LeftRightCombo";
            this.Size = new System.Drawing.Size(304, 54);
            this.FontChanged += new System.EventHandler(this.LeftRightCombo_FontChanged);
            this.SizeChanged += new System.EventHandler(this.LeftRightCombo_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LeftRightCombo_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LeftRightCombo_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftRightCombo_MouseDown);
            this.MouseMove += new MouseEventHandler(LeftRightCombo_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LeftRightCombo_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

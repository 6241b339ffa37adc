/*
 * Lays out, paints and handles the mouse for a bar made of a left button, a right button and a
 * middle speed area. SizeChanged splits the area inside Margin into three rectangles, with the
 * side width scaled by screen DPI. Paint builds rounded paths from those rectangles and highlights
 * the button under the mouse. MouseMove records which button is under the pointer and the speed:
 * 100 on the side buttons, and on the middle area 0 to 100 by distance from its centre. It sets a
 * pan cursor whose direction MouseDown, MouseClick and SpeedChanged later read back to report the
 * middle halves as Left or Right. setControlsActiveState enables each child control by the
 * rectangle that holds its location.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace FenriZo
{
    partial class MPlusMinusSlider
    {
        /// <summary>
        /// Holds the BackColor value; the base BackColor stays transparent.
        /// </summary>
        Color _backColour;
        /// <summary>
        /// The three flags are read by the mouse handlers and by setControlsActiveState, and are
        /// written through the matching properties.
        /// </summary>
        bool middleButtonActive = true;
        bool sideButtonsActive = true;
		bool sliderActive = true;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Redraws the three buttons from the rectangles computed in SizeChanged. Every pen, brush
        /// and path made here is disposed at the end.
        /// </summary>
        private void MPlusMinusSlider_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Pen borderPen = new Pen(BorderColor, 1);
            SolidBrush backBrush = new SolidBrush(_backColour);
            // Vertical gradient from white to the button colour, starting 20 px above the top
            // margin.
            LinearGradientBrush backGradientdBrush = new LinearGradientBrush(new Point(0, Margin.Top-20), new Point(0, this.Height - Margin.Bottom), Color.White, _backColour);
            LinearGradientBrush hoverGradientdBrush = new LinearGradientBrush(new Point(0, Margin.Top - 20), new Point(0, this.Height - Margin.Bottom), Color.White, HoverColor);
            SolidBrush foreBrush = new SolidBrush(ForeColor);
			
			GraphicsPath leftPath = new GraphicsPath();
			GraphicsPath middlePathLeft = new GraphicsPath();
            GraphicsPath middlePathRight = new GraphicsPath();
			GraphicsPath rightPath = new GraphicsPath();

			//Hack to remedy default strange hover color
			if (isMouseDown)
				hoverGradientdBrush.RotateTransform(180);

            // Create rounded rectangle by combining straight lines with arcs
            float radius = 2f;
            float diameter = radius * 2;
            // The left button is rounded only on its outer corners: top-left arc, straight inner
            // edge, bottom-left arc, straight outer edge.
            RectangleF r = new RectangleF(_btnLeft.Location,new SizeF(diameter,diameter));
            leftPath.AddArc(r, 180, 90);
            leftPath.AddLine(_btnLeft.Left + _btnLeft.Width, _btnLeft.Top, _btnLeft.Left + _btnLeft.Width , _btnLeft.Top + _btnLeft.Height);
            r = new RectangleF(new PointF(_btnLeft.Left, _btnLeft.Top + _btnLeft.Height - diameter),new SizeF(diameter,diameter));
            leftPath.AddArc(r, 90, 90);
            leftPath.AddLine(_btnLeft.Left, _btnLeft.Top + _btnLeft.Height - radius, _btnLeft.Left, _btnLeft.Top + radius);
			leftPath.CloseFigure();

            // Mirror of the left path: arcs on the outer corners only, square on the inner edge.
            r = new RectangleF(new PointF(_btnRight.Left + _btnRight.Width - diameter, _btnRight.Top), new SizeF(diameter, diameter));
			rightPath.AddArc(r, 270, 90);
			r = new RectangleF(new PointF(_btnRight.Left + _btnRight.Width - diameter, _btnRight.Top + _btnRight.Height - diameter), new SizeF(diameter, diameter));
			rightPath.AddArc(r, 0, 90);
			rightPath.AddLine(_btnRight.Left, _btnRight.Top + _btnRight.Height, _btnRight.Left, _btnRight.Top);
			rightPath.AddLine(_btnRight.Left, _btnRight.Top, _btnRight.Left + _btnRight.Width - radius, _btnRight.Top);

            // Left half of the middle area, 1 px wider than half the width so it meets the right
            // half without a gap.
            Point[] ps = new Point[]{_btnMiddle.Location, new Point(_btnMiddle.Left + _btnMiddle.Width / 2 + 1, _btnMiddle.Top), 
									new Point(_btnMiddle.Left + _btnMiddle.Width / 2 + 1, _btnMiddle.Top + _btnMiddle.Height), 
									new Point(_btnMiddle.Left, _btnMiddle.Top + _btnMiddle.Height), _btnMiddle.Location};
			middlePathLeft.AddLines(ps);
			// Right half, from the integer centre to the right edge.
			ps = new Point[]{new Point(_btnMiddle.Left + _btnMiddle.Width / 2, _btnMiddle.Top),  
									new Point(_btnMiddle.Left + _btnMiddle.Width, _btnMiddle.Top), 
									new Point(_btnMiddle.Left + _btnMiddle.Width, _btnMiddle.Top + _btnMiddle.Height), 
									new Point(_btnMiddle.Left + _btnMiddle.Width / 2, _btnMiddle.Top + _btnMiddle.Height),
									new Point(_btnMiddle.Left + _btnMiddle.Width / 2, _btnMiddle.Top)};
			middlePathRight.AddLines(ps);

			//fill buttons
			if (_mouseOver == ClickedButton.Left) 
                g.FillPath(hoverGradientdBrush, leftPath);
            else
                g.FillPath(backBrush, leftPath);

			if (_mouseOver == ClickedButton.Right)
                g.FillPath(hoverGradientdBrush, rightPath);
            else
                g.FillPath(backBrush, rightPath);

            // Both gradients span the whole middle rectangle: at 180 degrees the button colour is
            // at the left edge, at 0 degrees it is at the right edge, so both halves reach the
            // same blend at the centre.
            Rectangle middle = _btnMiddle;
            backGradientdBrush.Dispose();
            // Replaces the first gradient with one sized to the middle rectangle before the middle
            // is filled.
            backGradientdBrush = new System.Drawing.Drawing2D.LinearGradientBrush(middle, Color.White, _backColour, 180);
    		g.FillPath(backGradientdBrush, middlePathLeft);

            backGradientdBrush.Rectangle.Offset(middle.Width, 0);
            backGradientdBrush.Dispose();
            // New brush for the right half at 0 degrees, with white toward the centre and the
            // button colour toward the right edge.
            backGradientdBrush = new System.Drawing.Drawing2D.LinearGradientBrush(middle, Color.White, _backColour, 0f);
            g.FillPath(backGradientdBrush, middlePathRight);
			
            //draw borders
            g.DrawPath(borderPen, leftPath);
            g.DrawPath(borderPen, rightPath);

            //lines
			g.DrawLine(borderPen, _btnMiddle.X, _btnMiddle.Y, _btnMiddle.X + _btnMiddle.Width, _btnMiddle.Y);
			// The middle area gets only top and bottom border lines; its sides are the inner edges
			// of the side button outlines.
			g.DrawLine(borderPen, _btnMiddle.X, _btnMiddle.Y + _btnMiddle.Height, _btnMiddle.X + _btnMiddle.Width, _btnMiddle.Y + _btnMiddle.Height);
            
            //texts
			if(!Enabled || !sideButtonsActive)
				foreBrush.Color = SystemColors.GrayText;
				
			// Text is greyed when the control is disabled or the side buttons are inactive.
			Font font = Font;
            // Measured with the button width as the limit, so long text wraps inside its button;
            // it is then centred on the button.
            SizeF textLeftSize = g.MeasureString(LeftButtonText, font, _btnLeft.Width);
			SizeF textRightSize = g.MeasureString(RightButtonText, font, _btnRight.Width);
            g.DrawString(LeftButtonText, font, foreBrush, new RectangleF(_btnLeft.Left + _btnLeft.Width / 2 - textLeftSize.Width/2, _btnLeft.Top + _btnLeft.Height / 2 - textLeftSize.Height/2, textLeftSize.Width, textLeftSize.Height));
            g.DrawString(RightButtonText, font, foreBrush, new RectangleF(_btnRight.Left + _btnRight.Width / 2 - textRightSize.Width/2, _btnRight.Top + _btnRight.Height / 2 - textRightSize.Height/2, textRightSize.Width, textRightSize.Height));

            // The GDI objects are released on every paint because new ones are made each time.
            borderPen.Dispose(); backBrush.Dispose(); backGradientdBrush.Dispose(); hoverGradientdBrush.Dispose(); foreBrush.Dispose();
            leftPath.Dispose(); middlePathLeft.Dispose(); middlePathRight.Dispose(); rightPath.Dispose();
        }

        private void MPlusMinusSlider_SizeChanged(object sender, System.EventArgs e)
        {
            // The screen's DPI, read without creating this control's window: made here, before the
            // control has a parent, Mono keeps that window outside the parent it is added to.
            Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
            // Scales the side width by DPI/96; at 120 DPI, 50 becomes (int)62.5 = 62, and at 96
            // DPI it stays 50.
            int w = (int)(graphics.DpiX/96f * SideButtonWidth);
            graphics.Dispose();
            // At 304x50 with zero margins and w=50, the rectangles are left (0,0,50,50), right
            // (254,0,50,50) and middle (50,0,204,50).
            _btnLeft = new Rectangle(Margin.Left, Margin.Top, w, this.Height-Margin.Top-Margin.Bottom);
            _btnRight = new Rectangle(this.Width - Margin.Right - w, Margin.Top, w, this.Height-Margin.Top-Margin.Bottom);
            _btnMiddle = new Rectangle(Margin.Left + w, Margin.Top, this.Width - Margin.Left - Margin.Right - (w * 2), this.Height-Margin.Top-Margin.Bottom);
            // Stores, in the Padding property declared by this class, the margins with the side
            // width added on each side.
            this.Padding = new Padding(Margin.Left + w, Margin.Top, Margin.Right + w, Margin.Bottom);
        }

        /// <summary>
        /// Recomputes the hovered button and speed, repaints on a change of button, and raises
        /// SpeedChanged while dragging over the middle area.
        /// </summary>
        private void MPlusMinusSlider_MouseMove(object sender, MouseEventArgs e)
        {
            Point loc = e.Location;
            int prevSpeed = _speed;
            // Events coming from another control carry its local coordinates; they are converted
            // through screen coordinates into this control's.
            if (sender != this)
            {
                loc = this.PointToClient(((Control)sender).PointToScreen(e.Location));
            }

            // Kept so a repaint happens only when the hovered button changes, not on every move.
            ClickedButton prevMouseOver = _mouseOver;
            if (_btnLeft.Contains(loc) && sideButtonsActive)
            {
                this.Cursor = Cursors.Default;
                _mouseOver = ClickedButton.Left;
                _speed = 100;
            }
            else if (_btnRight.Contains(loc) && sideButtonsActive)
            {
                this.Cursor = Cursors.Default; 
                _mouseOver = ClickedButton.Right;
                _speed = 100;
            }
		    else if(_btnMiddle.Contains(loc) && middleButtonActive)
		    {
				// Signed distance from the middle centre; negative means left of centre.
				float w = loc.X - (_btnMiddle.X + _btnMiddle.Width / 2);
                _mouseOver = ClickedButton.Middle;
				
				if(sliderActive)
				{
					if(w < 0)
					{
						this.Cursor = Cursors.PanWest;
					}
					else
					{
						this.Cursor = Cursors.PanEast;
					}
					// Distance as a percentage of the half width; with a half width of 102, a
					// pointer 51 px right of centre gives 50. Exactly at the centre the cursor is
					// PanEast and the speed is 0.
					_speed = (int)(Math.Abs(w / (_btnMiddle.Width / 2) * 100));
				}
				else _speed = 0;
            }
            else
            {
				this.Cursor = Cursors.Default;
                _mouseOver = ClickedButton.None;
                _speed = 0;
            }

            // The hover gradient depends only on _mouseOver, so speed changes alone need no
            // repaint.
            if (prevMouseOver != _mouseOver)
				this.Invalidate();
			
			// Fires only while a mouse button is held over the middle area and the speed actually
			// changed.
			if (_mouseOver == ClickedButton.Middle && prevSpeed != _speed && e.Button != MouseButtons.None)
			{
				// The pan cursor set above shows the side of the centre, and that side is reported
				// as Right or Left.
				ClickedButton handOverButton = _mouseOver;
				if (this.Cursor == Cursors.PanEast) handOverButton = ClickedButton.Right;
				else if (this.Cursor == Cursors.PanWest) handOverButton = ClickedButton.Left;
				
				if (this.SpeedChanged != null)
					this.SpeedChanged(this, new MPlusMinusSliderEventArgs(handOverButton, _speed, e.Button));
			}
            
        }

        /// <summary>
        /// Clears the hover highlight when the mouse leaves; _speed keeps its last value.
        /// </summary>
        private void MPlusMinusSlider_MouseLeave(object sender, EventArgs e)
        {
            _mouseOver = ClickedButton.None;
            this.Invalidate();
        }

        /// <summary>
        /// Reports the hovered button and current speed; with the slider active, the middle area is
        /// reported as Left or Right by the pan cursor.
        /// </summary>
        private void MPlusMinusSlider_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.ButtonClick != null)
            {
            	ClickedButton handOverButton = _mouseOver;
            	// With the slider inactive the cursor is not updated in the middle, so it is not
            	// read and Middle is reported.
            	if (handOverButton == ClickedButton.Middle && sliderActive)
				{
					if (this.Cursor == Cursors.PanEast) handOverButton = ClickedButton.Right;
					else if (this.Cursor == Cursors.PanWest) handOverButton = ClickedButton.Left;
				}
            	
                // Clicks outside every active button raise nothing.
                if(handOverButton != ClickedButton.None)
                {
                    this.ButtonClick(this, new MPlusMinusSliderEventArgs(handOverButton, _speed, e.Button));
                }
            }
        }
		
		/// <summary>
		/// Same mapping as MouseClick, raised on press instead of release.
		/// </summary>
		void MPlusMinusSlider_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.ButtonDown != null)
            {
            	ClickedButton handOverButton = _mouseOver;
            	if (handOverButton == ClickedButton.Middle && sliderActive)
				{
					if (this.Cursor == Cursors.PanEast) handOverButton = ClickedButton.Right;
					else if (this.Cursor == Cursors.PanWest) handOverButton = ClickedButton.Left;
				}
            	
                if(handOverButton != ClickedButton.None)
                {
                    this.ButtonDown(this, new MPlusMinusSliderEventArgs(handOverButton, _speed, e.Button));
                }
            }
		}
		
        /// <summary>
        /// Every time the control gets a new parent it docks to the top of it.
        /// </summary>
        private void MPlusMinusSlider_ParentChanged(object sender, System.EventArgs e)
        {
            this.Dock = DockStyle.Top;
        }

        /// <summary>
        /// Enables child controls in the middle by middleButtonActive and those on either side by
        /// sideButtonsActive, then repaints so the text colour follows.
        /// </summary>
        private void setControlsActiveState()
        {
            foreach (Control ctrl in this.Controls)
            {
                // A child is matched by its top-left corner only, and the middle rectangle is
                // tested first; children outside all three keep their state.
                if (_btnMiddle.Contains(ctrl.Location))
                    ctrl.Enabled = this.middleButtonActive;
                else if (_btnLeft.Contains(ctrl.Location) || _btnRight.Contains(ctrl.Location))
                    ctrl.Enabled = this.sideButtonsActive;
            }
            this.Invalidate();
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
            // MPlusMinusSlider
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "MPlusMinusSlider";
			this.Size = new System.Drawing.Size(304, 50);
			this.MouseLeave += new System.EventHandler(this.MPlusMinusSlider_MouseLeave);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MPlusMinusSlider_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MPlusMinusSlider_MouseMove);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MPlusMinusSlider_MouseClick);
			this.ParentChanged += new System.EventHandler(this.MPlusMinusSlider_ParentChanged);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MPlusMinusSlider_MouseDown);
			this.SizeChanged += new System.EventHandler(this.MPlusMinusSlider_SizeChanged);
            this.Load += new System.EventHandler(this.MPlusMinusSlider_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

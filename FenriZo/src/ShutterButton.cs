/*
 * Draws a pill-shaped control split into a left and a right half, each a half-ellipse closed by a
 * vertical line at the middle, working as two independent buttons. The two paths are rebuilt on
 * every resize and serve both painting and hit testing. Each half keeps its own pressed flag and
 * toggle setting. Every state change goes through SetButtonState, which also nudges child controls
 * lying in that half by one pixel so they look pressed in. Mouse down and up drive the non-toggle
 * halves, while a click flips a toggle half and raises its state and click events.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace FenriZo
{
	[System.ComponentModel.Designer(typeof(ParentControlDesigner), typeof(System.ComponentModel.Design.IDesigner))]
	public class ShutterButton : SYVEZAMenuButtonBase
	{
		/// <summary>
		/// Built at the designer size on construction, and again on each SizeChanged.
		/// </summary>
		GraphicsPath btnLeft, btnRight;

		enum ButtonSelect
		{
			Left,
			Right
		}

		enum ButtonState
		{
			Up,
			Down
		}

		bool rightDown = false;
		bool leftDown = false;

		#region Properties
		/// <summary>
		/// Setting either property goes through SetButtonState, so child controls in that half
		/// shift just as on a mouse press, whatever the toggle setting.
		/// </summary>
		public bool LeftDown
		{
			get
			{
				return leftDown;
			}

			set
			{
				ButtonState state = value ? ButtonState.Down : ButtonState.Up;
				SetButtonState(ButtonSelect.Left, state);
			}
		}

		public bool RightDown
		{
			get
			{
				return rightDown;
			}

			set
			{
				ButtonState state = value ? ButtonState.Down : ButtonState.Up;
				SetButtonState(ButtonSelect.Right, state);
			}
		}

		public bool LeftIsToggle
		{
			get;
			set;
		}

		public bool RightIsToggle
		{
			get;
			set;
		}

		/// <summary>
		/// Hides the inherited BackColor and fills both halves with it; the base background is set
		/// to transparent during painting.
		/// </summary>
		public Color BackColor
		{
			get;
			set;
		}
		#endregion

		public ShutterButton()
		{
			LeftIsToggle = false;
			RightIsToggle = false;
			BackColor = Color.Red;
			InitializeComponent();
			DoubleBuffered = true;
			// InitializeComponent sets the size before it attaches SizeChanged.
			ShutterButton_SizeChanged(null, null);
		}

		#region Events

		[System.ComponentModel.Category("Action")]
		public event EventHandler<EventArgs> ButtonClickLeft;

		[System.ComponentModel.Category("Action")]
		public event EventHandler<EventArgs> ButtonClickRight;

		[System.ComponentModel.Category("Action")]
		public event EventHandler<EventArgs> ButtonLeftStateChanged;

		[System.ComponentModel.Category("Action")]
		public event EventHandler<EventArgs> ButtonRightStateChanged;

		private void ShutterButton_Paint(object sender, PaintEventArgs e)
		{
			if (btnLeft == null || btnRight == null) return;

			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.HighQuality;
			Pen pen = new Pen(Color.Black);
			base.BackColor = Color.Transparent;
			SolidBrush brush = new SolidBrush(BackColor);
			g.FillPath(brush, btnLeft);
			g.FillPath(brush, btnRight);
			g.DrawPath(pen, btnLeft);
			g.DrawPath(pen, btnRight);

			Pen darkPen = new Pen(Color.Black, 2);

			// The two-pixel dark arc acts as a shadow: a raised left half gets it along the
			// lower-left quarter plus the middle divider, and a pressed one along the upper-left
			// quarter.
			if (leftDown)
			{
				g.DrawArc(darkPen, new Rectangle(1, 1, Width - 3, Height - 3), 178, 92);
			}
			else
			{
				g.DrawArc(darkPen, new Rectangle(1, 1, Width - 3, Height - 4), 90, 89);
				g.DrawLine(darkPen, (Width - 3) / 2, 1, (Width - 3) / 2, Height - 3);
			}
			// The right half mirrors this, with the upper-right quarter and the divider when
			// pressed and the lower-right quarter when raised.
			if (rightDown)
			{
				g.DrawArc(darkPen, new Rectangle(1, 1, Width - 2, Height - 4), 270, 89);
				g.DrawLine(darkPen, (Width - 1) / 2, 1, (Width - 1) / 2, Height - 3);
			}
			else
			{
				g.DrawArc(darkPen, new Rectangle(1, 1, Width - 2, Height - 4), 358, 92);
			}
		}

		private void ShutterButton_SizeChanged(object sender, EventArgs e)
		{
			btnLeft = new GraphicsPath();
			btnRight = new GraphicsPath();
			// The left half sweeps 180 degrees from 90 and the right half from 270; at the default
			// 308x76 both dividers fall on x = 153 (306/2 and 307/2 in integer division).
			btnLeft.AddArc(new Rectangle(1, 1, Width - 3, Height - 3), 90, 180);
			btnLeft.AddLine((Width - 2) / 2, 1, (Width - 2) / 2, Height - 3);
			btnRight.AddArc(new Rectangle(1, 1, Width - 2, Height - 3), 270, 180);
			btnRight.AddLine((Width - 1) / 2, Height - 3, (Width - 1) / 2, 1);
			Invalidate();
		}

		private void ShutterButton_MouseDown(object sender, MouseEventArgs e)
		{
			// The left half is tested first, and toggle halves are skipped here because their
			// state changes only on click.
			if (btnLeft.IsVisible(e.Location) & !LeftIsToggle)
			{
				SetButtonState(ButtonSelect.Left, ButtonState.Down);
				Cursor.Current = Cursors.Hand;
				Invalidate();
			}
			else if (btnRight.IsVisible(e.Location) & !RightIsToggle)
			{
				SetButtonState(ButtonSelect.Right, ButtonState.Down);
				Cursor.Current = Cursors.Hand;
				Invalidate();
			}
		}

		private void SetButtonState(ButtonSelect btn, ButtonState state)
		{
			GraphicsPath path = null;
			ButtonState prevState;
			// Becomes +1 when the half goes from up to down and -1 from down to up, and stays 0
			// when nothing changes, so repeated releases never move children twice.
			int locChange = 0;
			if (btn == ButtonSelect.Left)
			{
				path = btnLeft;
				prevState = leftDown ? ButtonState.Down : ButtonState.Up;
				leftDown = state == ButtonState.Down;
				if (prevState == ButtonState.Up && leftDown)
				{
					locChange = 1;
				}
				else if (prevState == ButtonState.Down && !leftDown)
				{
					locChange = -1;
				}
			}
			else
			{
				path = btnRight;
				prevState = rightDown ? ButtonState.Down : ButtonState.Up;
				rightDown = state == ButtonState.Down;
				if (prevState == ButtonState.Up && rightDown)
				{
					locChange = 1;
				}
				else if (prevState == ButtonState.Down && !rightDown)
				{
					locChange = -1;
				}
			}
			if (locChange != 0)
			{
				foreach (Control ctrl in Controls)
				{
					// Only children whose top-left corner lies inside this half's path move; a
					// press shifts such a control from (20,10) to (21,11), and the release moves
					// it back.
					if (path.IsVisible(ctrl.Location))
					{
						ctrl.Left += locChange;
						ctrl.Top += locChange;
					}
				}
			}
		}

		private void ShutterButton_MouseUp(object sender, MouseEventArgs e)
		{
			// Both non-toggle halves are released wherever the mouse is let go; a half that is
			// already up keeps its children in place.
			if (!LeftIsToggle)
			{
				SetButtonState(ButtonSelect.Left, ButtonState.Up);
				Invalidate();
			}
			if (!RightIsToggle)
			{
				SetButtonState(ButtonSelect.Right, ButtonState.Up);
				Invalidate();
			}
		}

		private void ShutterButton_MouseClick(object sender, MouseEventArgs e)
		{
			if (btnLeft.IsVisible(e.Location))
			{
				if (LeftIsToggle)
				{
					// The state flips first, then ButtonLeftStateChanged fires and ButtonClickLeft
					// follows, so click handlers already see the new state.
					ButtonState state = leftDown ? ButtonState.Up : ButtonState.Down;
					SetButtonState(ButtonSelect.Left, state);
					if (ButtonLeftStateChanged != null)
					{
						ButtonLeftStateChanged(this, new EventArgs());
					}
					Invalidate();
				}

				if (ButtonClickLeft != null)
				{
					ButtonClickLeft(this, new EventArgs());
				}
			}
			else if (btnRight.IsVisible(e.Location))
			{
				if (RightIsToggle)
				{
					ButtonState state = rightDown ? ButtonState.Up : ButtonState.Down;
					SetButtonState(ButtonSelect.Right, state);
					if (ButtonRightStateChanged != null)
					{
						ButtonRightStateChanged(this, new EventArgs());
					}
					Invalidate();
				}

				if (ButtonClickRight != null)
				{
					ButtonClickRight(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Shows the hand cursor only over either half, not over the corners outside the pill.
		/// </summary>
		private void ShutterButton_MouseMove(object sender, MouseEventArgs e)
		{
			if (btnLeft.IsVisible(e.Location) || btnRight.IsVisible(e.Location))
			{
				if (Cursor.Current != Cursors.Hand)
				{
					Cursor.Current = Cursors.Hand;
				}
			}
			else
			{
				if (Cursor.Current == Cursors.Hand)
				{
					Cursor.Current = Cursors.Default;
				}
			}
		}
		#endregion

		#region Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ShutterButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ShutterButton";
			this.Size = new System.Drawing.Size(308, 76);
			this.SizeChanged += new System.EventHandler(this.ShutterButton_SizeChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ShutterButton_Paint);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShutterButton_MouseClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ShutterButton_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ShutterButton_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShutterButton_MouseUp);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

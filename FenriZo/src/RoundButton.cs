/*
 * Draws a circular button whose outline is an ellipse inset one pixel from the control's bounds.
 * The ellipse is rebuilt on every resize and used both for painting and for hit testing. Without
 * ToggleButton, mouse down and up set and clear a pressed flag that swaps the gradient. With
 * ToggleButton, a click inside the ellipse flips the flag and it stays set. ButtonClick is raised
 * only for clicks that land inside the ellipse, not in the transparent corners.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace FenriZo
{
	[System.ComponentModel.Designer(typeof(ParentControlDesigner), typeof(System.ComponentModel.Design.IDesigner))]
	public class RoundButton : SYVEZAMenuButtonBase
	{
		GraphicsPath btn = new GraphicsPath();
		bool btnDown = false;

		#region Properties
		/// <summary>
		/// Hides the inherited BackColor: this value seeds the gradient, while painting forces the
		/// base background to transparent so the corners show the parent.
		/// </summary>
		public Color BackColor
		{
			get;
			set;
		}

		public bool ToggleButton
		{
			get;
			set;
		}

		public bool ButtonDown
		{
			get
			{
				return btnDown;
            }
			set
			{
				// Outside toggle mode the setter ignores the value, because the mouse handlers own
				// the flag there.
				if (ToggleButton)
				{
					btnDown = value;
					Invalidate();
				}
			}
		}
		#endregion

		public RoundButton()
		{
			DoubleBuffered = true;
			BackColor = Color.LightBlue;
			ToggleButton = false;
			InitializeComponent();
			// InitializeComponent sets the size before it attaches SizeChanged, so the path is
			// built here once; at the default 46x44 the ellipse bounds are (1,1,44,42).
			RoundButton_SizeChanged(this, new EventArgs());
		}

		#region Events

		[System.ComponentModel.Category("Action")]
		public event EventHandler<EventArgs> ButtonClick;

		private void RoundButton_SizeChanged(object sender, EventArgs e)
		{
			btn = new GraphicsPath();
			btn.AddArc(1, 1, Width - 2, Height - 2, 0, 360);
			Invalidate();
		}

		private void RoundButton_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.HighQuality;
			base.BackColor = Color.Transparent;
			Pen pen = new Pen(Color.Black);
			LinearGradientBrush normalBrush = new LinearGradientBrush(new Rectangle(0, 0, Width, (int)(Height * 1.5)), BackColor, Color.White, 90);
			// The pressed brush starts half a height above the top and runs the opposite way, so
			// the light end of the gradient moves to the other side.
			LinearGradientBrush pressedBrush = new LinearGradientBrush(new Rectangle(0, 0 - Height / 2, Width, (int)(Height * 1.5)), BackColor, Color.White, 270);
			if (btnDown)
			{
				g.FillPath(pressedBrush, btn);
			}
			else
			{
				g.FillPath(normalBrush, btn);
			}
			g.DrawPath(pen, btn);
			pen.Dispose(); normalBrush.Dispose(); pressedBrush.Dispose();
		}

		private void RoundButton_MouseDown(object sender, MouseEventArgs e)
		{
			// Presses in the corners outside the ellipse are ignored.
			if (btn.IsVisible(e.Location))
			{
				Cursor.Current = Cursors.Hand;
				if (!ToggleButton)
				{
					btnDown = true;
					Invalidate();
				}
			}
		}

		private void RoundButton_MouseUp(object sender, MouseEventArgs e)
		{
			// Releases wherever the mouse is let go, even outside the ellipse, so a pressed look
			// does not outlast the press.
			if (!ToggleButton)
			{
				btnDown = false;
				Invalidate();
			}
		}

		private void RoundButton_MouseClick(object sender, MouseEventArgs e)
		{
			if (btn.IsVisible(e.Location))
			{
				// The toggle flip sits inside this check, so with no ButtonClick handler attached
				// a click leaves the state unchanged.
				if (ButtonClick != null)
				{
					if (ToggleButton)
					{
						btnDown = !btnDown;
						Invalidate();
					}
					ButtonClick(this, new EventArgs());
				}
			}
		}

		private void RoundButton_MouseMove(object sender, MouseEventArgs e)
		{
			if (btn.IsVisible(e.Location))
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
			// RoundButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "RoundButton";
			this.Size = new System.Drawing.Size(46, 44);
			this.SizeChanged += new System.EventHandler(this.RoundButton_SizeChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.RoundButton_Paint);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.RoundButton_MouseClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RoundButton_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RoundButton_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RoundButton_MouseUp);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

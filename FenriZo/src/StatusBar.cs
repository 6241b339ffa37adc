/*
 * Shows the current date and time in two right-docked labels on a strip docked to the bottom. It
 * paints a vertical gradient with a border line at the top and bottom. A Windows Forms timer,
 * started in InitializeComponent, refreshes both labels on each tick and then raises TimeUpdated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace FenriZo
{
	[System.ComponentModel.Designer(typeof(ParentControlDesigner), typeof(System.ComponentModel.Design.IDesigner))]
	public class StatusBar : UserControl
	{
		public Color BorderColor
		{
			get;
			set;
		}

		/// <summary>
		/// Reads and writes the label's visibility directly; no separate value is kept.
		/// </summary>
		public bool DateVisible
		{
			get
			{
				return lblDate.Visible;
			}

			set
			{
				lblDate.Visible = value;
			}
		}

		public bool TimeVisible
		{
			get
			{
				return lblTime.Visible;
			}

			set
			{
				lblTime.Visible = value;
			}
		}

		public event EventHandler TimeUpdated;

		public StatusBar()
		{
			InitializeComponent();
			Dock = DockStyle.Bottom;
		}

		private void StatusBar_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The gradient ends five pixels below the bottom edge, so the strip never quite
			// reaches white.
			System.Drawing.Drawing2D.LinearGradientBrush bg = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point(0, Height + 5), BackColor, Color.White);
			g.FillRectangle(bg, 0, 0, Width, Height);
			g.DrawLine(new Pen(BorderColor), 0, 0, this.Width, 0);
			g.DrawLine(new Pen(BorderColor), 0, this.Height - 1, this.Width, this.Height - 1);
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			lblDate.Text = DateTime.Now.ToShortDateString();
			// The date follows the current culture's short format, while the time uses a fixed
			// 24-hour pattern; TimeUpdated receives the timer's own EventArgs.
			lblTime.Text = DateTime.Now.ToString("HH:mm:ss");
			if (TimeUpdated != null) TimeUpdated(this, e);
		}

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
			this.components = new System.ComponentModel.Container();
			this.lblTime = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.BackColor = System.Drawing.Color.Transparent;
			this.lblTime.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblTime.Location = new System.Drawing.Point(929, 7);
			this.lblTime.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
			this.lblTime.Name = "lblTime";
			this.lblTime.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.lblTime.Size = new System.Drawing.Size(67, 26);
			this.lblTime.TabIndex = 0;
			this.lblTime.Text = "TIME";
			// 
			// lblDate
			// 
			this.lblDate.AutoSize = true;
			this.lblDate.BackColor = System.Drawing.Color.Transparent;
			this.lblDate.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblDate.Location = new System.Drawing.Point(855, 7);
			this.lblDate.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
			this.lblDate.Name = "lblDate";
			this.lblDate.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.lblDate.Size = new System.Drawing.Size(74, 26);
			this.lblDate.TabIndex = 1;
			this.lblDate.Text = "DATE";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// StatusBar
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.lblTime);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
			this.Name = "StatusBar";
			this.Padding = new System.Windows.Forms.Padding(0, 7, 1, 0);
			this.Size = new System.Drawing.Size(997, 38);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.StatusBar_Paint);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Timer timer1;

		#endregion
	}
}

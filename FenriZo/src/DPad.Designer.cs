namespace FenriZo
{
    partial class DPad
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DPad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DPad";
            this.SizeChanged += new System.EventHandler(this.DPad_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DPad_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DPad_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DPad_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DPad_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DPad_MouseUp);
            this.ResumeLayout(false);
        }
    }
}

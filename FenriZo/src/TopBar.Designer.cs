namespace FenriZo
{
    partial class TopBar
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null; 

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopBar));
            this.topBarLogoPanel1 = new FenriZo.TopBarLogoPanel();
            this.topBarMinimiseButton1 = new FenriZo.TopBarMinimiseButton();
            this.topBarRestoreButton1 = new FenriZo.TopBarRestoreButton();
            this.topBarCloseButton1 = new FenriZo.TopBarCloseButton();
            this.SuspendLayout();
            // 
            // topBarLogoPanel1
            // 
            this.topBarLogoPanel1.AutoSize = true;
            this.topBarLogoPanel1.BackColor = System.Drawing.Color.Transparent;
            this.topBarLogoPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.topBarLogoPanel1.Location = new System.Drawing.Point(0, 0);
            this.topBarLogoPanel1.Name = "topBarLogoPanel1";
            this.topBarLogoPanel1.Padding = new System.Windows.Forms.Padding(15, 3, 15, 3);
            this.topBarLogoPanel1.Picture = global::FenriZo.Properties.Resources.None;
            this.topBarLogoPanel1.Size = new System.Drawing.Size(110, 58);
            this.topBarLogoPanel1.TabIndex = 0;
            // 
            // topBarMinimiseButton1
            // 
            this.topBarMinimiseButton1.BackColor = System.Drawing.Color.Transparent;
            this.topBarMinimiseButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.topBarMinimiseButton1.Location = new System.Drawing.Point(661, 0);
            this.topBarMinimiseButton1.Name = "topBarMinimiseButton1";
            this.topBarMinimiseButton1.Padding = new System.Windows.Forms.Padding(3);
            this.topBarMinimiseButton1.Picture = ((System.Drawing.Image)(resources.GetObject("topBarMinimiseButton1.Picture")));
            this.topBarMinimiseButton1.Size = new System.Drawing.Size(38, 58);
            this.topBarMinimiseButton1.TabIndex = 1;
            // 
            // topBarRestoreButton1
            // 
            this.topBarRestoreButton1.BackColor = System.Drawing.Color.Transparent;
            this.topBarRestoreButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.topBarRestoreButton1.Location = new System.Drawing.Point(699, 0);
            this.topBarRestoreButton1.Name = "topBarRestoreButton1";
            this.topBarRestoreButton1.Padding = new System.Windows.Forms.Padding(3);
            this.topBarRestoreButton1.Picture = ((System.Drawing.Image)(resources.GetObject("topBarRestoreButton1.Picture")));
            this.topBarRestoreButton1.Size = new System.Drawing.Size(38, 58);
            this.topBarRestoreButton1.TabIndex = 2;
            // 
            // topBarCloseButton1
            // 
            this.topBarCloseButton1.BackColor = System.Drawing.Color.Transparent;
            this.topBarCloseButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.topBarCloseButton1.Location = new System.Drawing.Point(737, 0);
            this.topBarCloseButton1.Name = "topBarCloseButton1";
            this.topBarCloseButton1.Padding = new System.Windows.Forms.Padding(3);
            this.topBarCloseButton1.Picture = ((System.Drawing.Image)(resources.GetObject("topBarCloseButton1.Picture")));
            this.topBarCloseButton1.Size = new System.Drawing.Size(38, 58);
            this.topBarCloseButton1.TabIndex = 3;
            // 
            // TopBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.Controls.Add(this.topBarLogoPanel1);
            this.Controls.Add(this.topBarMinimiseButton1);
            this.Controls.Add(this.topBarRestoreButton1);
            this.Controls.Add(this.topBarCloseButton1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(9999, 58);
            this.MinimumSize = new System.Drawing.Size(0, 58);
            this.Name = "TopBar";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.Size = new System.Drawing.Size(776, 58);
            this.Load += new System.EventHandler(this.TopBar_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TopBar_Paint);
            this.Resize += new System.EventHandler(this.TopBar_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private TopBarCloseButton topBarCloseButton1;
        private TopBarRestoreButton topBarRestoreButton1;
        private TopBarMinimiseButton topBarMinimiseButton1;
        private TopBarLogoPanel topBarLogoPanel1;
    }
}

/*
 * Builds a demo window with two DockingTab strips, one against each side edge, both light green
 * and carrying the same four captions. The constructor runs the layout method that creates every
 * control, and Dispose releases the components container that owns the tooltip.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FenriZo
{
    /// <summary>
    /// Simple form demo.
    /// </summary>
    public class FormDemo2 : Form
    {
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Left strip at the origin. Its mirror, dockingTab2, sits at x 503 and ends at 525, inside
        /// the 526-wide client area.
        /// </summary>
        private DockingTab dockingTab1;
        private DockingTab dockingTab2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormDemo2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dockingTab2 = new FenriZo.DockingTab();
            this.dockingTab1 = new FenriZo.DockingTab();
            this.SuspendLayout();
            // 
            // dockingTab2
            // 
            this.dockingTab2.BackColor = System.Drawing.Color.Transparent;
            this.dockingTab2.LeftTab = false;
            this.dockingTab2.Location = new System.Drawing.Point(503, 0);
            this.dockingTab2.Name = "dockingTab2";
            this.dockingTab2.SelectedIndex = 0;
            this.dockingTab2.Size = new System.Drawing.Size(22, 468);
            this.dockingTab2.TabColor = System.Drawing.Color.LightGreen;
            this.dockingTab2.TabIndex = 0;
            this.dockingTab2.Tabs = new string[] {
        "Tab1",
        "Tab2",
        "Tab3",
        "This is the forth tab"};
            this.dockingTab2.TextBuffer = 20;
            // 
            // dockingTab1
            // 
            this.dockingTab1.BackColor = System.Drawing.Color.Transparent;
            this.dockingTab1.LeftTab = true;
            this.dockingTab1.Location = new System.Drawing.Point(0, 0);
            this.dockingTab1.Name = "dockingTab1";
            this.dockingTab1.SelectedIndex = 0;
            this.dockingTab1.Size = new System.Drawing.Size(22, 468);
            this.dockingTab1.TabColor = System.Drawing.Color.LightGreen;
            this.dockingTab1.TabIndex = 0;
            this.dockingTab1.Tabs = new string[] {
        "Tab1",
        "Tab2",
        "Tab3",
        "This is the forth tab"};
            this.dockingTab1.TextBuffer = 20;
            // 
            // FormDemo2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 467);
            this.Controls.Add(this.dockingTab2);
            this.Controls.Add(this.dockingTab1);
            this.Name = "FormDemo2";
            this.Text = "FormDemo";
            this.ResumeLayout(false);

        }
        #endregion
    }
}

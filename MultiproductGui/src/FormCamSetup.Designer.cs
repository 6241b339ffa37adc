namespace MultiproductGui
{
    partial class FormCamSetup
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtCamName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmboCamDriver = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmboCaptureCard = new System.Windows.Forms.ComboBox();
            this.cmboPtzDriver = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmboPtzPort = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnNetwork = new System.Windows.Forms.Button();
            this.cmboCamPort = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmboLampDriver = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmboLampPort = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkPanInverted = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblCamId = new System.Windows.Forms.Label();
            this.lblPtId = new System.Windows.Forms.Label();
            this.lblLampId = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnMoreCam = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnMorePt = new System.Windows.Forms.Button();
            this.chkLowPowerMode = new System.Windows.Forms.CheckBox();
            this.chkTiltInverted = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnMoreLamp = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Station Name";
            // 
            // txtCamName
            // 
            this.txtCamName.Location = new System.Drawing.Point(152, 17);
            this.txtCamName.Name = "txtCamName";
            this.txtCamName.Size = new System.Drawing.Size(302, 24);
            this.txtCamName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Camera Model";
            // 
            // cmboCamDriver
            // 
            this.cmboCamDriver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboCamDriver.DropDownWidth = 310;
            this.cmboCamDriver.FormattingEnabled = true;
            this.cmboCamDriver.Items.AddRange(new object[] {
            "None"});
            this.cmboCamDriver.Location = new System.Drawing.Point(137, 26);
            this.cmboCamDriver.Name = "cmboCamDriver";
            this.cmboCamDriver.Size = new System.Drawing.Size(237, 26);
            this.cmboCamDriver.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 18);
            this.label4.TabIndex = 3;
            this.label4.Text = "Capture Device";
            // 
            // cmboCaptureCard
            // 
            this.cmboCaptureCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboCaptureCard.DropDownWidth = 210;
            this.cmboCaptureCard.FormattingEnabled = true;
            this.cmboCaptureCard.Items.AddRange(new object[] {
            "None"});
            this.cmboCaptureCard.Location = new System.Drawing.Point(137, 90);
            this.cmboCaptureCard.Name = "cmboCaptureCard";
            this.cmboCaptureCard.Size = new System.Drawing.Size(237, 26);
            this.cmboCaptureCard.TabIndex = 4;
            // 
            // cmboPtzDriver
            // 
            this.cmboPtzDriver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPtzDriver.DropDownWidth = 210;
            this.cmboPtzDriver.FormattingEnabled = true;
            this.cmboPtzDriver.Items.AddRange(new object[] {
            "None"});
            this.cmboPtzDriver.Location = new System.Drawing.Point(137, 26);
            this.cmboPtzDriver.Name = "cmboPtzDriver";
            this.cmboPtzDriver.Size = new System.Drawing.Size(237, 26);
            this.cmboPtzDriver.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(86, 18);
            this.label5.TabIndex = 4;
            this.label5.Text = "P&&T Device";
            // 
            // cmboPtzPort
            // 
            this.cmboPtzPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboPtzPort.FormattingEnabled = true;
            this.cmboPtzPort.Items.AddRange(new object[] {
            "None"});
            this.cmboPtzPort.Location = new System.Drawing.Point(137, 58);
            this.cmboPtzPort.Name = "cmboPtzPort";
            this.cmboPtzPort.Size = new System.Drawing.Size(237, 26);
            this.cmboPtzPort.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 18);
            this.label6.TabIndex = 6;
            this.label6.Text = "P&&T Serial Port";
            // 
            // btnNetwork
            // 
            this.btnNetwork.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnNetwork.Location = new System.Drawing.Point(134, 491);
            this.btnNetwork.Name = "btnNetwork";
            this.btnNetwork.Size = new System.Drawing.Size(161, 31);
            this.btnNetwork.TabIndex = 10;
            this.btnNetwork.Text = "Set up serial network";
            this.btnNetwork.UseVisualStyleBackColor = true;
            this.btnNetwork.Click += new System.EventHandler(this.btnNetwork_Click);
            // 
            // cmboCamPort
            // 
            this.cmboCamPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboCamPort.FormattingEnabled = true;
            this.cmboCamPort.Items.AddRange(new object[] {
            "None"});
            this.cmboCamPort.Location = new System.Drawing.Point(137, 58);
            this.cmboCamPort.Name = "cmboCamPort";
            this.cmboCamPort.Size = new System.Drawing.Size(237, 26);
            this.cmboCamPort.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 18);
            this.label7.TabIndex = 3;
            this.label7.Text = "Cam Serial Port";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 18);
            this.label8.TabIndex = 6;
            this.label8.Text = "Lamp Driver";
            // 
            // cmboLampDriver
            // 
            this.cmboLampDriver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboLampDriver.FormattingEnabled = true;
            this.cmboLampDriver.Items.AddRange(new object[] {
            "None"});
            this.cmboLampDriver.Location = new System.Drawing.Point(137, 26);
            this.cmboLampDriver.Name = "cmboLampDriver";
            this.cmboLampDriver.Size = new System.Drawing.Size(237, 26);
            this.cmboLampDriver.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 61);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(118, 18);
            this.label9.TabIndex = 6;
            this.label9.Text = "Lamp Serial Port";
            // 
            // cmboLampPort
            // 
            this.cmboLampPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboLampPort.FormattingEnabled = true;
            this.cmboLampPort.Items.AddRange(new object[] {
            "None"});
            this.cmboLampPort.Location = new System.Drawing.Point(137, 58);
            this.cmboLampPort.Name = "cmboLampPort";
            this.cmboLampPort.Size = new System.Drawing.Size(237, 26);
            this.cmboLampPort.TabIndex = 8;
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOk.Location = new System.Drawing.Point(382, 491);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 31);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.Location = new System.Drawing.Point(301, 491);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 31);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkPanInverted
            // 
            this.chkPanInverted.AutoSize = true;
            this.chkPanInverted.Location = new System.Drawing.Point(9, 23);
            this.chkPanInverted.Name = "chkPanInverted";
            this.chkPanInverted.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkPanInverted.Size = new System.Drawing.Size(166, 22);
            this.chkPanInverted.TabIndex = 13;
            this.chkPanInverted.Text = "Invert Pan Movement";
            this.chkPanInverted.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(380, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 18);
            this.label3.TabIndex = 14;
            this.label3.Text = "ID:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(380, 61);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 18);
            this.label10.TabIndex = 14;
            this.label10.Text = "ID:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(380, 61);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(26, 18);
            this.label11.TabIndex = 14;
            this.label11.Text = "ID:";
            // 
            // lblCamId
            // 
            this.lblCamId.AutoSize = true;
            this.lblCamId.Location = new System.Drawing.Point(412, 66);
            this.lblCamId.Name = "lblCamId";
            this.lblCamId.Size = new System.Drawing.Size(16, 18);
            this.lblCamId.TabIndex = 14;
            this.lblCamId.Text = "_";
            // 
            // lblPtId
            // 
            this.lblPtId.AutoSize = true;
            this.lblPtId.Location = new System.Drawing.Point(406, 61);
            this.lblPtId.Name = "lblPtId";
            this.lblPtId.Size = new System.Drawing.Size(16, 18);
            this.lblPtId.TabIndex = 14;
            this.lblPtId.Text = "_";
            // 
            // lblLampId
            // 
            this.lblLampId.AutoSize = true;
            this.lblLampId.Location = new System.Drawing.Point(406, 61);
            this.lblLampId.Name = "lblLampId";
            this.lblLampId.Size = new System.Drawing.Size(16, 18);
            this.lblLampId.TabIndex = 14;
            this.lblLampId.Text = "_";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnMoreCam);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmboCamDriver);
            this.groupBox1.Controls.Add(this.cmboCaptureCard);
            this.groupBox1.Controls.Add(this.cmboCamPort);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblCamId);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(12, 62);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(445, 124);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Camera";
            // 
            // btnMoreCam
            // 
            this.btnMoreCam.Enabled = false;
            this.btnMoreCam.Location = new System.Drawing.Point(380, 23);
            this.btnMoreCam.Name = "btnMoreCam";
            this.btnMoreCam.Size = new System.Drawing.Size(59, 31);
            this.btnMoreCam.TabIndex = 15;
            this.btnMoreCam.Text = "More";
            this.btnMoreCam.UseVisualStyleBackColor = true;
            this.btnMoreCam.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnMorePt);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cmboPtzDriver);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.cmboPtzPort);
            this.groupBox2.Controls.Add(this.lblPtId);
            this.groupBox2.Location = new System.Drawing.Point(12, 192);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(445, 96);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pan && Tilt Unit";
            // 
            // btnMorePt
            // 
            this.btnMorePt.Enabled = false;
            this.btnMorePt.Location = new System.Drawing.Point(380, 23);
            this.btnMorePt.Name = "btnMorePt";
            this.btnMorePt.Size = new System.Drawing.Size(59, 31);
            this.btnMorePt.TabIndex = 15;
            this.btnMorePt.Text = "More";
            this.btnMorePt.UseVisualStyleBackColor = true;
            this.btnMorePt.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // chkLowPowerMode
            // 
            this.chkLowPowerMode.AutoSize = true;
            this.chkLowPowerMode.Location = new System.Drawing.Point(9, 51);
            this.chkLowPowerMode.Name = "chkLowPowerMode";
            this.chkLowPowerMode.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkLowPowerMode.Size = new System.Drawing.Size(144, 22);
            this.chkLowPowerMode.TabIndex = 13;
            this.chkLowPowerMode.Text = "Low Power Mode";
            this.chkLowPowerMode.UseVisualStyleBackColor = true;
            // 
            // chkTiltInverted
            // 
            this.chkTiltInverted.AutoSize = true;
            this.chkTiltInverted.Location = new System.Drawing.Point(215, 23);
            this.chkTiltInverted.Name = "chkTiltInverted";
            this.chkTiltInverted.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkTiltInverted.Size = new System.Drawing.Size(159, 22);
            this.chkTiltInverted.TabIndex = 13;
            this.chkTiltInverted.Text = "Invert Tilt Movement";
            this.chkTiltInverted.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnMoreLamp);
            this.groupBox3.Controls.Add(this.cmboLampDriver);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.cmboLampPort);
            this.groupBox3.Controls.Add(this.lblLampId);
            this.groupBox3.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBox3.Location = new System.Drawing.Point(12, 294);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(445, 97);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Lamp Controller";
            // 
            // btnMoreLamp
            // 
            this.btnMoreLamp.Enabled = false;
            this.btnMoreLamp.Location = new System.Drawing.Point(380, 23);
            this.btnMoreLamp.Name = "btnMoreLamp";
            this.btnMoreLamp.Size = new System.Drawing.Size(59, 31);
            this.btnMoreLamp.TabIndex = 15;
            this.btnMoreLamp.Text = "More";
            this.btnMoreLamp.UseVisualStyleBackColor = true;
            this.btnMoreLamp.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkPanInverted);
            this.groupBox4.Controls.Add(this.chkTiltInverted);
            this.groupBox4.Controls.Add(this.chkLowPowerMode);
            this.groupBox4.Location = new System.Drawing.Point(12, 397);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(445, 81);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            // 
            // FormCamSetup
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(469, 534);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnNetwork);
            this.Controls.Add(this.txtCamName);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MinimumSize = new System.Drawing.Size(489, 584);
            this.Name = "FormCamSetup";
            this.Text = "Camera Station Setup";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCamSetup_FormClosed);
            this.Load += new System.EventHandler(this.FormCamSetup_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCamName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmboCamDriver;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmboCaptureCard;
        private System.Windows.Forms.ComboBox cmboPtzDriver;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmboPtzPort;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnNetwork;
        private System.Windows.Forms.ComboBox cmboCamPort;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmboLampDriver;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmboLampPort;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkPanInverted;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblCamId;
        private System.Windows.Forms.Label lblPtId;
        private System.Windows.Forms.Label lblLampId;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnMoreCam;
        private System.Windows.Forms.Button btnMorePt;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnMoreLamp;
        private System.Windows.Forms.CheckBox chkTiltInverted;
        private System.Windows.Forms.CheckBox chkLowPowerMode;
        private System.Windows.Forms.GroupBox groupBox4;
    }
}

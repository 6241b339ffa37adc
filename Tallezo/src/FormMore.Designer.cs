namespace Tallezo
{
    partial class FormMore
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
            this.components = new System.ComponentModel.Container();
            this.tabControl2 = new FenriZo.TabControl();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblLedAllert = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtLedTemp6 = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtLedTemp4 = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtLedTemp5 = new System.Windows.Forms.TextBox();
            this.txtLedTemp2 = new System.Windows.Forms.TextBox();
            this.txtLedTemp3 = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtLedTemp1 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblHubAllert = new System.Windows.Forms.Label();
            this.txtHubHumidity = new System.Windows.Forms.TextBox();
            this.txtHubTemp = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabPage();
            this.gbPwm = new System.Windows.Forms.GroupBox();
            this.chkPwm3 = new System.Windows.Forms.CheckBox();
            this.chkPwm1 = new System.Windows.Forms.CheckBox();
            this.chkPwm2 = new System.Windows.Forms.CheckBox();
            this.gbStrobe = new System.Windows.Forms.GroupBox();
            this.radStrobeOn = new System.Windows.Forms.RadioButton();
            this.radStrobeOff = new System.Windows.Forms.RadioButton();
            this.chkContinuousStrobe = new System.Windows.Forms.CheckBox();
            this.nudOffTime = new System.Windows.Forms.NumericUpDown();
            this.dtpRunTime = new System.Windows.Forms.DateTimePicker();
            this.nudOnTime = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.gbTrigger = new System.Windows.Forms.GroupBox();
            this.radExTriggerOff = new System.Windows.Forms.RadioButton();
            this.nudFlashTime = new System.Windows.Forms.NumericUpDown();
            this.radExTriggerOn = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.btnApplyIp = new System.Windows.Forms.Button();
            this.txtMacAddress = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chkDhcp = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlBoard3 = new System.Windows.Forms.Panel();
            this.chkB3L2 = new System.Windows.Forms.CheckBox();
            this.chkB3L1 = new System.Windows.Forms.CheckBox();
            this.pnlBoard2 = new System.Windows.Forms.Panel();
            this.chkB2L2 = new System.Windows.Forms.CheckBox();
            this.chkB2L1 = new System.Windows.Forms.CheckBox();
            this.pnlBoard1 = new System.Windows.Forms.Panel();
            this.chkB1L2 = new System.Windows.Forms.CheckBox();
            this.chkB1L1 = new System.Windows.Forms.CheckBox();
            this.chkBoard3 = new System.Windows.Forms.CheckBox();
            this.chkBoard2 = new System.Windows.Forms.CheckBox();
            this.chkBoard1 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnApplyUart = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmboBaud = new System.Windows.Forms.ComboBox();
            this.chkTermination = new System.Windows.Forms.CheckBox();
            this.radRs232 = new System.Windows.Forms.RadioButton();
            this.radRs4854 = new System.Windows.Forms.RadioButton();
            this.radRs4852 = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl2.SuspendLayout();
            this.tabInfo.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.gbPwm.SuspendLayout();
            this.gbStrobe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOnTime)).BeginInit();
            this.gbTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlashTime)).BeginInit();
            this.tabSettings.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlBoard3.SuspendLayout();
            this.pnlBoard2.SuspendLayout();
            this.pnlBoard1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl2
            // 
            this.tabControl2.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControl2.BackColor = System.Drawing.Color.LightGray;
            this.tabControl2.ButtonColor = System.Drawing.Color.DarkGray;
            this.tabControl2.Controls.Add(this.tabInfo);
            this.tabControl2.Controls.Add(this.tabControl);
            this.tabControl2.Controls.Add(this.tabSettings);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.ItemSize = new System.Drawing.Size(120, 24);
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(475, 510);
            this.tabControl2.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl2.TabIndex = 1;
            // 
            // tabInfo
            // 
            this.tabInfo.BackColor = System.Drawing.Color.Transparent;
            this.tabInfo.Controls.Add(this.groupBox4);
            this.tabInfo.Controls.Add(this.groupBox3);
            this.tabInfo.Location = new System.Drawing.Point(4, 28);
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabInfo.Size = new System.Drawing.Size(467, 478);
            this.tabInfo.TabIndex = 2;
            this.tabInfo.Text = "Info";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.LightGray;
            this.groupBox4.Controls.Add(this.lblLedAllert);
            this.groupBox4.Controls.Add(this.label35);
            this.groupBox4.Controls.Add(this.label31);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.txtLedTemp6);
            this.groupBox4.Controls.Add(this.label33);
            this.groupBox4.Controls.Add(this.txtLedTemp4);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.txtLedTemp5);
            this.groupBox4.Controls.Add(this.txtLedTemp2);
            this.groupBox4.Controls.Add(this.txtLedTemp3);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.txtLedTemp1);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Location = new System.Drawing.Point(6, 144);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(453, 129);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "LED Temperature";
            this.groupBox4.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
            // 
            // lblLedAllert
            // 
            this.lblLedAllert.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblLedAllert.ForeColor = System.Drawing.Color.Yellow;
            this.lblLedAllert.Location = new System.Drawing.Point(403, 11);
            this.lblLedAllert.Margin = new System.Windows.Forms.Padding(0);
            this.lblLedAllert.Name = "lblLedAllert";
            this.lblLedAllert.Size = new System.Drawing.Size(45, 34);
            this.lblLedAllert.TabIndex = 4;
            this.lblLedAllert.Text = "⚠";
            this.lblLedAllert.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblLedAllert.Visible = false;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(201, 98);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(18, 20);
            this.label35.TabIndex = 1;
            this.label35.Text = "6";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(201, 66);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(18, 20);
            this.label31.TabIndex = 1;
            this.label31.Text = "4";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(201, 34);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(18, 20);
            this.label27.TabIndex = 2;
            this.label27.Text = "2";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(6, 98);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(18, 20);
            this.label34.TabIndex = 1;
            this.label34.Text = "5";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 66);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(18, 20);
            this.label30.TabIndex = 1;
            this.label30.Text = "3";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 34);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(18, 20);
            this.label9.TabIndex = 1;
            this.label9.Text = "1";
            // 
            // txtLedTemp6
            // 
            this.txtLedTemp6.Location = new System.Drawing.Point(225, 95);
            this.txtLedTemp6.Name = "txtLedTemp6";
            this.txtLedTemp6.ReadOnly = true;
            this.txtLedTemp6.Size = new System.Drawing.Size(69, 26);
            this.txtLedTemp6.TabIndex = 3;
            this.txtLedTemp6.Text = "-";
            this.txtLedTemp6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(292, 98);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(25, 20);
            this.label33.TabIndex = 2;
            this.label33.Text = "°C";
            // 
            // txtLedTemp4
            // 
            this.txtLedTemp4.Location = new System.Drawing.Point(225, 63);
            this.txtLedTemp4.Name = "txtLedTemp4";
            this.txtLedTemp4.ReadOnly = true;
            this.txtLedTemp4.Size = new System.Drawing.Size(69, 26);
            this.txtLedTemp4.TabIndex = 3;
            this.txtLedTemp4.Text = "-";
            this.txtLedTemp4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(292, 66);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(25, 20);
            this.label29.TabIndex = 2;
            this.label29.Text = "°C";
            // 
            // txtLedTemp5
            // 
            this.txtLedTemp5.Location = new System.Drawing.Point(30, 95);
            this.txtLedTemp5.Name = "txtLedTemp5";
            this.txtLedTemp5.ReadOnly = true;
            this.txtLedTemp5.Size = new System.Drawing.Size(69, 26);
            this.txtLedTemp5.TabIndex = 3;
            this.txtLedTemp5.Text = "-";
            this.txtLedTemp5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLedTemp2
            // 
            this.txtLedTemp2.Location = new System.Drawing.Point(225, 31);
            this.txtLedTemp2.Name = "txtLedTemp2";
            this.txtLedTemp2.ReadOnly = true;
            this.txtLedTemp2.Size = new System.Drawing.Size(69, 26);
            this.txtLedTemp2.TabIndex = 3;
            this.txtLedTemp2.Text = "-";
            this.txtLedTemp2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLedTemp3
            // 
            this.txtLedTemp3.Location = new System.Drawing.Point(30, 63);
            this.txtLedTemp3.Name = "txtLedTemp3";
            this.txtLedTemp3.ReadOnly = true;
            this.txtLedTemp3.Size = new System.Drawing.Size(69, 26);
            this.txtLedTemp3.TabIndex = 3;
            this.txtLedTemp3.Text = "-";
            this.txtLedTemp3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(97, 98);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(25, 20);
            this.label32.TabIndex = 2;
            this.label32.Text = "°C";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(292, 34);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(25, 20);
            this.label26.TabIndex = 2;
            this.label26.Text = "°C";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(97, 66);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(25, 20);
            this.label28.TabIndex = 2;
            this.label28.Text = "°C";
            // 
            // txtLedTemp1
            // 
            this.txtLedTemp1.Location = new System.Drawing.Point(30, 31);
            this.txtLedTemp1.Name = "txtLedTemp1";
            this.txtLedTemp1.ReadOnly = true;
            this.txtLedTemp1.Size = new System.Drawing.Size(69, 26);
            this.txtLedTemp1.TabIndex = 3;
            this.txtLedTemp1.Text = "-";
            this.txtLedTemp1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(97, 34);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(25, 20);
            this.label23.TabIndex = 2;
            this.label23.Text = "°C";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.LightGray;
            this.groupBox3.Controls.Add(this.lblHubAllert);
            this.groupBox3.Controls.Add(this.txtHubHumidity);
            this.groupBox3.Controls.Add(this.txtHubTemp);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(453, 122);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Hub";
            this.groupBox3.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
            // 
            // lblHubAllert
            // 
            this.lblHubAllert.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblHubAllert.ForeColor = System.Drawing.Color.Yellow;
            this.lblHubAllert.Location = new System.Drawing.Point(403, 11);
            this.lblHubAllert.Margin = new System.Windows.Forms.Padding(0);
            this.lblHubAllert.Name = "lblHubAllert";
            this.lblHubAllert.Size = new System.Drawing.Size(45, 34);
            this.lblHubAllert.TabIndex = 4;
            this.lblHubAllert.Text = "⚠";
            this.lblHubAllert.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblHubAllert.Visible = false;
            // 
            // txtHubHumidity
            // 
            this.txtHubHumidity.Location = new System.Drawing.Point(112, 71);
            this.txtHubHumidity.Name = "txtHubHumidity";
            this.txtHubHumidity.ReadOnly = true;
            this.txtHubHumidity.Size = new System.Drawing.Size(69, 26);
            this.txtHubHumidity.TabIndex = 3;
            this.txtHubHumidity.Text = "-";
            this.txtHubHumidity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtHubTemp
            // 
            this.txtHubTemp.Location = new System.Drawing.Point(112, 35);
            this.txtHubTemp.Name = "txtHubTemp";
            this.txtHubTemp.ReadOnly = true;
            this.txtHubTemp.Size = new System.Drawing.Size(69, 26);
            this.txtHubTemp.TabIndex = 3;
            this.txtHubTemp.Text = "-";
            this.txtHubTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 74);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(70, 20);
            this.label24.TabIndex = 0;
            this.label24.Text = "Humidity";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 38);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(100, 20);
            this.label20.TabIndex = 0;
            this.label20.Text = "Temperature";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(179, 74);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(23, 20);
            this.label25.TabIndex = 2;
            this.label25.Text = "%";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(179, 38);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(25, 20);
            this.label22.TabIndex = 2;
            this.label22.Text = "°C";
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.Color.Transparent;
            this.tabControl.Controls.Add(this.gbPwm);
            this.tabControl.Controls.Add(this.gbStrobe);
            this.tabControl.Controls.Add(this.gbTrigger);
            this.tabControl.Location = new System.Drawing.Point(4, 28);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(467, 478);
            this.tabControl.TabIndex = 0;
            this.tabControl.Text = "Control";
            // 
            // gbPwm
            // 
            this.gbPwm.BackColor = System.Drawing.Color.LightGray;
            this.gbPwm.Controls.Add(this.chkPwm3);
            this.gbPwm.Controls.Add(this.chkPwm1);
            this.gbPwm.Controls.Add(this.chkPwm2);
            this.gbPwm.Location = new System.Drawing.Point(6, 328);
            this.gbPwm.Name = "gbPwm";
            this.gbPwm.Size = new System.Drawing.Size(453, 91);
            this.gbPwm.TabIndex = 6;
            this.gbPwm.TabStop = false;
            this.gbPwm.Text = "PWM Input";
            this.gbPwm.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
            // 
            // chkPwm3
            // 
            this.chkPwm3.AutoSize = true;
            this.chkPwm3.Location = new System.Drawing.Point(368, 39);
            this.chkPwm3.Name = "chkPwm3";
            this.chkPwm3.Size = new System.Drawing.Size(37, 24);
            this.chkPwm3.TabIndex = 0;
            this.chkPwm3.Text = "3";
            this.chkPwm3.UseVisualStyleBackColor = true;
            this.chkPwm3.CheckedChanged += new System.EventHandler(this.chkPwm_CheckedChangedAsync);
            // 
            // chkPwm1
            // 
            this.chkPwm1.AutoSize = true;
            this.chkPwm1.Location = new System.Drawing.Point(26, 39);
            this.chkPwm1.Name = "chkPwm1";
            this.chkPwm1.Size = new System.Drawing.Size(37, 24);
            this.chkPwm1.TabIndex = 0;
            this.chkPwm1.Text = "1";
            this.chkPwm1.UseVisualStyleBackColor = true;
            this.chkPwm1.CheckedChanged += new System.EventHandler(this.chkPwm_CheckedChangedAsync);
            // 
            // chkPwm2
            // 
            this.chkPwm2.AutoSize = true;
            this.chkPwm2.Location = new System.Drawing.Point(197, 39);
            this.chkPwm2.Name = "chkPwm2";
            this.chkPwm2.Size = new System.Drawing.Size(37, 24);
            this.chkPwm2.TabIndex = 0;
            this.chkPwm2.Text = "2";
            this.chkPwm2.UseVisualStyleBackColor = true;
            this.chkPwm2.CheckedChanged += new System.EventHandler(this.chkPwm_CheckedChangedAsync);
            // 
            // gbStrobe
            // 
            this.gbStrobe.BackColor = System.Drawing.Color.LightGray;
            this.gbStrobe.Controls.Add(this.radStrobeOn);
            this.gbStrobe.Controls.Add(this.radStrobeOff);
            this.gbStrobe.Controls.Add(this.chkContinuousStrobe);
            this.gbStrobe.Controls.Add(this.nudOffTime);
            this.gbStrobe.Controls.Add(this.dtpRunTime);
            this.gbStrobe.Controls.Add(this.nudOnTime);
            this.gbStrobe.Controls.Add(this.label3);
            this.gbStrobe.Controls.Add(this.label8);
            this.gbStrobe.Controls.Add(this.label5);
            this.gbStrobe.Controls.Add(this.label4);
            this.gbStrobe.Location = new System.Drawing.Point(6, 135);
            this.gbStrobe.Name = "gbStrobe";
            this.gbStrobe.Size = new System.Drawing.Size(453, 187);
            this.gbStrobe.TabIndex = 3;
            this.gbStrobe.TabStop = false;
            this.gbStrobe.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
            // 
            // radStrobeOn
            // 
            this.radStrobeOn.AutoSize = true;
            this.radStrobeOn.Location = new System.Drawing.Point(146, 20);
            this.radStrobeOn.Name = "radStrobeOn";
            this.radStrobeOn.Size = new System.Drawing.Size(48, 24);
            this.radStrobeOn.TabIndex = 2;
            this.radStrobeOn.Text = "On";
            this.radStrobeOn.UseVisualStyleBackColor = true;
            this.radStrobeOn.CheckedChanged += new System.EventHandler(this.radStrobeOn_CheckedChanged);
            // 
            // radStrobeOff
            // 
            this.radStrobeOff.AutoSize = true;
            this.radStrobeOff.Checked = true;
            this.radStrobeOff.Location = new System.Drawing.Point(217, 20);
            this.radStrobeOff.Name = "radStrobeOff";
            this.radStrobeOff.Size = new System.Drawing.Size(49, 24);
            this.radStrobeOff.TabIndex = 1;
            this.radStrobeOff.TabStop = true;
            this.radStrobeOff.Text = "Off";
            this.radStrobeOff.UseVisualStyleBackColor = true;
            // 
            // chkContinuousStrobe
            // 
            this.chkContinuousStrobe.AutoSize = true;
            this.chkContinuousStrobe.Checked = true;
            this.chkContinuousStrobe.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkContinuousStrobe.Location = new System.Drawing.Point(257, 155);
            this.chkContinuousStrobe.Name = "chkContinuousStrobe";
            this.chkContinuousStrobe.Size = new System.Drawing.Size(109, 24);
            this.chkContinuousStrobe.TabIndex = 1;
            this.chkContinuousStrobe.Text = "Continuous";
            this.toolTip1.SetToolTip(this.chkContinuousStrobe, "Applied next time strobe is turned on");
            this.chkContinuousStrobe.UseVisualStyleBackColor = true;
            this.chkContinuousStrobe.CheckedChanged += new System.EventHandler(this.chkContinuousStrobe_CheckedChanged);
            // 
            // nudOffTime
            // 
            this.nudOffTime.BackColor = System.Drawing.SystemColors.Window;
            this.nudOffTime.Location = new System.Drawing.Point(143, 108);
            this.nudOffTime.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudOffTime.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudOffTime.Name = "nudOffTime";
            this.nudOffTime.Size = new System.Drawing.Size(108, 26);
            this.nudOffTime.TabIndex = 0;
            this.toolTip1.SetToolTip(this.nudOffTime, "Applied next time strobe is turned on");
            this.nudOffTime.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudOffTime.Validating += new System.ComponentModel.CancelEventHandler(this.nud_Validating);
            // 
            // dtpRunTime
            // 
            this.dtpRunTime.CustomFormat = "HH:mm";
            this.dtpRunTime.Enabled = false;
            this.dtpRunTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpRunTime.Location = new System.Drawing.Point(143, 154);
            this.dtpRunTime.Name = "dtpRunTime";
            this.dtpRunTime.ShowUpDown = true;
            this.dtpRunTime.Size = new System.Drawing.Size(108, 26);
            this.dtpRunTime.TabIndex = 0;
            this.toolTip1.SetToolTip(this.dtpRunTime, "Applied next time strobe is turned on");
            this.dtpRunTime.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // nudOnTime
            // 
            this.nudOnTime.BackColor = System.Drawing.SystemColors.Window;
            this.nudOnTime.Location = new System.Drawing.Point(143, 62);
            this.nudOnTime.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudOnTime.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudOnTime.Name = "nudOnTime";
            this.nudOnTime.Size = new System.Drawing.Size(108, 26);
            this.nudOnTime.TabIndex = 0;
            this.toolTip1.SetToolTip(this.nudOnTime, "Applied next time strobe is turned on");
            this.nudOnTime.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudOnTime.Validating += new System.ComponentModel.CancelEventHandler(this.nud_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "Strobe";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 156);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(132, 20);
            this.label8.TabIndex = 5;
            this.label8.Text = "Duration (hh:mm)";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 20);
            this.label5.TabIndex = 4;
            this.label5.Text = "Off Time (ms)";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 20);
            this.label4.TabIndex = 3;
            this.label4.Text = "On Time (ms)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbTrigger
            // 
            this.gbTrigger.BackColor = System.Drawing.Color.LightGray;
            this.gbTrigger.Controls.Add(this.radExTriggerOff);
            this.gbTrigger.Controls.Add(this.nudFlashTime);
            this.gbTrigger.Controls.Add(this.radExTriggerOn);
            this.gbTrigger.Controls.Add(this.label1);
            this.gbTrigger.Controls.Add(this.label7);
            this.gbTrigger.Location = new System.Drawing.Point(6, 6);
            this.gbTrigger.Name = "gbTrigger";
            this.gbTrigger.Size = new System.Drawing.Size(453, 123);
            this.gbTrigger.TabIndex = 2;
            this.gbTrigger.TabStop = false;
            this.gbTrigger.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
            // 
            // radExTriggerOff
            // 
            this.radExTriggerOff.AutoSize = true;
            this.radExTriggerOff.Checked = true;
            this.radExTriggerOff.Location = new System.Drawing.Point(217, 30);
            this.radExTriggerOff.Name = "radExTriggerOff";
            this.radExTriggerOff.Size = new System.Drawing.Size(49, 24);
            this.radExTriggerOff.TabIndex = 0;
            this.radExTriggerOff.TabStop = true;
            this.radExTriggerOff.Text = "Off";
            this.radExTriggerOff.UseVisualStyleBackColor = true;
            // 
            // nudFlashTime
            // 
            this.nudFlashTime.BackColor = System.Drawing.SystemColors.Window;
            this.nudFlashTime.Location = new System.Drawing.Point(143, 69);
            this.nudFlashTime.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.nudFlashTime.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudFlashTime.Name = "nudFlashTime";
            this.nudFlashTime.Size = new System.Drawing.Size(108, 26);
            this.nudFlashTime.TabIndex = 0;
            this.toolTip1.SetToolTip(this.nudFlashTime, "Applied next time strobe is turned on");
            this.nudFlashTime.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudFlashTime.Validating += new System.ComponentModel.CancelEventHandler(this.nud_Validating);
            // 
            // radExTriggerOn
            // 
            this.radExTriggerOn.AutoSize = true;
            this.radExTriggerOn.Location = new System.Drawing.Point(146, 30);
            this.radExTriggerOn.Name = "radExTriggerOn";
            this.radExTriggerOn.Size = new System.Drawing.Size(48, 24);
            this.radExTriggerOn.TabIndex = 0;
            this.radExTriggerOn.Text = "On";
            this.radExTriggerOn.UseVisualStyleBackColor = true;
            this.radExTriggerOn.CheckedChanged += new System.EventHandler(this.radExTriggerOn_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "External Trigger";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(125, 39);
            this.label7.TabIndex = 16;
            this.label7.Text = "On Time (ms)";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabSettings
            // 
            this.tabSettings.BackColor = System.Drawing.Color.Transparent;
            this.tabSettings.Controls.Add(this.groupBox8);
            this.tabSettings.Controls.Add(this.groupBox2);
            this.tabSettings.Controls.Add(this.groupBox1);
            this.tabSettings.Location = new System.Drawing.Point(4, 28);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabSettings.Size = new System.Drawing.Size(467, 478);
            this.tabSettings.TabIndex = 1;
            this.tabSettings.Text = "Settings";
            // 
            // groupBox8
            // 
            this.groupBox8.BackColor = System.Drawing.Color.LightGray;
            this.groupBox8.Controls.Add(this.txtIPAddress);
            this.groupBox8.Controls.Add(this.btnApplyIp);
            this.groupBox8.Controls.Add(this.txtMacAddress);
            this.groupBox8.Controls.Add(this.label10);
            this.groupBox8.Controls.Add(this.label11);
            this.groupBox8.Controls.Add(this.label6);
            this.groupBox8.Controls.Add(this.chkDhcp);
            this.groupBox8.Location = new System.Drawing.Point(6, 159);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(453, 129);
            this.groupBox8.TabIndex = 3;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "IP Setup";
            this.groupBox8.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(120, 55);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(168, 26);
            this.txtIPAddress.TabIndex = 5;
            this.txtIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPAddress_Validating);
            // 
            // btnApplyIp
            // 
            this.btnApplyIp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyIp.Location = new System.Drawing.Point(348, 91);
            this.btnApplyIp.Name = "btnApplyIp";
            this.btnApplyIp.Size = new System.Drawing.Size(99, 32);
            this.btnApplyIp.TabIndex = 4;
            this.btnApplyIp.Text = "Apply";
            this.btnApplyIp.UseVisualStyleBackColor = true;
            this.btnApplyIp.Click += new System.EventHandler(this.btnApplyIp_Click);
            // 
            // txtMacAddress
            // 
            this.txtMacAddress.Location = new System.Drawing.Point(120, 87);
            this.txtMacAddress.Name = "txtMacAddress";
            this.txtMacAddress.ReadOnly = true;
            this.txtMacAddress.Size = new System.Drawing.Size(192, 26);
            this.txtMacAddress.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 90);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(107, 20);
            this.label10.TabIndex = 1;
            this.label10.Text = "MAC Address";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 25);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(54, 20);
            this.label11.TabIndex = 1;
            this.label11.Text = "DHCP";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 58);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(87, 20);
            this.label6.TabIndex = 1;
            this.label6.Text = "IP Address";
            // 
            // chkDhcp
            // 
            this.chkDhcp.AutoSize = true;
            this.chkDhcp.Location = new System.Drawing.Point(120, 29);
            this.chkDhcp.Name = "chkDhcp";
            this.chkDhcp.Size = new System.Drawing.Size(15, 14);
            this.chkDhcp.TabIndex = 0;
            this.chkDhcp.UseVisualStyleBackColor = true;
            this.chkDhcp.CheckedChanged += new System.EventHandler(this.chkDhcp_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.LightGray;
            this.groupBox2.Controls.Add(this.pnlBoard3);
            this.groupBox2.Controls.Add(this.pnlBoard2);
            this.groupBox2.Controls.Add(this.pnlBoard1);
            this.groupBox2.Controls.Add(this.chkBoard3);
            this.groupBox2.Controls.Add(this.chkBoard2);
            this.groupBox2.Controls.Add(this.chkBoard1);
            this.groupBox2.Location = new System.Drawing.Point(6, 294);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(453, 176);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Unit Setup";
            this.groupBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
            // 
            // pnlBoard3
            // 
            this.pnlBoard3.Controls.Add(this.chkB3L2);
            this.pnlBoard3.Controls.Add(this.chkB3L1);
            this.pnlBoard3.Location = new System.Drawing.Point(140, 120);
            this.pnlBoard3.Name = "pnlBoard3";
            this.pnlBoard3.Size = new System.Drawing.Size(233, 43);
            this.pnlBoard3.TabIndex = 1;
            // 
            // chkB3L2
            // 
            this.chkB3L2.AutoSize = true;
            this.chkB3L2.Checked = true;
            this.chkB3L2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkB3L2.Enabled = false;
            this.chkB3L2.Location = new System.Drawing.Point(130, 9);
            this.chkB3L2.Name = "chkB3L2";
            this.chkB3L2.Size = new System.Drawing.Size(73, 24);
            this.chkB3L2.TabIndex = 0;
            this.chkB3L2.Text = "LED 6";
            this.chkB3L2.UseVisualStyleBackColor = true;
            // 
            // chkB3L1
            // 
            this.chkB3L1.AutoSize = true;
            this.chkB3L1.Checked = true;
            this.chkB3L1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkB3L1.Enabled = false;
            this.chkB3L1.Location = new System.Drawing.Point(23, 9);
            this.chkB3L1.Name = "chkB3L1";
            this.chkB3L1.Size = new System.Drawing.Size(73, 24);
            this.chkB3L1.TabIndex = 0;
            this.chkB3L1.Text = "LED 5";
            this.chkB3L1.UseVisualStyleBackColor = true;
            // 
            // pnlBoard2
            // 
            this.pnlBoard2.Controls.Add(this.chkB2L2);
            this.pnlBoard2.Controls.Add(this.chkB2L1);
            this.pnlBoard2.Location = new System.Drawing.Point(140, 71);
            this.pnlBoard2.Name = "pnlBoard2";
            this.pnlBoard2.Size = new System.Drawing.Size(233, 43);
            this.pnlBoard2.TabIndex = 1;
            // 
            // chkB2L2
            // 
            this.chkB2L2.AutoSize = true;
            this.chkB2L2.Checked = true;
            this.chkB2L2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkB2L2.Enabled = false;
            this.chkB2L2.Location = new System.Drawing.Point(130, 9);
            this.chkB2L2.Name = "chkB2L2";
            this.chkB2L2.Size = new System.Drawing.Size(73, 24);
            this.chkB2L2.TabIndex = 0;
            this.chkB2L2.Text = "LED 4";
            this.chkB2L2.UseVisualStyleBackColor = true;
            // 
            // chkB2L1
            // 
            this.chkB2L1.AutoSize = true;
            this.chkB2L1.Checked = true;
            this.chkB2L1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkB2L1.Enabled = false;
            this.chkB2L1.Location = new System.Drawing.Point(23, 9);
            this.chkB2L1.Name = "chkB2L1";
            this.chkB2L1.Size = new System.Drawing.Size(73, 24);
            this.chkB2L1.TabIndex = 0;
            this.chkB2L1.Text = "LED 3";
            this.chkB2L1.UseVisualStyleBackColor = true;
            // 
            // pnlBoard1
            // 
            this.pnlBoard1.Controls.Add(this.chkB1L2);
            this.pnlBoard1.Controls.Add(this.chkB1L1);
            this.pnlBoard1.Location = new System.Drawing.Point(140, 22);
            this.pnlBoard1.Name = "pnlBoard1";
            this.pnlBoard1.Size = new System.Drawing.Size(233, 43);
            this.pnlBoard1.TabIndex = 1;
            // 
            // chkB1L2
            // 
            this.chkB1L2.AutoSize = true;
            this.chkB1L2.Checked = true;
            this.chkB1L2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkB1L2.Enabled = false;
            this.chkB1L2.Location = new System.Drawing.Point(130, 9);
            this.chkB1L2.Name = "chkB1L2";
            this.chkB1L2.Size = new System.Drawing.Size(73, 24);
            this.chkB1L2.TabIndex = 0;
            this.chkB1L2.Text = "LED 2";
            this.chkB1L2.UseVisualStyleBackColor = true;
            // 
            // chkB1L1
            // 
            this.chkB1L1.AutoSize = true;
            this.chkB1L1.Checked = true;
            this.chkB1L1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkB1L1.Enabled = false;
            this.chkB1L1.Location = new System.Drawing.Point(23, 9);
            this.chkB1L1.Name = "chkB1L1";
            this.chkB1L1.Size = new System.Drawing.Size(73, 24);
            this.chkB1L1.TabIndex = 0;
            this.chkB1L1.Text = "LED 1";
            this.chkB1L1.UseVisualStyleBackColor = true;
            // 
            // chkBoard3
            // 
            this.chkBoard3.AutoSize = true;
            this.chkBoard3.Checked = true;
            this.chkBoard3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoard3.Enabled = false;
            this.chkBoard3.Location = new System.Drawing.Point(6, 129);
            this.chkBoard3.Name = "chkBoard3";
            this.chkBoard3.Size = new System.Drawing.Size(84, 24);
            this.chkBoard3.TabIndex = 0;
            this.chkBoard3.Text = "Board 3";
            this.chkBoard3.UseVisualStyleBackColor = true;
            // 
            // chkBoard2
            // 
            this.chkBoard2.AutoSize = true;
            this.chkBoard2.Checked = true;
            this.chkBoard2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoard2.Enabled = false;
            this.chkBoard2.Location = new System.Drawing.Point(6, 80);
            this.chkBoard2.Name = "chkBoard2";
            this.chkBoard2.Size = new System.Drawing.Size(84, 24);
            this.chkBoard2.TabIndex = 0;
            this.chkBoard2.Text = "Board 2";
            this.chkBoard2.UseVisualStyleBackColor = true;
            // 
            // chkBoard1
            // 
            this.chkBoard1.AutoSize = true;
            this.chkBoard1.Checked = true;
            this.chkBoard1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoard1.Enabled = false;
            this.chkBoard1.Location = new System.Drawing.Point(6, 31);
            this.chkBoard1.Name = "chkBoard1";
            this.chkBoard1.Size = new System.Drawing.Size(84, 24);
            this.chkBoard1.TabIndex = 0;
            this.chkBoard1.Text = "Board 1";
            this.chkBoard1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.LightGray;
            this.groupBox1.Controls.Add(this.btnApplyUart);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmboBaud);
            this.groupBox1.Controls.Add(this.chkTermination);
            this.groupBox1.Controls.Add(this.radRs232);
            this.groupBox1.Controls.Add(this.radRs4854);
            this.groupBox1.Controls.Add(this.radRs4852);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(453, 147);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Serial";
            this.groupBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
            // 
            // btnApplyUart
            // 
            this.btnApplyUart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyUart.Location = new System.Drawing.Point(348, 108);
            this.btnApplyUart.Name = "btnApplyUart";
            this.btnApplyUart.Size = new System.Drawing.Size(99, 32);
            this.btnApplyUart.TabIndex = 4;
            this.btnApplyUart.Text = "Apply";
            this.btnApplyUart.UseVisualStyleBackColor = true;
            this.btnApplyUart.Click += new System.EventHandler(this.btnApplyUart_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Baud Rate";
            // 
            // cmboBaud
            // 
            this.cmboBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboBaud.FormattingEnabled = true;
            this.cmboBaud.Items.AddRange(new object[] {
            "Un-changed",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400 ",
            "115200"});
            this.cmboBaud.Location = new System.Drawing.Point(99, 112);
            this.cmboBaud.Name = "cmboBaud";
            this.cmboBaud.Size = new System.Drawing.Size(121, 28);
            this.cmboBaud.TabIndex = 2;
            // 
            // chkTermination
            // 
            this.chkTermination.AutoSize = true;
            this.chkTermination.Location = new System.Drawing.Point(6, 69);
            this.chkTermination.Name = "chkTermination";
            this.chkTermination.Size = new System.Drawing.Size(174, 24);
            this.chkTermination.TabIndex = 1;
            this.chkTermination.Text = "Termination Enabled";
            this.chkTermination.UseVisualStyleBackColor = true;
            // 
            // radRs232
            // 
            this.radRs232.AutoSize = true;
            this.radRs232.Location = new System.Drawing.Point(6, 25);
            this.radRs232.Name = "radRs232";
            this.radRs232.Size = new System.Drawing.Size(77, 24);
            this.radRs232.TabIndex = 0;
            this.radRs232.TabStop = true;
            this.radRs232.Text = "RS232";
            this.radRs232.UseVisualStyleBackColor = true;
            this.radRs232.CheckedChanged += new System.EventHandler(this.radRs232_CheckedChanged);
            // 
            // radRs4854
            // 
            this.radRs4854.AutoSize = true;
            this.radRs4854.Location = new System.Drawing.Point(293, 25);
            this.radRs4854.Name = "radRs4854";
            this.radRs4854.Size = new System.Drawing.Size(136, 24);
            this.radRs4854.TabIndex = 0;
            this.radRs4854.TabStop = true;
            this.radRs4854.Text = "RS485 (4 Wire)";
            this.radRs4854.UseVisualStyleBackColor = true;
            this.radRs4854.CheckedChanged += new System.EventHandler(this.radRs232_CheckedChanged);
            // 
            // radRs4852
            // 
            this.radRs4852.AutoSize = true;
            this.radRs4852.Location = new System.Drawing.Point(120, 25);
            this.radRs4852.Name = "radRs4852";
            this.radRs4852.Size = new System.Drawing.Size(136, 24);
            this.radRs4852.TabIndex = 0;
            this.radRs4852.TabStop = true;
            this.radRs4852.Text = "RS485 (2 Wire)";
            this.radRs4852.UseVisualStyleBackColor = true;
            this.radRs4852.CheckedChanged += new System.EventHandler(this.radRs232_CheckedChanged);
            // 
            // FormMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.BorderColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(475, 510);
            this.Controls.Add(this.tabControl2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(8);
            this.MinimumSize = new System.Drawing.Size(495, 560);
            this.Name = "FormMore";
            this.Text = "OE11-100 SeaLED System";
            this.Load += new System.EventHandler(this.FormMore_Load);
            this.tabControl2.ResumeLayout(false);
            this.tabInfo.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.gbPwm.ResumeLayout(false);
            this.gbPwm.PerformLayout();
            this.gbStrobe.ResumeLayout(false);
            this.gbStrobe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOnTime)).EndInit();
            this.gbTrigger.ResumeLayout(false);
            this.gbTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlashTime)).EndInit();
            this.tabSettings.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnlBoard3.ResumeLayout(false);
            this.pnlBoard3.PerformLayout();
            this.pnlBoard2.ResumeLayout(false);
            this.pnlBoard2.PerformLayout();
            this.pnlBoard1.ResumeLayout(false);
            this.pnlBoard1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private FenriZo.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabControl;
		private System.Windows.Forms.NumericUpDown nudOffTime;
		private System.Windows.Forms.NumericUpDown nudOnTime;
		private System.Windows.Forms.RadioButton radStrobeOff;
		private System.Windows.Forms.RadioButton radStrobeOn;
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton radExTriggerOff;
		private System.Windows.Forms.RadioButton radExTriggerOn;
        private System.Windows.Forms.TabPage tabSettings;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel pnlBoard3;
        private System.Windows.Forms.CheckBox chkB3L2;
        private System.Windows.Forms.CheckBox chkB3L1;
        private System.Windows.Forms.Panel pnlBoard2;
        private System.Windows.Forms.CheckBox chkB2L2;
        private System.Windows.Forms.CheckBox chkB2L1;
        private System.Windows.Forms.Panel pnlBoard1;
        private System.Windows.Forms.CheckBox chkB1L2;
        private System.Windows.Forms.CheckBox chkB1L1;
        private System.Windows.Forms.CheckBox chkBoard3;
        private System.Windows.Forms.CheckBox chkBoard2;
        private System.Windows.Forms.CheckBox chkBoard1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkTermination;
        private System.Windows.Forms.RadioButton radRs232;
        private System.Windows.Forms.RadioButton radRs4854;
        private System.Windows.Forms.RadioButton radRs4852;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnApplyUart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmboBaud;
		private System.Windows.Forms.CheckBox chkPwm3;
		private System.Windows.Forms.CheckBox chkPwm2;
		private System.Windows.Forms.CheckBox chkPwm1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown nudFlashTime;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DateTimePicker dtpRunTime;
		private System.Windows.Forms.CheckBox chkContinuousStrobe;
		private System.Windows.Forms.TabPage tabInfo;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtLedTemp6;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox txtLedTemp4;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox txtLedTemp5;
		private System.Windows.Forms.TextBox txtLedTemp2;
		private System.Windows.Forms.TextBox txtLedTemp3;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox txtLedTemp1;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox txtHubHumidity;
		private System.Windows.Forms.TextBox txtHubTemp;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label lblLedAllert;
		private System.Windows.Forms.Label lblHubAllert;
		private System.Windows.Forms.GroupBox gbPwm;
		private System.Windows.Forms.GroupBox gbStrobe;
		private System.Windows.Forms.GroupBox gbTrigger;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox chkDhcp;
		private System.Windows.Forms.Button btnApplyIp;
		private System.Windows.Forms.TextBox txtMacAddress;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtIPAddress;
	}
}

/*
 * Pairs a driver for a one-axis rotator with the modal dialog it opens from SetupCamera. Evtedor
 * drives the rotation through its base class's tilt axis. Pan requests are moved onto tilt, and
 * positions read back have Y moved into X, so callers see a single rotate angle in X. FormMore
 * listens to the driver's PositionChanged event and sends raw endstop, direction and offset
 * commands, checking each reply for a NAK. Go-to moves run on a worker thread. While rotating
 * above the deadband, a timer polls the position.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FenriZo;
using ElteTor;
using VelleTra;
using ElteTor.EventArgs;
using System.Drawing;
using System.ComponentModel;
using PanAction = ElteTor.PanAction;
using TiltAction = ElteTor.TiltAction;
using Timer = System.Threading.Timer;

namespace Evtedor
{
    /// <summary>
    /// Provides more options.
    /// </summary>
    public class FormMore : FenriZo.FormDialog
    {
        /// <summary>
        /// Device driver reference if connected to a driver, else null
        /// </summary>
        private SyvezaFullDriver driver;

        /// <summary>
        /// Used as the second address argument of every SyvezaMessage this dialog builds; the first
        /// argument is the driver's NetworkId.
        /// </summary>
        private static readonly int HOST_ADDRESS = 1;

        // Device commands
        private const SyvezaCommand CMD_PAN_RIGHT = (SyvezaCommand)0x5554;
        private const SyvezaCommand CMD_PAN_LEFT = (SyvezaCommand)0x4454;
        private const SyvezaCommand CMD_ENDSTOP = (SyvezaCommand)0x4553;
        private const SyvezaCommand CMD_OFFSET = (SyvezaCommand)0x5A5A;
        /// <summary>
        /// Compared against the command of each parsed reply; a match is reported to the user as a
        /// failure.
        /// </summary>
        private const SyvezaCommand CMD_NAK = (SyvezaCommand)0x15;

        private System.Windows.Forms.Button btnPanRight;
        private System.Windows.Forms.Button btnPanLeft;
        private FenriZo.PtControl2 ptControl1;
        private System.Windows.Forms.CheckBox chkPanInvert;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPos;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnDisable;
        private System.Windows.Forms.Label lblStatus;
        /// <summary>
        /// Latest position seen by driver_PositionChanged; btnDisable_Click and displayStatus read
        /// its EndStopOn flag.
        /// </summary>
        private PTStatus lastPos = new PTStatus();
        private IContainer components = null;
        private Button btnPanSetOffset;
        private GroupBox groupBox1;
        private Button btnPanClearOffset;
        private Button btnTiltClearOffset;
        private Button btnTiltSetOffset;
        private GroupBox gbGoTo;
        private NumericUpDown nudGoToX;
        private MButton btnGoTo;
        private Label lblGoTo;
        private Label label20;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FormMore(SyvezaFullDriver camDriver)
        {
            InitializeComponent();

            driver = camDriver;
            // The window title therefore comes from the driver's Name and replaces the one set in
            // InitializeComponent.
            Text = driver.Name;

            driver.PositionChanged += driver_PositionChanged;
            // Calling the handler directly fills lastPos before displayStatus runs; in the other
            // order the endstop label would reflect an empty PTStatus.
            driver_PositionChanged(null, new PositionChangedEventArgs(driver.GetPosition()));
            displayStatus();
        }

        /// <summary>
        /// If driver position changes, update the display.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void driver_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            // Moves and polls report from worker threads; the label is set on the window's own.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => driver_PositionChanged(sender, e)));
                return;
            }
            // Only X is shown, because the driver has already moved the rotate angle into X.
            lastPos = e.Position;
            lblPos.Text = "Rotate: " + e.Position.X.ToString();
        }

        /// <summary>
        /// Navigate the on screen pt control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ptControl1_OnPtNavigateChange(object sender, PtNavigateEventArgs e)
        {
            // Control actions
            PanAction pAction = new PanAction();
            // Left at its default; Evtedor.PanTilt rebuilds the tilt action from the pan action
            // anyway.
            TiltAction tAction = new TiltAction();

            switch (e.PanAction)
            {
                case FenriZo.PanAction.Left:
                    // With Invert Rotate checked, a left request becomes a right move and vice
                    // versa; any other pan action leaves pAction at its default.
                    pAction = (chkPanInvert.Checked) ? PanAction.Right : PanAction.Left;
                    break;

                case FenriZo.PanAction.Right:
                    pAction = (chkPanInvert.Checked) ? PanAction.Left : PanAction.Right;
                    break;
            }


            try
            {
                driver.PanTilt(pAction, e.PanSpeed, tAction, e.TiltSpeed);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnPan_Click(object sender, EventArgs e)
        {
            SyvezaMessage syvezaOut = new SyvezaMessage(driver.NetworkId, HOST_ADDRESS);

            // Example: the right button with Invert Rotate checked takes the second branch and
            // sends CMD_PAN_LEFT.
            if ((sender == btnPanRight && chkPanInvert.Checked == false) ||
                (sender == btnPanLeft && chkPanInvert.Checked == true))
            {
                syvezaOut.Command = CMD_PAN_RIGHT;
            }
            else if ((sender == btnPanLeft && chkPanInvert.Checked == false) ||
                (sender == btnPanRight && chkPanInvert.Checked == true))
            {
                syvezaOut.Command = CMD_PAN_LEFT;
            }
            else
            {
                // Reached only if the sender is neither pan button, so nothing is sent.
                return;
            }

            try
            {
                driver.SendSyvezaCommand(syvezaOut.GetMessage());

                SyvezaMessage syvezaIn;
                // The reply is read straight after sending, so each command waits for its own
                // answer before the click returns.
                byte[] b = driver.GetSyvezaReply();
                if (SyvezaMessage.TryParse(b, out syvezaIn) == false)
                {
                    throw new Exception("No or invalid reply from device");
                }
                else if (syvezaIn.Command == CMD_NAK)
                {
                    throw new Exception("Device replied with NAK");
                }
                
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void EndStopOn(bool on)
        {
            SyvezaMessage syvezaOut = new SyvezaMessage
                (driver.NetworkId, HOST_ADDRESS, CMD_ENDSTOP, new byte[1]);

            // The endstop data byte is the ASCII digit '1' to enable or '0' to disable.
            syvezaOut.Data[0] = (byte)((on) ? 0x31 : 0x30);
                      
            try
            {
                driver.SendSyvezaCommand(syvezaOut.GetMessage());

                SyvezaMessage syvezaIn;
                byte[] b = driver.GetSyvezaReply();
                if (SyvezaMessage.TryParse(b, out syvezaIn) == false)
                {
                    throw new Exception("No or invalid reply from device");
                }
                else if (syvezaIn.Command == CMD_NAK)
                {
                    throw new Exception("Device replied with NAK");
                }                
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void btnOffset_Click(object sender, EventArgs e)
        {
            SyvezaMessage syvezaOut = new SyvezaMessage
                (driver.NetworkId, HOST_ADDRESS, CMD_OFFSET, new byte[1]);
            // Each of the four offset buttons picks its own ASCII digit, '1' to '4', as the single
            // data byte.
            if (sender == btnPanSetOffset)
                syvezaOut.Data[0] = (byte)'1';
            else if (sender == btnTiltSetOffset)
                syvezaOut.Data[0] = (byte)'2';
            else if (sender == btnPanClearOffset)
                syvezaOut.Data[0] = (byte)'3';
            else if (sender == btnTiltClearOffset)
                syvezaOut.Data[0] = (byte)'4';
            try
            {
                driver.SendSyvezaCommand(syvezaOut.GetMessage());

                SyvezaMessage syvezaIn;
                byte[] b = driver.GetSyvezaReply();
                if (SyvezaMessage.TryParse(b, out syvezaIn) == false)
                {
                    throw new Exception("No or invalid reply from device");
                }
                else if (syvezaIn.Command == CMD_NAK)
                {
                    throw new Exception("Device replied with NAK");
                }

                // The returned position is discarded; the call is made only for what GetPosition
                // does inside the driver.
                driver.GetPosition();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Cleanup events handlers before closing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMore_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without this, the driver would keep a reference to the closed form and keep invoking
            // its handler.
            driver.PositionChanged -= driver_PositionChanged;
        }

        /// <summary>
        /// Click event for the ok button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Disables/Enables the Endstops
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDisable_Click(object sender, EventArgs e)
        {
            // Requests the opposite of the last known endstop state, then re-reads the position so
            // lastPos and the labels show the device's answer rather than the request.
            EndStopOn(!lastPos.EndStopOn);
            driver_PositionChanged(null, new PositionChangedEventArgs(driver.GetPosition()));
            displayStatus();
        }

        private void displayStatus()
        {
            // Both texts come from lastPos, so they are only as current as the last position read.
            if (lastPos.EndStopOn)
            {
                lblStatus.Text = "The Endstops are currently enabled";
                btnDisable.Text = "Disable";
            }
            else
            {
                lblStatus.Text = "The Endstops are currently disabled";
                btnDisable.Text = "Enable";
            }
        }

        private void btnGoTo_Click(object sender, EventArgs e)
        {
            // nudGoToX is limited to 0 to 359, so the cast to short cannot overflow; the tilt
            // coordinate is sent as 0.
            short x = (short)nudGoToX.Value;
            PTStatus p = new PTStatus(x, (short)0);
            // Returns before the move ends, because the driver runs the go-to on a worker thread.
            driver.GoToPosition(p);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both pan buttons share btnPan_Click and all four offset buttons share btnOffset_Click,
        /// which tell buttons apart by sender. The offset group is created hidden, and the go-to
        /// box starts at 180.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPanRight = new System.Windows.Forms.Button();
            this.btnPanLeft = new System.Windows.Forms.Button();
            this.ptControl1 = new FenriZo.PtControl2();
            this.chkPanInvert = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPos = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnDisable = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnPanSetOffset = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPanClearOffset = new System.Windows.Forms.Button();
            this.btnTiltClearOffset = new System.Windows.Forms.Button();
            this.btnTiltSetOffset = new System.Windows.Forms.Button();
            this.gbGoTo = new System.Windows.Forms.GroupBox();
            this.nudGoToX = new System.Windows.Forms.NumericUpDown();
            this.btnGoTo = new FenriZo.MButton();
            this.lblGoTo = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.gbGoTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGoToX)).BeginInit();
            this.btnGoTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPanRight
            // 
            this.btnPanRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPanRight.Location = new System.Drawing.Point(345, 220);
            this.btnPanRight.Name = "btnPanRight";
            this.btnPanRight.Size = new System.Drawing.Size(121, 55);
            this.btnPanRight.TabIndex = 1;
            this.btnPanRight.Text = "Set Rotate Right Endstop";
            this.btnPanRight.UseVisualStyleBackColor = true;
            this.btnPanRight.Click += new System.EventHandler(this.btnPan_Click);
            // 
            // btnPanLeft
            // 
            this.btnPanLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPanLeft.Location = new System.Drawing.Point(11, 220);
            this.btnPanLeft.Name = "btnPanLeft";
            this.btnPanLeft.Size = new System.Drawing.Size(121, 55);
            this.btnPanLeft.TabIndex = 1;
            this.btnPanLeft.Text = "Set Rotate Left Endstop";
            this.btnPanLeft.UseVisualStyleBackColor = true;
            this.btnPanLeft.Click += new System.EventHandler(this.btnPan_Click);
            // 
            // ptControl1
            // 
            this.ptControl1.BackColor = System.Drawing.Color.Transparent;
            this.ptControl1.DirectionCount = 2;
            this.ptControl1.Location = new System.Drawing.Point(138, 147);
            this.ptControl1.Name = "ptControl1";
            this.ptControl1.NeSeSwNw_Colour = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.ptControl1.NESW_Colour = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.ptControl1.Size = new System.Drawing.Size(201, 199);
            this.ptControl1.TabIndex = 2;
            this.ptControl1.OnPtNavigateChange += new FenriZo.PtNavigteEventDeligate(this.ptControl1_OnPtNavigateChange);
            // 
            // chkPanInvert
            // 
            this.chkPanInvert.AutoSize = true;
            this.chkPanInvert.Location = new System.Drawing.Point(12, 86);
            this.chkPanInvert.Name = "chkPanInvert";
            this.chkPanInvert.Size = new System.Drawing.Size(121, 24);
            this.chkPanInvert.TabIndex = 3;
            this.chkPanInvert.Text = "Invert Rotate";
            this.chkPanInvert.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(92, 438);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "Current Position:";
            // 
            // lblPos
            //
            this.lblPos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPos.AutoSize = true;
            this.lblPos.Location = new System.Drawing.Point(226, 438);
            this.lblPos.Name = "lblPos";
            this.lblPos.Size = new System.Drawing.Size(75, 20);
            this.lblPos.TabIndex = 4;
            this.lblPos.Text = "Rotate: 0";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Location = new System.Drawing.Point(387, 434);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "Close";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnDisable
            // 
            this.btnDisable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisable.Location = new System.Drawing.Point(76, 37);
            this.btnDisable.Name = "btnDisable";
            this.btnDisable.Size = new System.Drawing.Size(322, 28);
            this.btnDisable.TabIndex = 5;
            this.btnDisable.Text = "Disable";
            this.btnDisable.UseVisualStyleBackColor = true;
            this.btnDisable.Click += new System.EventHandler(this.btnDisable_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblStatus.Location = new System.Drawing.Point(40, 9);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(394, 27);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "The Endstops are currently enabled";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPanSetOffset
            // 
            this.btnPanSetOffset.Location = new System.Drawing.Point(18, 25);
            this.btnPanSetOffset.Name = "btnPanSetOffset";
            this.btnPanSetOffset.Size = new System.Drawing.Size(142, 38);
            this.btnPanSetOffset.TabIndex = 7;
            this.btnPanSetOffset.Text = "Set Pan Offset";
            this.btnPanSetOffset.UseVisualStyleBackColor = true;
            this.btnPanSetOffset.Click += new System.EventHandler(this.btnOffset_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnPanClearOffset);
            this.groupBox1.Controls.Add(this.btnTiltClearOffset);
            this.groupBox1.Controls.Add(this.btnTiltSetOffset);
            this.groupBox1.Controls.Add(this.btnPanSetOffset);
            this.groupBox1.Location = new System.Drawing.Point(12, 450);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(365, 121);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Offset";
            this.groupBox1.Visible = false;
            // 
            // btnPanClearOffset
            // 
            this.btnPanClearOffset.Location = new System.Drawing.Point(18, 69);
            this.btnPanClearOffset.Name = "btnPanClearOffset";
            this.btnPanClearOffset.Size = new System.Drawing.Size(142, 38);
            this.btnPanClearOffset.TabIndex = 7;
            this.btnPanClearOffset.Text = "Clear Pan Offset";
            this.btnPanClearOffset.UseVisualStyleBackColor = true;
            this.btnPanClearOffset.Click += new System.EventHandler(this.btnOffset_Click);
            // 
            // btnTiltClearOffset
            // 
            this.btnTiltClearOffset.Location = new System.Drawing.Point(214, 69);
            this.btnTiltClearOffset.Name = "btnTiltClearOffset";
            this.btnTiltClearOffset.Size = new System.Drawing.Size(127, 38);
            this.btnTiltClearOffset.TabIndex = 7;
            this.btnTiltClearOffset.Text = "Clear Tilt Offset";
            this.btnTiltClearOffset.UseVisualStyleBackColor = true;
            this.btnTiltClearOffset.Click += new System.EventHandler(this.btnOffset_Click);
            // 
            // btnTiltSetOffset
            // 
            this.btnTiltSetOffset.Location = new System.Drawing.Point(214, 25);
            this.btnTiltSetOffset.Name = "btnTiltSetOffset";
            this.btnTiltSetOffset.Size = new System.Drawing.Size(127, 38);
            this.btnTiltSetOffset.TabIndex = 7;
            this.btnTiltSetOffset.Text = "Set Tilt Offset";
            this.btnTiltSetOffset.UseVisualStyleBackColor = true;
            this.btnTiltSetOffset.Click += new System.EventHandler(this.btnOffset_Click);
            // 
            // gbGoTo
            // 
            this.gbGoTo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbGoTo.Controls.Add(this.nudGoToX);
            this.gbGoTo.Controls.Add(this.btnGoTo);
            this.gbGoTo.Controls.Add(this.label20);
            this.gbGoTo.Location = new System.Drawing.Point(345, 86);
            this.gbGoTo.Name = "gbGoTo";
            this.gbGoTo.Size = new System.Drawing.Size(117, 88);
            this.gbGoTo.TabIndex = 9;
            this.gbGoTo.TabStop = false;
            this.gbGoTo.Text = "Go To";
            // 
            // nudGoToX
            // 
            this.nudGoToX.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nudGoToX.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.nudGoToX.Location = new System.Drawing.Point(55, 23);
            this.nudGoToX.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
            this.nudGoToX.Name = "nudGoToX";
            this.nudGoToX.Size = new System.Drawing.Size(50, 20);
            this.nudGoToX.TabIndex = 4;
            this.nudGoToX.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            // 
            // btnGoTo
            // 
            this.btnGoTo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnGoTo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.btnGoTo.BorderColor = System.Drawing.Color.Black;
            this.btnGoTo.Controls.Add(this.lblGoTo);
            this.btnGoTo.Dock = System.Windows.Forms.DockStyle.None;
            this.btnGoTo.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnGoTo.Location = new System.Drawing.Point(30, 55);
            this.btnGoTo.Name = "btnGoTo";
            this.btnGoTo.Size = new System.Drawing.Size(61, 19);
            this.btnGoTo.TabIndex = 5;
            this.btnGoTo.Click += new System.EventHandler(this.btnGoTo_Click);
            // 
            // lblGoTo
            // 
            this.lblGoTo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblGoTo.AutoSize = true;
            this.lblGoTo.BackColor = System.Drawing.Color.Transparent;
            this.lblGoTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblGoTo.Location = new System.Drawing.Point(21, 5);
            this.lblGoTo.Name = "lblGoTo";
            this.lblGoTo.Size = new System.Drawing.Size(25, 15);
            this.lblGoTo.TabIndex = 1;
            this.lblGoTo.Text = "Go";
            // 
            // label20
            // 
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label20.Location = new System.Drawing.Point(6, 23);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(43, 15);
            this.label20.TabIndex = 3;
            this.label20.Text = "Rotate";
            // 
            // FormMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(475, 468);
            this.Controls.Add(this.gbGoTo);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnDisable);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblPos);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkPanInvert);
            this.Controls.Add(this.ptControl1);
            this.Controls.Add(this.btnPanLeft);
            this.Controls.Add(this.btnPanRight);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(8);
            this.MinimumSize = new System.Drawing.Size(495, 518);
            this.Name = "FormMore";
            this.Text = "OE10-103 Rotator Unit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMore_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.gbGoTo.ResumeLayout(false);
            this.gbGoTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGoToX)).EndInit();
            this.btnGoTo.ResumeLayout(false);
            this.btnGoTo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// 10103 position rotator driver.
    /// </summary>
    public class Evtedor : SyvezaFullDriver
    {
        TimerCallback timerCallback;

        /// <summary>
        /// Polling period in milliseconds for the System.Threading.Timer started in PanTilt.
        /// </summary>
        private static readonly int PT_POLL_INTERVAL = 200;
        private Timer pollTimer;
        static int instanceCount = 0;
        int instanceId = 0;
        int idCount = 0;

        /// <summary>
        /// True while a go-to worker is running; gtLock guards the check-and-set.
        /// </summary>
        private bool gtWorkerBusy = false;
        private readonly object gtLock = new object();
        /// <summary>
        /// Constructor.
        /// </summary>
        public Evtedor()
        {
            // instanceCount is static and shared by all instances; the finalizer decrements it.
            instanceCount++;
            instanceId = idCount++;

            // These tuning values belong to the base driver; DEADBAND_PAN is also the speed
            // threshold that PanTilt uses to start or stop polling.
            MAX_SEND_BUFFER = 3;
            DEADBAND_PAN = 10;
            DEADBAND_TILT = 10;
            PT_SPEED_INCREMENT = 10;

            // FormMore addresses its raw messages with this NetworkId.
            this.NetworkId = 3;
            Name = "OE10-103 Rotator Unit";
            DeviceType = DeviceTypes.PTUnit;
            MaxPan = 359;
            MinPan = 0;
            MaxTilt = 359;
            MinTilt = 0;
            PanAlias = "Rotate";
            // Empty, because the device has no second axis to name.
            TiltAlias = String.Empty;

            DefaultPanGoTo = 180;
            DefaultTiltGoTo = 180;

            InitPresets();

            Features = new Features()
            {
                PanAndTiltSupported = true,
                Directions = PTDirections.RotateOnly,
                GoToSupported = true,
                PresetSupported = true,
                PropertiesWindowSupported = true,
                NetworkingSupported = true,
            };

            this.timerCallback = new TimerCallback(TimerCallbackFunction);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~Evtedor()
        {
            instanceCount--;
        }
        
        public override bool SetupCamera(Form parentForm)
        {
            // Setup camera specific properties
            try
            {
                // Show driver specific form
                FormMore moreForm = new FormMore(this);
                moreForm.ShowDialog(parentForm);
                moreForm.Dispose();
            }
            catch
            {
                return false;
            }
            return true;
        }

        public override bool PanTilt(PanAction panAction, int panSpeed, TiltAction tiltAction, int tiltSpeed)
        {
                // A speed below the deadband counts as stopped, so the poll timer is disposed.
                // Example: speed 5 with deadband 10 stops polling, while speed 50 starts a timer
                // if none exists.
                if (panSpeed < DEADBAND_PAN)
                {
                    if (pollTimer != null)
                    {
                        pollTimer.Dispose();
                        pollTimer = null;
                    }
                }
                else
                {
                    if (pollTimer == null)
                    {
                        pollTimer = new Timer(timerCallback,
                            null, PT_POLL_INTERVAL, PT_POLL_INTERVAL);
                    }
                }

                // The cast carries the pan enum's numeric value into TiltAction, so rotation goes
                // out on the base class's tilt axis while pan is always sent as Stop with speed 0.
                tiltAction = (TiltAction)panAction;
                tiltSpeed = panSpeed;

                return base.PanTilt(PanAction.Stop, 0, tiltAction, tiltSpeed);
        }

        public override bool GoToPosition(PTStatus position)
        {
            Thread goToWorker = new Thread(GoToThreadWorker);
            // The position is wrapped in an object array to match the thread's single object
            // parameter.
            goToWorker.Start(new object[] { position });
            return true;
        }

        private void GoToThreadWorker(object args)
        {
            PTStatus position;

            if (args == null || ((object[])args).Length == 0)
                return;

            position = (PTStatus)((object[])args)[0];

            // Only one go-to runs at a time; a request made while one is in progress is dropped,
            // not queued. The flag is checked and taken under a lock, so two requests started
            // together cannot both pass.
            lock (gtLock)
            {
                if (gtWorkerBusy)
                    return;
                gtWorkerBusy = true;
            }

            try
            {
                // If GoToTiltPosition accepts the target, the loop reads the position every 200 ms
                // until two consecutive readings match. Example: readings 10, 40, 70, 70 end the
                // wait at 70.
                int lastPos = GetPosition().X;
                int thisPos = lastPos;
                if (GoToTiltPosition(position.X))
                {
                    do
                    {
                        lastPos = thisPos;
                        Thread.Sleep(200);
                        thisPos = GetPosition().X;
                    } while (thisPos != lastPos);
                }
            }
            catch
            { }

            // Exceptions are swallowed above, so the flag is cleared even when a move or read
            // fails.
            gtWorkerBusy = false;
        }

        private void TimerCallbackFunction(Object state)
        {
            // Polls only while the last command had a nonzero speed and no command thread is
            // running. It calls the base GetPosition directly and discards the result.
            if (propCommand.TiltSpeed > 0 || propCommand.PanSpeed > 0)
            {
                if (propCommandThread == null || propCommandThread.IsAlive == false)
                {
                    base.GetPosition();
                }
            }
        }

        public override void Poll()
        {
            // No temperature or humidity sensor on this device
            Temperature = -255;
            Humidity = -255;

            // Status is fetched only when SP is set. A failure marks the driver disconnected and
            // raises OnConnectionChanged once, on the change from connected, not on every failed
            // poll.
            if (SP != null)
            {
                try
                {
                    GetStatus();
                }
                catch
                {
                    if (Connected)
                    {
                        Connected = false;
                        OnConnectionChanged();
                    }
                }
            }
        }

        protected override void OnPositionChanged(PositionChangedEventArgs ea)
        {
            // Position events get the same Y-to-X swap as GetPosition, so listeners see the angle
            // in X and never a tilt value; speeds and the endstop state are kept.
            ea.Position = new PTStatus(ea.Position.Y, 0, ea.Position.PanSpeed, ea.Position.TiltSpeed, ea.Position.EndStopOn);
            base.OnPositionChanged(ea);
        }

        public override PTStatus GetPosition()
        {
            PTStatus ptStatus = base.GetPosition();
            // The device reports its angle in Y; moving it to X and zeroing Y matches the single
            // Rotate axis shown by FormMore.
            ptStatus.X = ptStatus.Y;
            ptStatus.Y = 0;
            return ptStatus;
        }
    }
}

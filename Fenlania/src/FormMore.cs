/*
 * Service dialog that drives one pan-and-tilt head by hand and sets its endstops, offsets, target
 * position and termination. Jog input is mapped to PanTilt with optional per-axis inversion. The
 * endstop and offset buttons each build one SyvezaMessage to driver.NetworkId, send it, read one
 * reply and show any failure in a message box. Position reports from the driver's PositionChanged
 * event are cached in lastPos, which displayStatus and btnDisable_Click read. The constructor
 * subscribes to the event, seeds lastPos and reads the termination state, and closing the form
 * unsubscribes.
 */
using System;
using System.Windows.Forms;

using VelleTra;


namespace Fenlania
{
    /// <summary>
    /// Service dialog for one pan-and-tilt head. Every device command goes through the driver
    /// passed to the constructor.
    /// </summary>
    public class FormMore : FenriZo.FormDialog
    {

        /// <summary>
        /// Set once in the constructor. It supplies NetworkId for every message and performs every
        /// send, reply read and position query.
        /// </summary>
        private Fenlania driver;

        /// <summary>
        /// Holds the most recent position report, replaced whole by driver_PositionChanged. It is a
        /// default PTStatus only until the constructor seeds it.
        /// </summary>
        private ElteTor.PTStatus lastPos = new ElteTor.PTStatus();
        /// <summary>
        /// Re-entrancy guard for chkTerminate_CheckStateChanged. It is true only while that handler
        /// is talking to the device.
        /// </summary>
        private bool changing = false;

        /// <summary>
        /// Passed as the second address to every SyvezaMessage this dialog builds.
        /// </summary>
        private static readonly int HOST_ADDRESS = 1;

        /// <summary>
        /// Dispose releases this only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button btnTiltUp;
        private Button btnTiltDown;
        private Button btnPanRight;
        private Button btnPanLeft;
        private FenriZo.PtControl2 ptControl1;
        private CheckBox chkPanInvert;
        private Label label1;
        private Label lblPos;
        private Button btnOk;
        private Button btnDisable;
        private Label lblStatus;
        private CheckBox chkTiltInvert;
        private Button btnPanSetOffset;
        private GroupBox groupBox1;
        private Button btnPanClearOffset;
        private Button btnTiltClearOffset;
        private Button btnTiltSetOffset;
        private GroupBox gbGoTo;
        private NumericUpDown nudGoToX;
        private FenriZo.MButton btnGoTo;
        private Label lblGoTo;
        private Label label20;
        private NumericUpDown nudGoToY;
        private Label label21;
        private CheckBox chkTerminate;

        public FormMore( Fenlania camDriver )
        {
            // Must run first, because every step below touches controls that it creates.
            InitializeComponent();

            driver = camDriver;

            // This subscription stays until FormMore_FormClosing removes it, so lblPos follows the
            // device for as long as the dialog is open.
            driver.PositionChanged += driver_PositionChanged;
            // Runs the handler once by hand so lastPos and the label are filled before
            // displayStatus reads lastPos.EndStopOn.
            driver_PositionChanged(null, new ElteTor.EventArgs.PositionChangedEventArgs(driver.GetPosition()));

            // Unhooked while the state is read in, so opening the dialog writes nothing back.
            chkTerminate.CheckStateChanged -= chkTerminate_CheckStateChanged;
            chkTerminate.Checked = driver.GetTerminationStatus();
            chkTerminate.CheckStateChanged += chkTerminate_CheckStateChanged;

            // Runs after lastPos has been seeded above, so the endstop text and the button caption
            // start from the device's report and not from the designer defaults.
            displayStatus();

        }

        /// <summary>
        /// Also called directly with a null sender. lastPos is the only source for the endstop
        /// state shown by displayStatus.
        /// </summary>
        private void driver_PositionChanged(object sender, ElteTor.EventArgs.PositionChangedEventArgs e)
        {
            // Moves and polls report from worker threads; the label is set on the window's own.
            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once. The re-entered call runs on the
                // window's thread, where InvokeRequired is false, so it falls through to the
                // update.
                BeginInvoke(new Action(() => driver_PositionChanged(sender, e)));
                return;
            }
            lastPos = e.Position;
            // For X = 120 and Y = 45 the label reads "Pan: 120    Tilt:45".
            lblPos.Text = "Pan: " + e.Position.X.ToString() + "    Tilt:" + e.Position.Y.ToString();
        }

        /// <summary>
        /// Converts the control's directions into driver actions for both axes and sends them in
        /// one PanTilt call. The speeds are passed on unchanged.
        /// </summary>
        private void ptControl1_OnPtNavigateChange(object sender, FenriZo.PtNavigateEventArgs e)
        {
            // Any direction the switches below do not match leaves its axis at Stop.
            ElteTor.PanAction panAction = ElteTor.PanAction.Stop;
            ElteTor.TiltAction tiltAction = ElteTor.TiltAction.Stop;

            switch (e.PanAction)
            {
                case FenriZo.PanAction.Right:
                    // Inversion only swaps the direction. None passes through unchanged, so
                    // releasing the control still stops the axis.
                    panAction = (chkPanInvert.Checked ? ElteTor.PanAction.Left : ElteTor.PanAction.Right);
                    break;

                case FenriZo.PanAction.Left:
                    panAction = (chkPanInvert.Checked ? ElteTor.PanAction.Right : ElteTor.PanAction.Left);
                    break;
            }

            switch (e.TiltAction)
            {
                case FenriZo.TiltAction.Down:
                    tiltAction = (chkTiltInvert.Checked ? ElteTor.TiltAction.Up : ElteTor.TiltAction.Down);
                    break;

                case FenriZo.TiltAction.Up:
                    tiltAction = (chkTiltInvert.Checked ? ElteTor.TiltAction.Down : ElteTor.TiltAction.Up);
                    break;
            }

                // Driver errors are shown instead of rethrown, so a failed jog does not escape the
                // control's event.
                try
                {
                    // Both axes travel in one call, so a stop on one axis and a move on the other
                    // are sent together.
                    driver.PanTilt(panAction, e.PanSpeed, tiltAction, e.TiltSpeed);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Driver Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

        }

        /// <summary>
        /// Shared by both tilt endstop buttons, and the sender picks the endstop. With Invert Tilt
        /// checked the buttons swap: btnTiltUp sets the down soft endstop and btnTiltDown sets the
        /// up one.
        /// </summary>
        private void btnTilt_Click(object sender, EventArgs e)
        {
                // The constructor gives Command None and empty data. The command is filled in
                // below.
                SyvezaMessage msg = new SyvezaMessage(driver.NetworkId, HOST_ADDRESS);

                if (((sender == btnTiltUp && chkTiltInvert.Checked == false) || (sender == btnTiltDown && chkTiltInvert.Checked == true)) == true)
                {
                    msg.Command = SyvezaCommand.Set_Tilt_Up_Soft_End_Stop;
                }
                else if (((sender == btnTiltDown && chkTiltInvert.Checked == false) || (sender == btnTiltUp && chkTiltInvert.Checked == true)) == true)
                {
                    msg.Command = SyvezaCommand.Set_Tilt_Down_Soft_End_Stop;
                }

                // Send, then read one reply. An unparsable or missing reply, or a NAK, becomes an
                // exception shown to the user. Any other reply counts as success.
                try
                {
                    driver.SendSyvezaCommand(msg.GetMessage());
                    SyvezaMessage reply;
                    byte[] bytReply = driver.GetSyvezaReply();
                    // TryParse accepts only one whole frame with a matching checksum, so a
                    // missing, partial or corrupted reply ends up in the message box.
                    if (SyvezaMessage.TryParse(bytReply, out reply) == false)
                    {
                        throw new Exception("No or invalid reply from device");
                    }

                    if (reply.Command == SyvezaCommand.NAK)
                    {
                        throw new Exception("Device replied with NAK");
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
        }

        /// <summary>
        /// Mirrors btnTilt_Click for pan. With Invert Pan checked, btnPanRight sets the
        /// anticlockwise soft endstop and btnPanLeft sets the clockwise one.
        /// </summary>
        private void btnPan_Click(object sender, EventArgs e)
        {
                SyvezaMessage msg = new SyvezaMessage(driver.NetworkId, HOST_ADDRESS);

                if (((sender == btnPanRight && chkPanInvert.Checked == false) || (sender == btnPanLeft && chkPanInvert.Checked == true)) == true)
                {
                    msg.Command = SyvezaCommand.Set_Pan_Clockwise_Soft_End_Stop;
                }
                else if (((sender == btnPanLeft && chkPanInvert.Checked == false) || (sender == btnPanRight && chkPanInvert.Checked == true)) == true)
                {
                    msg.Command = SyvezaCommand.Set_Pan_AntiClockwise_Soft_End_Stop;
                }
                else
                {
                    // A sender that is not one of the two pan buttons sends nothing.
                    return;
                }


                try
                {
                    driver.SendSyvezaCommand(msg.GetMessage());
                    SyvezaMessage reply;
                    byte[] bytReply = driver.GetSyvezaReply();
                    if (SyvezaMessage.TryParse(bytReply, out reply) == false)
                    {
                        throw new Exception("No or invalid reply from device");
                    }

                    if (reply.Command == SyvezaCommand.NAK)
                    {
                        throw new Exception("Device replied with NAK");
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
        }

        /// <summary>
        /// Sends a single Use_Pan_and_Tilt_Endstops command and reports a bad reply or a NAK in a
        /// message box. It does not refresh lastPos, so callers must re-read the position
        /// themselves.
        /// </summary>
        private void EndStopOn(bool on)
        {
                // The constructor clones the one-byte array, so msg.Data is this message's own
                // array and can be written below.
                SyvezaMessage msg = new SyvezaMessage(driver.NetworkId, HOST_ADDRESS, SyvezaCommand.Use_Pan_and_Tilt_Endstops, new byte[1]);

                // The data byte is the ASCII character '1' or '0', not the numbers 1 or 0.
                msg.Data[0] = (byte)(on == true ? '1' : '0');

                try
                {
                    driver.SendSyvezaCommand(msg.GetMessage());
                    SyvezaMessage reply;
                    byte[] bytReply = driver.GetSyvezaReply();
                    if (SyvezaMessage.TryParse(bytReply, out reply) == false)
                    {
                        throw new Exception("No or invalid reply from device");
                    }

                    if (reply.Command == SyvezaCommand.NAK)
                    {
                        throw new Exception("Device replied with NAK");
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
        }

        private void btnOffset_Click(object sender, EventArgs e)
        {
                // Shared by all four offset buttons. They sit in groupBox1, which
                // InitializeComponent hides.
                SyvezaMessage msg = new SyvezaMessage(driver.NetworkId, HOST_ADDRESS, SyvezaCommand.SetClear_Pan_And_Tilt_Offsets, new byte[1]);

                // One OFFSET command serves all four buttons. The ASCII digit selects the action:
                // '1' sets pan, '2' sets tilt, '3' clears pan, '4' clears tilt.
                if (sender == btnPanSetOffset)
                {
                    msg.Data[0] = (byte)'1';
                }
                else if (sender == btnTiltSetOffset)
                {
                    msg.Data[0] = (byte)'2';
                }
                else if (sender == btnPanClearOffset)
                {
                    msg.Data[0] = (byte)'3';
                }
                else if (sender == btnTiltClearOffset)
                {
                    msg.Data[0] = (byte)'4';
                }

                try
                {
                    driver.SendSyvezaCommand(msg.GetMessage());
                    SyvezaMessage reply;
                    byte[] bytReply = driver.GetSyvezaReply();
                    if (SyvezaMessage.TryParse(bytReply, out reply) == false)
                    {
                        throw new Exception("No or invalid reply from device");
                    }

                    if (reply.Command == SyvezaCommand.NAK)
                    {
                        throw new Exception("Device replied with NAK");
                    }

                    // The position is queried only after the device has accepted the offset
                    // without NAK.
                    driver.GetPosition();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
        }

        /// <summary>
        /// Subscribed in the constructor; this is the only place the handler is removed.
        /// </summary>
        private void FormMore_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribe so the driver no longer holds this form or updates its labels after it
            // closes.
            driver.PositionChanged -= driver_PositionChanged;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDisable_Click(object sender, EventArgs e)
        {
            // Toggles from the cached lastPos, not from the button text. The position is then
            // re-read so displayStatus shows the state the device now reports.
            EndStopOn(!lastPos.EndStopOn);
            // Both the NAK and the no-reply cases reach this line, because EndStopOn shows its
            // errors rather than throwing. The display therefore always reflects what the device
            // reports afterwards.
            driver_PositionChanged(null, new ElteTor.EventArgs.PositionChangedEventArgs(driver.GetPosition()));
            displayStatus();
        }

        /// <summary>
        /// Reads only the cached lastPos. Refresh lastPos first, or the text and button caption
        /// will lag the device.
        /// </summary>
        private void displayStatus()
        {
            // The button caption always names the opposite action, so pressing it requests the
            // state the label says is off.
            if (lastPos.EndStopOn == true)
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

        /// <summary>
        /// Sends the typed pan and tilt straight to GoToPosition. Unlike jogging and the endstop
        /// buttons, no inversion is applied here. Both inputs start at 180.
        /// </summary>
        private void btnGoTo_Click(object sender, EventArgs e)
        {
            int X = (int)nudGoToX.Value;
            int Y = (int)nudGoToY.Value;

            // Both inputs are limited to 0 to 359, so the cast to short never loses a value. For
            // example, 359 stays 359.
            ElteTor.PTStatus pos = new ElteTor.PTStatus((short)X, (short)Y);

            driver.GoToPosition(pos);
        }

        /// <summary>
        /// Writes the new checkbox state to the device whenever the user toggles it. The
        /// constructor unhooks this handler while it loads the state, so opening the dialog does
        /// not send a command.
        /// </summary>
        private void chkTerminate_CheckStateChanged(object sender, EventArgs e)
        {
            // Reverting Checked below raises CheckStateChanged again. This flag stops that second
            // event from sending another termination command.
            if (changing == false)
            {

                changing = true;

                // A false result means no valid reply. The checkbox is then flipped back so it
                // keeps showing the device's last accepted setting.
                bool res = driver.SetTerminationStatus(chkTerminate.Checked);

                if (res == false)
                {
                    MessageBox.Show("No or invalid reply from device");
                    // This assignment re-raises CheckStateChanged. Because changing is still true,
                    // that nested call does nothing.
                    chkTerminate.Checked = !chkTerminate.Checked;
                }

                changing = false;
            }
        }

        /// <summary>
        /// Releases components when it is not null, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires their events. Both tilt buttons share
        /// btnTilt_Click, both pan buttons share btnPan_Click, and all four offset buttons share
        /// btnOffset_Click. The Go To inputs allow 0 to 359.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnTiltUp = new System.Windows.Forms.Button();
            this.btnTiltDown = new System.Windows.Forms.Button();
            this.btnPanRight = new System.Windows.Forms.Button();
            this.btnPanLeft = new System.Windows.Forms.Button();
            this.ptControl1 = new FenriZo.PtControl2();
            this.chkPanInvert = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPos = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnDisable = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.chkTiltInvert = new System.Windows.Forms.CheckBox();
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
            this.nudGoToY = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.chkTerminate = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.gbGoTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGoToX)).BeginInit();
            this.btnGoTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGoToY)).BeginInit();
            this.SuspendLayout();
            // 
            // btnTiltUp
            // 
            this.btnTiltUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnTiltUp.Location = new System.Drawing.Point(180, 86);
            this.btnTiltUp.Name = "btnTiltUp";
            this.btnTiltUp.Size = new System.Drawing.Size(117, 55);
            this.btnTiltUp.TabIndex = 1;
            this.btnTiltUp.Text = "Set Tilt Up Endstop";
            this.btnTiltUp.UseVisualStyleBackColor = true;
            this.btnTiltUp.Click += new System.EventHandler(this.btnTilt_Click);
            // 
            // btnTiltDown
            // 
            this.btnTiltDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnTiltDown.Location = new System.Drawing.Point(180, 352);
            this.btnTiltDown.Name = "btnTiltDown";
            this.btnTiltDown.Size = new System.Drawing.Size(117, 55);
            this.btnTiltDown.TabIndex = 1;
            this.btnTiltDown.Text = "Set Tilt Down Endstop";
            this.btnTiltDown.UseVisualStyleBackColor = true;
            this.btnTiltDown.Click += new System.EventHandler(this.btnTilt_Click);
            // 
            // btnPanRight
            // 
            this.btnPanRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPanRight.Location = new System.Drawing.Point(345, 220);
            this.btnPanRight.Name = "btnPanRight";
            this.btnPanRight.Size = new System.Drawing.Size(117, 55);
            this.btnPanRight.TabIndex = 1;
            this.btnPanRight.Text = "Set Pan Right Endstop";
            this.btnPanRight.UseVisualStyleBackColor = true;
            this.btnPanRight.Click += new System.EventHandler(this.btnPan_Click);
            // 
            // btnPanLeft
            // 
            this.btnPanLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPanLeft.Location = new System.Drawing.Point(15, 220);
            this.btnPanLeft.Name = "btnPanLeft";
            this.btnPanLeft.Size = new System.Drawing.Size(117, 55);
            this.btnPanLeft.TabIndex = 1;
            this.btnPanLeft.Text = "Set Pan Left Endstop";
            this.btnPanLeft.UseVisualStyleBackColor = true;
            this.btnPanLeft.Click += new System.EventHandler(this.btnPan_Click);
            // 
            // ptControl1
            // 
            this.ptControl1.BackColor = System.Drawing.Color.Transparent;
            this.ptControl1.DirectionCount = 4;
            this.ptControl1.Location = new System.Drawing.Point(138, 147);
            this.ptControl1.Name = "ptControl1";
            this.ptControl1.NeSeSwNw_Colour = System.Drawing.Color.FromArgb(140, 140, 140);
            this.ptControl1.NESW_Colour = System.Drawing.Color.FromArgb(140, 140, 140);
            this.ptControl1.Size = new System.Drawing.Size(201, 199);
            this.ptControl1.TabIndex = 2;
            this.ptControl1.OnPtNavigateChange += new FenriZo.PtNavigteEventDeligate(this.ptControl1_OnPtNavigateChange);
            // 
            // chkPanInvert
            // 
            this.chkPanInvert.AutoSize = true;
            this.chkPanInvert.Location = new System.Drawing.Point(12, 116);
            this.chkPanInvert.Name = "chkPanInvert";
            this.chkPanInvert.Size = new System.Drawing.Size(100, 24);
            this.chkPanInvert.TabIndex = 3;
            this.chkPanInvert.Text = "Invert Pan";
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
            this.lblPos.Size = new System.Drawing.Size(107, 20);
            this.lblPos.TabIndex = 4;
            this.lblPos.Text = "Pan: 0    Tilt: 0";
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
            // chkTiltInvert
            // 
            this.chkTiltInvert.AutoSize = true;
            this.chkTiltInvert.Location = new System.Drawing.Point(12, 146);
            this.chkTiltInvert.Name = "chkTiltInvert";
            this.chkTiltInvert.Size = new System.Drawing.Size(92, 24);
            this.chkTiltInvert.TabIndex = 3;
            this.chkTiltInvert.Text = "Invert Tilt";
            this.chkTiltInvert.UseVisualStyleBackColor = true;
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
            this.gbGoTo.Controls.Add(this.nudGoToY);
            this.gbGoTo.Controls.Add(this.label21);
            this.gbGoTo.Location = new System.Drawing.Point(345, 86);
            this.gbGoTo.Name = "gbGoTo";
            this.gbGoTo.Size = new System.Drawing.Size(117, 105);
            this.gbGoTo.TabIndex = 9;
            this.gbGoTo.TabStop = false;
            this.gbGoTo.Text = "Go To";
            // 
            // nudGoToX
            // 
            this.nudGoToX.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nudGoToX.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.nudGoToX.Location = new System.Drawing.Point(49, 21);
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
            this.btnGoTo.BackColor = System.Drawing.Color.FromArgb(190, 190, 190);
            this.btnGoTo.BorderColor = System.Drawing.Color.Black;
            this.btnGoTo.Controls.Add(this.lblGoTo);
            this.btnGoTo.Dock = System.Windows.Forms.DockStyle.None;
            this.btnGoTo.HoverColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnGoTo.Location = new System.Drawing.Point(30, 73);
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
            this.label20.Location = new System.Drawing.Point(17, 23);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(29, 15);
            this.label20.TabIndex = 3;
            this.label20.Text = "Pan";
            // 
            // nudGoToY
            // 
            this.nudGoToY.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nudGoToY.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.nudGoToY.Location = new System.Drawing.Point(49, 47);
            this.nudGoToY.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
            this.nudGoToY.Name = "nudGoToY";
            this.nudGoToY.Size = new System.Drawing.Size(50, 20);
            this.nudGoToY.TabIndex = 4;
            this.nudGoToY.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label21.Location = new System.Drawing.Point(17, 49);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(23, 15);
            this.label21.TabIndex = 3;
            this.label21.Text = "Tilt";
            // 
            // chkTerminate
            // 
            this.chkTerminate.AutoSize = true;
            this.chkTerminate.Location = new System.Drawing.Point(12, 86);
            this.chkTerminate.Name = "chkTerminate";
            this.chkTerminate.Size = new System.Drawing.Size(137, 24);
            this.chkTerminate.TabIndex = 3;
            this.chkTerminate.Text = "Termination set";
            this.chkTerminate.UseVisualStyleBackColor = true;
            this.chkTerminate.CheckStateChanged += new System.EventHandler(this.chkTerminate_CheckStateChanged);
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
            this.Controls.Add(this.chkTiltInvert);
            this.Controls.Add(this.chkTerminate);
            this.Controls.Add(this.chkPanInvert);
            this.Controls.Add(this.ptControl1);
            this.Controls.Add(this.btnTiltDown);
            this.Controls.Add(this.btnPanLeft);
            this.Controls.Add(this.btnPanRight);
            this.Controls.Add(this.btnTiltUp);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(8);
            this.MinimumSize = new System.Drawing.Size(495, 518);
            this.Name = "FormMore";
            this.Text = "OE10-104 Pan and Tilt Unit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMore_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.gbGoTo.ResumeLayout(false);
            this.gbGoTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGoToX)).EndInit();
            this.btnGoTo.ResumeLayout(false);
            this.btnGoTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGoToY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

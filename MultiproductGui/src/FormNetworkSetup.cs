/*
 * Runs a step-by-step network ID setup for a camera station's camera, pan/tilt and lamp drivers,
 * then shows a summary. stageIndex drives the flow: nextStage stores the ID entered for the stage
 * just finished and can ask the driver to change it. It then moves to the next stage whose driver
 * is not "none" and whose type has not already been handled. btnNext_Click gates each move through
 * validate, which looks for ID clashes with earlier devices on the same serial port. The summary
 * string grows across stages, createSummary shows it once stageIndex reaches 3, and the next click
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using ElteTor.Exceptions;

namespace MultiproductGui
{
    public class FormNetworkSetup : FenriZo.FormDialog
    {
        private Label label1;
        private NumericUpDown nudCurrId;
        private NumericUpDown nudNewId;
        private Label lblNewId;
        private CheckBox chkChangeId;
        private Button btnNext;
        private Label lblError;
        private RichTextBox txtSummary;
        private GroupBox groupBox1;
        private LinkLabel lnkFindId;

        /// <summary>
        /// Must be set before the form loads, since the Load handler and every stage read its
        /// drivers and serial ports.
        /// </summary>
        public CameraStation Camera { get; set; }
        /// <summary>
        /// Indices 0 to 2 match the switch cases in nextStage and lnkFindId_LinkClicked and the
        /// port positions in validate; index 3 is the final summary page.
        /// </summary>
        private string[] stages = { "Camera", "Pan/Tilt unit", "Lamp", "Summary" };
        /// <summary>
        /// -1 means no stage is shown yet; the first nextStage call from Load moves it to the first
        /// stage with a usable driver.
        /// </summary>
        private int stageIndex = -1;
        /// <summary>
        /// Collects headings and \r\n-separated lines across stages and is displayed as-is by
        /// createSummary.
        /// </summary>
        private string summary = "";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormNetworkSetup()
        {
            InitializeComponent();
        }

        private void FormNetworkSetup_Load(object sender, EventArgs e)
        {
            Text = Camera.Name + " - Network Setup";
            // With stageIndex at -1, the storing half of nextStage is skipped and only the move to
            // the first stage runs.
            nextStage();
        }

        /// <summary>
        /// Called once from Load and then on each validated Next click. The first half stores the
        /// finished stage using the values still in the controls. The second half picks and
        /// prepares the next stage, so the controls must not be reset before the first half has
        /// run.
        /// </summary>
        private void nextStage()
        {
            ElteTor.DriverBase driver = null;
            switch (stageIndex)
            {
                case 0: //camera
                    // The typed ID is stored on the driver before any change request, so
                    // validate's clash checks at later stages compare against it.
                    Camera.CameraDriver.NetworkId = (int)nudCurrId.Value;
                    //Copy to PT and Lamp if their drivers are of the same
                    //type so they can be set correctly at the end.
                    if (Camera.CameraDriver.Name == Camera.PTDriver.Name)
                        Camera.PTDriver.NetworkId = (int)nudCurrId.Value;
                    if (Camera.CameraDriver.Name == Camera.LampDriver.Name)
                        Camera.LampDriver.NetworkId = (int)nudCurrId.Value;
                    summary += "Serial Port:\t\t" + Camera.CameraSerialPort + "\r\n";
                    driver = Camera.CameraDriver;
                    break;
                case 1: //pan tilt
                    Camera.PTDriver.NetworkId = (int)nudCurrId.Value;
                    if (Camera.PTDriver.Name == Camera.LampDriver.Name)
                        Camera.LampDriver.NetworkId = (int)nudCurrId.Value;
                    summary += "Serial Port:\t\t" + Camera.PTSerialPort + "\r\n";
                    driver = Camera.PTDriver;
                    break;
                case 2: //lamp
                    Camera.LampDriver.NetworkId = (int)nudCurrId.Value;
                    summary += "Serial Port:\t\t" + Camera.LampSerialPort + "\r\n";
                    driver = Camera.LampDriver;
                    break;
                case 3: //summary
                    // Reached only by clicking Finish on the summary page.
                    Close();
                    return;
            }

            // Skipped on the first call from Load, when no stage has been filled in yet.
            if (stageIndex >= 0)
                summary += "Original ID:\t\t" + nudCurrId.Value.ToString() + "\r\n";
            
            //Update the Network ID
            if (chkChangeId.Checked && driver != null)
            {
                try
                {
                    summary += "Requested ID:\t\t" + nudNewId.Value.ToString() + "\r\n";
                    // The driver's stored ID becomes the new value only when SetNetworkId reports
                    // success; otherwise it keeps the ID typed in nudCurrId.
                    if (driver.SetNetworkId((int)nudNewId.Value))
                    {
                        driver.NetworkId = (int)nudNewId.Value;
                        summary += "***Request successfull***\r\n Current ID:\t\t" + nudNewId.Value.ToString() + "\r\n";
                    }
                    else
                    {
                        summary += "***Failed to change network ID***\r\n Current ID:\t\t" + nudCurrId.Value.ToString() + "\r\n";
                        // Setting 2 makes the loop below move straight to 3, so a failed change
                        // ends the wizard at the summary without visiting the remaining devices.
                        stageIndex = 2;
                    }
                }
                catch (Exception ex)
                {
                    summary += "***Failed to change network ID***\r\n";
                    summary += "***Error Msg:\t\t" + ex.Message + "***\r\n";
                    summary += "Current ID:\t\t" + nudCurrId.Value.ToString() + "\r\n";
                    // Same as a false result: the wizard jumps to the summary page.
                    stageIndex = 2;
                }
            }
                    
            //go to the next drivers if their types are the same so
            //a double/triple id change is not attempted.
            lblError.Visible = false;
            driver = null;
            
            // Example: camera and pan/tilt drivers share a type and the lamp is named "None".
            // After the camera stage, index 1 fails the type test, index 2 fails the name test,
            // and the loop ends at 3 for the summary.
            while (++stageIndex < 3)
            {
                if (stageIndex == 0 && Camera.CameraDriver.Name.ToLower(CultureInfo.CurrentCulture) != "none")
                {
                    summary += "\r\n" + stages[stageIndex] + "\r\n";
                    driver = Camera.CameraDriver;
                    break;
                }
                else if (stageIndex == 1 && Camera.PTDriver.Name.ToLower(CultureInfo.CurrentCulture) != "none"
                    && Camera.PTDriver.GetType() != Camera.CameraDriver.GetType())
                {
                    summary += "\r\n" + stages[stageIndex] + "\r\n";
                    driver = Camera.PTDriver;
                    break;
                }
                else if (stageIndex == 2 && Camera.LampDriver.Name.ToLower(CultureInfo.CurrentCulture) != "none"
                    && Camera.LampDriver.GetType() != Camera.CameraDriver.GetType() &&
                    Camera.LampDriver.GetType() != Camera.PTDriver.GetType())
                {
                    summary += "\r\n" + stages[stageIndex] + "\r\n";
                    driver = Camera.LampDriver;
                    break;
                }
            }

            //Enable next when ready to accept inputs
            if (stageIndex < 3 && driver != null)
            {
                nudCurrId.Minimum = driver.MinimumID;
                nudCurrId.Maximum = driver.MaximumID;

                // The stored ID is clamped into the driver's range because assigning a
                // NumericUpDown a value outside Minimum..Maximum throws.
                if (driver.NetworkId < nudCurrId.Minimum)
                    nudCurrId.Value = nudCurrId.Minimum;
                else if (driver.NetworkId > nudCurrId.Maximum)
                    nudCurrId.Value = nudCurrId.Maximum;
                else
                    nudCurrId.Value = driver.NetworkId;

                // Drivers that do not allow ID changes leave the checkbox disabled for this stage.
                chkChangeId.Enabled = driver.AllowCamIdChange;
            }

            // Unchecking also disables the new-ID controls through chkChangeId_CheckedChanged.
            chkChangeId.Checked = false;
            
            // At stageIndex 3 the group box shows "Summary".
            groupBox1.Text = stages[stageIndex];

            if (stageIndex == 3)
                createSummary();
        }

        /// <summary>
        /// Replaces the stage controls with a full-size read-only summary and relabels the button,
        /// so the next click reaches case 3 and closes the form.
        /// </summary>
        private void createSummary()
        {
            txtSummary.Dock = DockStyle.Fill;
            txtSummary.Visible = true;
            btnNext.Text = "Finish";

            txtSummary.Text = summary;

            // Only the first occurrence of each stage heading is made bold and centred; skipped
            // stages have no heading and are passed over.
            for (int i = 0; i < 3; i++)
            {
                if (summary.Contains(stages[i]))
                {
                    txtSummary.Select(txtSummary.Text.IndexOf(stages[i], StringComparison.CurrentCulture), stages[i].Length);
                    txtSummary.SelectionFont = new Font(txtSummary.Font, FontStyle.Bold);
                    txtSummary.SelectionAlignment = HorizontalAlignment.Center;
                }
            }
        }

        /// <summary>
        /// Lets the new-ID input be used only while a change is requested.
        /// </summary>
        private void chkChangeId_CheckedChanged(object sender, EventArgs e)
        {
            lblNewId.Enabled = chkChangeId.Checked;
            nudNewId.Enabled = chkChangeId.Checked;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // An unchanged ID needs no change request, so the box is cleared before nextStage
            // reads it.
            if (nudCurrId.Value == nudNewId.Value)
                chkChangeId.Checked = false;

            if (validate())
                nextStage();
            else
                lblError.Visible = true;
        }

        /// <summary>
        /// Returns false to block the move to the next stage. Stage 0 never clashes. At stages 1
        /// and 2 the typed ID is compared with IDs stored on earlier drivers, but only when both
        /// devices use the same serial port and that port is not "None". A clash is an error unless
        /// the change box is checked, which turns it into a warning accepted with OK. Example: the
        /// camera is at ID 3 and the lamp shares its port, and at stage 2 the lamp is typed as 3
        /// with the box unchecked. This returns false and lblError appears.
        /// </summary>
        private bool validate()
        {
            bool stillok = false;
            int portId = 0;
            string[] ids = { Camera.CameraSerialPort, Camera.PTSerialPort, Camera.LampSerialPort };
            string errorMsg = string.Empty;
            if (stageIndex > 0 && stageIndex < 3)
            {
                //First stage is when you don't have to worry about ID conflicts.
                //If you are after the first stage, make sure they don't conflict
                //with the already initialized ids.

                //Always check to make sure it doesn't conflict with the camera.
                portId = Camera.CameraDriver.NetworkId;
                if (nudCurrId.Value == portId && ids[0] == ids[stageIndex] &&
                    ids[stageIndex] != "None")
                {
                    errorMsg = "The current ID is the same as that of the camera.";
                    // The label gets the message before the disconnect warning is appended; only
                    // the message box shows that warning.
                    lblError.Text = errorMsg;
                    if (chkChangeId.Checked)
                    { //throw a warning if user is changing the id and trying to connect the camera
                        errorMsg += "\r\nMake sure the camera is disconected before pressing Ok.";
                        stillok = true;
                    }
                }

                //If it past the pantilt stage, also check to make sure it doesn't conflict
                //with the pan and tilt unit.
                if (stageIndex > 1)
                {
                    // At stage 2 both checks can fire, and their messages are joined on separate
                    // lines.
                    portId = Camera.PTDriver.NetworkId;
                    // A clash only counts when this stage uses the pan/tilt unit's port (ids[1]).
                    if (nudCurrId.Value == portId && ids[1] == ids[stageIndex] &&
                        ids[stageIndex] != "None")
                    {
                        if (errorMsg.Length > 0)
                            errorMsg += "\r\n";
                        
                        errorMsg += "The current ID is the same as that of the Pan and Tilt unit.";
                        lblError.Text = errorMsg;
                        if (chkChangeId.Checked)
                        { //throw a warning if user is changing the id and trying to connect the Pan Tilt
                            errorMsg += "\r\nMake sure the Pan and Tilt unit is disconected before pressing Ok.";
                            stillok = true;
                        }
                    }
                }
            }

            if (errorMsg.Length > 0)
            {
                if (stillok)
                {
                    // Cancel keeps the user on the current stage; OK lets the move and the ID
                    // change go ahead.
                    if (MessageBox.Show(this, errorMsg, "Alert", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
                        return false;
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// On the summary page (index 3) the link does nothing.
        /// </summary>
        private void lnkFindId_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            switch (stageIndex)
            {
                case 0:
                    GetId(Camera.CameraDriver);
                    break;
                case 1:
                    GetId(Camera.PTDriver);
                    break;
                case 2:
                    GetId(Camera.LampDriver);
                    break;
            }
        }

        /// <summary>
        /// Finds a device's real ID by pointing the driver at BROADCAST_ID for one device-info
        /// request. The driver's previous ID is restored after success or after any caught
        /// exception.
        /// </summary>
        private int GetId(ElteTor.DriverBase driver)
        {
            var oldId = driver.NetworkId;
            int id = oldId;
            driver.NetworkId = driver.BROADCAST_ID;
            try
            {
                var devInfo = driver.GetDeviceInfo();
                // A reply still carrying the broadcast ID counts as no device found and ends in
                // the generic catch.
                if (devInfo.DeviceId == driver.BROADCAST_ID)
                    throw new Exception();

                // If the reported ID is outside nudCurrId's range, this assignment throws and also
                // ends in the "Failed" message.
                nudCurrId.Value = devInfo.DeviceId;
                id = devInfo.DeviceId;
            }
            catch (SerialPortException ex)
            {
                MessageBox.Show(this, ex.Message, "Serial Port Error");
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Failed to find the device", "Failed");
            }
            driver.NetworkId = oldId;
            return id;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created components; base.Dispose handles the form and
            // its controls.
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
            this.txtSummary = new System.Windows.Forms.RichTextBox();
            this.lblError = new System.Windows.Forms.Label();
            this.nudNewId = new System.Windows.Forms.NumericUpDown();
            this.lblNewId = new System.Windows.Forms.Label();
            this.chkChangeId = new System.Windows.Forms.CheckBox();
            this.nudCurrId = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lnkFindId = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.nudNewId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCurrId)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSummary
            // 
            this.txtSummary.Location = new System.Drawing.Point(13, 87);
            this.txtSummary.Name = "txtSummary";
            this.txtSummary.ReadOnly = true;
            this.txtSummary.Size = new System.Drawing.Size(31, 28);
            this.txtSummary.TabIndex = 8;
            this.txtSummary.Text = "";
            this.txtSummary.Visible = false;
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(12, 182);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(350, 40);
            this.lblError.TabIndex = 6;
            this.lblError.Text = "error";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblError.Visible = false;
            // 
            // nudNewId
            // 
            this.nudNewId.Enabled = false;
            this.nudNewId.Location = new System.Drawing.Point(241, 142);
            this.nudNewId.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.nudNewId.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudNewId.Name = "nudNewId";
            this.nudNewId.Size = new System.Drawing.Size(76, 24);
            this.nudNewId.TabIndex = 5;
            this.nudNewId.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblNewId
            // 
            this.lblNewId.Enabled = false;
            this.lblNewId.Location = new System.Drawing.Point(29, 133);
            this.lblNewId.Name = "lblNewId";
            this.lblNewId.Size = new System.Drawing.Size(204, 43);
            this.lblNewId.TabIndex = 4;
            this.lblNewId.Text = "Enter network ID you would like the camera to change to.";
            // 
            // chkChangeId
            // 
            this.chkChangeId.AutoSize = true;
            this.chkChangeId.Location = new System.Drawing.Point(132, 92);
            this.chkChangeId.Name = "chkChangeId";
            this.chkChangeId.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkChangeId.Size = new System.Drawing.Size(156, 22);
            this.chkChangeId.TabIndex = 3;
            this.chkChangeId.Text = "Change Network ID";
            this.chkChangeId.UseVisualStyleBackColor = true;
            this.chkChangeId.CheckedChanged += new System.EventHandler(this.chkChangeId_CheckedChanged);
            // 
            // nudCurrId
            // 
            this.nudCurrId.Location = new System.Drawing.Point(241, 41);
            this.nudCurrId.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudCurrId.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCurrId.Name = "nudCurrId";
            this.nudCurrId.Size = new System.Drawing.Size(76, 24);
            this.nudCurrId.TabIndex = 2;
            this.nudCurrId.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(29, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(206, 39);
            this.label1.TabIndex = 0;
            this.label1.Text = "Set this value to the current network ID set on the camera.";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(310, 250);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 28);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Next ->";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtSummary);
            this.groupBox1.Controls.Add(this.lblError);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.nudNewId);
            this.groupBox1.Controls.Add(this.nudCurrId);
            this.groupBox1.Controls.Add(this.lblNewId);
            this.groupBox1.Controls.Add(this.chkChangeId);
            this.groupBox1.Controls.Add(this.lnkFindId);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox1.Size = new System.Drawing.Size(373, 232);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // lnkFindId
            // 
            this.lnkFindId.AutoSize = true;
            this.lnkFindId.Location = new System.Drawing.Point(323, 43);
            this.lnkFindId.Name = "lnkFindId";
            this.lnkFindId.Size = new System.Drawing.Size(36, 18);
            this.lnkFindId.TabIndex = 9;
            this.lnkFindId.TabStop = true;
            this.lnkFindId.Text = "Find";
            this.lnkFindId.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFindId_LinkClicked);
            // 
            // FormNetworkSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 290);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnNext);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MinimumSize = new System.Drawing.Size(417, 340);
            this.Name = "FormNetworkSetup";
            this.Text = "Serial Network Setup";
            this.Load += new System.EventHandler(this.FormNetworkSetup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudNewId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCurrId)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Shows and edits a device's state through the Tallezo driver passed in at construction, across an
 * info tab, a control tab and a settings tab. FormMore_Load fills every control from driver calls
 * run with Task.Run, while the shared loading flag keeps the change handlers from writing back.
 * After loading, each control handler sends one change to the device, updates which group boxes
 * are enabled, and on failure shows a message and puts the control back. External trigger, strobe
 * and PWM exclude one another: switching trigger or strobe first sends PWM value 0x30 and clears
 * the PWM boxes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading.Tasks;
using System.Net;

namespace Tallezo
{
    public partial class FormMore : FenriZo.FormDialog
    {
        /// <summary>
        /// Threshold in °C for an LED reading; the test is strictly greater, so 60 is not flagged
        /// and 61 is.
        /// </summary>
        const int MAX_LED_TEMP = 60;
		/// <summary>
		/// True from construction until the end of FormMore_Load, and set briefly around
		/// code-driven check changes, so handlers return early instead of sending the value back to
		/// the device.
		/// </summary>
		private bool loading = true;
        private Tallezo driver;

        /// <summary>
        /// Filled by GetExternalPwm during load; the handler builds its own value rather than
        /// reading this field.
        /// </summary>
        private byte pwmState = 0;

        public FormMore(Tallezo camDriver)
        {
            InitializeComponent();
            
            driver = camDriver;

            // Index 0 is the "Un-changed" entry, so the Apply button leaves the baud rate alone
            // unless the user picks a rate.
            cmboBaud.SelectedIndex = 0; // Force an unchanged selection as default
        }

        private async void FormMore_Load(object sender, EventArgs e)
        {
            try
            {
                // Read first, but GetSerialSettings later overwrites it for RS485, and selecting
                // RS232 clears it through radRs232_CheckedChanged.
                chkTermination.Checked = await Task.Run(() => driver.GetTermination());

                bool trigger = false;
                TimeSpan ts = default(TimeSpan);
                int time1 = 0, time2 = 0;

                if (await Task.Run(() => driver.GetExternalTrigger(out trigger, out time1)))
                {
                    radExTriggerOn.Checked = trigger;
                    radExTriggerOff.Checked = !trigger;
                    // Values outside the range are clamped to it, since NumericUpDown would throw
                    // and abort the whole load.
                    nudFlashTime.Value = Math.Max(nudFlashTime.Minimum, Math.Min(time1, nudFlashTime.Maximum));
                    // Flash time is editable only while the trigger is off, the same rule
                    // radExTriggerOn_CheckedChanged applies after a change.
                    nudFlashTime.Enabled = !trigger;

					if (trigger)
					{
						gbStrobe.Enabled = false;
						gbPwm.Enabled = false;
					}
                }

                if (await Task.Run(() => driver.GetStrobeStatus(out trigger, out time1, out time2, out ts)))
                {
                    radStrobeOn.Checked = trigger;
                    radStrobeOff.Checked = !trigger;
                    // Unlike the flash time, an out-of-range value is replaced by the minimum
                    // instead of clamped: 5000 ms becomes 20, not 2000.
                    nudOnTime.Value = nudOnTime.Maximum < time1 || time1 < nudOnTime.Minimum ? nudOnTime.Minimum : time1;
                    nudOffTime.Value = nudOffTime.Maximum < time2 || time2 < nudOffTime.Minimum ? nudOffTime.Minimum : time2;
					// The picker starts at midnight, so adding a run time of 1 h 30 min shows
					// 01:30 in the HH:mm format; radStrobeOn_CheckedChanged reads it back through
					// TimeOfDay.
					dtpRunTime.Value = dtpRunTime.Value.Add(ts);
					// A zero run time is how the device reports continuous strobing.
					chkContinuousStrobe.Checked = ts.TotalSeconds == 0;
                    nudOnTime.Enabled = !radStrobeOn.Checked;
                    nudOffTime.Enabled = !radStrobeOn.Checked;
                    chkContinuousStrobe.Enabled = !radStrobeOn.Checked;
                    dtpRunTime.Enabled = !radStrobeOn.Checked && !chkContinuousStrobe.Checked;

					if (trigger)
					{
						gbTrigger.Enabled = false;
						gbPwm.Enabled = false;
					}
                }

				if (await Task.Run(() => driver.GetExternalPwm(out pwmState)))
				{
					// Decodes the values chkPwm_CheckedChangedAsync sends, 0x30 plus 1, 2 and 4
					// for inputs 1, 2 and 3: 51 (0x33) ticks inputs 1 and 2, 55 ticks all three.
					chkPwm1.Checked = pwmState == 49 || pwmState == 51 || pwmState == 53 || pwmState == 55;
					chkPwm2.Checked = pwmState == 50 || pwmState == 51 || pwmState == 54 || pwmState == 55;
					chkPwm3.Checked = pwmState == 52 || pwmState == 53 || pwmState == 54 || pwmState == 55;
				}

				// Any exception in these calls skips the remaining ones, but loading is still
				// cleared after the message.
				await GetLampTemperatures();
				await GetSerialSettings();
				await GetLampConfig();
                await GetIpSetup();
			}
            catch (Exception ex)
            {
                MessageBox.Show(this, "Failed to load page: \r\n" + ex.Message, "Load Fail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

			loading = false;
        }

		private async Task GetLampTemperatures()
		{
			int[] temps = null;
			var textBoxes = new TextBox[] { txtLedTemp1, txtLedTemp2, txtLedTemp3, txtLedTemp4, txtLedTemp5, txtLedTemp6 };

            lblHubAllert.Visible = false;
			// Hub values come from driver properties without a device call; -255 is shown as "-".
			txtHubTemp.Text = driver.Temperature == -255 ? "-" : driver.Temperature.ToString();
			txtHubHumidity.Text = driver.Humidity == -255 ? "-" : driver.Humidity.ToString();
            if (driver.Temperature > driver.MaxTemperature)
            {
                lblHubAllert.Visible = true;
                txtHubTemp.BackColor = Color.LightYellow;
            }
            else
            {
                txtHubTemp.BackColor = SystemColors.Control;
            }

            if (driver.Humidity > driver.MaxHumidity)
            {
                lblHubAllert.Visible = true;
                txtHubHumidity.BackColor = Color.LightYellow;
            }
            else
            {
                txtHubHumidity.BackColor = SystemColors.Control;
            }

            lblLedAllert.Visible = false;
			// Needs at least six readings; with fewer or a failed call the boxes keep their
			// previous text and colour.
			if (await Task.Run(() => driver.GetLedTemperatures(out temps)) && temps?.Length > 5)
			{
				for (var i = 0; i < 6; i++)
				{
					textBoxes[i].Text = temps[i].ToString();
					// A reading of 255 is shown as "n/a" and is not compared with the limit.
					if (temps[i] == 255)
					{
						textBoxes[i].Text = "n/a";
					}
					else if (temps[i] > MAX_LED_TEMP)
					{
						lblLedAllert.Visible = true;
						textBoxes[i].BackColor = Color.LightYellow;
					}
					else
					{
						textBoxes[i].BackColor = SystemColors.Control;
					}
				}
			}
		}

		private async Task GetSerialSettings()
		{
			var conf = await Task.Run(() => driver.GetSerialConfig());
			if (conf.Length > 2)
			{
				// The first byte selects RS232; only for RS485 does the second byte choose two or
				// four wire and the third set termination.
				if (conf[0] == 0x30)
				{
					radRs232.Checked = true;
				}
				else
				{
					if (conf[1] == 0x30)
					{
						radRs4852.Checked = true;
					}
					else
					{
						radRs4854.Checked = true;
					}
					chkTermination.Checked = conf[2] == 0x31;
				}
			}
		}

		private async Task GetLampConfig()
		{
            var conf = await Task.Run(() => driver.GetFittedLamps());
			// Byte 0 holds fitted boards in bits 1 to 3 and byte 1 fitted lamps in bits 1 to 6;
			// boards 0x06 ticks boards 1 and 2.
			if (conf.Length == 2)
			{
				var boards = conf[0];
				var lamps = conf[1];
				chkBoard1.Checked = (boards & 0x02) > 0;
				chkBoard2.Checked = (boards & 0x04) > 0;
				chkBoard3.Checked = (boards & 0x08) > 0;

				chkB1L1.Checked = (lamps & 0x02) > 0;
				chkB1L2.Checked = (lamps & 0x04) > 0;
				chkB2L1.Checked = (lamps & 0x08) > 0;
				chkB2L2.Checked = (lamps & 0x10) > 0;
				chkB3L1.Checked = (lamps & 0x20) > 0;
				chkB3L2.Checked = (lamps & 0x40) > 0;
			}
		}

        private async Task GetIpSetup()
        {
            var t = await Task.Run(() => driver.GetIpAddress());
            var mac = await Task.Run(() => driver.GetMacAddress());

            txtMacAddress.Text = mac;
            // A null result leaves the DHCP box and address untouched; the MAC is shown either
            // way.
            if (t != null)
            {
                chkDhcp.Checked = t.Item2;      // DHCP flag
                txtIPAddress.Text = t.Item1;    // IP Address
            }
        }

        /// <summary>
        /// Runs when On becomes checked and also when it becomes unchecked because Off was picked,
        /// so both directions go to the device.
        /// </summary>
        private async void radExTriggerOn_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;

			if (await Task.Run(() => driver.SetExternalPwm(0x30)))
			{
				// Clearing the PWM boxes under loading keeps chkPwm_CheckedChangedAsync from
				// sending a second PWM update.
				loading = true;
				chkPwm1.Checked = false;
				chkPwm2.Checked = false;
				chkPwm3.Checked = false;
				loading = false;

				if (await Task.Run(() => driver.SetExternalTrigger(radExTriggerOn.Checked, (int)nudFlashTime.Value)))
				{
					nudFlashTime.Enabled = !radExTriggerOn.Checked;
					gbStrobe.Enabled = !radExTriggerOn.Checked;
					gbPwm.Enabled = !radExTriggerOn.Checked;
				}
				else
				{
					// Detaching the handler lets the radio be flipped back without sending the
					// reverted state to the device again.
					radExTriggerOn.CheckedChanged -= radExTriggerOn_CheckedChanged;
					radExTriggerOn.Checked = !radExTriggerOn.Checked;
					radExTriggerOff.Checked = !radExTriggerOn.Checked;
					MessageBox.Show(this, "Failed to update");

					radExTriggerOn.CheckedChanged += radExTriggerOn_CheckedChanged;
				}
			}
        }

		private async void radStrobeOn_CheckedChanged(object sender, EventArgs e)
		{
			if (loading)
				return;

			var ts = new TimeSpan();
			// A zero TimeSpan is sent for continuous strobing, matching how FormMore_Load reads
			// it.
			if (!chkContinuousStrobe.Checked)
			{
				ts = dtpRunTime.Value.TimeOfDay;
			}

			if (await Task.Run(() => driver.SetExternalPwm(0x30)))
			{
				loading = true;
				chkPwm1.Checked = false;
				chkPwm2.Checked = false;
				chkPwm3.Checked = false;
				loading = false;

				if (await Task.Run(() => driver.SetStrobeStatus(radStrobeOn.Checked, (int)nudOnTime.Value, (int)nudOffTime.Value, ts)))
				{
					nudOnTime.Enabled = !radStrobeOn.Checked;
					nudOffTime.Enabled = !radStrobeOn.Checked;
					chkContinuousStrobe.Enabled = !radStrobeOn.Checked;
					dtpRunTime.Enabled = !radStrobeOn.Checked && !chkContinuousStrobe.Checked;

					gbTrigger.Enabled = !radStrobeOn.Checked;
					gbPwm.Enabled = !radStrobeOn.Checked;
				}
				else
				{
					radStrobeOn.CheckedChanged -= radStrobeOn_CheckedChanged;
					radStrobeOn.Checked = !radStrobeOn.Checked;
					radStrobeOff.Checked = !radStrobeOn.Checked;
					MessageBox.Show(this, "Failed to update");

					radStrobeOn.CheckedChanged += radStrobeOn_CheckedChanged;
				}
			}
		}

		/// <summary>
		/// Shared by all three PWM boxes; the chain below yields 0x30 plus 1, 2 and 4 for boxes 1,
		/// 2 and 3, so boxes 1 and 3 give 0x35.
		/// </summary>
		private async void chkPwm_CheckedChangedAsync(object sender, EventArgs e)
        {
			if (loading)
				return;

			byte pwmstat = 0;
			if (chkPwm1.Checked && chkPwm2.Checked && chkPwm3.Checked)
			{
				pwmstat = 0x37;
			}
			else if (chkPwm2.Checked && chkPwm3.Checked)
			{
				pwmstat = 0x36;
			}
			else if (chkPwm1.Checked && chkPwm3.Checked)
			{
				pwmstat = 0x35;
			}
			else if (chkPwm3.Checked)
			{
				pwmstat = 0x34;
			}
			else if (chkPwm1.Checked && chkPwm2.Checked)
			{
				pwmstat = 0x33;
			}
			else if (chkPwm2.Checked)
			{
				pwmstat = 0x32;
			}
			else if (chkPwm1.Checked)
			{
				pwmstat = 0x31;
			}
			else
			{
				pwmstat = 0x30;
			}

            if (!(await Task.Run(() => driver.SetExternalPwm(pwmstat))))
            {
                MessageBox.Show(this, "Failed to update");

                // The box is flipped back under loading, so the revert sends nothing and a device
                // that keeps refusing does not start the cycle again.
                var c = sender as CheckBox;
                loading = true;
                c.Checked = !c.Checked;
                loading = false;
            }
        }

		private async void btnApplyUart_Click(object sender, EventArgs e)
		{
			bool msgSent = false;
			var msg = "Note: Changing the settings will cause the software to lose connection.";
			var msgBaud = "\r\nTo change the baud rate in this application go to Settings -> Properties.";
            // With a baud change the warning gets the extra note and is shown once; msgSent stops
            // the plain warning from showing again.
            if (cmboBaud.SelectedIndex > 0)
            {
				msg += msgBaud;
                if (MessageBox.Show(this, msg, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    return;
				msgSent = true;
            }

			if (!msgSent)
			{
				if (MessageBox.Show(this, msg, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
				{
					return;
				}
			}

			// 0 is RS232, 1 RS485 two wire and 2 RS485 four wire.
			var protocol = (byte)0;
			if (radRs4852.Checked)
				protocol = 1;
			else if (radRs4854.Checked)
				protocol = 2;

			if (!(await Task.Run(() => driver.SetSerialConfig(protocol, chkTermination.Checked))))
			{
				MessageBox.Show(this, "Failed to set protocol and termination");
			}

			// A failed protocol write still goes on to the baud rate step.
			if (cmboBaud.SelectedIndex > 0)
			{
                // int.TryParse allows trailing white space, so the "38400 " entry still parses to
                // 38400.
                int.TryParse(cmboBaud.SelectedItem.ToString(), out var baudRate);
                if (await Task.Run(() => driver.SetBaudRate(baudRate)))
                {
					MessageBox.Show(this, "Baud rate on the device has now been changed.\r\n" +
						string.Format("Please set the baud rate for {0} in the properties window to {1}", driver.SerialPort.PortName, driver.SerialPort.BaudRate));
                }
                else
                {
                    MessageBox.Show(this, "Failed to set baud rate");
                }
			}
		}

		/// <summary>
		/// Draws every group box frame in place of the default: the frame starts at y 9 so its top
		/// line runs behind the caption, then the caption area from x 7 is filled with the back
		/// colour. For a 453 by 176 box the frame is 451 by 166 at (1, 9).
		/// </summary>
		private void groupBox1_Paint(object sender, PaintEventArgs e)
		{
			var b = (GroupBox)sender;
			Brush bkgrd = new SolidBrush(b.BackColor);

			//Draw background
			e.Graphics.Clear(b.BackColor);

			int xPos = 1; //X position of the Frame
			int yPos = 9; //Y position of the Frame
			e.Graphics.DrawRectangle(new Pen(Brushes.Black), xPos, yPos, b.Width - (xPos * 2), b.Height - yPos - xPos);

			//Get the string size in the current font
			SizeF stringSize = e.Graphics.MeasureString(b.Text, b.Font);

			//Clear out area where label is to be placed
			e.Graphics.FillRectangle(bkgrd, 7.0F, 0, stringSize.Width, stringSize.Height);

			//Draw the text
			e.Graphics.DrawString(b.Text, b.Font, Brushes.Black, 7.0F, 0);
		}

        private void chkContinuousStrobe_CheckedChanged(object sender, EventArgs e)
        {
            // The run time is editable only while strobe is off and not continuous.
            dtpRunTime.Enabled = !radStrobeOn.Checked && !chkContinuousStrobe.Checked;
        }

        /// <summary>
        /// Shared by all three protocol radios; termination applies only to RS485.
        /// </summary>
        private void radRs232_CheckedChanged(object sender, EventArgs e)
        {
            chkTermination.Enabled = !radRs232.Checked;
            if (radRs232.Checked)
            {
                chkTermination.Checked = false;
            }
        }

        private async void btnApplyIp_Click(object sender, EventArgs e)
        {
            var addr = chkDhcp.Checked ? "0.0.0.0" : txtIPAddress.Text;

            if (!(await Task.Run(() => driver.SetIpAddress(addr))))
            {
                MessageBox.Show(this, "Failed to set IP address");
            }
        }

        private void txtIPAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtIPAddress.Text.Length > 0)
            {
                if (IPAddress.TryParse(txtIPAddress.Text, out var addr))
                {
                    txtIPAddress.Text = addr.ToString();
                }
                else
                {
                    MessageBox.Show("Not a valid IP address");
                    // Cancelling keeps focus in the box until the text parses or is cleared.
                    e.Cancel = true;
                }
            }
        }

        private void chkDhcp_CheckedChanged(object sender, EventArgs e)
        {
            txtIPAddress.Enabled = !chkDhcp.Checked;
        }

        private void nud_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (sender is NumericUpDown)
            {
                var nud = (Control)sender;
                // A cleared box still holds its last Value, so the text is restored from it rather
                // than left blank.
                if (nud.Text == "")
                {
                    nud.Text = ((NumericUpDown)sender).Value.ToString();
                }
            }
        }
    }
}

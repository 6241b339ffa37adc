/*
 * Drives a six-LED lamp unit over the Syveza serial protocol, adding lamp-group logic and device
 * configuration on top of the base full driver. Each device call builds a SyvezaMessage addressed
 * to NetworkId, sends it with SendSyvezaCommand and reads one reply with GetSyvezaReply. A call
 * succeeds only when that reply parses, is an ACK and carries enough data bytes. Poll and
 * GetStatus refresh brightness through GetLampStatus, and Poll runs GetErrorDiagnosis when the
 * base poll raises Errorflag. Both report problems as events, not return values. The pollBusy and
 * pausePoll flags keep polling apart from brightness changes and the setup dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using VelleTra;
using ElteTor.EventArgs;

namespace Tallezo {
	public class Tallezo : ElteTor.SyvezaFullDriver {
		/// <summary>
		/// In GetLampStatus a per-LED reply byte of 0 to 100 is a brightness, and this value marks
		/// that LED as faulted.
		/// </summary>
		private const byte LED_FAULT 		= 254;
		private const byte LED_NOT_CONFIGURED 	= 255;

		/// <summary>Holds the device details</summary>
		private ElteTor.DeviceInfo _devInfo;

		/// <summary>Provides additional functionality through an accessor to <see cref="DriverBase.SP"/></summary>
		internal ElteTor.MySerialPort SerialPort {
			get { return base.SP; }
		}
		/// <summary>
		/// Error bitmask from the last changed diagnosis reply. Only bits that are newly set
		/// compared with this value raise events.
		/// </summary>
		private byte lastErrorByte = 0;
		/// <summary>
		/// Last non-zero brightness for each lamp, which LampOn uses to switch a lamp back on.
		/// Index 3 is overwritten from index 0 on every LampOn.
		/// </summary>
		private int[] onValues = new int[] { 15, 15, 15, 15};
		/// <summary>
		/// Set when an "All LEDs" brightness call succeeds and cleared by a successful single-lamp
		/// call. While set, GetLampStatus reports lamp 3 and zeroes lamps 0 to 2.
		/// </summary>
		private bool usingAllButton = false;
		/// <summary>
		/// One flag per LED value in a status reply, so a fault raises one event and raises it
		/// again only after that LED has read non-faulted.
		/// </summary>
		private bool[] errorFlags = { false, false, false, false, false, false, };
		/// <summary>
		/// pollBusy is true while Poll is running. pausePoll is set by brightness changes and
		/// dialogs so that Poll does nothing in the meantime.
		/// </summary>
		private bool pollBusy = false;
		private bool pausePoll = false;

		#region Constructor
		public Tallezo() :
			base()
		{
			// NetworkId is the address written into every message this driver builds.
			base.NetworkId 			= 4;
			base.Name 			= "OE11-100 SeaLED System";
			base.DeviceType 		= ElteTor.DeviceTypes.Lamp;
			base.Features 			= new ElteTor.Features();
			base.Features.PanAndTiltSupported = false;
			base.Features.PropertiesWindowSupported = true;
			base.Features.NetworkingSupported = true;
			// Indexes 0 to 2 each drive one pair of LEDs, and index 3 drives all of them. Every
			// lamp method relies on this ordering.
			base.Features.LampsInstalled 	= new ElteTor.Lamp[] {
												new ElteTor.Lamp("LED 1 + 2", true, true),
												new ElteTor.Lamp("LED 3 + 4", true, true),
												new ElteTor.Lamp("LED 5 + 6", true, true),
												new ElteTor.Lamp("All LEDs", true, true),
											};
			// One brightness per lamp above, so the lamp calls can cache before the first poll.
			CamStatus.LampBrightness = new int[4];
			// This is button index 0, the only index that SecondaryButton_Click acts on.
			base.Features.SecondaryButtons  = new ElteTor.DriverButton[] {	new ElteTor.DriverButton("LED Light Setup", true, false)
			};
		}
		#endregion

		public override void Poll() {
			// A poll is skipped, not queued, while another poll is running or while pausePoll is
			// set.
			if (!pollBusy && !pausePoll) {
				pollBusy = true;
				base.Poll();

				// The base poll sets Errorflag. Clearing it after the diagnosis means the next
				// poll asks again only if the flag is raised anew.
				if (CamStatus.Errorflag) {
					GetErrorDiagnosis();
					CamStatus.Errorflag = false;
				}

				pollBusy = false;
			}
		}

		#region Public methods

		public override ElteTor.CameraStatus GetStatus() {
			var cameraStatus = CamStatus;
			// The base fills a copy of CamStatus passed by ref, and that copy is stored back
			// before the brightness is replaced.
			base.GetStatus(ref cameraStatus);
			base.CamStatus = cameraStatus;
			CamStatus.LampBrightness = GetLampStatus();

			// Device info is fetched lazily, once, after the first status call that finds the
			// driver connected while DeviceId is still 0.
			if (_devInfo.DeviceId == 0 && base.Connected) _devInfo = GetDeviceInfo();

			return CamStatus;
		}

		/// <summary>
		/// Fetch the setting of the Lamps.
		/// </summary>
		protected int[] GetLampStatus() {
			// Requests all LED levels. A valid reply has 14 data bytes, with six LED values at
			// offsets 2, 4 and so on up to 12. Each value is mapped to a lamp index (offset minus
			// 2, halved, then halved again). For example, offset 8 gives LED 3, which is lamp 1.
			// On any failure the method returns all zeros and leaves the cache alone. GetStatus
			// still stores those zeros.
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Lamp_Status);
			SyvezaMessage response;
			byte[] buffer;
			var newStatus = new int[4];

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK)) {
				if (response.Data.Length == 14) {
					if (usingAllButton) {
						newStatus[3] = 0;
						// In all mode, lamp 3 takes the last value of 100 or less among the six
						// LEDs, because later offsets overwrite earlier ones.
						for (var i = 2; i < 13; i += 2) {
							if (response.Data[i] <= 100) {
								newStatus[3] = response.Data[i];
							}
						}

						// Events fire only when the level differs from the cached one. The pairs
						// are reported as 0 because all mode owns the display.
						if (newStatus[3] != CamStatus.LampBrightness[3]) {
							OnLampStatusChanged(new LampStatusEventArgs(3, newStatus[3]));
							OnLampStatusChanged(new LampStatusEventArgs(0, 0));
							OnLampStatusChanged(new LampStatusEventArgs(1, 0));
							OnLampStatusChanged(new LampStatusEventArgs(2, 0));
						}

						newStatus[0] = newStatus[1] = newStatus[2] = 0;
					}

					for (var i = 2; i < response.Data.Length; i += 2) {
						var newValue = response.Data[i];
						var led = (i - 2)/2;
						// A faulted LED raises one error event, numbered from 1. It is re-armed
						// only when a non-fault value is read for that LED.
						if ((newValue == LED_FAULT) && (!errorFlags[led])) {
							errorFlags[led] = true;
							OnDriverError(new DriverErrorEventArgs(string.Format("Error on LED {0}", led + 1)));

						} else if (newValue != LED_FAULT) {
							errorFlags[led] = false;

							// In all mode the pair values are ignored. Otherwise the second LED of
							// a pair overwrites the first one's level in newStatus.
							if (!usingAllButton && newValue <= 100) {
								var lampId = led / 2;
								newStatus[lampId] = newValue;
								// The length check lets the comparison work even when the cache
								// holds fewer than four entries.
								if ((CamStatus.LampBrightness.Length <= lampId)
										|| (CamStatus.LampBrightness[lampId] != newValue)) {
									OnLampStatusChanged(new LampStatusEventArgs(lampId, newValue));
									// A change on lamp 0 also reports lamp 3 as off, keeping the
									// all-group display cleared while single lamps are in use.
									if (lampId == 0) {
										newStatus[3] = 0;
										OnLampStatusChanged(new LampStatusEventArgs(3, 0));
									}
								}
							}
						}
					}

					// The cache is replaced only after a valid 14-byte reply, so the next poll
					// compares against these values.
					CamStatus.LampBrightness = newStatus;
				}
			}

			return newStatus;
		}

		/// <summary>
		/// Fetch the LED boards and how many LEDs each one has fitted at the dealers
		/// </summary>
		/// <returns>An array of bytes with LED Boards at offset 0 and how many LEDs fitted to each board in the rest</returns>
		public byte[] GetFittedLamps() {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Fitted_Lamps);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<byte>();

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK)) {
				// At least four data bytes are needed. The method returns exactly the two bytes at
				// offsets 2 and 3, or an empty array on failure.
				if (response.Data.Length > 3) {
					for (var i = 2; i < 4; i++) {
						result.Add(response.Data[i]);
					}
					return result.ToArray();
				}
			}

			return new byte[] { };
		}

		/// <summary>
		/// Configure the fitted LED boards and LEDs per board at the dealers
		/// </summary>
		/// <param name="boards">How many LED boards are fitted</param>
		/// <param name="lamps">How many LEDs per board are there</param>
		public bool ConfigureFittedLamps(byte boards, byte lamps) {
			// Both counts are sent as raw data bytes. Any ACK reply counts as success, whatever
			// its length.
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Config_Lamps, boards, lamps);
			SyvezaMessage response;
			byte[] buffer;

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK)) {
				return true;
			}

			return false;
		}

		public override bool LampOn(int index, bool active) {
			// Lamp 3 reuses lamp 0's remembered level. All-mode calls store one percentage into
			// indexes 0 to 2, so they normally match.
			onValues[3] = onValues[0];
			var newValue = active 
				? onValues[index]
				: 0;
			var result = LampBrightness(index, newValue);
			// Setting the cached level to 1 makes the next GetLampStatus see a difference from any
			// real reading and raise a change event.
			CamStatus.LampBrightness[index] = 1;

			return result;
		}

		public override bool LampBrightness(int index, int percentage, byte wb = 0xFF) {
			// The wait for a running poll is bounded. For example, a ReadTimeout of 100 ms allows
			// at most 410 ms, and the command is then sent anyway.
			var stop = DateTime.Now.AddMilliseconds((SP.ReadTimeout * 4) + 10);
			pausePoll = true;
			while (pollBusy) {
				System.Threading.Thread.Sleep(1);
				if (DateTime.Now > stop) break;
			}
			var result = false;

			// Indexes 0 to 2 set one pair. Any other index sets all three pairs in turn, and one
			// success is enough to return true and enter all mode.
			if (index < 3) {
				if (base.LampBrightness(index, percentage, wb)) {
					// Single lamp
					result = true;
					usingAllButton = false;
					OnLampStatusChanged(new LampStatusEventArgs(index, percentage));
					OnLampStatusChanged(new LampStatusEventArgs(3, 0));

					// A zero level does not overwrite the remembered on-level, so LampOn(index,
					// true) after switching off restores the earlier brightness.
					if (percentage > 0) onValues[index] = percentage;
				}
			} else {
				// All LEDs
				for (var i = 0; i < 3; i++) {
					if (base.LampBrightness(i, percentage, wb)) {
						result = true;
						usingAllButton = true;
						CamStatus.LampBrightness[i] = 1;
						OnLampStatusChanged(new LampStatusEventArgs(i, 0));

						if (percentage > 0) onValues[i] = percentage;
					}
				}
				// The lamp 3 event is raised after the loop whether or not any pair accepted the
				// command.
				OnLampStatusChanged(new LampStatusEventArgs(3, percentage));
			}
			pausePoll = false;

			return result;
		}

		/// <summary>
		/// Displays the custom dialog where the user sets various parameters of the camera.
		/// </summary>
		/// <param name="parentForm"></param>
		/// <returns>A boolean indicating whether the dialog could be shown</returns>
		public override bool SetupCamera(Form parentForm) {
			// FormMore receives this driver, and polling is paused while the modal dialog is open.
			// It returns false only if creating or showing the dialog throws, and pausePoll is
			// cleared on both paths.
			pausePoll = true;
			try {
				var setupForm = new FormMore(this);
				setupForm.ShowDialog(parentForm);
				setupForm.Dispose();
			} catch { pausePoll = false;
				return false; }
			pausePoll = false;
			return true;
		}

		/// <summary>
		/// Show the custom secondary button form
		/// </summary>
		/// <param name="sender">The sender of the button click</param>
		/// <param name="e">Data associated with the click</param>
		public override void SecondaryButton_Click(object sender, ElteTor.EventArgs.ButtonEventArgs e) {
			if (e.ButtonIndex == 0) {
				pausePoll = true;
				try {
					var setupForm = new FormMore(this);
					// The sender must be a Control, because the dialog's owner is the form that
					// contains it. Exceptions are swallowed, but pausePoll is still cleared.
					setupForm.ShowDialog(((Control)sender).FindForm());
					setupForm.Dispose();
				} catch {}
				pausePoll = false;
			}
		}

		public bool GetStrobeStatus(out bool strobeOn, out int onTime, out int offTime, out TimeSpan runTime) {
			// Only the first of the eight request bytes is set, to 0x32. This differs from the
			// 0x31 and 0x30 values that SetStrobeStatus sends.
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Strobe_Set_Clear_Enq, new byte[8]);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<int>();
			message.Data[0] = 0x32;

			// The out values are preset so that callers get false, zero and an empty TimeSpan when
			// the reply fails.
			strobeOn = false;
			onTime = 0;
			offTime = 0;
			runTime = new TimeSpan();

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK) && (response.Data?.Length > 9)) {
				// Times are read high byte first. For example, bytes 0x01 and 0xF4 give 500. The
				// run time is kept only when hours, minutes and seconds are in range. Otherwise it
				// stays zero and the method still returns true.
				strobeOn = response.Data[2] == 0x31;
				onTime = (response.Data[3] << 8) + response.Data[4];
				offTime = (response.Data[5] << 8) + response.Data[6];
				var hrs = response.Data[7];
				var mins = response.Data[8];
				var sec = response.Data[9];
				if ((hrs <= 23) && (mins <= 59) && (sec <= 59)) {
					runTime = new TimeSpan(hrs, mins, sec);
				}

				return true;
			}

			return false;
		}
		
		public bool SetStrobeStatus(bool strobeOn, int onTime, int offTime, TimeSpan runTime) {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Strobe_Set_Clear_Enq, new byte[8]);;
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<int>();
			message.Data[0] = (byte)(strobeOn ? 0x31 : 0x30);
			// Each time is cut to 16 bits, high byte first. For example, 70000 (0x11170) is sent
			// as 0x11 and 0x70, which reads back as 4464.
			message.Data[1] = (byte)((onTime >> 8) & 0xFF);
			message.Data[2] = (byte)(onTime & 0xFF);
			message.Data[3] = (byte)((offTime >> 8) & 0xFF);
			message.Data[4] = (byte)(offTime & 0xFF);
			// Only the Hours, Minutes and Seconds parts are sent, so days are lost: 25 hours goes
			// out as 1 hour. A zero run time is sent as three 0xFF bytes, which GetStrobeStatus
			// reads back as an empty TimeSpan.
			if (runTime.TotalSeconds > 0) {
				message.Data[5] = (byte)runTime.Hours;
				message.Data[6] = (byte)runTime.Minutes;
				message.Data[7] = (byte)runTime.Seconds;
			} else {
				message.Data[5] = 0xFF;
				message.Data[6] = 0xFF;
				message.Data[7] = 0xFF;
			}

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			// Success needs an ACK with more than 9 data bytes, not just any ACK.
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK) && (response.Data?.Length > 9)) {
				return true;
			}
			return false;
		}

		public bool GetExternalTrigger(out bool enabled, out int flashTime) {
			// The query sets only the first request byte. The reply holds the enabled flag at
			// offset 2 and the flash time, high byte first, at offsets 3 and 4.
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.External_Trigger_Set_Clear_Enq, new byte[3]);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<int>();
			message.Data[0] = 0x32;

			enabled = false;
			flashTime = 0;

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK) && (response.Data?.Length > 4)) {
				enabled = response.Data[2] == 0x31;
				flashTime = (response.Data[3] << 8) + response.Data[4];

				return true;
			}

			return false;
		}
		
		public bool SetExternalTrigger(bool enabled, int flashTime) {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.External_Trigger_Set_Clear_Enq, new byte[3]);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<int>();
			message.Data[0] = (byte)(enabled ? 0x31 : 0x30);
			// The flash time is cut to 16 bits, as the strobe times are.
			message.Data[1] = (byte)((flashTime >> 8) & 0xFF);
			message.Data[2] = (byte)(flashTime & 0xFF);

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK) && (response.Data?.Length > 3)) {
				return true;
			}
			return false;
		}
		
		public bool GetExternalPwm(out byte status) {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.External_PWM_Set_Clear_Enq, new byte[1]);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<int>();
			message.Data[0] = 0x38;

			status = 0;

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK) && (response.Data?.Length > 2)) {
				// The status byte is returned raw from offset 2, and is 0 when the reply fails.
				status = response.Data[2];
				return true;
			}

			return false;
		}

		public bool SetExternalPwm(byte status) {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.External_PWM_Set_Clear_Enq, new byte[1]);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<int>();
			// The caller's status byte is sent unchanged as the only data byte.
			message.Data[0] = status;

			base.SendSyvezaCommand(message.GetMessage());

			buffer = base.GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK)) {
				return true;
			}

			return false;
		}

		public bool GetTermination() {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Set_Termination, new byte[1]);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<int>();
			message.Data[0] = 0x32;

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK) && (response.Data?.Length > 2)) {
				// False is returned both for termination off and for a failed reply, so callers
				// cannot tell these two cases apart.
				return response.Data[2] == 0x31;
			}

			return false;
		}
		public bool SetTermination(bool set) {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Set_Termination, new byte[1]);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<int>();
			message.Data[0] = (byte)(set ? 0x31 : 0x30);

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK)) {
				return true;
			}

			return false;
		}

		public byte[] GetSerialConfig() {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_SerialMode);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<byte>();

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK) && (response.Data?.Length > 4)) {
				// The three bytes at offsets 2 to 4 are returned as they are, or an empty array
				// when the reply has 4 or fewer data bytes.
				for (var i = 2; i < 5; i++) {
					result.Add(response.Data[i]);
				}
				return result.ToArray();
			}

			return new byte[] { };
		}

		public bool SetSerialConfig(byte serial, bool termination) {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Set_SerialMode, new byte[3]);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<int>();
			// The serial value is turned into two flag bytes: 0 gives 0x30, 0x31; 1 gives 0x31,
			// 0x30; any other value gives 0x31, 0x31.
			message.Data[0] = (byte)(serial == 0 ? 0x30 : 0x31);
			message.Data[1] = (byte)(serial == 1 ? 0x30 : 0x31);
			message.Data[2] = (byte)(termination ? 0x31 : 0x30);

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK)) {
				return true;
			}

			return false;
		}

		public System.Tuple<string, bool> GetIpAddress() {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Set_IP_Address, new byte[6]);
			SyvezaMessage response;
			byte[] buffer;
			var result = string.Empty;
			var dhcp = false;
			// Data byte 0 selects the operation: '1' here reads, while SetIpAddress sends '0' to
			// write.
			message.Data[0] = (byte)'1';

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK) && (response.Data.Length > 7)) {
				// Every byte from offset 3 up to the second-to-last is joined with dots. With an
				// 8-byte reply that is offsets 3 to 6, and offset 7 holds the DHCP flag. Null is
				// returned on failure.
				for (var i = 3; i < response.Data.Length - 1; i++) {
					if (i>3) result += ".";
					result += response.Data[i].ToString();
				}
				dhcp = response.Data[7] == (byte)'1';
				return new System.Tuple<string, bool>(result, dhcp);
			}

			return null;
		}

		public bool SetIpAddress(string ipAddress) {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Set_IP_Address, new byte[6]);
			SyvezaMessage response;
			byte[] buffer;
			var result = string.Empty;
			message.Data[0] = (byte)'0';
			// The all-zero address sets byte 5 to '1', the same flag value that GetIpAddress
			// reports as DHCP.
			message.Data[5] = (byte)(ipAddress == "0.0.0.0" ? '1' : '0');

			var addr = ipAddress.Split('.');
			try {
				if (addr.Length == 4) {
					for (var i = 0; i < 4; i++) {
						message.Data[i + 1] = byte.Parse(addr[i]);
					}
				} else {
					return false;
				}
			} catch { return false; }

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK)) {
				return true;
			}

			return false;
		}

		public string GetMacAddress() {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Mac_Address);
			SyvezaMessage response;
			byte[] buffer;
			var result = string.Empty;

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK) && (response.Data.Length > 7)) {
				// All bytes from offset 2 to the end are written as hex pairs separated by colons,
				// such as "00:1A:2B:...". An empty string means failure.
				result = BitConverter.ToString(response.Data, 2).Replace("-", ":");
			}

			return result;
		}

		public bool SetBaudRate(int baud) {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Set_Baud_Rate, new byte[3]);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<int>();
			// This replaces the 3-byte data with the rate in uppercase hex ASCII. For example,
			// 9600 becomes "2580", which is four bytes.
			message.Data = System.Text.Encoding.ASCII.GetBytes(baud.ToString("x").ToUpper());

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK)) {
				// After the ACK the port is closed and switched to the new rate. After 200 ms the
				// connection is checked with a status call. If that check fails, the previous rate
				// is restored and false is returned.
				base.SP.Close();
				var prevRate = SP.BaudRate;
				SP.BaudRate = baud;
				System.Threading.Thread.Sleep(200);
				var status = base.GetStatus();
				if (status.Connected) {
					return true;
				}
				base.SP.Close();
				SP.BaudRate = prevRate;
			}
			return false;
		}

		public bool GetLedTemperatures(out int[] temps) {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Lamp_System_Data);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<int>();

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			// More than 15 data bytes are needed. The six values are read from the odd offsets 5
			// to 15, and an empty array is returned on failure.
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK) && (response.Data?.Length > 15)) {
				temps = new [] {
					(int)response.Data[ 5],
					(int)response.Data[ 7],
					(int)response.Data[ 9],
					(int)response.Data[11],
					(int)response.Data[13],
					(int)response.Data[15],
				};
				return true;
			}

			temps = new int[] { };
			return false;
		}

		public bool GetErrorDiagnosis() {
			var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Error_Diagnosis);
			SyvezaMessage response;
			byte[] buffer;
			var result = new List<int>();
			var stringMessage = "";

			base.SendSyvezaCommand(message.GetMessage());

			buffer = GetSyvezaReply();
			// Only a reply with exactly 3 data bytes is accepted, and its bitmask is at offset 2.
			if (SyvezaMessage.TryParse(buffer, out response) && (response.Command == SyvezaCommand.ACK) && (response.Data?.Length == 3)) {
				byte errorByte = response.Data[2];
				// Each bit raises its message only on a rising edge. For example, going from 0x01
				// to 0x05 reports only the 0x04 message. Cleared bits update lastErrorByte without
				// an event, so they can fire again later. The method returns true only when the
				// byte changed.
				if (errorByte != lastErrorByte) {
					if (((errorByte & 0x01) == 0x01) && ((lastErrorByte & 0x01) != 0x01)) {
						stringMessage = "Unit over Temperature";
						OnDriverError(new DriverErrorEventArgs(stringMessage));
					}
					if (((errorByte & 0x02) == 0x02) && ((lastErrorByte & 0x02) != 0x02)) {
						stringMessage = "Unit over Humidity";
						OnDriverError(new DriverErrorEventArgs(stringMessage));
					}
					if (((errorByte & 0x04) == 0x04) && ((lastErrorByte & 0x04) != 0x04)) {
						stringMessage = "Driver1’s LEDs at reduced light level due to temperature";
						OnDriverError(new DriverErrorEventArgs(stringMessage));
					}
					if (((errorByte & 0x08) == 0x08) && ((lastErrorByte & 0x08) != 0x08)) {
						stringMessage = "Driver2’s LEDs at reduced light level due to temperature";
						OnDriverError(new DriverErrorEventArgs(stringMessage));
					}
					if (((errorByte & 0x10) == 0x10) && ((lastErrorByte & 0x10) != 0x10)) {
						stringMessage = "Driver3’s LEDs at reduced light level due to temperature";
						OnDriverError(new DriverErrorEventArgs(stringMessage));
					}
					lastErrorByte = errorByte;
					return true;
				}
			}
			return false;
		}

		#endregion Public methods
	}
}

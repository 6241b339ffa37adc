/*
 * Drives a colour zoom camera by sending VISCA-style byte commands and ASCII text commands through
 * the DriverBase send and receive helpers, then decodes the replies into CameraStatus values,
 * device info and temperature/humidity events. Every command goes through SendCommand. When
 * NetworkId is above zero, SendCommand wraps the command in a network frame that carries the
 * detected model digits and the four-digit ID, and GetReply strips that frame again. Each send
 * raises a shared sending flag and each reply read clears it, so SendViscaSetCommand accepts a new
 * command only after the previous reply has been read. Poll runs periodic connection and
 * temperature checks, and the set methods map UI indexes onto fixed commands.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ElteTor;
using ElteTor.EventArgs;
using ElteTor.Visca;

namespace MelveLin
{
	public class Dorvavio : DriverBase
	{
		/// <summary>
		/// Set true by every SendCommand and cleared only when GetReply or GetBadReply finishes, so
		/// it marks a command still awaiting its reply; SendViscaSetCommand refuses to send while
		/// it is set, and WaitForComms waits on it.
		/// </summary>
		protected bool sending = false;

		private static readonly byte[] NETSTART = new byte[] { 0x5B, 0x31, 0x34 }; // "[14"
		private static readonly byte[] NETBROAD = new byte[] { 0x5B, 0x42, 0x52, 0x4F, 0x41, 0x44, 0x3A }; // "[BROAD:"
		private static readonly byte[] NETEND = new byte[] { 0x3A, 0x4D, 0x41, 0x53, 0x54, 0x45, 0x52, 0x31, 0x5D }; // ":MASTER1]"

		private enum CameraType { StandAllone, OE14_366, OE14_367, OE14_370, OE14_371 }
		/// <summary>
		/// Selects which MODEL entry SendCommand puts in the network frame; it stays StandAllone
		/// until SetCamType or GetIdNetMode finds the model, and SendCommand resets it whenever
		/// NetworkId is zero.
		/// </summary>
		private CameraType camtype = CameraType.StandAllone;
		// The model digits from the last ID reply, e.g. "366".
		private string model = "366";

		/// <summary>
		/// Indexed by the CameraType ordinal, so entries 1 to 4 line up with the four models and
		/// entry 0, for StandAllone, is left unset; the constructor fills it.
		/// </summary>
		private static byte[][] MODEL = new byte[5][];

		/// <summary>
		/// Cached result of the last GetStatus; Focus reads its AutofocusOn, while Poll and GetTH
		/// write connection and temperature/humidity into it.
		/// </summary>
		protected CameraStatus status = new CameraStatus();

		// for focus and zoom speed control
		protected byte lastFocusSpeed = 0;
		protected FocusAction lastFocusAction = FocusAction.Stop;
		protected byte lastZoomSpeed = 0;
		protected ZoomAction lastZoomAction = ZoomAction.Stop;
		/// <summary>
		/// Earliest time Poll will run again; it starts at the minimum DateTime so the first Poll
		/// is not held back.
		/// </summary>
		protected DateTime nextPoll = new DateTime();
		/// <summary>
		/// When true, GetTH reads a reply ending in a line feed (GetBadReply) instead of the usual
		/// closing byte; GetTH flips it after every empty reply, so the two forms alternate until
		/// one answers.
		/// </summary>
		private bool badReply = false; // used by GetTH
		/// <summary>
		/// Starts at 10 so the first Poll that runs also reads temperature and humidity.
		/// </summary>
		private uint pollCount = 10;
		/// <summary>
		/// Stops Poll from starting a second pass while one is still in progress.
		/// </summary>
		private bool polling = false;

		public Dorvavio()
			: base()
		{
			Name = "OE14-366/7A & \r\nOE14-370/1 Colour Zoom";
			COMMANDDELAY = 80;
			DeviceType = DeviceTypes.Camera;
			MinimumID = 0;
			MaximumID = 9999;
			NetworkId = 0;
			AllowCamIdChange = false;
			BROADCAST_ID = 1;

			MaxTemperature = 40;

			MaxPan = 159;
			MinPan = 20;
			MaxTilt = 170;
			MinTilt = 5;

			// model components
			MODEL[1] = new byte[] { 0x33, 0x36, 0x36 };
			MODEL[2] = new byte[] { 0x33, 0x36, 0x37 };
			MODEL[3] = new byte[] { 0x33, 0x37, 0x30 };
			MODEL[4] = new byte[] { 0x33, 0x37, 0x31 };

			// Supported driver features
			Features.PowerSupported = true;
			Features.PanAndTiltSupported = false;
			Features.Directions = 0;
			Features.PresetSupported = false;
			Features.GoToSupported = false;
			Features.ZoomSupported = true;
			Features.DigitalZoomSupported = true;
			Features.FocusSupported = true;
			Features.AutofocusSupported = true;
			Features.WhiteBalanceSupported = true;
			// The three names are in the order of SetWhiteBalance's cases 0 to 2.
			Features.WhiteBalanceModes = new string[3] { "Auto", "Indoor", "Outdoor" };
			Features.LongLineDriveSupported = true;
			// Ten options keep every index a single digit, which SetLongLineDrive writes and
			// GetLonglineDrive reads back as one character.
			Features.LongLineDriveOptions = new string[10] { "0m", "200m", "400m", "750m", "900m", "1000m", "1100m", "1200m", "1200m*", "1200m#" };
			Features.ManualExposureSupported = true;
			// Order matches the indexes GetManualExposureMode returns and SetManualExposureMode
			// accepts.
			Features.ManualExposureModes = new string[5] { "Auto", "Manual", "Brightness", "Iris Priority", "Shutter Priority" };
			Features.ExposureCompensationSupported = true;
			Features.SetBrightSupported = true;
			Features.SetIrisSupported = true;
			Features.SetShutterSupported = true;
			Features.SetGainSupported = false;
			Features.DisplaySupported = true;
			// Index 1 is the only mode SetDisplay treats as on, and GetSelectedOSD returns 0 or 1
			// to match.
			Features.DisplayModes = new string[2] { "OSD Off", "OSD On" };
			Features.PictureEffectSupported = true;
			Features.PictureEffects = new string[3] { "Off", "Negative", "B & W" };
			Features.BacklightSupported = true;
			Features.NetworkingSupported = true;
		}

		protected void SendCommand(string msg)
		{
			// Text commands are sent as their ASCII bytes, so they get the same network framing as
			// byte commands.
			byte[] data = Encoding.ASCII.GetBytes(msg);
			SendCommand(data);
		}

		protected void SendCommand(byte[] msg)
		{
			sending = true;
			if (SP != null)
			{
				// Raises both port timeouts to 500 ms, the same span WaitForComms allows, but only
				// when the read timeout is below that.
				if (SP.ReadTimeout < 500)
				{
					SP.ReadTimeout = 500;
					SP.WriteTimeout = 500;
				}
			}
			if (NetworkId > 0)
			{
				// SetCamType calls back into this method after setting camtype to a model, so that
				// inner call skips this branch and frames its probe with the model being tried.
				if (camtype == CameraType.StandAllone) // only do this once per connection
				{
					SetCamType();
				}

				// With camtype OE14_366 and NetworkId 12, the frame is NETSTART, MODEL[1], the
				// ASCII digits 0012, a colon, the command, then NETEND.
				List<byte> msgnet = new List<byte>();
				msgnet.AddRange(NETSTART);
				msgnet.AddRange(MODEL[(int)camtype]);
				msgnet.AddRange(Encoding.ASCII.GetBytes(NetworkId.ToString("0000")));
				msgnet.Add(0x3A); // COLON
				msgnet.AddRange(msg);
				msgnet.AddRange(NETEND);
				msg = msgnet.ToArray();
			}
			else if (camtype != CameraType.StandAllone)
			{
				camtype = CameraType.StandAllone;
			}

			try
			{
				// Any exception from the send is caught and discarded here, and sending stays true
				// until a reply read clears it.
				SendHexCommand(msg);
			}
			catch (Exception)
			{
			}
		}

		public bool SendViscaSetCommand(byte[] cmd)
		{
			// A command still awaiting its reply blocks this one, which then returns false without
			// sending.
			if (sending)
				return false;
			byte[] data;
			bool success = false;
			try
			{
				SendCommand(cmd);
				data = GetReply(true);
				// Only a reply whose second byte is 0x41 counts as success; an empty reply leaves
				// it false.
				if (data.Length > 0) { success = (data[1] == 0x41); }
			}
			catch
			{
			}
			return success;
		}

		public bool Send122TextCommand(string cmd)
		{
			byte[] data;
			bool success = false;
			try
			{
				SendCommand(cmd);
				data = GetReply(false);
				// In network mode a send counts as success even when no reply comes back.
				if (data.Length > 0 || NetworkId > 0)
				{
					success = true;
				}
			}
			catch
			{
			}
			return success;
		}

		protected byte[] GetReply(bool visca)
		{
			// Text replies are read between 0x7B and 0x7D, network replies between 0x5B and 0x5D
			// (the bytes that open NETSTART and close NETEND), and VISCA replies between 0x90 and
			// 0xFF. Network mode takes priority over the visca flag.
			byte start = 0x7b;
			byte end = 0x7d;
			if (NetworkId > 0) // wrapped in net control codes
			{
				start = 0x5B;
				end = 0x5D;
			}
			else if (visca)
			{
				start = 0x90;
				end = 0xFF;
			}
			byte[] hex = GetHexReply(start, end);
			if (NetworkId > 0)
			{
				// For a 30-byte framed reply, length is 10 and the bytes at positions 9 to 18 are
				// kept; a reply under 20 bytes gives a non-positive count, for which Take returns
				// nothing.
				int length = hex.Length - 20; // strip out the preamble and network stuff
				hex = hex.Skip(9).Take(length).ToArray();
			}
			// Clearing the flag here, after the read, is what lets the next SendViscaSetCommand
			// through.
			sending = false;
			return hex;
		}

		protected byte[] GetBadReply()
		{
			// Opens on the same byte as a text reply, but the read ends at a line feed (0x0A)
			// instead of 0x7D.
			byte[] hex = GetHexReply(0x7b, 0x0a);
			sending = false;
			return hex;
		}

		protected void WaitForComms()
		{
			// wait for max 500ms
			DateTime timeout = DateTime.Now.AddMilliseconds(500);
			// Checks every 100 ms and returns once sending clears or about 500 ms have passed; a
			// timeout is not reported, so the caller proceeds either way.
			while (sending)
			{
				System.Threading.Thread.Sleep(100);
				if (DateTime.Now > timeout)
					return;
			}
		}

		public override CameraStatus GetStatus()
		{
			CameraStatus stat = new CameraStatus();
			// The connection check and GetTH run before Connected is updated, and
			// OnConnectionChanged is raised on every call, not only on a change.
			bool connect = IsConnected();
			GetTH();
			Connected = stat.Connected = connect;
			OnConnectionChanged();
			// The remaining inquiries run only when the camera answered; otherwise the new status
			// keeps its defaults.
			if (stat.Connected)
			{
				stat.CameraPowerOn = GetCameraPowerOn();
				stat.DigitalZoomOn = GetDigitalZoomStatus();
				stat.AutofocusOn = GetAutoFocusStatus();
				stat.WhiteBalanceIndex = GetWhiteBalanceIndex();
				stat.LldIndex = GetLonglineDrive();

				ExposureOptions opt;
				stat.ExposureModeIndex = GetManualExposureMode(out opt);
				stat.ExposureOption = opt;
				stat.DisplayIndex = GetSelectedOSD();
				stat.PictureEffectIndex = GetPictureEffect();
				stat.ExposureCompOn = GetExposureCompOn();
				stat.BacklightCompOn = GetBacklightCompOn();
			}
			// Replacing the cached status also replaces the AutofocusOn flag that Focus checks.
			status = stat;
			return stat;
		}

		public int GetNetworkId()
		{
			int netid = NetworkId;
			int camid = 0;
			NetworkId = 1; // get status is broadcast, so must also broadcast ID

			// check if camera is stand alone
			if (camtype == CameraType.StandAllone)
			{
				// The order is a plain ID query while no model is known, then a broadcast network
				// query, then a plain query again; the first nonzero ID wins, and zero means
				// nothing answered.
				camid = GetIdStandAlone();
			}
			// else get id is we are controlling this one
			if (camid == 0)
			{
				camid = GetIdNetMode();
			}
			// else revert to stand alone
			if (camid == 0)
			{
				camid = GetIdStandAlone();
			}

			// The caller's NetworkId is restored whatever the outcome.
			NetworkId = netid;
			return camid;
		}

		private int GetIdStandAlone()
		{
			int netid = NetworkId;
			// Forcing NetworkId to 0 sends the query unframed and reads a text reply with no frame
			// stripping.
			NetworkId = 0;
			byte[] data = new byte[0];
			int camid = 0;
			try
			{
				SendCommand(Commands.GET_ID);
				data = GetReply(false);
				if (data.Length > 0)
				{
					// The reply text has the model digits at characters 3 to 5 and the four-digit
					// ID at 6 to 9; a short or non-numeric reply throws, and the catch turns that
					// into ID 0.
					camid = int.Parse(Encoding.ASCII.GetString(data).Substring(6, 4));
					model = Encoding.ASCII.GetString(data).Substring(3, 3);
					camtype = CameraType.StandAllone;
				}
			}
			catch
			{
				camid = 0;
			}
			NetworkId = netid;
			return camid;
		}

		private int GetIdNetMode()
		{
			// Built by hand and sent through SendHexCommand, bypassing SendCommand's model-based
			// framing while the model is unknown; GetReply still strips the network frame because
			// the caller has set NetworkId to 1.
			List<byte> msgnet = new List<byte>(NETBROAD); // needs to be broadcast while getting id
			msgnet.AddRange(Encoding.ASCII.GetBytes(Commands.GET_ID));
			msgnet.AddRange(NETEND);
			byte[] data = new byte[0];
			int camid = 0;
			try
			{
				SendHexCommand(msgnet.ToArray());
				data = GetReply(false);
				if (data.Length > 0)
				{
					// After stripping, the offsets are one higher than in GetIdStandAlone: model
					// at characters 4 to 6, ID at 7 to 10.
					camid = int.Parse(Encoding.ASCII.GetString(data).Substring(7, 4));
					model = Encoding.ASCII.GetString(data).Substring(4, 3);
					// A model outside the four known ones leaves camtype unchanged, but the ID is
					// still returned.
					if (model == "366") camtype = CameraType.OE14_366;
					else if (model == "367") camtype = CameraType.OE14_367;
					else if (model == "370") camtype = CameraType.OE14_370;
					else if (model == "371") camtype = CameraType.OE14_371;
				}
			}
			catch
			{
				camid = 0;
			}
			return camid;
		}

		private void SetCamType()
		{
			// Without a network ID there is nothing to probe.
			if (NetworkId == 0)
			{
				camtype = CameraType.StandAllone;
				return;
			}
			byte[] data = new byte[0];
			try
			{
				// Tries each model in turn, sending the ID query framed for it, and keeps the
				// first that gets a non-empty reply; if none answers, camtype falls back to
				// StandAllone, so the next SendCommand probes again.
				camtype = CameraType.OE14_366;
				SendCommand(Commands.GET_ID);
				data = GetReply(false);
				if (data.Length == 0)
				{
					camtype = CameraType.OE14_367;
					SendCommand(Commands.GET_ID);
					data = GetReply(false);
					if (data.Length == 0)
					{
						camtype = CameraType.OE14_370;
						SendCommand(Commands.GET_ID);
						data = GetReply(false);
						if (data.Length == 0)
						{
							camtype = CameraType.OE14_371;
							SendCommand(Commands.GET_ID);
							data = GetReply(false);
							if (data.Length == 0)
							{
								camtype = CameraType.StandAllone;
								return;
							}
						}
					}
				}
			}
			catch
			{
				camtype = CameraType.StandAllone;
			}
		}

		private bool GetCameraPowerOn()
		{
			byte[] data;
			bool on = false;
			try
			{
				SendCommand(ViscaCommand.CAM_POWER_INQ);
				data = GetReply(true);
				// Power counts as on only when the third reply byte is 0x02; any other value, or
				// no reply, means off.
				if (data.Length > 0) { on = (data[2] == 0x02); }
			}
			catch
			{
			}
			return on;
		}

		private bool IsConnected()
		{
			byte[] data;
			bool on = false;
			try
			{
				SendCommand(ViscaCommand.CAM_POWER_INQ);
				data = GetReply(true);
				// Any reply at all counts as connected, whatever power state it reports.
				if (data.Length > 0)
				{
					on = true;
				}
			}
			catch
			{
			}
			return on;
		}

		private bool GetDigitalZoomStatus()
		{
			byte[] data;
			bool on = false;
			try
			{
				SendCommand(ViscaCommand.CAM_DZOOM_MODE_INQ);
				data = GetReply(true);
				// Third reply byte 0x02 means on, as for power.
				if (data.Length > 0) { on = (data[2] == 0x02); }
			}
			catch
			{
			}
			return on;
		}

		private bool GetAutoFocusStatus()
		{
			byte[] data;
			bool on = false;
			try
			{
				SendCommand(ViscaCommand.CAM_FOCUS_MODE_INQ);
				data = GetReply(true);
				if (data.Length > 0) { on = (data[2] == 0x02); }
			}
			catch
			{
			}
			return on;
		}

		private int GetWhiteBalanceIndex()
		{
			byte[] data;
			int mode = 0;
			try
			{
				SendCommand(ViscaCommand.CAM_WB_MODE_INQ);
				data = GetReply(true);
				if (data.Length > 0)
				{
					// The raw third byte becomes the index, so it lines up with
					// Features.WhiteBalanceModes only for values 0 to 2.
					mode = data[2];
				}
			}
			catch
			{
			}
			return mode;
		}

		private int GetLonglineDrive()
		{
			byte[] data = new byte[0];
			int opt = 0;
			try
			{
				SendCommand(Commands.GET_LONGLINEDRIVE);
				data = GetReply(false);
				if (data.Length > 0)
				{
					string resp = Encoding.ASCII.GetString(data);
					// The option is the single digit at character 2 of the text reply, the same
					// digit SetLongLineDrive writes.
					opt = int.Parse(resp.Substring(2, 1));
				}
			}
			catch
			{
			}
			return opt;
		}

		private int GetManualExposureMode(out ExposureOptions exp)
		{
			ExposureMode mode = 0;
			byte[] data;
			int index = 0;
			try
			{
				SendCommand(ViscaCommand.CAM_AE_MODE_INQ);
				data = GetReply(true);
				if (data.Length > 0)
				{
					// Cast straight from the third reply byte; a value matching none of the four
					// cases below is treated as Auto, index 0.
					mode = (ExposureMode)data[2];
				}
			}
			catch
			{
			}
			exp = ExposureOptions.None;
			switch (mode)
			{
				case ExposureMode.Manual:
					index = 1;
					break;
				case ExposureMode.Brightness:
					index = 2;
					break;
				case ExposureMode.Iris_Priority:
					index = 3;
					break;
				case ExposureMode.ShutterPriority:
					index = 4;
					break;
				default:
					index = 0;
					break;
			}
			// exp always follows from the index, so an unanswered inquiry yields index 0 with no
			// options.
			exp = GetExposureOptions(index);
			return index;
		}

		private ExposureOptions GetExposureOptions(int index)
		{
			// Maps a ManualExposureModes index to the adjustments it allows: 1 gives brightness
			// and gain, 2 to 4 give one each, and 0 or any other value gives none.
			ExposureOptions exp = ExposureOptions.None;
			switch (index)
			{
				case 1:
					exp = ExposureOptions.Brightness | ExposureOptions.Gain;
					break;
				case 2:
					exp = ExposureOptions.Brightness;
					break;
				case 3:
					exp = ExposureOptions.Iris;
					break;
				case 4:
					exp = ExposureOptions.Shutter;
					break;
			}
			return exp;
		}

		private int GetSelectedOSD()
		{
			byte[] data = new byte[0];
			int mode = 0;
			try
			{
				SendCommand(ViscaCommand.CAM_DISPLAY_MODE_INQ);
				data = GetReply(true);
				if (data.Length > 0)
				{
					// Reply byte 0x03 means off and anything else means on, mirroring the
					// 0x03/0x02 byte that SetDisplay sends.
					mode = (data[2] == 0x03) ? 0 : 1;
				}
			}
			catch
			{
			}
			return mode;
		}

		private int GetPictureEffect()
		{
			byte[] data = new byte[0];
			int mode = 0;
			try
			{
				SendCommand(ViscaCommand.CAM_PICTURE_EFFECT_MODE_INQ);
				data = GetReply(true);
				if (data.Length > 0)
				{
					// Halving maps reply bytes 0, 2 and 4 to effect indexes 0, 1 and 2; an odd
					// byte rounds down.
					mode = (data[2] / 0x02);
				}
			}
			catch
			{
			}
			return mode;
		}

		private bool GetExposureCompOn()
		{
			byte[] data = new byte[0];
			bool on = false;
			try
			{
				SendCommand(ViscaCommand.CAM_EXP_COMP_MODE_INQ);
				data = GetReply(true);
				if (data.Length > 0)
				{
					on = (data[2] == 0x2);
				}
			}
			catch
			{
			}
			return on;
		}

		private bool GetBacklightCompOn()
		{
			byte[] data = new byte[0];
			bool on = false;
			try
			{
				SendCommand(ViscaCommand.CAM_BACKLIGHT_MODE_INQ);
				data = GetReply(true);
				if (data.Length > 0)
				{
					on = (data[2] == 0x02);
				}
			}
			catch
			{
			}
			return on;
		}

		public override void Poll()
		{
			// A pass is skipped while another runs, within 5 seconds of the last one, or while
			// focus or zoom is moving, so polling does not interleave with a continuous move.
			if (polling)
				return;
			if (DateTime.Now <= nextPoll)
				return;
			if (lastFocusAction != FocusAction.Stop)
				return;
			if (lastZoomAction != ZoomAction.Stop)
				return;

			polling = true;
			pollCount++;

			// The next time is set before any I/O, so the 5 seconds count from the start of this
			// pass.
			nextPoll = DateTime.Now.AddSeconds(5);
			// Waits up to 500 ms for an outstanding command's reply before sending the inquiry.
			WaitForComms();
			// get power status
			status.Connected = IsConnected();
			// Here OnConnectionChanged fires only when the state changes, unlike in GetStatus.
			if (Connected != status.Connected)
			{
				Connected = status.Connected;
				OnConnectionChanged();
			}

			// Because pollCount starts at 10, the first pass reads temperature and humidity, and
			// after that every tenth connected pass does, which is at least 50 seconds apart.
			if (Connected & pollCount >= 10)
			{
				GetTH();
				pollCount = 0;
			}

			polling = false;
		}

		protected bool GetTH()
		{
			bool success = false;
			byte[] data = new byte[0];
			try
			{
				SendCommand(Commands.GET_TH);
				// Uses whichever reply ending the flag currently selects.
				data = badReply ? GetBadReply() : GetReply(false);
				if (data.Length > 0)
				{
					string resp = Encoding.ASCII.GetString(data).ToLower();
					// The value starts 6 characters after the "temp" label and is read up to one
					// digit past its decimal point. In "temp: 23.4" it starts at character 6 and
					// the point is at 8, so 4 characters, "23.4", are parsed and rounded to 23.
					// Lowercasing makes the label's case irrelevant, and the invariant culture
					// makes '.' the decimal point.
					int index = resp.IndexOf("temp") + 6;
					status.Temp = (int)Math.Round(float.Parse(resp.Substring(index, resp.IndexOf(".", index) - index + 2), CultureInfo.InvariantCulture));
					index = resp.IndexOf("humi") + 6;
					status.Humidity = (int)Math.Round(float.Parse(resp.Substring(index, resp.IndexOf(".", index) - index + 2), CultureInfo.InvariantCulture));							
					// The event fires only when either rounded value changes.
					if (Temperature != status.Temp || Humidity != status.Humidity)
					{
						Temperature = status.Temp;
						Humidity = status.Humidity;
						OnTempHumChanged(new TempHumChangedEventArgs(Temperature, Humidity));
					}
					success = true;
				}
				else
				{
					badReply = !badReply; // no reply, try other one
				}
			}
			catch
			{
			}
			return success;
		}

		public override DeviceInfo GetDeviceInfo()
		{
			DeviceInfo info = new DeviceInfo();
			info.DeviceId = GetNetworkId();
			// ID 42 with model 366 gives 14-366-0042; model holds whatever the last successful ID
			// query stored.
			info.SerialNumber = "14-" + model + "-" + info.DeviceId.ToString("0000");
			return info;
		}

		public override bool Zoom(ZoomAction action, int speed)
		{
			// Scales a 0–100 speed to 0–7: 50 gives 350/100 = 3, so Tele puts 0x23 in the fifth
			// byte; speeds under 15 give 0 and become a stop.
			byte zspeed = (byte)(((speed * 7) / 100) & 0x0f);
			// Cloned so that setting the speed byte never alters the shared stop command.
			byte[] newcmd = (ViscaCommand.CAM_ZOOM_STOP.Clone() as byte[]);
			if (zspeed == 0)
				action = ZoomAction.Stop;
			// Repeating the last action and speed sends nothing and returns false.
			if (action != lastZoomAction || zspeed != lastZoomSpeed)
			{
				switch (action)
				{
					case ZoomAction.Tele:
						newcmd[4] = (byte)(zspeed | 0x20);
						break;
					case ZoomAction.Wide:
						newcmd[4] = (byte)(zspeed | 0x30);
						break;
					default:
						break;
				}
				lastZoomSpeed = zspeed;
				lastZoomAction = action;
			}
			else
			{
				return false;
			}

			return SendViscaSetCommand(newcmd);
		}

		public override bool DigitalZoomOn(bool active)
		{
			byte[] data = (active) ? ViscaCommand.CAM_DZOOM_ON : ViscaCommand.CAM_DZOOM_OFF;
			return SendViscaSetCommand(data);
		}

		public override bool Focus(FocusAction action, int speed)
		{
			// Halves the zoom scale, so speed 100 gives 7/2 = 3 and speed 50 gives 3/2 = 1; speeds
			// below 29 give 0, but the action is kept rather than turned into a stop.
			byte zspeed = (byte)((((speed * 7) / 100) / 2) & 0x0f);
			byte[] newcmd = (ViscaCommand.CAM_FOCUS_STOP.Clone() as byte[]);
			// Manual focus is refused while the cached status says autofocus is on.
			if (status.AutofocusOn)
				return false;
			if (action != lastFocusAction || zspeed != lastFocusSpeed)
			{
				switch (action)
				{
					case FocusAction.Far:
						newcmd[4] = (byte)(zspeed | 0x20);
						break;
					case FocusAction.Near:
						newcmd[4] = (byte)(zspeed | 0x30);
						break;
					default:
						break;
				}

				lastFocusSpeed = zspeed;
				lastFocusAction = action;
			}
			else
			{
				return false;
			}

			bool ok = SendViscaSetCommand(newcmd);
			// After a stop the stored speed is zeroed, so a later Stop request with a nonzero
			// speed is sent again instead of being skipped.
			if (action == FocusAction.Stop)
				lastFocusSpeed = 0x00;
			return ok;
		}

		public override bool AutofocusOn(bool active)
		{
			byte[] data = (active) ? ViscaCommand.CAM_FOCUS_AUTO : ViscaCommand.CAM_FOCUS_MANUAL;
			bool success = SendViscaSetCommand(data);
			// Only a confirmed change updates the cached flag that Focus checks.
			if (success) status.AutofocusOn = active;
			return success;
		}

		public override bool SetLongLineDrive(int opt)
		{
			byte[] data;

			bool success = false;

			// Every '0' in the command template becomes the option's digits, so opt 3 turns each
			// '0' into '3'; options 0 to 9 keep it a single digit.
			string cmd = Commands.SET_LONGLINEDRIVE.Replace("0", opt.ToString());
			try
			{
				SendCommand(cmd);
				data = GetReply(false);
				if (data.Length > 0)
				{
					success = true;
				}
			}
			catch
			{
			}
			return success;
		}

		public override bool SetWhiteBalance(int mode)
		{
			byte[] data = new byte[0];

			// A mode outside 0 to 2 leaves the command empty.
			switch (mode)
			{
				case 0: // Auto
					data = ViscaCommand.CAM_WB_AUTO;
					break;
				case 1:
					data = ViscaCommand.CAM_WB_INDOOR;
					break;
				case 2:
					data = ViscaCommand.CAM_WB_OUTDOOR;
					break;
			}
			return SendViscaSetCommand(data);
		}

		public override bool SetDisplay(int mode)
		{
			byte[] data;
			bool success = false;
			// The two commands differ only in the fifth byte, 0x02 for on and 0x03 for off, and
			// any mode but 1 sends off. Success here needs only a non-empty reply, and the sending
			// check in SendViscaSetCommand is not applied.
			byte[] cmd_on = new byte[] { 0x81, 0x01, 0x04, 0x15, 0x02, 0xFF };
			byte[] cmd_off = new byte[] { 0x81, 0x01, 0x04, 0x15, 0x03, 0xFF };
			byte[] cmd = (mode == 1) ? cmd_on : cmd_off;
			try
			{
				SendCommand(cmd);
				data = GetReply(true);
				if (data.Length > 0)
				{
					success = true;
				}
			}
			catch
			{
			}
			return (success);
		}

		public override bool SetPictureEffect(int selectedEffect)
		{
			// Unknown indexes fall back to no effect.
			byte[] setCommand = ViscaCommand.CAM_PICTURE_EFFECT_OFF;
			switch (selectedEffect)
			{
				case 0:
					setCommand = ViscaCommand.CAM_PICTURE_EFFECT_OFF;
					break;
				case 1:
					setCommand = ViscaCommand.CAM_PICTURE_EFFECT_NEG;
					break;
				case 2:
					setCommand = ViscaCommand.CAM_PICTURE_EFFECT_BW;
					break;
			}
			return SendViscaSetCommand(setCommand);
		}

		public override bool BacklightOn(bool active)
		{
			byte[] data = (active) ? ViscaCommand.CAM_BACKLIGHT_ON : ViscaCommand.CAM_BACKLIGHT_OFF;
			return SendViscaSetCommand(data);
		}

		public override bool Iris(GenAction action)
		{
			byte[] data;
			// Any action other than Increase or Decrease sends the reset command; Gain,
			// ShutterSpeed and Brightness follow the same pattern.
			switch (action)
			{
				case GenAction.Increase:
					data = ViscaCommand.CAM_IRIS_UP;
					break;
				case GenAction.Decrease:
					data = ViscaCommand.CAM_IRIS_DOWN;
					break;
				default:
					data = ViscaCommand.CAM_IRIS_RESET;
					break;
			}
			return SendViscaSetCommand(data);
		}

		public override bool Gain(GenAction action)
		{
			byte[] data;
			switch (action)
			{
				case GenAction.Increase:
					data = ViscaCommand.CAM_GAIN_UP;
					break;
				case GenAction.Decrease:
					data = ViscaCommand.CAM_GAIN_DOWN;
					break;
				default:
					data = ViscaCommand.CAM_GAIN_RESET;
					break;
			}
			return SendViscaSetCommand(data);
		}

		public override bool ShutterSpeed(GenAction action)
		{
			byte[] data;
			switch (action)
			{
				case GenAction.Increase:
					data = ViscaCommand.CAM_SHUTTER_UP;
					break;
				case GenAction.Decrease:
					data = ViscaCommand.CAM_SHUTTER_DOWN;
					break;
				default:
					data = ViscaCommand.CAM_SHUTTER_RESET;
					break;
			}
			return SendViscaSetCommand(data);
		}

		public override bool Brightness(GenAction action)
		{
			byte[] data;
			switch (action)
			{
				case GenAction.Increase:
					data = ViscaCommand.CAM_BRIGHT_UP;
					break;
				case GenAction.Decrease:
					data = ViscaCommand.CAM_BRIGHT_DOWN;
					break;
				default:
					data = ViscaCommand.CAM_BRIGHT_RESET;
					break;
			}
			return SendViscaSetCommand(data);
		}

		public override bool SetManualExposureMode(int mode, out ExposureOptions exp)
		{
			bool success = false;
			exp = ExposureOptions.None;

			// The current mode is read first, so an unchanged request sends nothing and succeeds,
			// leaving exp as that inquiry derived it.
			int oldmode = GetManualExposureMode(out exp);
			byte[] data = new byte[0];
			switch (mode)
			{
				case 0:
					data = ViscaCommand.CAM_AE_FULL_AUTO;
					break;
				case 1:
					data = ViscaCommand.CAM_AE_MANUAL;
					break;
				case 2:
					data = ViscaCommand.CAM_AE_BRIGHT;
					break;
				case 3:
					data = ViscaCommand.CAM_AE_IRIS_PRIO;
					break;
				case 4:
					data = ViscaCommand.CAM_AE_SHUTTER_PRIO;
					break;
			}	
			if (oldmode != mode)
			{
				// Switching between two non-auto modes goes through full auto first, and the
				// result of that step is not checked.
				if (oldmode != 0 && mode != 0)
				{
					SendViscaSetCommand(ViscaCommand.CAM_AE_FULL_AUTO);
				}
				if (SendViscaSetCommand(data))
				{
					// exp reflects the requested mode only when the camera acknowledges it.
					exp = GetExposureOptions(mode);
					success = true;
				}
			}
			else
			{
				success = true;
			}
			return success;
		}

		public override bool SetNetworkId(int newId)
		{
			// The constructor sets AllowCamIdChange to false, and this method always throws.
			throw new Exception("This camera does not allow\r\n\t\t\tID change");
		}

		public override bool CamPower(bool active)
		{
			byte[] data = (active) ? ViscaCommand.CAM_POWER_ON : ViscaCommand.CAM_POWER_OFF;
			return SendViscaSetCommand(data);
		}

		public override bool ExposureCompOn(bool active)
		{
			bool success = false;
			byte[] data = (active) ? ViscaCommand.CAM_EXP_COMP_ON : ViscaCommand.CAM_EXP_COMP_OFF;
			success = SendViscaSetCommand(data);
			// Turning compensation on also resets its level, and the reset's outcome becomes the
			// result.
			if (active & success)
			{
				data = ViscaCommand.CAM_EXP_COMP_RESET;
				success = SendViscaSetCommand(data);
			}
			return success;
		}

		public override bool ExposureComp(GenAction action)
		{
			// Any action other than Increase or Decrease resets the compensation level.
			byte[] data = ViscaCommand.CAM_EXP_COMP_RESET;
			if (action == GenAction.Increase)
			{
				data = ViscaCommand.CAM_EXP_COMP_UP;
			}
			else if (action == GenAction.Decrease)
			{
				data = ViscaCommand.CAM_EXP_COMP_DOWN;
			}
			return SendViscaSetCommand(data);
		}

		public override string GetHelpInfo()
		{
			// Returned unchanged when the ID query gets no reply or the reply lacks "143", since
			// the failed Substring throws into the catch.
			string info = "Not Connected.";
			byte[] data = new byte[0];
			try
			{
				SendCommand(Commands.GET_ID);
				data = GetReply(false);
				if (data.Length > 0)
				{
					string resp = Encoding.ASCII.GetString(data);
					// The nine characters from "143" are the serial, printed as 14-3xx-xxxx; the
					// PAL models end in an even digit (366, 370), as 14-122 does.
					resp = resp.Substring(resp.IndexOf("143"), 9).Insert(2, "-").Insert(6, "-");
					info = "Serial Nr:\t" + resp;
					// After the two inserts, character 5 is the last model digit: "143661234"
					// becomes "14-366-1234", and its '6' gives PAL.
					info += "\r\nFormat:\t" + (((resp[5] - '0') % 2 == 0) ? "PAL" : "NTSC");
				}
			}
			catch
			{
			}
			return info;
		}

		public override bool PanTilt(PanAction panAction, int panSpeed, TiltAction tiltAction, int tiltSpeed)
		{
			// Features marks pan, tilt and go-to as unsupported, so these methods report failure
			// and a zero position.
			return false;
		}

		public override bool GoToPosition(PTStatus position)
		{
			return false;
		}

		public override PTStatus GetPosition()
		{
			return new PTStatus(0, 0);
		}
	}
}

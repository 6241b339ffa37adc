/*
 * Drives a pan/tilt camera over a serial link that takes two kinds of command: ASCII text for
 * pan/tilt, position, IDs and sensors, and VISCA bytes for camera settings. Each exchange is a
 * SendCommand, which takes commsLock, wraps the bytes in a network frame when NetworkId is set and
 * writes them, and then a GetReply, which reads one delimited reply, releases the lock and strips
 * the frame. PanTilt queues pan/tilt requests, and a separate worker thread sends them, collapsing
 * pending requests to the newest one. Poll, GetStatus and the setters run on the caller's thread.
 * The last pan, tilt, zoom and focus values sent are kept, so a repeated identical request sends
 * nothing, and Poll skips its checks while any of them is moving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

using ElteTor;
using ElteTor.Visca;
using ElteTor.EventArgs;


namespace MelveLin
{
	/// <summary>
	/// Reports itself as both camera and pan/tilt unit. Overrides this hardware does not back throw
	/// NotSupportedException, and SetNetworkId throws because the ID cannot be changed.
	/// </summary>
	public class Cybelix : DriverBase
	{
		/// <summary>
		/// Runs PtThreadWorker. A thread can be started only once, so PanTilt replaces this one
		/// after it has run.
		/// </summary>
		private Thread ptThread;
		private PTStatus currentPos = new PTStatus(0, 0);
		/// <summary>
		/// Raised in SendCommand and cleared in GetReply; WaitForComms polls it.
		/// </summary>
		protected bool sending = false;
		// Held from a send until its reply is read, so the pan/tilt worker and the caller's thread
		// never have exchanges on the port at once.
		private readonly object commsLock = new object();

		/// <summary>
		/// Values 50 and 51 are the ASCII codes of '2' and '3'. SendCommand writes the value over
		/// byte 5 of the network prefix, so the frame begins '[14122' or '[14123'. GetIdNetMode
		/// casts a reply byte straight to this type.
		/// </summary>
		private enum CameraType
		{
			StandAllone = 0,
			OE14_122 = 50,
			OE14_123 = 51
		}

		/// <summary>
		/// Starts as StandAllone. SendCommand probes it through SetCamType the first time it frames
		/// a network message, and resets it whenever NetworkId is 0.
		/// </summary>
		CameraType camtype = CameraType.StandAllone;

		/// <summary>
		/// Cached status. GetStatus replaces it, GetTH and Poll update temperature, humidity and
		/// connection, and its AutofocusOn flag blocks manual Focus.
		/// </summary>
		protected CameraStatus status = new CameraStatus();

		/// <summary>
		/// Last zoom and focus action and speed sent. Zoom and Focus send nothing when a request
		/// matches them, and Poll waits while either action is not Stop.
		/// </summary>
		protected byte lastFocusSpeed = 0;
		protected FocusAction lastFocusAction = FocusAction.Stop;
		protected byte lastZoomSpeed = 0;
		protected ZoomAction lastZoomAction = ZoomAction.Stop;

		/// <summary>
		/// Last pan and tilt action and speed sent by DoPan and DoTilt. The worker thread writes
		/// them and Poll reads them.
		/// </summary>
		private PanAction lastPanAction = PanAction.Stop;
		private TiltAction lastTiltAction = TiltAction.Stop;
		private int lastPanSpeed = 0;
		private int lastTiltSpeed = 0;

		/// <summary>
		/// Earliest time Poll may query again; GoToPosition sets it to the estimated end of a move.
		/// </summary>
		protected DateTime nextPoll = new DateTime();

		// Network framing
		private static readonly byte[] NETSTART = Encoding.ASCII.GetBytes("[14122");
		/// <summary>
		/// Prefix of the broadcast ID request in GetIdNetMode, used when the camera's network ID is
		/// not yet known.
		/// </summary>
		private static readonly byte[] NETBROAD = Encoding.ASCII.GetBytes("[BROAD:");
		/// <summary>
		/// Suffix that closes every network frame, addressed and broadcast alike.
		/// </summary>
		private static readonly byte[] NETEND = Encoding.ASCII.GetBytes(":MASTER1]");

		//=====================================================================
		// FUNCTION:  OE14_122
		//=====================================================================
		public Cybelix()
		{
			// ptThread is created below but not started; the first PanTilt call starts it.
			Name = "OE14-122 SD-PTZ";

			COMMANDDELAY = 80;
			DeviceType = DeviceTypes.Camera | DeviceTypes.PTUnit;
			MinimumID = 0;
			MaximumID = 9999;
			NetworkId = 0;
			AllowCamIdChange = false;
			BROADCAST_ID = 1;

			MaxTemperature = 40;  // Celsius
			MaxPan = 159;
			MinPan = 20;
			MaxTilt = 170;
			MinTilt = 5;

			Features.PowerSupported = true;
			Features.PanAndTiltSupported = true;
			Features.Directions = PTDirections.PanTiltOnly;
			Features.PresetSupported = true;
			Features.GoToSupported = true;
			Features.ZoomSupported = true;
			Features.DigitalZoomSupported = true;
			Features.FocusSupported = true;
			Features.AutofocusSupported = true;
			Features.WhiteBalanceSupported = true;
			// Index order must match GetWhiteBalanceIndex, which uses the raw reply byte, and
			// SetWhiteBalance, where 0 is Auto, 1 Indoor and 2 Outdoor.
			Features.WhiteBalanceModes = new string[] { "Auto", "Indoor", "Outdoor" };
			Features.LongLineDriveSupported = true;
			// Ten entries, so the single digit GetLonglineDrive reads (0–9) always indexes within
			// range.
			Features.LongLineDriveOptions = new string[10] { "0m", "200m", "400m", "750m", "900m", "1000m",
				"1100m", "1200m", "1200m*", "1200m#"};
			Features.ManualExposureSupported = true;
			// The order matches the indices GetManualExposureMode returns and
			// SetManualExposureMode accepts.
			Features.ManualExposureModes = new string[] { "Auto", "Manual", "Brightness", "Iris Priority", "Shutter Priority" };
			Features.ExposureCompensationSupported = true;
			Features.SetBrightSupported = true;
			Features.SetIrisSupported = true;
			Features.SetShutterSupported = true;
			Features.SetGainSupported = true;
			Features.DisplaySupported = true;
			// Index 1 enables the OSD in SetDisplay; any other index disables it.
			Features.DisplayModes = new string[] { "OSD Off", "Show Position" };
			Features.PictureEffectSupported = true;
			// GetPictureEffect halves the reply byte to reach these indices.
			Features.PictureEffects = new string[] { "Off", "Negative", "B & W" };
			Features.BacklightSupported = true;
			Features.NetworkingSupported = true;

			// Create a thread to manage Pan/Tilt when OnTime is in effect.
			ptThread = new Thread(PtThreadWorker);
		}

		// CONVERT STRING COMMAND INTO BYTES AND SEND
		protected void SendCommand(string msg)
		{
			// Encodes as ASCII; Encoding.ASCII turns any non-ASCII character into '?'.
			byte[] b = System.Text.Encoding.ASCII.GetBytes(msg);
			SendCommand(b);
		}
		protected void SendCommand(byte[] msg)
		{
			// The lock is not released here; the matching GetReply exits it, so every call must be
			// followed by GetReply on the same thread. Monitor is reentrant, which lets SetCamType
			// send and read while this call already holds the lock.
			Monitor.Enter(commsLock);
			sending = true;

			if (SP != null)
			{
				// Raises both timeouts to 500 ms only when the read timeout is lower; longer
				// settings are left alone.
				if (SP.ReadTimeout < 500)
				{
					SP.ReadTimeout = 500;
					SP.WriteTimeout = 500;
				}
			}

			if (NetworkId > 0)
			{
				// SetCamType sends its own probes before this message. It sets camtype to a
				// non-standalone value before each probe, so its nested SendCommand does not call
				// it again.
				if (camtype == CameraType.StandAllone) { SetCamType(); }

				// ToString("0000") pads the ID to four digits. For example, NetworkId 7 gives
				// '[14122' + '0007' + ':' + message + ':MASTER1]'.
				List<byte> txt = new List<byte>();
				txt.AddRange(NETSTART);
				txt.AddRange(System.Text.Encoding.ASCII.GetBytes(NetworkId.ToString("0000")));
				txt.Add((byte)':');
				txt.AddRange(msg);
				txt.AddRange(NETEND);
				msg = txt.ToArray();
				// Byte 5 is the last character of the prefix. It is overwritten with the camtype
				// value, which is 50 or 51 after a successful probe.
				msg[5] = (byte)camtype;
			}
			else
			{
				if (camtype != CameraType.StandAllone) { camtype = CameraType.StandAllone; }
			}


			// Send command
			try
			{
				// Write errors are swallowed; the following GetReply still runs and releases the
				// lock.
				SendHexCommand(msg);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Returns true only when the reply's second byte is 0x41, the VISCA acknowledgement. An
		/// error reply, an empty or one-byte reply, or a caught exception gives false.
		/// </summary>
		public bool SendViscaSetCommand(byte[] cmd)
		{
			byte[] buf;
			bool retval = false;

			try
			{
				SendCommand(cmd);
				buf = GetReply(true);
				if (buf.Length > 0)
				{
					retval = buf[1] == 0x41;
				}
			}
			catch { }

			return retval;
		}

		/// <summary>
		/// Any non-empty reply counts as success. In network mode the call reports success even
		/// when the reply is empty.
		/// </summary>
		public bool Send122TextCommand(string cmd)
		{
			byte[] buf;
			bool retval = false;

			try
			{
				SendCommand(cmd);
				buf = GetReply(false);

				if (buf.Length > 0 || NetworkId > 0)
				{
					retval = true;
				}
			}
			catch { }

			return retval;
		}

		protected byte[] GetReply(bool visca)
		{
			// The default delimiters '{' and '}' frame a standalone text reply. '[' and ']' frame
			// any reply in network mode, and 0x90 to 0xFF frames a standalone VISCA reply.
			byte startByte = 0x7b;
			byte endByte = 0x7d;

			if (NetworkId > 0)
			{
				startByte = 0x5b;
				endByte = 0x5d;
			}
			else if (visca)
			{
				startByte = 0x90;
				endByte = 0xFF;
			}

			byte[] buf;
			// The finally releases the lock taken in SendCommand or GetIdNetMode even when reading
			// throws, so a failed read does not block the other thread.
			try { buf = GetHexReply(startByte, endByte); }
			finally { Monitor.Exit(commsLock); }

			if (NetworkId > 0)
			{
				// Drops the first 9 and the last 11 bytes of the network frame. For example, a
				// 40-byte reply keeps bytes 9–28. With 20 bytes or fewer, Take gets a count of
				// zero or less and the result is empty.
				int count = buf.Length - 20;
				buf = buf.Skip(9).Take(count).ToArray();
			}

			// Clears the flag raised in SendCommand; the link was let go above. Every send must be
			// followed by a GetReply, or WaitForComms spins until its 500 ms limit runs out and the
			// other thread's exchanges wait for the link. GetIdNetMode takes the link and sends
			// through SendHexCommand directly, and never sets the flag.
			sending = false;
			return buf;
		}

		protected void WaitForComms()
		{
			// Waits in 100 ms steps while a send is outstanding and returns after about 500 ms
			// even if the flag is still set. It does not take the lock itself.
			DateTime end = DateTime.Now.AddMilliseconds(500);
			while (sending)
			{
				Thread.Sleep(100);
				if (DateTime.Now > end) { return; }
			}
		}

		// GET CAMERA STATUS
		public override CameraStatus GetStatus()
		{
			// Builds a fresh status. The position read decides the connection (X above 0), and the
			// other inquiries are sent only when connected. OnConnectionChanged is raised on every
			// call, whether or not the connection changed.
			CameraStatus stat = new CameraStatus();

			stat.Position = GetPosition();
			stat.Connected = stat.Position.X > 0;
			Connected = stat.Connected;
			OnConnectionChanged();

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

				// Re-sends the manual-speed setting on every connected status read; the result is
				// not checked.
				EnableManualPTSpeed(true);
			}
			// Replacing the cache also sets status.AutofocusOn to the value just read, which Focus
			// checks.
			status = stat;

			return stat;
		}

		// GET NETWORK ID - TRIES STAND-ALONE FIRST
		public int GetNetworkId()
		{
			// NetworkId is set to 1 for the duration, so GetIdNetMode's GetReply uses network
			// delimiters and strips the frame; GetIdStandAlone sets it to 0 for its own exchange.
			// Both helpers catch their exceptions, so the old value is restored below.
			int temp = NetworkId;
			int id = 0;
			NetworkId = 1;

			// The order is standalone first unless a network camera type is known, then a
			// broadcast query, then standalone again. A result of 0 means no ID was read.
			if (camtype == CameraType.StandAllone)
			{
				id = GetIdStandAlone();
			}
			if (id == 0)
			{
				id = GetIdNetMode();
				if (id == 0)
				{
					id = GetIdStandAlone();
				}
			}
			NetworkId = temp;
			return id;
		}

		// GET STANDALONE ID
		private int GetIdStandAlone()
		{
			int temp = NetworkId;
			// Forces unframed text, so the reply is read with '{' and '}' delimiters.
			NetworkId = 0;
			byte[] buf = new byte[0];
			int retval = 0;
			try
			{
				SendCommand(Commands.GET_ID);
				buf = GetReply(false);
				if (buf.Length > 0)
				{
					// Characters 6–9 of the reply hold the ID. A reply that is too short or not
					// numeric throws, and the method returns 0.
					retval = int.Parse(System.Text.Encoding.ASCII.GetString(buf).Substring(6, 4));
					camtype = CameraType.StandAllone;
				}
			}
			catch { retval = 0; }
			NetworkId = temp;
			return retval;
		}

		// GET ID IN NETWORK MODE
		private int GetIdNetMode()
		{
			// Sent through SendHexCommand directly, so SendCommand's per-ID framing is not added
			// to the broadcast request.
			List<byte> msg = new List<byte>(NETBROAD);
			msg.AddRange(System.Text.Encoding.ASCII.GetBytes(Commands.GET_ID));
			msg.AddRange(NETEND);
			byte[] buf = new byte[0];
			int retval = 0;
			try
			{
				// Takes the link as SendCommand does; GetReply lets it go, after a failed send too.
				Monitor.Enter(commsLock);
				try { SendHexCommand(msg.ToArray()); } catch (Exception) { }
				buf = GetReply(false);
				if (buf.Length > 0)
				{
					// After GetReply strips the frame, characters 7–10 hold the ID and byte 6 the
					// camera type. That byte becomes camtype for later framing.
					retval = int.Parse(System.Text.Encoding.ASCII.GetString(buf).Substring(7, 4));
					camtype = (CameraType)buf[6];
				}
			}
			catch { retval = 0; }
			return retval;
		}

		// TEST CAM TYPE
		private void SetCamType()
		{
			// Tries the framed ID request with each camera type in turn, and the first one that
			// gets a non-empty reply stays set. Otherwise camtype falls back to StandAllone, and
			// the next framed send probes again.
			if (NetworkId == 0) { camtype = CameraType.StandAllone; return; }
			byte[] buf = new byte[0];
			try
			{
				camtype = CameraType.OE14_122;
				SendCommand(Commands.GET_ID);
				buf = GetReply(false);
				if (buf.Length == 0)
				{
					camtype = CameraType.OE14_123;
					SendCommand(Commands.GET_ID);
					buf = GetReply(false);
					if (buf.Length == 0)
					{
						camtype = CameraType.StandAllone;
					}
				}
			}
			catch { camtype = CameraType.StandAllone; }
		}

		// GET PAN/TILT POSITION OF CAMERA
		public override PTStatus GetPosition()
		{
			byte[] buf = new byte[0];
			PTStatus retval = new PTStatus();
			try
			{
				SendCommand(Commands.GET_POSITION);
				buf = GetReply(false);
				if (buf.Length > 0)
				{
					string pos = Encoding.ASCII.GetString(buf);
					// X is read from characters 2–4 and Y from 7–9 as three-digit numbers. An
					// empty reply leaves (0,0) and raises no event. A parse error raises
					// PositionChanged with (0,0), which GetStatus and Poll treat as no position.
					retval.X = short.Parse(pos.Substring(2, 3));
					retval.Y = short.Parse(pos.Substring(7, 3));
					this.OnPositionChanged(new PositionChangedEventArgs(retval));
				}
			}
			catch
			{
				this.OnPositionChanged(new PositionChangedEventArgs(retval));
			}
			return retval;
		}

		// GET CAMERA POWER
		private bool GetCameraPowerOn()
		{
			byte[] buf;
			bool retval = false;
			try
			{
				SendCommand(ViscaCommand.CAM_POWER_INQ);
				buf = GetReply(true);
				{
					if (buf.Length > 0)
					{
						// In these VISCA inquiry replies, byte 2 is 0x02 for On. Any other value,
						// an empty reply or an exception reads as Off.
						retval = buf[2] == 0x02;
					}
				}
			}
			catch { }
			return retval;
		}

		// GET DIGITAL ZOOM STATUS
		private bool GetDigitalZoomStatus()
		{
			byte[] buf;
			bool retval = false;
			try
			{
				SendCommand(ViscaCommand.CAM_DZOOM_MODE_INQ);
				buf = GetReply(true);
				{
					if (buf.Length > 0)
					{
						// Same rule as the power inquiry: 0x02 at byte 2 means On.
						retval = buf[2] == 0x02;
					}
				}
			}
			catch { }
			return retval;
		}

		// GET AUTO FOCUS STATUS
		private bool GetAutoFocusStatus()
		{
			byte[] buf;
			bool retval = false;
			try
			{
				SendCommand(ViscaCommand.CAM_FOCUS_MODE_INQ);
				buf = GetReply(true);
				{
					if (buf.Length > 0)
					{
						retval = buf[2] == 0x02;
					}
				}
			}
			catch { }
			return retval;
		}

		// WHITE BALANCE INQUIRY
		private int GetWhiteBalanceIndex()
		{
			byte[] buf;
			int retval = 0;
			try
			{
				SendCommand(ViscaCommand.CAM_WB_MODE_INQ);
				buf = GetReply(true);
				{
					if (buf.Length > 0)
					{
						// The raw mode byte is used as the index into WhiteBalanceModes, so a
						// value above 2 falls outside that list.
						retval = buf[2];
					}
				}
			}
			catch { }
			return retval;
		}

		// GET LONGLINE DRIVE
		private int GetLonglineDrive()
		{
			byte[] buf = new byte[0];
			int retval = 0;
			try
			{
				SendCommand(Commands.GET_LONGLINEDRIVE);
				buf = GetReply(false);
				if (buf.Length > 0)
				{
					string txt = System.Text.Encoding.ASCII.GetString(buf);
					// The single digit at character 2 is the index into LongLineDriveOptions; a
					// failure gives 0, the '0m' entry.
					retval = int.Parse(txt.Substring(2, 1));
				}
			}
			catch { }
			return retval;
		}

		// EXPOSURE MODE INQUIRY
		private int GetManualExposureMode(out ExposureOptions exp)
		{
			ExposureMode mode = ExposureMode.Full_Auto;
			byte[] buf;
			int retval = 0;
			try
			{
				SendCommand(ViscaCommand.CAM_AE_MODE_INQ);
				buf = GetReply(true);
				{
					if (buf.Length > 0)
					{
						// The reply byte is cast straight to ExposureMode. A value not matched
						// below, or a failed read, maps to index 0 (Auto).
						mode = (ExposureMode)buf[2];
					}
				}
			}
			catch { }

			exp = new ExposureOptions();

			switch (mode)
			{
				case ExposureMode.Manual:
					retval = 1;
					break;
				case ExposureMode.Brightness:
					retval = 2;
					break;
				case ExposureMode.Iris_Priority:
					retval = 3;
					break;
				case ExposureMode.ShutterPriority:
					retval = 4;
					break;
				default:
					retval = 0;
					break;
			}
			// The options follow the chosen index; for example, index 1 (Manual) yields Iris,
			// Shutter and Gain. The empty options created above are discarded.
			exp = GetExposureOptions(retval);
			return retval;
		}

		// GET EXPOSURE OPTIONS
		private ExposureOptions GetExposureOptions(int index)
		{
			// Index 0 (Auto) and any unknown index return no options.
			ExposureOptions exp = new ExposureOptions();
			switch (index)
			{
				case 1:
					exp = ExposureOptions.Iris | ExposureOptions.Shutter | ExposureOptions.Gain;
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


		// OSD DISPLAY INQUIRY
		private int GetSelectedOSD()
		{
			byte[] buf = new byte[0];
			int retval = 0;
			try
			{
				SendCommand(ViscaCommand.CAM_TITLE_DISPLAY_MODE_INQ);
				buf = GetReply(true);
				{
					if (buf.Length > 0)
					{
						// 0x03 maps to index 0, 'OSD Off'; every other byte maps to 1, 'Show
						// Position'.
						retval = (buf[2] == 0x03) ? 0 : 1;
					}
				}
			}
			catch { }
			return retval;
		}

		// GET PICTURE SETTINGS
		private int GetPictureEffect()
		{
			byte[] buf = new byte[0];
			int retval = 0;
			try
			{
				SendCommand(ViscaCommand.CAM_PICTURE_EFFECT_MODE_INQ);
				buf = GetReply(true);
				{
					if (buf.Length > 0)
					{
						// Integer halving maps reply bytes 0x00, 0x02 and 0x04 to indices 0, 1 and
						// 2 of PictureEffects; for example, 0x04/2 = 2, 'B & W'.
						retval = buf[2] / 2;

					}
				}
			}
			catch { }
			return retval;
		}

		// GET EXPOSURE COMP STATUS
		private bool GetExposureCompOn()
		{
			byte[] buf = new byte[0];
			bool retval = false;
			try
			{
				SendCommand(ViscaCommand.CAM_EXP_COMP_MODE_INQ);
				buf = GetReply(true);
				{
					if (buf.Length > 0)
					{
						retval = buf[2] == 0x02;
					}
				}
			}
			catch { }
			return retval;
		}

		// GET BACKLIGHT COMP STATUS
		private bool GetBacklightCompOn()
		{
			byte[] buf = new byte[0];
			bool retval = false;
			try
			{
				SendCommand(ViscaCommand.CAM_BACKLIGHT_MODE_INQ);
				buf = GetReply(true);
				{
					if (buf.Length > 0)
					{
						retval = buf[2] == 0x02;
					}
				}
			}
			catch { }
			return retval;
		}

		// PRIVATE VARIABLES
		private struct PT_Action
		{
			/// <summary>
			/// One queued PanTilt request, with speeds already rounded to multiples of PT_STEP.
			/// </summary>
			public PanAction PanAction { get; set; }
			public int PanSpeed { get; set; }
			public TiltAction TiltAction { get; set; }
			public int TiltSpeed { get; set; }

			public PT_Action(PanAction pa, int ps, TiltAction ta, int ts)
			{
				PanAction = pa;
				PanSpeed = ps;
				TiltAction = ta;
				TiltSpeed = ts;
			}
		}

		// Create a queue for pan/tilt actions.
		Queue<PT_Action> ptActions = new Queue<PT_Action>();
		// Set under the queue's lock while a worker owns the queue, up to its last position read.
		bool ptRunning = false;



		// POLL CAMERA TO DETERMINE IS CONNECTED AND UPDATE STAUS
		public override void Poll()
		{
			// Polling is skipped while any pan, tilt, zoom or focus motion is active or the pan/tilt
			// worker still reads the port, and runs at most every 5 seconds. GoToPosition pushes
			// nextPoll further out.
			if (DateTime.Now > nextPoll && !ptRunning && lastPanAction == PanAction.Stop
				&& lastTiltAction == TiltAction.Stop && lastFocusAction == FocusAction.Stop
				&& lastZoomAction == ZoomAction.Stop)
			{
				nextPoll = DateTime.Now.AddSeconds(5);

				// WaitForComms only shortens contention; the lock in SendCommand is what keeps
				// exchanges apart.
				WaitForComms();
				int pos = GetPosition().X;
				// Either a parsed temperature/humidity reply or a non-zero pan position counts as
				// connected. The event fires only when the flag changes.
				status.Connected = GetTH() || pos != 0;
				if (Connected != status.Connected)
				{
					Connected = status.Connected;
					OnConnectionChanged();
				}
			}
		}

		// Test for temp/humidity info
		protected bool GetTH()
		{
			bool retVal = false;
			byte[] buf = new byte[0];

			try
			{
				SendCommand(Commands.GET_TH);
				buf = GetReply(false);
				{
					if (buf.Length > 0)
					{
						string txt = Encoding.ASCII.GetString(buf).ToLower();
						// Parses the number that starts six characters after 'temp', up to one
						// digit past its decimal point; for example, 'temp: 23.4' gives '23.4',
						// which rounds to 23. Humidity is read the same way after 'humi'. A
						// missing '.' throws and the method returns false. The invariant culture
						// keeps '.' as the decimal separator.
						int pos = txt.IndexOf("temp") + 6;
						status.Temp = (int)Math.Round(float.Parse(txt.Substring(pos, txt.IndexOf(".", pos) - pos + 2), System.Globalization.CultureInfo.InvariantCulture));
						pos = txt.IndexOf("humi") + 6;
						status.Humidity = (int)Math.Round(float.Parse(txt.Substring(pos, txt.IndexOf(".", pos) - pos + 2), System.Globalization.CultureInfo.InvariantCulture));
						if (Temperature != status.Temp || Humidity != status.Humidity)
						{
							Temperature = status.Temp;
							Humidity = status.Humidity;
							OnTempHumChanged(new TempHumChangedEventArgs(Temperature, Humidity));
						}
						// True means a reply was parsed, which Poll treats as connected even when
						// the position read fails.
						retVal = true;
					}
				}
			}
			catch { }

			return retVal;
		}

		// DEVICE INFO
		public override DeviceInfo GetDeviceInfo()
		{
			DeviceInfo devInfo = new DeviceInfo();
			// The serial number is built from the ID with a fixed '14-122-' prefix; for example,
			// ID 37 gives '14-122-0037'.
			devInfo.DeviceId = GetNetworkId();
			devInfo.SerialNumber = "14-122-" + devInfo.DeviceId.ToString("0000");

			return devInfo;
		}

		// Switch Auto/Manual speed calcs for Pan and Tilt
		private bool EnableManualPTSpeed(bool manual)
		{
			bool retval = false;
			// The reply content is ignored; any non-empty reply counts as success.
			string cmd = manual ? Commands.SET_MANUAL_SPEED : Commands.SET_AUTO_SPEED;
			try
			{
				SendCommand(cmd);
				byte[] buf = GetReply(false);
				if (buf.Length > 0)
				{
					retval = true;
				}
			}
			catch { }
			return retval;
		}

		/// <summary>
		/// PanTilt rounds speeds to multiples of 5, and DoPan, DoTilt and the worker treat a speed
		/// change smaller than 5 as no change.
		/// </summary>
		static readonly int PT_STEP = 5;

		// Abstract handler for PT commands.
		public override bool PanTilt(PanAction panAction, int panSpeed, TiltAction tiltAction, int tiltSpeed)
		{
			bool retval = true;
			// Rounds to the nearest multiple of 5: 47 → 9.4 → 9 → 45, and 13 → 2.6 → 3 → 15.
			// Speeds below 3, and negative ones, end below PT_STEP and become Stop.
			panSpeed = (int)Math.Round(panSpeed / (double)PT_STEP, 0) * PT_STEP;
			tiltSpeed = (int)Math.Round(tiltSpeed / (double)PT_STEP, 0) * PT_STEP;

			if (panSpeed < PT_STEP)
			{
				panSpeed = 0;
				panAction = PanAction.Stop;
			}

			if (tiltSpeed < PT_STEP)
			{
				tiltSpeed = 0;
				tiltAction = TiltAction.Stop;
			}

			// The enqueue and the running check share the queue lock with PtWorkerDone. A request
			// is therefore either picked up by the running worker or starts a new one, never
			// neither.
			lock (ptActions)
			{
				// Store our action for the thread to handle.
				ptActions.Enqueue(new PT_Action(panAction, panSpeed, tiltAction, tiltSpeed));

				// If the thread isn't running then start it.
				if (!ptRunning)
				{
					ptRunning = true;
					// A Thread cannot be started twice, so any thread past the Unstarted state is
					// replaced before starting.
					if (ptThread.ThreadState != ThreadState.Unstarted)
					{
						ptThread = new Thread(PtThreadWorker);
					}
					ptThread.Start();
				}
			}

			return retval;
		}

		// Manage the Pan/Tilt for pulse-type commands.
		private void PtThreadWorker()
		{
			do
			{
				// Drains the queue. Intermediate actions have only their stops applied, so a stop
				// queued between moves is not lost, and only the newest action's movement is sent.
				while (ptActions.Count > 0)
				{
					// Skip to the end if there are multiple actions pending.
					while (ptActions.Count > 1)
					{
						// Remove the current action.
						PT_Action action;
						lock (ptActions) action = ptActions.Dequeue();

						// Stop the pending actions.
						// This check will stop Tilt stops after a Pan action.
						if (action.PanAction == PanAction.Stop && lastPanAction != PanAction.Stop)
						{ DoPan(PanAction.Stop, 0); }
						if (action.TiltAction == TiltAction.Stop && lastTiltAction != TiltAction.Stop)
						{ DoTilt(TiltAction.Stop, 0); }
					}

					// Get the latest action from the stack.
					PT_Action act;
					lock (ptActions) act = ptActions.Dequeue();

					// Make the requested action if we aren't already doing it.
					if (lastPanAction != act.PanAction || Math.Abs(lastPanSpeed - act.PanSpeed) >= PT_STEP)
					{ DoPan(act.PanAction, act.PanSpeed); }
					// DoPan and DoTilt repeat this same check, so this one only saves the call.
					if (lastTiltAction != act.TiltAction || Math.Abs(lastTiltSpeed - act.TiltSpeed) >= PT_STEP)
					{ DoTilt(act.TiltAction, act.TiltSpeed); }
				}

				// Update our position after finishing; an exchange from the caller's thread holds
				// the link until its reply is read, and this read waits for it in SendCommand.
				if (lastTiltAction == TiltAction.Stop && lastPanAction == PanAction.Stop)
				{
					// No position read is made while either axis is still moving.
					GetPosition();
				}
				// An action queued during the position read is taken by this worker, since PanTilt
				// starts no other while it runs.
			} while (!PtWorkerDone());
		}

		private bool PtWorkerDone()
		{
			lock (ptActions)
			{
				// ptRunning is cleared under the lock only when the queue is empty; otherwise the
				// worker loops again and takes the new actions.
				ptRunning = ptActions.Count > 0;
				return !ptRunning;
			}
		}


		// Send Pan command.
		private bool DoPan(PanAction panAction, int panSpeed)
		{
			bool retval = false;

			string speedCmd = string.Empty;
			string actionCmd = string.Empty;

			// Pan speed is scaled by 1.2 with integer maths and written as two hex digits into
			// SET_PAN_SPEED: 50 → 60 → '3C', and 100 → 120 → '78'. Tilt speed is sent unscaled.
			int spd = (panSpeed * 120) / 100;

			// Sends only on a new direction or a speed change of at least 5. The last values are
			// recorded even if the send fails, so repeating the same request does not retry it.
			if (lastPanAction != panAction || Math.Abs(lastPanSpeed - panSpeed) >= PT_STEP)
			{
				switch (panAction)
				{
					case PanAction.Left:
						speedCmd = Commands.SET_PAN_SPEED.Replace("00", spd.ToString("X2"));
						actionCmd = Commands.PAN_LEFT;
						break;
					case PanAction.Right:
						speedCmd = Commands.SET_PAN_SPEED.Replace("00", spd.ToString("X2"));
						actionCmd = Commands.PAN_RIGHT;
						break;
					default:
						speedCmd = string.Empty;
						actionCmd = Commands.PAN_STOP;
						break;
				}
				// The speed is set before the direction command; a stop sends only the stop
				// command.
				if (speedCmd.Length > 0) { Send122TextCommand(speedCmd); }
				retval = Send122TextCommand(actionCmd);

				lastPanAction = panAction;
				lastPanSpeed = panSpeed;
			}
			return retval;
		}


		private bool DoTilt(TiltAction tiltAction, int tiltSpeed)
		{
			bool retval = false;

			string speedCmd = string.Empty;
			string actionCmd = string.Empty;

			// Unscaled, unlike pan: 45 becomes '2D'.
			int spd = tiltSpeed;

			if (lastTiltAction != tiltAction || Math.Abs(lastTiltSpeed - tiltSpeed) >= PT_STEP)
			{
				switch (tiltAction)
				{
					case TiltAction.Up:
						speedCmd = Commands.SET_TILT_SPEED.Replace("00", spd.ToString("X2"));
						actionCmd = Commands.TILT_UP;
						break;
					case TiltAction.Down:
						speedCmd = Commands.SET_TILT_SPEED.Replace("00", spd.ToString("X2"));
						actionCmd = Commands.TILT_DOWN;
						break;
					default:
						speedCmd = string.Empty;
						actionCmd = Commands.TILT_STOP;
						break;
				}
				if (speedCmd.Length > 0) { Send122TextCommand(speedCmd); }
				retval = Send122TextCommand(actionCmd);

				lastTiltSpeed = tiltSpeed;
				lastTiltAction = tiltAction;
			}
			return retval;
		}


		// Go to PT preset
		public override bool GoToPosition(PTStatus position)
		{
			bool retVal = false;
			PTStatus astatus = GetPosition();
			// Estimated move time in seconds, using integer division. From (20,5) to (159,170):
			// 15·139/140 = 14, plus 5·165/165 = 5, plus 4, gives 23. If GetPosition fails, its
			// (0,0) is used as the start.
			int estimatedTime = ((15 * Math.Abs(astatus.X - position.X)) / 140)
				+ ((5 * Math.Abs(astatus.Y - position.Y)) / 165)
				+ 4;


			// The 'xxx' and 'yyy' placeholders get zero-padded three-digit positions; for example,
			// X 75 becomes '075'.
			try
			{
				// The reply is read so that it is not taken for the next command's reply.
				SendCommand(Commands.GO_TO_POSITION.Replace("xxx", position.X.ToString("000")).Replace("yyy", position.Y.ToString("000")));
				GetReply(false);
				retVal = true;
			}
			catch { }
			// Set even when the send fails, so Poll stays quiet for the estimated move time.
			nextPoll = DateTime.Now.AddSeconds(estimatedTime);
			return retVal;
		}


		// ZOOM IN/OUT
		public override bool Zoom(ZoomAction action, int speed)
		{
			// Maps 0–100 to a VISCA speed nibble: 100 → 7, 50 → 3, and anything below 15 → 0,
			// which forces Stop.
			byte spd = (byte)((((speed) * 7) / 100) & 15);
			// Cloned so that writing the speed byte does not alter the shared stop command; Stop
			// sends it unchanged.
			byte[] cmd = ViscaCommand.CAM_ZOOM_STOP.Clone() as byte[];
			if (spd == 0) action = ZoomAction.Stop;

			if (action != lastZoomAction || spd != lastZoomSpeed)
			{
				switch (action)
				{
					case ZoomAction.Tele:
						// Byte 4 is 0x20 | speed for tele and 0x30 | speed for wide; for example,
						// speed 50 tele gives 0x23.
						cmd[4] = (byte)(spd | 0x20);
						break;
					case ZoomAction.Wide:
						cmd[4] = (byte)(spd | 0x30);
						break;
				}
				lastZoomSpeed = spd;
				lastZoomAction = action;
			}
			else
			{
				// An unchanged action and speed send nothing and return false, the same as a
				// failed send.
				return false;
			}
			return SendViscaSetCommand(cmd);
		}

		// DIGITAL ZOOM ON/OFF
		public override bool DigitalZoomOn(bool active)
		{
			byte[] cmd = active ? ViscaCommand.CAM_DZOOM_ON : ViscaCommand.CAM_DZOOM_OFF;
			return SendViscaSetCommand(cmd);
		}

		// FOCUS
		public override bool Focus(FocusAction action, int speed)
		{
			// Half the zoom scale: 100 → 7/2 = 3, 50 → 3/2 = 1, and below 29 → 0. Unlike Zoom, a
			// zero speed does not turn the action into Stop.
			byte spd = (byte)((((speed) * 7) / 100 / 2) & 15);
			byte[] cmd = ViscaCommand.CAM_FOCUS_STOP.Clone() as byte[];

			// Ignore manual focus while AutoFocus is on.
			if (status.AutofocusOn) return false;

			if (action != lastFocusAction || spd != lastFocusSpeed)
			{
				switch (action)
				{
					case FocusAction.Far:
						cmd[4] = (byte)(spd | 0x20);
						break;
					case FocusAction.Near:
						cmd[4] = (byte)(spd | 0x30);
						break;
				}
				// State is saved before the send, so repeating the same request does not retry a
				// failed send.
				lastFocusSpeed = spd;
				lastFocusAction = action;
			}
			else
			{
				return false;
			}
			bool retval = SendViscaSetCommand(cmd);
			// Don't keep a speed saved for STOP.
			if (action == FocusAction.Stop) lastFocusSpeed = 0;

			return retval;
		}

		// AUTOFOCUS ON/OFF
		public override bool AutofocusOn(bool active)
		{
			byte[] cmd = active ? ViscaCommand.CAM_FOCUS_AUTO : ViscaCommand.CAM_FOCUS_MANUAL;

			bool retval = SendViscaSetCommand(cmd);
			// The cached flag changes only on an acknowledged command; GetStatus also refreshes
			// it.
			if (retval) status.AutofocusOn = active;
			return retval;
		}

		// SET LONGLINE DRIVE
		public override bool SetLongLineDrive(int opt)
		{
			byte[] buf;
			bool retval = false;

			// Every '0' in the SET_LONGLINEDRIVE text is replaced by the option number, so opt is
			// used as an index into LongLineDriveOptions.
			string cmd = Commands.SET_LONGLINEDRIVE.Replace("0", opt.ToString());
			try
			{
				SendCommand(cmd);
				buf = GetReply(false);
				if (buf.Length > 0)
				{
					retval = true;
				}
			}
			catch { }
			return retval;
		}

		// WHITE BALANCE CONTROL
		public override bool SetWhiteBalance(int mode)
		{
			byte[] cmd = new byte[0];

			// Modes other than 0–2 leave cmd empty, and that empty message is still passed to
			// SendViscaSetCommand.
			switch (mode)
			{
				case 0:
					cmd = ViscaCommand.CAM_WB_AUTO;
					break;
				case 1:
					cmd = ViscaCommand.CAM_WB_INDOOR;
					break;
				case 2:
					cmd = ViscaCommand.CAM_WB_OUTDOOR;
					break;
			}

			return SendViscaSetCommand(cmd);
		}

		// DISPLAY CONTROL
		public override bool SetDisplay(int mode)
		{
			byte[] buf;
			bool retval = false;

			// Index 1 ('Show Position') enables the OSD; every other index disables it.
			string cmd = (mode == 1) ? Commands.ENABLE_OSD : Commands.DISABLE_OSD;
			try
			{
				SendCommand(cmd);
				buf = GetReply(false);
				if (buf.Length > 0)
				{
					retval = true;
				}
			}
			catch { }
			return retval;
		}

		// PICTURE EFFECT CONTROL
		public override bool SetPictureEffect(int selectedEffect)
		{
			byte[] cmd = ViscaCommand.CAM_PICTURE_EFFECT_OFF;

			// Unknown indices keep the Off command.
			switch (selectedEffect)
			{
				case 0:
					cmd = ViscaCommand.CAM_PICTURE_EFFECT_OFF;
					break;
				case 1:
					cmd = ViscaCommand.CAM_PICTURE_EFFECT_NEG;
					break;
				case 2:
					cmd = ViscaCommand.CAM_PICTURE_EFFECT_BW;
					break;
			}

			return SendViscaSetCommand(cmd);
		}

		// BACK LIGHT COMPENSATION CONTROL
		public override bool BacklightOn(bool active)
		{
			byte[] cmd = active ? ViscaCommand.CAM_BACKLIGHT_ON : ViscaCommand.CAM_BACKLIGHT_OFF;
			return SendViscaSetCommand(cmd);
		}

		// IRIS CONTROL
		public override bool Iris(GenAction action)
		{
			byte[] cmd;

			// Any action other than Increase or Decrease resets the iris. Gain, ShutterSpeed and
			// Brightness below follow the same pattern.
			switch (action)
			{
				case GenAction.Increase:
					cmd = ViscaCommand.CAM_IRIS_UP;
					break;
				case GenAction.Decrease:
					cmd = ViscaCommand.CAM_IRIS_DOWN;
					break;
				default:
					cmd = ViscaCommand.CAM_IRIS_RESET;
					break;
			}
			return SendViscaSetCommand(cmd);
		}

		// GAIN CONTROL
		public override bool Gain(GenAction action)
		{
			byte[] cmd;

			switch (action)
			{
				case GenAction.Increase:
					cmd = ViscaCommand.CAM_GAIN_UP;
					break;
				case GenAction.Decrease:
					cmd = ViscaCommand.CAM_GAIN_DOWN;
					break;
				default:
					cmd = ViscaCommand.CAM_GAIN_RESET;
					break;
			}
			return SendViscaSetCommand(cmd);
		}
		// SHUTTER SPEED CONTROL
		public override bool ShutterSpeed(GenAction action)
		{
			byte[] cmd;

			switch (action)
			{
				case GenAction.Increase:
					cmd = ViscaCommand.CAM_SHUTTER_UP;
					break;
				case GenAction.Decrease:
					cmd = ViscaCommand.CAM_SHUTTER_DOWN;
					break;
				default:
					cmd = ViscaCommand.CAM_SHUTTER_RESET;
					break;
			}
			return SendViscaSetCommand(cmd);
		}
		// BRIGHTNESS/LEVEL CONTROL
		public override bool Brightness(GenAction action)
		{
			byte[] cmd;

			switch (action)
			{
				case GenAction.Increase:
					cmd = ViscaCommand.CAM_BRIGHT_UP;
					break;
				case GenAction.Decrease:
					cmd = ViscaCommand.CAM_BRIGHT_DOWN;
					break;
				default:
					cmd = ViscaCommand.CAM_BRIGHT_RESET;
					break;
			}
			return SendViscaSetCommand(cmd);
		}

		// SET MANUAL EXPOSURE MODE
		public override bool SetManualExposureMode(int mode, out ExposureOptions exp)
		{
			bool retval = false;
			exp = new ExposureOptions();

			// Query manual exposure mode to avoid extra +/- changes to Gain and Shutter.
			int curMode = GetManualExposureMode(out exp);
			byte[] cmd = new byte[0];

			// Modes outside 0–4 leave cmd empty. If the current mode already matches, nothing is
			// sent and exp holds the options read back.
			switch (mode)
			{
				case 0:
					cmd = ViscaCommand.CAM_AE_FULL_AUTO;
					break;
				case 1:
					cmd = ViscaCommand.CAM_AE_MANUAL;
					break;
				case 2:
					cmd = ViscaCommand.CAM_AE_BRIGHT;
					break;
				case 3:
					cmd = ViscaCommand.CAM_AE_IRIS_PRIO;
					break;
				case 4:
					cmd = ViscaCommand.CAM_AE_SHUTTER_PRIO;
					break;
			}
			if (curMode != mode)
			{
				// If the mode we want isn't Full-Auto then first reset to Full-Auto.
				if (curMode != 0 && mode != 0) { SendViscaSetCommand(ViscaCommand.CAM_AE_FULL_AUTO); }

				// A switch between two non-auto modes passes through Full-Auto first. If the final
				// send fails, exp keeps the options of the mode read at the start.
				if (SendViscaSetCommand(cmd))
				{
					exp = GetExposureOptions(mode);
					retval = true;
				}
			}
			else
			{
				retval = true;
			}
			return retval;
		}

		// SET NETWORK ID IS NOT SUPPORTED
		public override bool SetNetworkId(int newId)
		{
			// Always throws, in line with AllowCamIdChange = false in the constructor.
			throw new Exception("This camera does not allow\r\n\t\t\tID change");
		}

		// CAMERA POWER ON/OFF
		public override bool CamPower(bool active)
		{
			byte[] cmd = active ? ViscaCommand.CAM_POWER_ON : ViscaCommand.CAM_POWER_OFF;
			return SendViscaSetCommand(cmd);
		}

		// EXPOSURE COMP ON/OFF
		public override bool ExposureCompOn(bool active)
		{
			bool retval = false;
			byte[] cmd = active ? ViscaCommand.CAM_EXP_COMP_ON : ViscaCommand.CAM_EXP_COMP_OFF;
			// When enabling, a successful On is followed by a reset, and the result becomes that
			// of the reset.
			retval = SendViscaSetCommand(cmd);

			// Reset value when turning on to avoid contention
			// with EC_INCR/DECR commands.
			if (active & retval)
			{
				cmd = ViscaCommand.CAM_EXP_COMP_RESET;
				retval = SendViscaSetCommand(cmd);
			}
			return retval;
		}

		// EXPOSURE COMP CONTROL
		public override bool ExposureComp(GenAction action)
		{
			// Any action other than Increase or Decrease resets the compensation.
			byte[] cmd = ViscaCommand.CAM_EXP_COMP_RESET;

			if (action == GenAction.Increase)
			{
				cmd = ViscaCommand.CAM_EXP_COMP_UP;
			}
			else if (action == GenAction.Decrease)
			{
				cmd = ViscaCommand.CAM_EXP_COMP_DOWN;
			}

			return SendViscaSetCommand(cmd);
		}

		//****************************************************
		// DRIVER MANAGEMENT AND HELP

		// GET HELP INFO
		public override string GetHelpInfo()
		{
			string retval = "Not Connected.";
			byte[] buf = new byte[0];
			try
			{
				SendCommand(Commands.GET_ID);
				buf = GetReply(false);
				if (buf.Length > 0)
				{
					string txt = Encoding.ASCII.GetString(buf);
					// Takes nine characters from the first '1412' and inserts dashes: '141220037'
					// → '14-1220037' → '14-122-0037'. Character 5 is then the model's last digit,
					// '2' giving PAL and any other NTSC. A missing '1412' or a short tail makes
					// Substring throw, which leaves 'Not Connected.'
					txt = txt.Substring(txt.IndexOf("1412"), 9).Insert(2, "-").Insert(6, "-");
					retval = "Serial Nr:\t" + txt;
					retval += "\r\nFormat:\t" + (txt[5] == '2' ? "PAL" : "NTSC");
				}
			}
			catch { }
			return retval;
		}

		// NOT NEEDED IN MELVELIN
		public override bool GetStatus(ref CameraStatus stat)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// This override and the ones after it throw NotSupportedException for every input.
		/// </summary>
		public override bool Sharpness(GenAction action)
		{
			throw new NotSupportedException();
		}

		public override bool Iso(GenAction action)
		{
			throw new NotSupportedException();
		}

		public override bool SetIso(int mode)
		{
			throw new NotSupportedException();
		}

		public override bool MacroFocusOn(bool active)
		{
			throw new NotSupportedException();
		}

		public override bool WiperOn(bool active)
		{
			throw new NotSupportedException();
		}

		public override bool WasherOn(bool active)
		{
			throw new NotSupportedException();
		}

		public override bool LampOn(int index, bool active)
		{
			throw new NotSupportedException();
		}

		public override bool LampBrightness(int index, int percentage, byte wb = 0xFF)
		{
			throw new NotSupportedException();
		}

		public override bool SetVideoMode(int selectedOption)
		{
			throw new NotSupportedException();
		}

		public override bool InfraredOn(bool active)
		{
			throw new NotSupportedException();
		}

		public override bool SetupCamera(Form parentForm)
		{
			throw new NotSupportedException();
		}

		public override bool ShutterPress(ShutterAction action)
		{
			throw new NotSupportedException();
		}

		public override bool MenuOperation(MenuAction action)
		{
			throw new NotSupportedException();
		}

		public override bool JogDialOperation(GenAction action)
		{
			throw new NotSupportedException();
		}

		public override bool SetStillsMode(int mode)
		{
			throw new NotSupportedException();
		}

		public override bool JumpOn(bool active)
		{
			throw new NotSupportedException();
		}

		public override bool LockOn(bool active)
		{
			throw new NotSupportedException();
		}

		public override bool UsbOn(bool active)
		{
			throw new NotSupportedException();
		}

		public override bool FlashOn(bool active)
		{
			throw new NotSupportedException();
		}

		public override bool SetIntervalometer(Intervalometer intl)
		{
			throw new NotSupportedException();
		}

		public override bool IntervalometerStart(bool start)
		{
			throw new NotSupportedException();
		}

		//****************************************************
	}
}

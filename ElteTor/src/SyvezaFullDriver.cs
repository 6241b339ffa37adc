/*
 * Drives a camera, pan-tilt head and lamp unit over a framed request-reply link: each operation
 * builds a SyvezaMessage addressed to NetworkId, sends its bytes with SendSyvezaCommand, reads the
 * answer with GetSyvezaReply and parses it with SyvezaMessage.TryParse. SendSyvezaCommand and
 * GetSyvezaReply must be called in pairs, because the static sending flag taken by the first is
 * released only by the second, and that flag is shared by all instances. Continuous pan, tilt,
 * zoom and focus requests are merged into the propCommand struct, encoded by
 * BuildProportionalCommand and queued for a background thread that drains the queue and then
 * refreshes the position. Poll and GetStatus keep temperature, humidity, position and connection
 * state on the base class current and raise change events only when values differ.
 */
using VelleTra;
using ElteTor.SetupForms;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ElteTor
{
    public class SyvezaFullDriver : DriverBase
	{

		/// <summary>
		/// Holds complete proportional-control frames waiting for SendProportionalCommand; it is
		/// also the lock object that keeps each enqueue and the sender's decision to exit in step.
		/// </summary>
		protected Queue<byte[]> commandQueue = new Queue<byte[]>();
		/// <summary>
		/// Holds the latest continuous motion request. PanTilt, Zoom, Focus and AutofocusOn each
		/// change only their own fields, so BuildProportionalCommand encodes all four axes together
		/// and a change on one axis keeps the others running.
		/// </summary>
		protected struct ProportionalCommand
		{
			int focusspeed;
			int zoomspeed;
			public PanAction PanAction { get; set; }
			public int PanSpeed { get; set; }
			public TiltAction TiltAction { get; set; }
			public int TiltSpeed { get; set; }
			public ZoomAction ZoomAction { get; set; }
			public int ZoomSpeed
			{
				get
				{
					return zoomspeed;
				}
				set
				{
					// Values outside 0 to 15 throw, which keeps the speed within the four-bit half
					// of byte 3 of the proportional frame; 16 would otherwise spill into the
					// neighbouring half.
					if ((value >= 0) && ((value <= 15)))
					{
						zoomspeed = value;
					}
					else
					{
						throw new ArgumentOutOfRangeException("Invalid value. Value must be between 0 and " + 15);
					}
				}
			}
			public FocusAction FocusAction { get; set; }
			public int FocusSpeed
			{
				get
				{
					return focusspeed;
				}
				set
				{
					// Same 0 to 15 range as ZoomSpeed, since focus speed fills the low four bits
					// of the same byte.
					if ((value >= 0) && ((value <= 15)))
					{
						focusspeed = value;
					}
					else
					{
						throw new ArgumentOutOfRangeException("Invalid value. Value must be between 0 and " + 15);
					}
				}
			}
		}


		/// <summary>
		/// Members number upward from 1, so VM_720p_50 is 2 and VM_1080p_50 is 17; SetVideoMode in
		/// this class takes a plain int and sends it as one byte.
		/// </summary>
		protected enum VideoMode
		{
			VM_1080i_50 = 01,
			VM_720p_50,
			VM_1080i_59,
			VM_720p_59,
			VM_PAL_Sq,
			VM_PAL_Cr,
			VM_NTSC_Sq,
			VM_NTSC_Cr,
			VM_YC_PAL_Sq,
			VM_YC_PAL_Cr,
			VM_YC_NTSC_Sq,
			VM_YC_NTSC_Cr,
			VM_720p_25,
			VM_1080p_30,
			VM_1080p_59,
			VM_1080p_25,
			VM_1080p_50,
		}

		protected const int HOST_ADDRESS = 1;
		protected SyvezaFullDriver.ProportionalCommand propCommand;
		/// <summary>
		/// Set by the sender thread on entry and cleared under the queue lock when that thread
		/// finds the queue empty.
		/// </summary>
		protected bool ptsending = false;
		/// <summary>
		/// At most this many frames are left in commandQueue after the sender takes one; older
		/// frames beyond it are skipped, see SendProportionalCommand.
		/// </summary>
		protected int MAX_SEND_BUFFER = 3;
		/// <summary>
		/// Pan or tilt speeds below 20 are treated as stop in PanTilt.
		/// </summary>
		protected int DEADBAND_PAN = 20;
		protected int DEADBAND_TILT = 20;
		/// <summary>
		/// Smallest change in pan or tilt speed, with the direction unchanged, that makes PanTilt
		/// send a new frame.
		/// </summary>
		protected int PT_SPEED_INCREMENT = 10;
		/// <summary>
		/// The most recent sender thread started by BuildProportionalCommand; its IsAlive state
		/// together with ptsending decides whether another thread is needed.
		/// </summary>
		protected Thread propCommandThread;
		protected int MAX_ZOOM_SPEED = 15;
		protected int MAX_FOCUS_SPEED = 15;
		/// <summary>
		/// Last pan and tilt direction and speed actually sent by PanTilt, compared with each new
		/// request to suppress repeats.
		/// </summary>
		protected PanAction lastPA = PanAction.Stop;
		protected int lastPS = 0;
		protected TiltAction lastTA = TiltAction.Stop;
		protected int lastTS = 0;

		private bool lockOn = false;

		/// <summary>
		/// Local record of which on-device menu is open, changed by MenuOperation only after an
		/// ACK; the device is not asked for it.
		/// </summary>
		private bool menuOpen = false;
		private bool functionOpen = false;


		/// <summary>
		/// Holds the value the device reported in SetIso, which Iso treats as a 1-based position in
		/// Features.IsoOptions.
		/// </summary>
		private int isoIndex;
		private int modeIndex;
		private Int16 expCompIndex;
		private Intervalometer intervalometer;
		protected const byte START = 0x3c;
		/// <summary>
		/// Static, so one instance's pending reply delays every other instance's send for up to one
		/// second.
		/// </summary>
		protected static volatile bool sending = false;
		private static readonly object sendLock = new object();

		/// <summary>
		/// Last mode accepted by SetStillsMode; MenuOperation treats mode 1 like an open menu, so
		/// Set, Delete and the arrows are sent in that mode.
		/// </summary>
		protected int stillsMode = 0;

        protected int IsoIndex { get => isoIndex; set => isoIndex = value; }
        protected int ModeIndex { get => modeIndex; set => modeIndex = value; }
        protected Int16 ExpCompIndex { get => expCompIndex; set => expCompIndex = value; }
        protected Intervalometer Intervalometer { get => intervalometer; set => intervalometer = value; }
        /// <summary>
        /// NetId and netId are byte views over the base NetworkId; the getter casts, so in the
        /// default unchecked context a NetworkId of 256 reads back as 0.
        /// </summary>
        protected byte NetId { get => netId; set => netId = value; }

        private byte netId { get => (byte)NetworkId; set { NetworkId = value; } }

        /// <summary>
        /// Starts every instance on the broadcast address 255 and declares the pan and tilt limits
        /// and the capability flags and option lists of the driver; Iso uses the length of
        /// Features.IsoOptions as its upper bound.
        /// </summary>
        public SyvezaFullDriver() : base()
        {

			BROADCAST_ID = 255;
			NetworkId = 255;	// default ID, user configurable
            Name = "SYVEZA Protocol Base";
            DeviceType = DeviceTypes.Camera | DeviceTypes.PTUnit | DeviceTypes.Lamp;
            MaxPan = 159;
            MinPan = 20;
            MaxTilt = 170;
            MinTilt = 5;
            Features.PanAndTiltSupported = true;
            Features.Directions = PTDirections.PanTiltCombine;
            Features.GoToSupported = true;
            Features.PresetSupported = true;
            Features.ZoomSupported = true;
            Features.DigitalZoomSupported = true;
            Features.FocusSupported = true;
            Features.MacroFocusSupported = true;
            Features.AutofocusSupported = true;
            Features.PowerSupported = true;
			Features.LongLineDriveSupported = true;
			Features.VideoModeSupported = true;
			Features.VideoModes = new string[] { "PAL", "NTSC", "A", "B", "C", "D" };
			Features.IRModeSupported = true;
			Features.WhiteBalanceSupported = true;
			Features.WhiteBalanceModes = new string[] { "Auto", "ATW", "Indoor", "Outdoor", "One Push" };
			Features.DisplaySupported = true;
			Features.DisplayModes = new string[] { "Off", "Date", "Time", "Position" };
			Features.PictureEffectSupported = true;
			Features.PictureEffects = new string[] { "Normal", "B & W" };
			Features.SharpnessSupported = true;
			Features.ManualExposureSupported = true;
            Features.ManualExposureModes = new string[] { "Auto", "Manual", "Brightness", "Iris Priority", "Shutter Priority" };
            Features.SetIrisSupported=true;
            Features.SetGainSupported=true;
            Features.SetShutterSupported=true;
            Features.SetBrightSupported = true;
			Features.IsoSupported = true;
			Features.IsoOptions = new string[] { "Auto", "80", "100", "200", "400", "800", "1600", "3200" };
			Features.ExposureCompensationSupported = true;
			Features.BacklightSupported = true;
			Features.StillsModeSupported = true;
			Features.StillsModes = new string[] { "Camera", "Playback", "Programme" };
			Features.CameraMenuSupported = true;
			Features.FunctionSupported = true;
			Features.DeleteSupported = true;
			Features.JogDialSupported = false;
			Features.JumpSupported = true;
			Features.UsbSupported = true;
			Features.FlashSupported = true;
			Features.FlashModes = new string[] { "On", "Off", "Check", "Connect", "Disconnect" };
			Features.IntervalometerSupported = true;
			Features.WiperSupported = true;
			Features.WasherSupported = true;
            Features.ThreeDSupported = true;
			Features.NetworkingSupported = true;
            Features.PropertiesWindowSupported = false;
		}


        /// <summary>
        /// Runs only when SP is set. Any exception from GetStatus marks the link down once, so
        /// OnConnectionChanged fires on the transition and not on every failed poll.
        /// </summary>
        public override void Poll()
        {
            if (SP != null)
            {
                try
                {
                    CameraStatus stat = GetStatus();
                    if (Connected)
                    {
                        // OnTempHumChanged fires only on a change; after a disconnect the -255
                        // readings ensure the first connected reading differs, since decoded
                        // temperature is at least -5 and humidity at least 0.
                        if ((this.Temperature != stat.Temp) || (this.Humidity != stat.Humidity))
                        {
                            this.Temperature = stat.Temp;
                            this.Humidity = stat.Humidity;
                            ElteTor.EventArgs.TempHumChangedEventArgs e = new ElteTor.EventArgs.TempHumChangedEventArgs(this.Temperature, this.Humidity);
                            OnTempHumChanged(e);
                        }

                    }
                    else
                    {
                        this.Temperature = -255;
                        this.Humidity = -255;
                    }

                }
                catch
                {
                    if (this.Connected)
                    {
                        this.Connected = false;
                        this.Temperature = -255;
                        this.Humidity = -255;
                        OnConnectionChanged();
                    }
                }
            }
        }




        /// <summary>
        /// Appends the five-byte trailer 0x3a, checksum, 0x3a, delimiter, 0x3e and returns a new
        /// array. The checksum is the XOR of every byte except START, so 0x3c, 0x01, 0x02, 0x04
        /// gives 0x07. The caller's array is changed in place when byte 5 is rewritten.
        /// </summary>
        protected static byte[] AddChecksum(byte[] command)
		{
			List<byte> outBytes;
			byte checkSum = 0x00;
			byte delimiter = 0x47;
			// Byte 5 holds the data length, the count of bytes past the first seven, so a 10-byte
			// command gets 3; commands of seven bytes or fewer keep byte 5 as given.
			if (command.Length > 7)	// need to recalculate data length
			{
				command[5] = (byte)(command.Length - 7);
			}
			outBytes = new List<byte>(command);
			foreach (byte b in command)
			{
				// START bytes are skipped anywhere in the frame, not only in the first position,
				// so they never change the checksum.
				if (b != START)
					checkSum ^= b;
			}

			// ensure checksum does not confuse start or stop chars
			if (checkSum == START)
			{
				// A checksum equal to a framing byte is sent as 0xFF and the delimiter records
				// which one it replaced, 0x30 for START and 0x31 for 0x3e; otherwise the delimiter
				// stays 0x47.
				checkSum = 0xFF;
				delimiter = 0x30;
			}
			else if (checkSum == 0x3e)
			{
				checkSum = 0xFF;
				delimiter = 0x31;
			}
			outBytes.AddRange(new byte[] { 0x3a, checkSum, 0x3a, delimiter, 0x3e });

			return outBytes.ToArray();
		}
		/// <summary>
		/// Serialises access to the port through the static 'sending' flag, which is shared by
		/// every instance of this driver. The flag is cleared by GetSyvezaReply, so each send must be
		/// followed by a reply read. If the flag is never cleared, the wait gives up after one
		/// second and takes the link anyway.
		/// </summary>
		public bool SendSyvezaCommand(byte[] command)
		{
			// Returns false without taking the flag when SP is null; the caller's following
			// GetSyvezaReply then returns an empty reply.
			if (SP == null)
				return false;
            // The deadline is fixed before the lock is entered, so time spent waiting for the lock
            // also counts against the one-second limit.
            DateTime tEnd = DateTime.Now.AddSeconds(1);
			// The wait and the take of the flag are one step under the lock, so two threads never
			// both find the link free.
			lock (sendLock)
			{
				while (sending)
				{
					Thread.Sleep(1);
					if(DateTime.Now>tEnd)
					{
						// Clearing the flag ends the loop on its next test, and the send goes
						// ahead even if another reply read is still pending.
						sending = false; ;
					}
				}
				sending = true;
			}
            try
            {
				// Discards whatever is buffered, so a late reply to an earlier command is not read
				// as the answer to this one; a failure here is ignored and the send still happens.
				SP.ReadExisting();	// flush
            }
            catch
            {

            }

			// The result of SendHexCommand is passed through; the flag stays set even when it
			// reports failure, until the matching GetSyvezaReply clears it.
			return SendHexCommand(command);
		}
		/// <summary>
		/// Skips bytes until the first START, then accumulates until SyvezaMessage accepts the buffer
		/// as a whole packet. The timeout is SP.ReadTimeout milliseconds measured from entry, not
		/// per byte. On timeout, or if the port is null, an empty array is returned, which every
		/// caller treats as no reply. Both the timeout path and the success path release the
		/// 'sending' flag.
		/// </summary>
		public virtual byte[] GetSyvezaReply()
		{
			List<byte> bytes = new List<byte>();
			bool startFound = false;
            DateTime tEnd;
            byte nextByte = 0;

            try
            {
				// A null SP raises NullReferenceException here, which the outer catch turns into
				// an empty reply.
				if (!SP.IsOpen)
					SP.Open();

                // With a ReadTimeout of 500 the whole read ends 500 ms after this point, however
                // many bytes arrive in between.
                tEnd = DateTime.Now.AddMilliseconds(SP.ReadTimeout);

                while (true)
                {
					if (SP.BytesToRead > 0)
					{
						try
						{
							nextByte = (byte)SP.ReadByte();
							// Bytes before the first START are dropped; after it every byte,
							// including later START values, is kept.
							if ((nextByte == START) && !startFound)
							{
								startFound = true;
							}
							if (startFound)
							{
								bytes.Add(nextByte);
								// The buffer is checked after every byte, so reading stops at the
								// first length that forms a valid packet and later bytes stay in
								// SP until the next flush in SendSyvezaCommand.
								if (SyvezaMessage.IsValidSyvezaPacket(bytes.ToArray()))
								{
									break;
								}
							}
						}
						catch (Exception) { }
					}
					else
					{
						// Sleeping 1 ms when nothing is buffered keeps the loop from spinning; the
						// deadline is still checked on every pass.
						Thread.Sleep(1);
					}
					if (tEnd < DateTime.Now)
					{
						sending = false;
						return new byte[0];
					}
				}
            }
			catch(NullReferenceException)
            {
				return new byte[0];
            }

			// LastCommand is updated only for a complete packet, not on a timeout.
			LastCommand = DateTime.Now;
            sending = false;
			return bytes.ToArray();
		}
		/// <summary>
		/// Wraps the ref overload with a fresh CameraStatus; the null branch there is not taken on
		/// this path, so LampBrightness is not sized from Features.LampsInstalled.
		/// </summary>
		public override CameraStatus GetStatus()
		{

			CameraStatus stat = new CameraStatus();
			GetStatus(ref stat);

			return stat;
		}
		/// <summary>
		/// Always returns true; the outcome is carried in stat.Connected and, when it changes, in
		/// this.Connected and OnConnectionChanged.
		/// </summary>
		public override bool GetStatus(ref CameraStatus stat)
		{
			if(stat == null)
            {
				stat = new CameraStatus();
				stat.LampBrightness = new int[Features.LampsInstalled.Length];
            }
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Status, new byte[0]);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = new byte[0];
			// Up to three request-reply rounds; an empty reply, which is a timeout, leads to
			// another try, and the first non-empty reply ends the loop.
			for (int i = 0; i < 3; i++)	// 3 retries
			{
				this.SendSyvezaCommand(SyvezaOut.GetMessage());
				replyBytes = GetSyvezaReply();
				if (replyBytes.Length != 0)
				{
					break;
				}
			}

			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				// Any reply that parses counts as connected, even a NAK; only an ACK fills the
				// fields below.
				stat.Connected = true;
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					stat.ID = SyvezaIn.AddressFrom;
					// Bit 0 of Data[2] is camera power; in Data[3], bit 0x10 is flash charged and
					// bit 0x20 is the error flag.
					byte b = SyvezaIn.Data[2];
					stat.CameraPowerOn = ((b & 01) == 01);
					stat.FlashCharged = ((SyvezaIn.Data[3] & 0x10) == 0x10);
					stat.Errorflag = ((SyvezaIn.Data[3] & 0x20) == 0x20);
					// Data[4] packs temperature in its low four bits and humidity in its high
					// four, each 0 to 15 scaled linearly: temperature 15 gives 15*80/15-5 = 75 and
					// 0 gives -5, humidity 6 gives 6*100/15 = 40.
					int tempL = SyvezaIn.Data[4] & 0xF;
					int tempR = SyvezaIn.Data[4] >> 4;
					stat.Temp = (int)((tempL) * 80.0F / 15.0F) - 5;
					stat.Humidity = (int)((tempR) * 100.0F / 15.0F);
					Int16 panpos = 0;
					Int16 tiltpos = 0;
					// Pan is three ASCII digits in Data[5..7] and tilt in Data[8..10], so
					// '0','4','5' gives 45; a parse failure leaves any value not yet parsed at 0.
					if ((this.DeviceType & DeviceTypes.PTUnit) == DeviceTypes.PTUnit)
					{
						try
						{
							panpos = Int16.Parse("" + (char)SyvezaIn.Data[5] + (char)SyvezaIn.Data[6] + (char)SyvezaIn.Data[7]);
							tiltpos = Int16.Parse("" + (char)SyvezaIn.Data[8] + (char)SyvezaIn.Data[9] + (char)SyvezaIn.Data[10]);
						}
						catch
						{

						}
					}
					// Speeds and the end-stop flag are copied from CamStatus, not read from this
					// reply; only X and Y are compared, and a change there updates
					// CamStatus.Position and raises OnPositionChanged.
					stat.Position = new PTStatus(panpos, tiltpos, this.CamStatus.Position.PanSpeed, this.CamStatus.Position.TiltSpeed, this.CamStatus.Position.EndStopOn);
					if ((this.CamStatus.Position.X != panpos) || this.CamStatus.Position.Y != tiltpos)
					{
						this.CamStatus.Position = stat.Position;
						OnPositionChanged(new ElteTor.EventArgs.PositionChangedEventArgs(stat.Position));
					}
				}
			}
            else
            {
				stat.Connected = false;
            }
			if(stat.Connected != this.Connected)
            {
				this.Connected = stat.Connected;
				OnConnectionChanged();
            }
			return true;
		}

		/// <summary>
		/// Makes three separate request-reply rounds on one message object, changing only Command
		/// between them; a failed round leaves its field at the value set before and the next round
		/// still runs.
		/// </summary>
		public override DeviceInfo GetDeviceInfo()
		{
			DeviceInfo Info = new DeviceInfo();

			SyvezaMessage msgOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Software_Version, new byte[0]);
			Info.DeviceId = NetworkId;
			Info.SerialNumber = string.Empty;
			Info.ProtocolVersion = "0";
			Info.SWVersion = "0";


			this.SendSyvezaCommand(msgOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				Info.DeviceId = SyvezaIn.AddressFrom;
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					// Six ASCII characters from Data[2..7] form a dotted version, so
					// '0','1','0','2','1','5' becomes 01.02.15.
					Info.SWVersion = "" + (char)SyvezaIn.Data[2]
						+ (char)SyvezaIn.Data[3] + '.'
						+ (char)SyvezaIn.Data[4]
						+ (char)SyvezaIn.Data[5] + '.'
						+ (char)SyvezaIn.Data[6]
						+ (char)SyvezaIn.Data[7];
				}
			}
			msgOut.Command = SyvezaCommand.Get_Protocol_Version;
			this.SendSyvezaCommand(msgOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				Info.DeviceId = SyvezaIn.AddressFrom;
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					Info.ProtocolVersion = "" + (char)SyvezaIn.Data[2] + (char)SyvezaIn.Data[3];
				}
			}
			msgOut.Command = SyvezaCommand.Get_Camera_Model;
			this.SendSyvezaCommand(msgOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				Info.DeviceId = SyvezaIn.AddressFrom;
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					// The model text is the ASCII of Data from index 5 to the end.
					Info.DeviceModel = Encoding.ASCII.GetString(SyvezaIn.Data, 5, SyvezaIn.Data.Length - 5);
				}
			}
			return Info;
		}

		/// <summary>
		/// Queries with data byte 0x32 and reads ASCII '1' (0x31) in Data[2] as enabled; no reply
		/// or a NAK returns false, the same as disabled.
		/// </summary>
		public bool GetTerminationStatus()
		{
			bool ret = false;
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Set_Termination, new byte[] { 0x32 });
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					ret = (SyvezaIn.Data[2] == 0x31) ? true : false;
				}
			}
			return ret;
		}

		public bool SetTerminationStatus(bool enable)
		{
			bool ret = false;
			// Enable sends ASCII '1' and disable ASCII '0'; true only on ACK.
			byte state = (byte)(enable ? 0x31 : 0x30);

			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Set_Termination, new byte[] { state });
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// Filters requests before queuing: a speed under the deadband forces stop, a stop forces
		/// speed 0, and a frame is sent only when a direction changes or a speed moves by at least
		/// PT_SPEED_INCREMENT. A speed of 15 becomes a stop with speed 0. Returns false when
		/// nothing was sent.
		/// </summary>
		public override bool PanTilt(PanAction panAction, int panSpeed, TiltAction tiltAction, int tiltSpeed)
		{
			if (panSpeed < DEADBAND_PAN)
			{
				panAction = PanAction.Stop;
			}
			if(panAction ==PanAction.Stop)
            {
				panSpeed = 0;
            }
			if (tiltSpeed < DEADBAND_TILT)
			{
				tiltAction = TiltAction.Stop;
			}
			if (tiltAction == TiltAction.Stop)
			{
				tiltSpeed = 0;
			}
			// The speed clauses matter only with both directions unchanged, because any direction
			// change already passes the first clause.
			if ((panAction != lastPA || tiltAction != lastTA) ||
				(panAction == lastPA && Math.Abs(lastPS - panSpeed) >= PT_SPEED_INCREMENT) ||
				(tiltAction == lastTA && Math.Abs(lastTS - tiltSpeed) >= PT_SPEED_INCREMENT))
			{
				// The last values change only when a frame is sent, so small steps add up against
				// the last sent speed: from 40, a request of 45 is dropped and a later 50,
				// compared with 40, is sent.
				lastTA = tiltAction;
				lastPA = panAction;
				lastTS = tiltSpeed;
				lastPS = panSpeed;

                this.propCommand.PanAction = panAction;
                this.propCommand.PanSpeed = panSpeed;
                this.propCommand.TiltAction = tiltAction;
                this.propCommand.TiltSpeed = tiltSpeed;
                return BuildProportionalCommand();
			}
			return false;
		}

		/// <summary>
		/// Sends pan then tilt as three ASCII digits each in a six-byte payload, so X 5 and Y 120
		/// become '0','0','5','1','2','0'; true only on ACK.
		/// </summary>
		public override bool GoToPosition(PTStatus position)
		{
			bool ret = false;
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Go_To_Location, new byte[6]);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			int ptr = 0;
			string panstring = position.X.ToString("000");
			string tiltstring = position.Y.ToString("000");
			// Values that format wider than three characters, such as 1000 or a negative value
			// like -5 giving "-005", throw before anything is sent.
			if (panstring.Length > 3 || tiltstring.Length > 3)
            {
				throw new Exception("Position Pan:" + panstring + " Tilt:" + tiltstring + " is not valid");
            }
			// Each char is narrowed to a byte, which for the digits this format produces is its
			// ASCII code.
			foreach (byte b in panstring)
			{
                SyvezaOut.Data[ptr++] = b;
			}

			foreach (byte b in tiltstring)
			{
                SyvezaOut.Data[ptr++] = b;
			}
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					ret = true;
				}
			}

			return ret;
		}

        /// <summary>
        /// Same three-digit ASCII encoding as GoToPosition, for the pan axis alone.
        /// </summary>
        public bool GoToPanPosition(int panPos)
        {
			bool ret = false;
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Go_To_Pan_Position, new byte[3]);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			int ptr = 0;
			string panstring = panPos.ToString("000");
			foreach (byte b in panstring)
			{
                SyvezaOut.Data[ptr++] = b;
			}

			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					ret = true;
				}
			}

			return ret;
		}

		/// <summary>
		/// Same three-digit ASCII encoding as GoToPosition, for the tilt axis alone.
		/// </summary>
		public bool GoToTiltPosition(int tiltPos)
		{
			bool ret = false;
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Go_To_Tilt_Position, new byte[3]);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			int ptr = 0;
			string tiltstring = tiltPos.ToString("000");
			foreach (byte b in tiltstring)
			{
                SyvezaOut.Data[ptr++] = b;
			}

			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					ret = true;
				}
			}

			return ret;
		}

		/// <summary>
		/// Reads pan and tilt speed from Data[2] and Data[3], three-digit ASCII pan and tilt from
		/// Data[4..9], and an end stop when Data[10] or Data[11] is ASCII '1'. Every exception is
		/// swallowed, so a failure returns a default PTStatus and leaves CamStatus unchanged.
		/// Unlike GetStatus, a difference in any of the five fields raises OnPositionChanged.
		/// </summary>
		public override PTStatus GetPosition()
		{
			PTStatus position = new PTStatus();
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Pan_And_Tilt_Status, new byte[0]);
			try
			{
				this.SendSyvezaCommand(SyvezaOut.GetMessage());
				SyvezaMessage SyvezaIn;
				byte[] replyBytes = this.GetSyvezaReply();
				if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
				{
					if (SyvezaIn.Command == SyvezaCommand.ACK)
					{
						try
						{
							byte panSpeed = SyvezaIn.Data[2];
							byte tiltSpeed = SyvezaIn.Data[3];
							Int16 panpos = Int16.Parse("" + (char)SyvezaIn.Data[4] + (char)SyvezaIn.Data[5] + (char)SyvezaIn.Data[6]);
							Int16 tiltpos = Int16.Parse("" + (char)SyvezaIn.Data[7] + (char)SyvezaIn.Data[8] + (char)SyvezaIn.Data[9]);
							bool endstop = (SyvezaIn.Data[10] == 0x31 || SyvezaIn.Data[11] == 0x31);
							position = new PTStatus(panpos, tiltpos, panSpeed, tiltSpeed, endstop);
							if ((this.CamStatus.Position.X != panpos) ||
								(this.CamStatus.Position.Y != tiltpos) ||
								(this.CamStatus.Position.PanSpeed != panSpeed) ||
								(this.CamStatus.Position.TiltSpeed != tiltSpeed) ||
								(this.CamStatus.Position.EndStopOn != endstop))
							{
								this.CamStatus.Position = position;
								OnPositionChanged(new ElteTor.EventArgs.PositionChangedEventArgs(position));
							}
						}
						catch (Exception) { }
					}
				}
			}
			catch (Exception) { }
			return position;
		}

		/// <summary>
		/// Encodes propCommand into a four-byte payload: Data[0] is a direction bit map, Data[1]
		/// and Data[2] are pan and tilt speed, and Data[3] holds zoom speed in the high four bits
		/// and focus speed in the low four. Always returns true, because the frame is only queued
		/// here and the send result is not reported back.
		/// </summary>
		protected bool BuildProportionalCommand()
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Proportional_control, new byte[4]);
			SyvezaOut.Data[0] = 0;
			if (this.propCommand.ZoomAction == ZoomAction.Tele)
			{
				// Zoom tele is 0x40 and wide 0x80; focus far is 0x20, near 0x10, and auto 0x30,
				// which sets both focus bits.
				SyvezaOut.Data[0] |= 0x40;
			}
			else if (this.propCommand.ZoomAction == ZoomAction.Wide)
			{
				SyvezaOut.Data[0] |= 0x80;
			}
			if (this.propCommand.FocusAction == FocusAction.Far)
			{
				SyvezaOut.Data[0] |= 0x20;
			}
			else if (this.propCommand.FocusAction == FocusAction.Near)
			{
				SyvezaOut.Data[0] |= 0x10;
			}
			else if (this.propCommand.FocusAction == FocusAction.Auto)
			{
				SyvezaOut.Data[0] |= 0x30;
			}
			// Direction bits are set only for a positive speed, so a stopped axis adds no bits:
			// tilt up 0x08, down 0x04, pan left 0x02, right 0x01. Pan right with tilt up and zoom
			// tele gives 0x49.
			if (this.propCommand.TiltSpeed > 0)
			{
				if (this.propCommand.TiltAction == TiltAction.Up)
				{
					SyvezaOut.Data[0] |= 0x08;
				}
				else if (this.propCommand.TiltAction == TiltAction.Down)
				{
					SyvezaOut.Data[0] |= 0x04;
				}

			}
			if (this.propCommand.PanSpeed > 0)
			{
				if (this.propCommand.PanAction == PanAction.Left)
				{
					SyvezaOut.Data[0] |= 0x02;
				}
				else if (this.propCommand.PanAction == PanAction.Right)
				{
					SyvezaOut.Data[0] |= 0x01;
				}

			}

			// Speeds of 60 and 62 are raised by one, to 61 and 63, and written back into
			// propCommand; a speed of 100 is sent as 99 without being stored.
			propCommand.PanSpeed = ((propCommand.PanSpeed == 60) || (propCommand.PanSpeed == 62)) ? propCommand.PanSpeed + 1 : propCommand.PanSpeed;
			propCommand.TiltSpeed = ((propCommand.TiltSpeed == 60) || (propCommand.TiltSpeed == 62)) ? propCommand.TiltSpeed + 1 : propCommand.TiltSpeed;
			SyvezaOut.Data[1] = (byte)(propCommand.PanSpeed == 100 ? 99 : propCommand.PanSpeed);
			SyvezaOut.Data[2] = (byte)(propCommand.TiltSpeed == 100 ? 99 : propCommand.TiltSpeed);
			// Zoom 10 and focus 5 give (10 << 4) | 5 = 0xA5; the struct setters keep both within 0
			// to 15 so neither spills into the other.
			SyvezaOut.Data[3] = (byte)((this.propCommand.ZoomSpeed) << 4);
			SyvezaOut.Data[3] |= (byte)(this.propCommand.FocusSpeed);

			// Frames are queued and sent by a background thread. A new thread is started only when
			// none is running or the running one has finished its loop, so one sender drains the
			// queue at a time. The sender takes the queue under the same lock, so a frame queued
			// as it ends is never left behind.
			lock (this.commandQueue)
			{
				this.commandQueue.Enqueue(SyvezaOut.GetMessage());

				// No new thread is started while a live sender still has ptsending set; otherwise
				// one is started, including when the previous thread has cleared the flag but not
				// yet exited.
				if (this.propCommandThread !=null && this.propCommandThread.IsAlive && ptsending == true)
				{

				}
				else
				{
					this.propCommandThread = new Thread(new ThreadStart(SendProportionalCommand));
					this.propCommandThread.Start();
					Thread.Sleep(1);
				}
			}
			return true;
		}

		/// <summary>
		/// Background loop: under the queue lock it picks a frame, sends it up to three times until
		/// an ACK, and repeats until the queue is empty, then clears ptsending inside the lock. It
		/// finishes with one position read so CamStatus reflects where the motion stopped.
		/// </summary>
		private void SendProportionalCommand()
		{
			byte[] syvezaMsg = null;
			this.ptsending = true;
			while (true)
			{
				lock (this.commandQueue)
				{
					if (this.commandQueue.Count == 0)
					{
						this.ptsending = false;
						break;
					}
					// Dequeues until at most MAX_SEND_BUFFER frames remain, discarding older ones;
					// with six queued it drops two and sends the third, leaving three.
					do
					{
						syvezaMsg = commandQueue.Dequeue();
					} while (commandQueue.Count > MAX_SEND_BUFFER);
				}
				try
				{
					// Each attempt is a full send-and-read pair, which keeps the shared sending
					// flag balanced; an exception ends the attempts for this frame but not the
					// loop.
					for (int i = 0; i < 3; i++)
					{
						this.SendSyvezaCommand(syvezaMsg);
						byte[] replyBytes = this.GetSyvezaReply();
						SyvezaMessage SyvezaIn;
						if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
						{
							if (SyvezaIn.Command == SyvezaCommand.ACK)
							{
								replyBytes = null;
								break;
							}
						}
						replyBytes = null;
					}
				}
				catch (Exception) { }
				Thread.Sleep(1);
			}
			try
			{
				// Runs after the loop, so this read does not compete with queued motion frames;
				// any failure is ignored.
				this.GetPosition();
			}
			catch (Exception) { }
		}



		/// <summary>
		/// Power on and off are separate commands with no data; true only on ACK.
		/// </summary>
		public override bool CamPower(bool active)
		{
			bool ret = false;
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1);
			SyvezaOut.Command = active ? SyvezaCommand.Video_Module_On : SyvezaCommand.Video_Module_Off;
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn) && SyvezaIn.Command == SyvezaCommand.ACK)
			{
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// Wraps a raw byte sequence in a Sony_VISCA message. The result comes from the raw reply
		/// bytes, not the parsed Data: true only when the reply parses as a NAK and replyBytes[13]
		/// is 0x02.
		/// </summary>
		protected bool CamPowerToggleVisca()
		{
			bool ret = false;
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, new byte[0]);
			SyvezaOut.Data = new byte[] { 0x81, 0x09, 0x04, 0x00, 0xFF };	// toggle power - can't use 0x18 stand-by on the cameras
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.NAK)
				{
					ret = (replyBytes[13] == 0x02);//2 if switching on, 3 if switching off
				}
			}
			return ret;
		}

		/// <summary>
		/// Scales a 0 to 100 speed to 0 to MAX_ZOOM_SPEED with truncation: 50 gives 7, any speed
		/// under 7 gives 0 and forces Stop, and 107 or more scales past 15 and makes the ZoomSpeed
		/// setter throw. Since scaledSpeed is an int, any direction or speed change resends the
		/// whole proportional frame.
		/// </summary>
		public override bool Zoom(ZoomAction action, int speed)
		{
			int scaledSpeed = (int)((((float)speed) / 100) * MAX_ZOOM_SPEED);
			if (scaledSpeed == 0)
			{
				action = ZoomAction.Stop;
			}
			// send new command only if action or speed has changed
			if (action != this.propCommand.ZoomAction || Math.Abs(this.propCommand.ZoomSpeed - scaledSpeed) >= 1)
			{
				this.propCommand.ZoomAction = action;
				this.propCommand.ZoomSpeed = scaledSpeed;
				return this.BuildProportionalCommand();
			}

			return false;
		}

		/// <summary>
		/// Uses discrete commands instead of the proportional frame. Stop sends only Zoom_Stop;
		/// otherwise, if the scaled speed differs from the stored one, it sends Set_Zoom_Speed and
		/// then Zoom_Tele or Zoom_Wide. An unchanged speed returns false without sending, even when
		/// the direction differs. Returns true if either reply is an ACK.
		/// </summary>
		public bool ZoomSingle(ZoomAction action, int speed)
		{
			// 100 gives 15 and 50 gives 7; a result over 15 makes the ZoomSpeed setter throw
			// before anything is sent, and the stored speed is also carried by the next
			// proportional frame.
			byte percent = (byte)(((float)speed / 100) * MAX_FOCUS_SPEED);
			bool ret = false;
			SyvezaMessage speedMsg = new SyvezaMessage(this.NetworkId, 1, SyvezaCommand.Set_Zoom_Speed, new byte[] { percent });

			SyvezaMessage SyvezaOut = new SyvezaMessage(this.NetworkId, 1);

			if (action == ZoomAction.Stop)
			{
				this.propCommand.ZoomSpeed = 0;
				SyvezaOut.Command = SyvezaCommand.Zoom_Stop;
			}
			else if (percent != this.propCommand.ZoomSpeed)
			{
				this.propCommand.ZoomSpeed = percent;
				SyvezaOut.Command = ((action == ZoomAction.Tele)) ? SyvezaCommand.Zoom_Tele : SyvezaCommand.Zoom_Wide;
				this.SendSyvezaCommand(speedMsg.GetMessage());
				byte[] replyBytes = this.GetSyvezaReply();

				if (SyvezaMessage.TryParse(replyBytes, out SyvezaMessage syvezaIn) && syvezaIn.Command == SyvezaCommand.ACK)
				{
					ret = true;
				}
			}
			else
			{
				return false;
			}
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			byte[] replyBytes1 = this.GetSyvezaReply();

			if (SyvezaMessage.TryParse(replyBytes1, out SyvezaMessage syvezaIn1) && syvezaIn1.Command == SyvezaCommand.ACK)
			{
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// Same scaling as Zoom, but a speed that scales to 0 keeps the requested action instead of
		/// forcing Stop, and BuildProportionalCommand sets focus direction bits whatever the focus
		/// speed.
		/// </summary>
		public override bool Focus(FocusAction action, int speed)
		{
			
			int scaledSpeed = (int)((((float)speed) / 100) * MAX_FOCUS_SPEED);
			// send new command only if action or speed has changed

			if (action != this.propCommand.FocusAction || Math.Abs(this.propCommand.FocusSpeed - scaledSpeed) >= 1)
			{
				this.propCommand.FocusAction = action;
				this.propCommand.FocusSpeed = scaledSpeed;
				return this.BuildProportionalCommand();
			}

			return false;
		}

		/// <summary>
		/// Follows ZoomSingle with the focus commands; Near maps to Focus_Near and every other
		/// non-stop action, Auto included, maps to Focus_Far.
		/// </summary>
		public bool FocusSingle(FocusAction action, int speed)
		{
			byte percent = (byte)(((float)speed / 100) * MAX_FOCUS_SPEED);
			bool ret = false;
			SyvezaMessage speedMsg = new SyvezaMessage(this.NetworkId, 1, SyvezaCommand.Set_Focus_Speed, new byte[] { percent });

			SyvezaMessage SyvezaOut = new SyvezaMessage(this.NetworkId, 1);

			if (action == FocusAction.Stop)
			{
				this.propCommand.FocusSpeed = 0;
				SyvezaOut.Command = SyvezaCommand.Focus_Stop;
			}
			else if (percent != this.propCommand.FocusSpeed)
			{
				this.propCommand.FocusSpeed = percent;
				SyvezaOut.Command = ((action == FocusAction.Near)) ? SyvezaCommand.Focus_Near : SyvezaCommand.Focus_Far;
				this.SendSyvezaCommand(speedMsg.GetMessage());
				byte[] replyBytes = this.GetSyvezaReply();

				if (SyvezaMessage.TryParse(replyBytes, out SyvezaMessage syvezaIn) && syvezaIn.Command == SyvezaCommand.ACK)
				{
					ret = true;
				}
			}
			else
			{
				return false;
			}
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			byte[] replyBytes1 = this.GetSyvezaReply();

			if (SyvezaMessage.TryParse(replyBytes1, out SyvezaMessage syvezaIn1) && syvezaIn1.Command == SyvezaCommand.ACK)
			{
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// Sets focus to Auto (bits 0x30) or Stop and always resends the full proportional frame,
		/// so the current pan, tilt and zoom state goes out with it.
		/// </summary>
		public override bool AutofocusOn(bool active)
		{
			this.propCommand.FocusAction = active ? FocusAction.Auto : FocusAction.Stop;
			return this.BuildProportionalCommand();
		}




		public override bool SetLongLineDrive(int opt)
		{
			throw new NotImplementedException("Override this function calling either SetLongLineDriveSd() or SetLongLineDriveHd()");
		}

		/// <summary>
		/// Maps opt 0 to 9 onto the ten SD drive commands; opt of 10 or more returns false without
		/// sending.
		/// </summary>
		protected bool SetLongLineDriveSd(int opt)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			bool ret = false;

			SyvezaCommand[] cmds = new SyvezaCommand[10] { SyvezaCommand.Long_Line_Drive_SD_0, SyvezaCommand.Long_Line_Drive_SD_1, SyvezaCommand.Long_Line_Drive_SD_2,  SyvezaCommand.Long_Line_Drive_SD_3,
				SyvezaCommand.Long_Line_Drive_SD_4, SyvezaCommand.Long_Line_Drive_SD_5,  SyvezaCommand.Long_Line_Drive_SD_6,  SyvezaCommand.Long_Line_Drive_SD_7,
				SyvezaCommand.Long_Line_Drive_SD_8, SyvezaCommand.Long_Line_Drive_SD_9
			};
			if (opt >= cmds.Length)
			{
				return false;
			}
			SyvezaOut.Command = cmds[opt];
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// Maps five options onto HD commands whose suffixes run 0, 1, 2, 4, 8, so opt 3 selects
		/// Long_Line_Drive_HD_4 and opt 4 selects Long_Line_Drive_HD_8.
		/// </summary>
		protected bool SetLongLineDriveHd(int opt)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			bool ret = false;

			SyvezaCommand[] cmds = new SyvezaCommand[5] { SyvezaCommand.Long_Line_Drive_HD_0, SyvezaCommand.Long_Line_Drive_HD_1, SyvezaCommand.Long_Line_Drive_HD_2,  SyvezaCommand.Long_Line_Drive_HD_4, SyvezaCommand.Long_Line_Drive_HD_8 };
			SyvezaOut.Command = cmds[opt];
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns Data[2] of an ACK, or 0xFF when there is no reply, a NAK, or a reply too short
		/// to hold that byte.
		/// </summary>
		protected byte GetLongLineDrive()
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Long_Line_Drive_Status, new byte[0]);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			byte opt = 0xFF;

			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					if (SyvezaIn.Data.Length > 2)
					{
						opt = SyvezaIn.Data[2];
					}
				}
			}
			return opt;
		}

		/// <summary>
		/// Sends the option as one raw byte; any parsed reply other than NAK counts as success, so
		/// an ACK is not required.
		/// </summary>
		public override bool SetVideoMode(int selectedOption)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Set_Video_Mode, new byte[1]);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			SyvezaOut.Data[0] = (byte)selectedOption;

			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (!SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				return false;
			}
			if (SyvezaIn.Command == SyvezaCommand.NAK)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Uses the constructor overload that takes one data byte; the same rule as SetVideoMode
		/// applies, so any parsed reply that is not a NAK is success.
		/// </summary>
		public override bool SetDisplay(int mode)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Display_Control, (byte)mode);
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (!SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				return false;
			}
			if (SyvezaIn.Command == SyvezaCommand.NAK)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Steps the 1-based isoIndex: with 8 options, Increase from 3 gives 4 and calls SetIso(3),
		/// which sends 4. Reset goes to 1. Results outside 1 to the option count, and any other
		/// action, return false without sending.
		/// </summary>
		public override bool Iso(GenAction action)
		{
			int iso = isoIndex;
			if (action == GenAction.Increase)
			{
				iso++;
			}
			else if (action == GenAction.Decrease)
			{
				iso--;
			}
			else if (action == GenAction.Reset)
			{
				iso = 1;
			}
			else
			{
				return false;
			}
			if (iso > Features.IsoOptions.Length || iso < 1)
			{
				return false;
			}

			return SetIso(iso-1);
		}

		/// <summary>
		/// Takes a 0-based option and sends mode + 1; on ACK, isoIndex is taken from Data[2] of the
		/// reply rather than from mode, so the device's value governs the next Iso step.
		/// </summary>
		public override bool SetIso(int mode)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(this.NetworkId, 1, SyvezaCommand.ISO_Speed_Selection, new byte[1]);
			SyvezaOut.Data[0] = (byte)(mode + 1);
			
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					isoIndex = SyvezaIn.Data[2];
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			return true;
		}


		/// <summary>
		/// Sends a raw VISCA sequence inside a Sony_VISCA message with only its fifth byte varying:
		/// 0x02 for Increase, 0x03 for Decrease, 0x00 otherwise. Gain, ShutterSpeed and Brightness
		/// follow the same pattern with a different fourth byte, and all four treat any parsed
		/// non-NAK reply as success.
		/// </summary>
		public override bool Iris(GenAction action)
		{
			SyvezaMessage syvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, new byte[0]);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;

			byte iris;
			if (action == GenAction.Increase)
				iris = 0x02;
			else if (action == GenAction.Decrease)
				iris = 0x03;
			else
				iris = 0x00;

			syvezaOut.Data = new byte[] { 0x81, 0x01, 0x04, 0x0B, iris, 0xFF };
			this.SendSyvezaCommand(syvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (!SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				return false;
			}
			if (SyvezaIn.Command == SyvezaCommand.NAK)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fourth byte 0x0C selects this setting; encoding and reply rule as in Iris.
		/// </summary>
		public override bool Gain(GenAction action)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, new byte[0]);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			byte gain; 
			if (action == GenAction.Increase)
				gain = 0x02;
			else if (action == GenAction.Decrease)
				gain = 0x03;

			else
				gain = 0x00;

			SyvezaOut.Data = new byte[] { 0x81, 0x01, 0x04, 0x0C, gain, 0xFF };

			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (!SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				return false;
			}
			if (SyvezaIn.Command == SyvezaCommand.NAK)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fourth byte 0x0A selects this setting; encoding and reply rule as in Iris.
		/// </summary>
		public override bool ShutterSpeed(GenAction action)
		{
			SyvezaMessage syvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, new byte[0]);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
            byte shutter;
			if (action == GenAction.Increase)
				shutter = 0x02;
			else if (action == GenAction.Decrease)
				shutter = 0x03;
			else
				shutter = 0x00;

			syvezaOut.Data = new byte[] { 0x81, 0x01, 0x04, 0x0A, shutter, 0xFF };
			this.SendSyvezaCommand(syvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (!SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				return false;
			}
			if (SyvezaIn.Command == SyvezaCommand.NAK)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fourth byte 0x0D selects this setting; encoding and reply rule as in Iris.
		/// </summary>
		public override bool Brightness(GenAction action)
		{
			SyvezaMessage syvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, new byte[0]);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			byte bright;
			if (action == GenAction.Increase)
				bright = 0x02;
			else if (action == GenAction.Decrease)
				bright = 0x03;
			else
				bright = 0x00;

			syvezaOut.Data = new byte[] { 0x81, 0x01, 0x04, 0x0D, bright, 0xFF };

			this.SendSyvezaCommand(syvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (!SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				return false;
			}
			if (SyvezaIn.Command == SyvezaCommand.NAK)
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// FullPress and HalfPress map to their own commands, and every other action sends
		/// Shutter_Half_Press_Release; any parsed non-NAK reply is success.
		/// </summary>
		public override bool ShutterPress(ShutterAction action)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1);
			if (action == ShutterAction.FullPress)
			{
				SyvezaOut.Command = SyvezaCommand.Take_Photograph;
			}
			else if (action == ShutterAction.HalfPress)
			{
				SyvezaOut.Command = SyvezaCommand.Shutter_Half_Press;
			}
			else
			{
				SyvezaOut.Command = SyvezaCommand.Shutter_Half_Press_Release;
			}

			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (!SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				return false;
			}
			if (SyvezaIn.Command == SyvezaCommand.NAK)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Increase sends 1 and Decrease 0; other actions return false without sending. The method
		/// sends even though the constructor sets Features.JogDialSupported to false.
		/// </summary>
		public override bool JogDialOperation(GenAction action)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Jog_Dial, new byte[1]);
			if (action == GenAction.Increase)
			{
				SyvezaOut.Data[0] = 1;
			}
			else if (action == GenAction.Decrease)
			{
				SyvezaOut.Data[0] = 0;
			}
			else
			{
				return false;
			}
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (!SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				return false;
			}
			if (SyvezaIn.Command == SyvezaCommand.NAK)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Routes each menu action to a button command using the tracked menu state. Menu sends
		/// Menu_Button, as does Close while the menu is open; Function, Close on the function page,
		/// Set with the menu open and Set in stills mode 1 send Function; Delete in mode 1 sends
		/// Erase. Arrows go out only while a menu, the function page or mode 1 is active;
		/// otherwise, or for an unmapped action, it returns false without sending.
		/// </summary>
		public override bool MenuOperation(MenuAction action)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1);
			// The order of these tests sets precedence: Close with both flags set sends
			// Menu_Button, and Set with the menu open sends Function before the arrow branch is
			// reached.
			if ((action == MenuAction.Menu) || (menuOpen && action == MenuAction.Close))
			{
				SyvezaOut.Command = SyvezaCommand.Menu_Button;
			}
			else if ((action == MenuAction.Function) || (functionOpen && action == MenuAction.Close) || (menuOpen && action == MenuAction.Set) || (stillsMode == 0x01 && action == MenuAction.Set))
			{
				SyvezaOut.Command = SyvezaCommand.Function;
			}
			else if ((action == MenuAction.Delete) && (stillsMode == 0x01))
			{
				SyvezaOut.Command = SyvezaCommand.Erase;
			}
			else if (menuOpen || stillsMode == 0x01 || functionOpen)
			{
				SyvezaOut.Command = SyvezaCommand.Arrow_Buttons;
				SyvezaOut.Data = new byte[1];
				// Arrow codes are up 0, down 1, left 2, right 3.
				if (action == MenuAction.NavUp)
				{
					SyvezaOut.Data[0] = 0;
				}
				else if (action == MenuAction.NavDown)
				{
					SyvezaOut.Data[0] = 1;
				}
				else if (action == MenuAction.NavLeft)
				{
					SyvezaOut.Data[0] = 2;
				}
				else if (action == MenuAction.NavRight)
				{
					SyvezaOut.Data[0] = 3;
				}
				else
				{
					return false;
				}
			}
			else
            {
				return false;
            }



			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					// Flags change only after an ACK, so a failed Menu or Close leaves the tracked
					// state as it was; other acknowledged actions leave both flags alone.
					switch (action)
					{
							case MenuAction.Menu:
								menuOpen = true;
								functionOpen = false;
								break;
							case MenuAction.Function:
								functionOpen = true;
								menuOpen = false;
								break;
							case MenuAction.Close:
								menuOpen = false;
								functionOpen = false;
								break;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Sends 1 to lock auto exposure and 0 to release it; lockOn follows only on ACK.
		/// </summary>
		public override bool LockOn(bool active)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Auto_Exposure_Lock, new byte[1]);
			SyvezaOut.Data[0] = (byte)(active ? 01 : 0);
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					lockOn = active;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The mode goes out as a raw byte and is stored in stillsMode only on ACK, which changes
		/// how MenuOperation routes Set, Delete and the arrows.
		/// </summary>
		public override bool SetStillsMode(int mode)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Stills_Mode_Selection, new byte[1]);
			SyvezaOut.Data[0] = (byte)mode;
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					stillsMode = mode;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only an ACK counts as success here, unlike the setters that accept any non-NAK reply.
		/// </summary>
		public override bool UsbOn(bool active)
        {
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.USB_Download, new byte[1]);
			SyvezaOut.Data[0] = 0x01; //open usb setup menu
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (!SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				return false;
			}
			if (SyvezaIn.Command != SyvezaCommand.ACK)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Flash on and off are separate commands with no data; true only on ACK.
		/// </summary>
		public override bool FlashOn(bool active)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1);
			SyvezaOut.Command = active ? SyvezaCommand.Flash_On : SyvezaCommand.Flash_Off;
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			SyvezaMessage SyvezaIn;
			byte[] replyBytes = this.GetSyvezaReply();
			if (!SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				return false;
			}
			if (SyvezaIn.Command != SyvezaCommand.ACK)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Stores the settings and at once sends them with start false, so the device is loaded but
		/// not started; the result of that send is ignored and true is returned.
		/// </summary>
		public override bool SetIntervalometer(Intervalometer intl)
		{
			intervalometer = intl;
            IntervalometerStart(false);
			return true;
		}

		/// <summary>
		/// Builds a 15-byte payload of single decimal digits: Data[0] is ASCII '1' or '0' for the
		/// startup delay, Data[1..7] the delay as days and then tens and units of hours, minutes
		/// and seconds, Data[8..13] the interval in the same digit pairs, and Data[14] ASCII '1' to
		/// start or '0' to stop. Every field is read from intervalometer, so SetIntervalometer must
		/// run first.
		/// </summary>
		public override bool IntervalometerStart(bool start)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Intervalometer, new byte[2 * 7 + 1]);
			SyvezaOut.Data[0] = (byte)(intervalometer.StartupDelay ? 0x31 : 0x30);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			int r;
			if (intervalometer.StartupDelay)
			{
				// Days are capped at 6; without a startup delay Data[1..7] stay zero.
				SyvezaOut.Data[1] = (byte)((intervalometer.StartupDelayTime.Days > 6) ? 6 : intervalometer.StartupDelayTime.Days);
				// Each two-digit value is split by /10 and remainder with the tens digit capped,
				// so hours 23 gives 2 and 3 and minutes 47 gives 4 and 7; when the hours tens is 2
				// the units digit is capped at 3.
				SyvezaOut.Data[2] = (byte)((intervalometer.StartupDelayTime.Hours / 10 > 2) ? 2 : intervalometer.StartupDelayTime.Hours / 10);
				Math.DivRem(intervalometer.StartupDelayTime.Hours, 10,out r);
				SyvezaOut.Data[3] = (byte)(((SyvezaOut.Data[2] == 2) && (r > 3)) ? 3 : r);
				SyvezaOut.Data[4] = (byte)((intervalometer.StartupDelayTime.Minutes/10 > 5) ? 5 : intervalometer.StartupDelayTime.Minutes / 10);
				Math.DivRem(intervalometer.StartupDelayTime.Minutes, 10, out r);
				SyvezaOut.Data[5] = (byte)r;
				SyvezaOut.Data[6] = (byte)((intervalometer.StartupDelayTime.Seconds/10 > 5) ? 5 : intervalometer.StartupDelayTime.Seconds / 10);
				Math.DivRem(intervalometer.StartupDelayTime.Seconds, 10, out r);
				SyvezaOut.Data[7] = (byte)r;
			}
			// Only hours, minutes and seconds of IntervalTime are sent, so an interval of 1 day 2
			// hours goes out as 02:00:00.
			SyvezaOut.Data[8] = (byte)((intervalometer.IntervalTime.Hours / 10 > 2) ? 2 : intervalometer.IntervalTime.Hours / 10);
			Math.DivRem(intervalometer.IntervalTime.Hours, 10, out r);
			SyvezaOut.Data[9] = (byte)(((SyvezaOut.Data[8] == 2) && (r > 3)) ? 3 : r);
			SyvezaOut.Data[10] = (byte)((intervalometer.IntervalTime.Minutes / 10 > 5) ? 5 : intervalometer.IntervalTime.Minutes / 10);
			Math.DivRem(intervalometer.IntervalTime.Minutes, 10, out r);
			SyvezaOut.Data[11] = (byte)r;
			SyvezaOut.Data[12] = (byte)((intervalometer.IntervalTime.Seconds / 10 > 5) ? 5 : intervalometer.IntervalTime.Seconds / 10);
			Math.DivRem(intervalometer.IntervalTime.Seconds, 10, out r);
			SyvezaOut.Data[13] = (byte)r;
			SyvezaOut.Data[14]= (byte)(start ? 0x31 : 0x30);

			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();

			if (!SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				return false;
			}
			if (SyvezaIn.Command != SyvezaCommand.ACK)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The request goes to the old address, and success needs an ACK whose sender is already
		/// newId. NetworkId then switches and a GetStatus round follows; if that throws, the old id
		/// is restored and false is returned. An ACK from any other address leaves NetworkId
		/// unchanged.
		/// </summary>
		public override bool SetNetworkId(int newId)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Change_ID, new byte[1]);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			int oldId = NetworkId;
			SyvezaOut.Data[0] = (byte)newId;

			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = this.GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				// camera address should match the new id
				if ((SyvezaIn.Command == SyvezaCommand.ACK) && (SyvezaIn.AddressFrom == newId))
				{
					NetworkId = newId;
					try
					{
						GetStatus();
						return true;
					}
					catch (Exception)
					{
						NetworkId = oldId;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Separate on and off commands with no data; true only on ACK.
		/// </summary>
		public override bool ExposureCompOn(bool active)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			bool ret = false;
			if (active)
			{
				SyvezaOut.Command = SyvezaCommand.Exposure_Compensation_On;
			}
			else
			{
				SyvezaOut.Command = SyvezaCommand.Exposure_Compensation_Off;
			}
			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn))
			{
				if (SyvezaIn.Command == SyvezaCommand.ACK)
				{
					ret = true;
				}
			}
			return ret;
		}


        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public override string GetHelpInfo()
        {
			string helpString = string.Empty;

			return helpString;
        }


		/// <summary>
		/// On maps to 100 percent and off to 0 through LampBrightness, with its default wb of 255.
		/// </summary>
		public override bool LampOn(int index, bool active)
		{
			int percentage = active ? 100 : 0;
			return this.LampBrightness(index, percentage);
		}

		/// <summary>
		/// Sends lamp index, percentage and wb as three raw bytes; in the default unchecked context
		/// values above 255 wrap, so 300 goes out as 44. On ACK the cached CamStatus.LampBrightness
		/// is updated only when the index is inside that array.
		/// </summary>
		public override bool LampBrightness(int index, int percentage, byte wb = 255)
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Set_Lamp_Status, new byte[3]);
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			bool ret = false;
			SyvezaOut.Data[0] = (byte)index;
			SyvezaOut.Data[1] = (byte)percentage;
			SyvezaOut.Data[2] = wb;

			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn) && SyvezaIn.Command == SyvezaCommand.ACK)
			{
				ret = true;
				if(this.CamStatus.LampBrightness.Length > index)
                {
					this.CamStatus.LampBrightness[index] = percentage;
                }
			}
			return ret;
		}

		/// <summary>
		/// Reads one brightness per lamp from the even Data indices from 2 upward: with seven data
		/// bytes, indices 2, 4 and 6 give lamps 0, 1 and 2. OnLampStatusChanged fires for each lamp
		/// that is new or differs from the cache, and then the cache is replaced. No reply, a NAK
		/// or fewer than four data bytes returns an empty array and leaves the cache alone.
		/// </summary>
		protected int[] GetLampStatus()
		{
			SyvezaMessage SyvezaOut = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Get_Lamp_Status, new byte[0]); // actually a lamp command
			SyvezaMessage SyvezaIn;
			byte[] replyBytes;
			List<int> bytes = new List<int>();

			this.SendSyvezaCommand(SyvezaOut.GetMessage());
			replyBytes = GetSyvezaReply();
			if (SyvezaMessage.TryParse(replyBytes, out SyvezaIn) && SyvezaIn.Command == SyvezaCommand.ACK)
			{
				if (SyvezaIn.Data.Length >= 4)
				{
					for (int i = 2; i < SyvezaIn.Data.Length; i++)
					{
						// DivRem here only tests whether i is even; odd indices are skipped.
						int r = 1;
						Math.DivRem(i, 2, out r);
						if (r == 0)
						{
							int lampNum = (i - 2) / 2;
							int bright = SyvezaIn.Data[i];
							bytes.Add(bright);
							if (this.CamStatus.LampBrightness.Length <= lampNum || this.CamStatus.LampBrightness[lampNum] != bright)
							{
								OnLampStatusChanged(new ElteTor.EventArgs.LampStatusEventArgs(lampNum, bright));
							}
						}
					}
					this.CamStatus.LampBrightness = bytes.ToArray();
				}
			}
			return bytes.ToArray();
		}



	}
}

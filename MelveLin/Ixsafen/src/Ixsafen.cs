/*
 * Drives a VISCA pan-tilt camera by setting limits and feature flags on the shared base driver and
 * overriding its status, position, movement and camera-setting calls. Status reading depends on
 * swVersion. Until GetStatus parses a firmware version above OLD_VERSION, Poll reads the older
 * Get_Status reply itself, and movement does not start the position timer. Poll tracks temperature
 * and humidity and drives Connected. A connection change calls GetStatus, which refreshes
 * swVersion and the settings fields. PanTilt starts and stops a 500 ms timer whose callback
 * queries the base status while the unit moves and no proportional command thread is running.
 */
using System;
using System.Text;
using ElteTor;
using VelleTra;
using ElteTor.EventArgs;

namespace MelveLin
{
    public class Ixsafen : ElteTor.Visca.SyvezaFullDriverWithVisca
    {
        /// <summary>
        /// Sets identity, pan/tilt limits, speeds and feature flags without any I/O. The timer
        /// delegate is built at the end, but no timer runs until PanTilt starts one.
        /// </summary>
        public Ixsafen()
        {
            Name = "OE14-522 HD-PTZ";
            DeviceType = DeviceTypes.Camera | DeviceTypes.PTUnit;
            NetworkId = 2;         // default camera ID

            // Pan and tilt share the range 80 to 280, and the default go-to target of 180 is the
            // midpoint of that range.
            MaxPan = 280;           // 280
            MinPan = 80;            // 80
            MaxTilt = 280;          // 280
            MinTilt = 80;           // 80
            DefaultPanGoTo = 180;   //180
            DefaultTiltGoTo = 180;  //180

            InitPresets();

            MAX_ZOOM_SPEED = 10;
            MAX_FOCUS_SPEED = 6;
            MAX_SEND_BUFFER = 1;    //this keeps the buffer max where it should be with VISCA.
            DEADBAND_PAN = 10;      //default is 31, not applicable to the OE140-522 HD-PTZ
            DEADBAND_TILT = 10;     //defailt is 31 , not applicable to the OE140-522 HD-PTZ
            COMMANDDELAY = 50;

            Features.PanAndTiltSupported = true;
            Features.Directions = PTDirections.PanTiltCombine;
            Features.GoToSupported = true;
            Features.PresetSupported = true;
            Features.ZoomSupported = true;
            Features.DigitalZoomSupported = true;
            Features.FocusSupported = true;
            Features.MacroFocusSupported = false;
            Features.AutofocusSupported = true;
            Features.PowerSupported = true;
            Features.LongLineDriveSupported = true;
            // The list order is the index used by SetLongLineDrive and returned by
            // GetLonglineDrive, so "0m" is index 0 and "800m" is index 4.
            Features.LongLineDriveOptions = new string[] { "0m", "100m", "200m", "400m", "800m" };
            Features.VideoModeSupported = true;
            // GetVideoMode returns indexes into this list and SetVideoMode receives them, so
            // reordering it changes what the register cases there mean.
            Features.VideoModes = new string[] { "1080i/50", "720p/50", "1080i/59.94", "720p/59.94", "PAL Squeezed", "PAL Cropped", "NTSC Squeezed", "NTSC Cropped" };
            Features.IRModeSupported = false;
            Features.WhiteBalanceSupported = true;
            Features.WhiteBalanceModes = new string[] { "Auto", "In Door", "Out Door" };
            Features.DisplaySupported = false;
            Features.PictureEffectSupported = false;
            Features.SharpnessSupported = false;
            Features.ManualExposureSupported = true;
            // The index order here must match the 0 to 3 cases in SetManualExposureMode and
            // GetManualExposureMode.
            Features.ManualExposureModes = new string[] { "Auto", "Manual", "Shutter Priority", "Iris Priority" };
            Features.SetIrisSupported = true;
            Features.SetGainSupported = true;
            Features.SetShutterSupported = true;
            Features.SetBrightSupported = false;
            Features.IsoSupported = false;
            Features.ExposureCompensationSupported = true;
            Features.BacklightSupported = true;
            Features.StillsModeSupported = false;
            Features.CameraMenuSupported = false;
            Features.FunctionSupported = false;
            Features.DeleteSupported = false;
            Features.JumpSupported = false;
            Features.UsbSupported = false;
            Features.FlashSupported = false;
            Features.IntervalometerSupported = false;
            Features.WiperSupported = false;
            Features.WasherSupported = false;
            Features.ThreeDSupported = false;
            Features.NetworkingSupported = true;
            Features.PropertiesWindowSupported = false;

            timerCallback = new System.Threading.TimerCallback(TimerCallbackFunction);
        }

        /// <summary>
        /// Used as both the first delay and the period of the movement timer, in milliseconds.
        /// </summary>
        static readonly int POLL_INTERVAL = 500; // ms
        System.Threading.TimerCallback timerCallback;
        /// <summary>
        /// Set only while a move at or above the deadband runs on newer firmware. PanTilt disposes
        /// it and sets it back to null when both speeds drop below the deadband.
        /// </summary>
        System.Threading.Timer pollTimer;
        // handle the polling beacon and get Temp and Humidity
        public override void Poll()
        {
            // Skipped when SP is null or while ptsending is set, so no status query goes out while
            // a pan/tilt command is being sent.
            if (SP != null && !ptsending)
            {
                try
                {
                    CameraStatus cs = null; 
                    // swVersion is 0 until GetStatus parses the firmware version, so the first
                    // polls use GetStatusOld. When that reports a connection, OnConnectionChanged
                    // calls GetStatus, which sets swVersion for later polls. The newer path calls
                    // base.GetStatus, so a poll does not re-read the settings fields that the
                    // override fills.
                    if (swVersion > OLD_VERSION)
                    {
                        cs = base.GetStatus();
                    }
                    else
                    {
                        cs = GetStatusOld();
                    }
                    if (Connected)
                    {
                        // The event is raised only when either value differs from the stored one,
                        // not on every poll.
                        if (Temperature != cs.Temp || Humidity != cs.Humidity)
                        {
                            Temperature = cs.Temp;
                            Humidity = cs.Humidity;

                            OnTempHumChanged(new TempHumChangedEventArgs(Temperature, Humidity));
                        }
                    }
                    else
                    {
                        // -255 is the value both readings hold while disconnected.
                        Temperature = -255;
                        Humidity = -255;
                    }
                }
                catch
                {
                    // Any exception in the poll is treated as a lost connection. The Connected
                    // check makes OnConnectionChanged fire once per loss, not on every failing
                    // poll.
                    if (Connected)
                    {
                        Connected = false;
                        Temperature = -255;
                        Humidity = -255;
                        OnConnectionChanged();
                    }
                }
            }
        }

        protected override void OnConnectionChanged()
        {
            // Status is refreshed before subscribers are notified; a lost camera has none to read.
            if (Connected)
                GetStatus();
            base.OnConnectionChanged();
        }

        /// <summary>
        /// Firmware version as an integer built from the version string with dots removed. For
        /// example, "2.1.5" becomes 215, which is not above OLD_VERSION, so that unit takes the
        /// older paths.
        /// </summary>
        int swVersion = 0;
        /// <summary>
        /// Only versions strictly greater than this take the newer path. An equal value counts as
        /// old.
        /// </summary>
        static readonly int OLD_VERSION = 30310;
        public override ElteTor.CameraStatus GetStatus()
        {
            // The extra settings are read only when base.GetStatus returns a camera ID above 0.
            // Otherwise the base result is returned unchanged.
            CameraStatus cam = base.GetStatus();
            if (cam.ID > 0)
            {
                // When the stripped string is not a number, int.TryParse sets swVersion to 0,
                // which selects the older paths.
                int.TryParse(GetDeviceInfo().SWVersion.Replace(".", ""), out swVersion);
                cam.AutofocusOn = GetAutoFocusStatusVisca();
                cam.DigitalZoomOn = DigitalZoomOn();
                cam.LldIndex = GetLonglineDrive();
                cam.VideoModeIndex = GetVideoMode();
                cam.WhiteBalanceIndex = GetWhiteBalanceIndexVisca();
                // The mode index and its exposure options come from one exposure-mode query.
                int exposureIndex = GetManualExposureMode(out ElteTor.ExposureOptions expOptions);
                cam.ExposureModeIndex = exposureIndex;
                cam.ExposureOption = expOptions;
                cam.ExposureCompOn = GetExposureComp();
                cam.BacklightCompOn = GetBacklightCompOnVisca();
            }
            return cam;
        }
        /// <summary>
        /// Reads status with a raw Get_Status message instead of the base query. It also updates
        /// Connected and raises OnConnectionChanged itself when that state changes.
        /// </summary>
        ElteTor.CameraStatus GetStatusOld()
        {
            ElteTor.CameraStatus status = new ElteTor.CameraStatus();
            SyvezaMessage cmd = new SyvezaMessage(NetworkId, HOST_ADDRESS, SyvezaCommand.Get_Status, new byte[0]);
            SyvezaMessage reply;
            byte[] rx_data = new byte[0];
            // Up to three sends, and the loop stops at the first non-empty reply. After three
            // empty replies the empty array is handed to TryParse below.
            for (int t = 0; t < 3; t++)
            {
                SendSyvezaCommand(cmd.GetMessage());
                rx_data = GetSyvezaReply();
                if (rx_data.Length > 0) break;
            }
            if (SyvezaMessage.TryParse(rx_data, out reply))
            {
                // Any reply that parses counts as connected, even one that is not an ACK. Only an
                // ACK fills the fields below.
                status.Connected = true;
                if (reply.Command == SyvezaCommand.ACK)
                {
                    status.ID = reply.AddressFrom;
                    // Data[2] bit 0 gives power. In Data[3], bit 0x10 gives the flash-charged flag
                    // and bit 0x20 the error flag.
                    byte i = reply.Data[2];
                    status.CameraPowerOn = ((i & 0x01) == 1);
                    status.FlashCharged = (reply.Data[3] & 0x10) == 0x10;
                    status.Errorflag = (reply.Data[3] & 0x20) == 0x20;
                    // Data[4] packs two 4-bit readings. The low nibble 0..15 scales to temperature
                    // -5..75, and the high nibble 0..15 scales to humidity 0..100. For Data[4] =
                    // 0x9C, low 12 gives (int)64 - 5 = 59 and high 9 gives (int)60 = 60.
                    int ls4 = (reply.Data[4] & 0xF);
                    int ms4 = (reply.Data[4] >> 4);
                    status.Temp = (int)(ls4 * 80f / 15f) - 5;
                    status.Humidity = (int)(ms4 * 100f / 15f);
                }
            }
            // The event is raised only on a change. On connecting, OnConnectionChanged calls
            // GetStatus, which sets swVersion.
            if (status.Connected != Connected)
            {
                Connected = status.Connected;
                OnConnectionChanged();
            }

            return status;
        }

        public override ElteTor.PTStatus GetPosition()
        {
            // (0, 0) is what the caller gets when no query is made.
            ElteTor.PTStatus pos = new PTStatus(0, 0);
            // Older firmware is queried only when both pan and tilt actions are Stop, so during a
            // move it returns (0, 0).
            if (swVersion > OLD_VERSION || (propCommand.PanAction == PanAction.Stop && propCommand.TiltAction == TiltAction.Stop))
            {
                pos = base.GetStatus().Position;
            }

            return pos;
        }

        public override bool PanTilt(PanAction panAction, int panSpeed, TiltAction tiltAction, int tiltSpeed)
        {
            // Both speeds below the deadband count as a stop and end the timer. Otherwise a timer
            // is created once, and only on newer firmware.
            if (panSpeed < DEADBAND_PAN && tiltSpeed < DEADBAND_TILT)
            {
                if (pollTimer != null)
                {
                    pollTimer.Dispose();
                    pollTimer = null;
                }
            }
            else if (pollTimer == null && swVersion > OLD_VERSION)
            {
                // First tick after 500 ms, then every 500 ms until it is disposed above.
                pollTimer = new System.Threading.Timer(timerCallback, null, POLL_INTERVAL, POLL_INTERVAL);
            }

            // The command is forwarded in every case. The timer handling only decides whether
            // status is queried during the move.
            return base.PanTilt(panAction, panSpeed, tiltAction, tiltSpeed);
        }


        public override bool GoToPosition(PTStatus position)
        {
            bool success = base.GoToPosition(position);
            // On older firmware, a successful move raises PositionChanged at once with the
            // requested position, not a position read back from the camera.
            if (success && !(swVersion > OLD_VERSION))
            {
                OnPositionChanged(new PositionChangedEventArgs(position));
            }
            return success;
        }

        /// <summary>
        /// Prints each byte as unpadded hex followed by a space. For example, {0x81, 0x09} prints
        /// "0x81 0x9 ".
        /// </summary>
        void DisplayCommand(byte[] msg)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in msg)
                sb = sb.AppendFormat("0x{0:X} ", b);
            Console.WriteLine(sb.ToString());
        }

        public override bool DigitalZoomOn(bool active)
        {
            // On sets a digital zoom limit of 5 and off sets 0. The getter below reads any limit
            // above 0 as on.
            int setting = active? 5 : 0;
            return SetDigitalZoomLimit(setting);
        }
        private bool DigitalZoomOn()
        {
            return GetDigitalZoomLimit() > 0;
        }
        public override bool AutofocusOn(bool active)
        {
            // Autofocus is switched through the proportional command's focus action. Auto means
            // on and Stop means off.
            if (active)
                propCommand.FocusAction = FocusAction.Auto;
            else
                propCommand.FocusAction = FocusAction.Stop;
            return BuildProportionalCommand();
        }
        public override bool SetLongLineDrive(int opt)
        {
            // Uses the HD long-line-drive call with the index into LongLineDriveOptions.
            return SetLongLineDriveHd(opt);
        }

        private int GetLonglineDrive()
        {
            byte lld = GetLongLineDrive();
            int lldValue = 0;
            // Raw values below 48 are shifted up by 48, so replies of 0..8 and of 0x30..0x38 land
            // on the same cases. A raw 4 becomes 0x34 and maps to index 3. Codes other than the
            // five listed give 0.
            if (lld < 48) lld += 48;

            switch (lld)
            {
                case 0x30: lldValue = 0; break;
                case 0x31: lldValue = 1; break;
                case 0x32: lldValue = 2; break;
                case 0x34: lldValue = 3; break;
                case 0x38: lldValue = 4; break;
            }
            return lldValue;
        }
        private int GetVideoMode()
        {
            int index = 0;
            // The register codes map to VideoModes indexes out of code order. For example, 0x11
            // maps to index 2.
            int result = ViscaRegisterValueEnquiry(0x70); // VIDEO register
            // Codes not listed leave index 0, the first video mode.
            switch (result)
            {
                case 0x01: index = 0; break; //1080i/50
                case 0x02: index = 1; break; //720p/50
                case 0x03: index = 6; break;//NTSC WIDE SQUEEZE
                case 0x04: index = 4; break;//PAL WIDE SQUEEZE
                case 0x11: index = 2; break;// 1080i/59.94
                case 0x12: index = 3; break; //720p/59.94
                case 0x13: index = 5; break;//PAL WIDE CROP
                case 0x14: index = 7; break;//NTSC WIDE CROP
            }

            return index;
        }
        public override bool SetVideoMode(int selectedOption)
        {
            // The index is passed on shifted by one. For example, option 0 reaches the base as 1.
            return base.SetVideoMode(selectedOption + 1);
        }
        public override bool SetManualExposureMode(int mode, out ElteTor.ExposureOptions exp)
        {
            ExposureMode expMode = ExposureMode.Full_Auto;
            exp = ElteTor.ExposureOptions.None;

            // A mode outside 0 to 3 keeps Full_Auto, which is still sent to the camera before the
            // second switch returns false.
            switch (mode)
            {
                case 0: expMode = ExposureMode.Full_Auto; break;
                case 1: expMode = ExposureMode.Manual; break;
                case 2: expMode = ExposureMode.ShutterPriority; break;
                case 3: expMode = ExposureMode.Iris_Priority; break;
            }

            // Options are set only after the camera accepts the mode. On refusal, exp stays None.
            if (!SetManualExposureModeVisca(expMode)) return false;
            // The options name the exposure controls that apply: iris, shutter and gain in Manual,
            // shutter alone in shutter priority and iris alone in iris priority.
            switch (mode)
            {
                case 0: exp = ElteTor.ExposureOptions.None; break;
                case 1: exp = (ElteTor.ExposureOptions.Iris | ElteTor.ExposureOptions.Shutter | ElteTor.ExposureOptions.Gain); break;
                case 2: exp = ElteTor.ExposureOptions.Shutter; break;
                case 3: exp = ElteTor.ExposureOptions.Iris; break;
                default:
                    exp = ElteTor.ExposureOptions.None;
                    return false;

            }
            return true;
        }
        private int GetManualExposureMode(out ElteTor.ExposureOptions exp)
        {
            // Reverses SetManualExposureMode. Any other mode reads as index 0 with no options.
            ExposureMode expMode = GetManualExposureModeVisca();
            int mode = 0;
            exp = ElteTor.ExposureOptions.None;
            switch (expMode)
            {
                case ExposureMode.Full_Auto: mode = 0; break;
                case ExposureMode.Manual: mode = 1; exp = (ElteTor.ExposureOptions.Iris | ElteTor.ExposureOptions.Shutter | ElteTor.ExposureOptions.Gain); break;
                case ExposureMode.ShutterPriority: mode = 2; exp = ElteTor.ExposureOptions.Shutter; break;
                case ExposureMode.Iris_Priority: mode = 3; exp = ElteTor.ExposureOptions.Iris; break;
                default: mode = 0; break;
            }
            return mode;
        }
        public override bool ExposureCompOn(bool active)
        {
            return ExposureCompOnVisca(active);
        }
        private bool GetExposureComp()
        {
            return GetExposureCompOnVisca();
        }

        #region PanTilt Update 7-13-2017
        /// <summary>
        /// Runs on a thread-pool thread at each tick. It queries base status only while a speed is
        /// above zero and no proportional command thread is alive, so the query does not overlap a
        /// command being sent.
        /// </summary>
        private void TimerCallbackFunction(object state)
        {
            if (propCommand.TiltSpeed > 0 || propCommand.PanSpeed > 0)
            {
                if (propCommandThread == null || !propCommandThread.IsAlive)
                {
                    base.GetStatus();
                }
            }
        }
        #endregion
    }
}

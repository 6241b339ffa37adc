/*
 * Drives the LED-lamp variant of the VISCA pan-tilt camera with the same limits, feature flags and
 * setting conversions as Ixsafen, plus one declared lamp. Poll and GetStatus both start from the
 * inherited CamStatus object, refresh it through the GetStatus(ref) overload and store it back.
 * GetStatus then fills the settings fields on that cached object. GetStatus also sets swVersion
 * and is reached from OnConnectionChanged while connected. swVersion decides whether PanTilt
 * starts the 500 ms status timer and whether GoToPosition reports the target position at once.
 */
using System;
using System.Text;
using ElteTor;
using VelleTra;
using ElteTor.EventArgs;


namespace MelveLin
{
    #region LED Derivative Class
    /// <summary>
    /// Driver for the LED-lamp variant. It differs from Ixsafen in that it caches status in
    /// CamStatus, guards Poll against re-entry and also reads the lamp brightness.
    /// </summary>
    public class Ixsafen_LED : ElteTor.Visca.SyvezaFullDriverWithVisca
    {
        /// <summary>
        /// Counts instances built in the process. Each instance takes the current count as
        /// _classId, so the first gets 0 and the second gets 1.
        /// </summary>
        static int _classCount = 0; 
        int _classId = 0;
        public Ixsafen_LED()
        {
            _classId = _classCount++;
            Name = "OE14-522LED HD-PTZ";
            // Lamp is added to the device types next to camera and pan-tilt unit, matching the
            // lamp declared at the end of the constructor.
            DeviceType = DeviceTypes.Camera | DeviceTypes.PTUnit | DeviceTypes.Lamp;
            NetworkId = 2;         // default camera ID
             
            // Pan and tilt both run from 80 to 280, and 180 is the midpoint used as the default
            // go-to target.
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
            // GetLonglineDrive returns and SetLongLineDrive takes an index into this list, from 0
            // ("0m") to 4 ("800m").
            Features.LongLineDriveOptions = new string[] { "0m", "100m", "200m", "400m", "800m" };
            Features.VideoModeSupported = true;
            // GetVideoMode maps camera register codes to indexes in this list, so its order must
            // stay in step with those cases.
            Features.VideoModes = new string[] { "1080i/50", "720p/50", "1080i/59.94", "720p/59.94", "PAL Squeezed", "PAL Cropped", "NTSC Squeezed", "NTSC Cropped" };
            Features.IRModeSupported = false;
            Features.WhiteBalanceSupported = true;
            Features.WhiteBalanceModes = new string[] { "Auto", "In Door", "Out Door" };
            Features.DisplaySupported = false;
            Features.PictureEffectSupported = false;
            Features.SharpnessSupported = false;
            Features.ManualExposureSupported = true;
            // Indexes 0 to 3 here match the cases in SetManualExposureMode and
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

            // A single lamp is declared. LampBrightness always addresses lamp index 1 and caches
            // one value to match.
            Features.LampsInstalled = new ElteTor.Lamp[1];
            Features.LampsInstalled[0] = new ElteTor.Lamp("LED", true, true);

            // Only the delegate is created here. PanTilt creates the timer when a move starts.
            timerCallback = new System.Threading.TimerCallback(TimerCallbackFunction);
        }

        static readonly int POLL_INTERVAL = 500; // ms
        System.Threading.TimerCallback timerCallback;
        System.Threading.Timer pollTimer;
        /// <summary>
        /// True for the length of one Poll. A call that arrives while it is set returns without
        /// polling.
        /// </summary>
        bool polling = false;
        // handle the polling beacon and get Temp and Humidity
        public override void Poll()
        {
            CameraStatus cs;
            // A poll is also skipped when SP is null or a pan/tilt send is under way.
            if (SP != null && !ptsending && !polling)
            {
                polling = true;
                try
                {
                    // Starts from the cached CamStatus rather than a new object and, unlike
                    // Ixsafen, does not branch on swVersion before refreshing.
                    cs = CamStatus;
                    GetStatus(ref cs);
                    if (Connected)
                    {
                        if (Temperature != cs.Temp || Humidity != cs.Humidity)
                        {
                            Temperature = cs.Temp;
                            Humidity = cs.Humidity;
                            OnTempHumChanged(new TempHumChangedEventArgs(Temperature, Humidity));
                        }
                        // Lamp brightness is re-read only while connected.
                        cs.LampBrightness = GetLampStatus();
                    }
                    else
                    {
                        // -255 is held for both readings while disconnected.
                        Temperature = -255;
                        Humidity = -255;
                    }
                    // The status is written back on both branches. An exception skips this line
                    // and leaves the cache as it was.
                    CamStatus = cs;
                }
                catch
                {
                    // Any exception is treated as a lost connection, and the Connected check
                    // limits the event to one per loss.
                    if (Connected)
                    {
                        Connected = false;
                        Temperature = -255;
                        Humidity = -255;
                        OnConnectionChanged();
                    }
                }
                // The flag is reset after the catch so that a thrown poll does not block all later
                // polls.
                polling = false;
            }
        }

        protected override void OnConnectionChanged()
        {
            // Status is refreshed before subscribers are notified, so handlers see the current
            // settings; a lost camera has none to read.
            if (Connected)
                GetStatus();
            base.OnConnectionChanged();
        }

        /// <summary>
        /// Integer form of the firmware version with dots removed. For example, "2.1.5" becomes
        /// 215. It stays 0 until GetStatus parses it.
        /// </summary>
        int swVersion = 0;
        /// <summary>
        /// Only values strictly above this take the newer paths.
        /// </summary>
        static readonly int OLD_VERSION = 30310;
        public override ElteTor.CameraStatus GetStatus()
        {
            // CamStatus is refreshed and stored before the ID check, so the reads below write
            // straight into the cached object that GetStatus returns.
            CameraStatus cam = CamStatus;
            GetStatus(ref cam);
            CamStatus = cam;
            if (CamStatus.ID > 0)
            {
                // When the stripped string is not a number, TryParse sets swVersion to 0, which
                // selects the older paths.
                int.TryParse(GetDeviceInfo().SWVersion.Replace(".", ""), out swVersion);
                CamStatus.AutofocusOn = GetAutoFocusStatusVisca();
                CamStatus.DigitalZoomOn = DigitalZoomOn();
                CamStatus.LldIndex = GetLonglineDrive();
                CamStatus.VideoModeIndex = GetVideoMode();
                CamStatus.WhiteBalanceIndex = GetWhiteBalanceIndexVisca();
                int exposureIndex = GetManualExposureMode(out ElteTor.ExposureOptions expOptions);
                CamStatus.ExposureModeIndex = exposureIndex;
                CamStatus.ExposureOption = expOptions;
                CamStatus.ExposureCompOn = GetExposureComp();
                CamStatus.BacklightCompOn = GetBacklightCompOnVisca();
                // Brightness is read here as well as in Poll, so a refresh on connection also
                // updates it.
                CamStatus.LampBrightness = GetLampStatus();
            }
            return CamStatus;
        }
        /// <summary>
        /// Builds status from a raw Get_Status reply instead of the base query and updates
        /// Connected itself when the result differs.
        /// </summary>
        ElteTor.CameraStatus GetStatusOld()
        {
            ElteTor.CameraStatus status = new ElteTor.CameraStatus();
            SyvezaMessage cmd = new SyvezaMessage(NetworkId, HOST_ADDRESS, SyvezaCommand.Get_Status, new byte[0]);
            SyvezaMessage reply;
            byte[] rx_data = new byte[0];
            // Up to three sends, stopping at the first non-empty reply. If all three are empty,
            // TryParse below receives an empty array.
            for (int t = 0; t < 3; t++)
            {
                SendSyvezaCommand(cmd.GetMessage());
                rx_data = GetSyvezaReply();
                if (rx_data.Length > 0) break;
            }
            if (SyvezaMessage.TryParse(rx_data, out reply))
            {
                // Any parsed reply marks the unit connected. Only an ACK fills the fields.
                status.Connected = true;
                if (reply.Command == SyvezaCommand.ACK)
                {
                    status.ID = reply.AddressFrom;
                    byte i = reply.Data[2];
                    status.CameraPowerOn = ((i & 0x01) == 1);
                    status.FlashCharged = (reply.Data[3] & 0x10) == 0x10;
                    status.Errorflag = (reply.Data[3] & 0x20) == 0x20;
                    // Both readings are 4-bit fields of Data[4]. The low nibble scales to -5..75
                    // and the high nibble to 0..100. For example, 0x9C gives temperature 64 - 5 =
                    // 59 and humidity 60.
                    int ls4 = (reply.Data[4] & 0xF);
                    int ms4 = (reply.Data[4] >> 4);
                    status.Temp = (int)(ls4 * 80f / 15f) - 5;
                    status.Humidity = (int)(ms4 * 100f / 15f);
                }
            }
            // OnConnectionChanged fires only when the state flips. When connected, it calls
            // GetStatus.
            if (status.Connected != Connected)
            {
                Connected = status.Connected;
                OnConnectionChanged();
            }

            return status;
        }

        public override ElteTor.PTStatus GetPosition()
        {
            ElteTor.PTStatus pos = new PTStatus(0, 0);
            // Older firmware is queried only when both axes are stopped. Otherwise the method
            // returns (0, 0).
            if (swVersion > OLD_VERSION || (propCommand.PanAction == PanAction.Stop && propCommand.TiltAction == TiltAction.Stop))
            {
                pos = base.GetStatus().Position;
            }

            return pos;
        }

        public override bool PanTilt(PanAction panAction, int panSpeed, TiltAction tiltAction, int tiltSpeed)
        {
            // With both speeds below the deadband, the move counts as a stop and the timer is
            // disposed. Otherwise one timer is created, on newer firmware only.
            if(panSpeed < DEADBAND_PAN && tiltSpeed < DEADBAND_TILT)
            {
                if (pollTimer != null)
                {
                    pollTimer.Dispose();
                    pollTimer = null;
                }
            }
            else if (pollTimer == null && swVersion > OLD_VERSION)
            {
                // Ticks first after 500 ms and then every 500 ms.
                pollTimer = new System.Threading.Timer(timerCallback, null, POLL_INTERVAL, POLL_INTERVAL);
            }

            return base.PanTilt(panAction, panSpeed, tiltAction, tiltSpeed);
        }


        public override bool GoToPosition(PTStatus position)
        {
            bool success = base.GoToPosition(position);
            // On older firmware, success raises PositionChanged with the requested target instead
            // of a position read back from the camera.
            if (success && !(swVersion > OLD_VERSION))
            {
                OnPositionChanged(new PositionChangedEventArgs(position));
            }
            return success;
        }

        /// <summary>
        /// Writes each byte as unpadded hex plus a space. For example, {0x81, 0x09} prints "0x81
        /// 0x9 ".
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
            // Limit 5 means on and 0 means off. The getter reads any limit above 0 as on.
            int setting = active ? 5 : 0;
            return SetDigitalZoomLimit(setting);
        }
        private bool DigitalZoomOn()
        {
            return GetDigitalZoomLimit() > 0;
        }
        public override bool AutofocusOn(bool active)
        {
            // Autofocus is driven through the proportional command's focus action rather than a
            // dedicated command. Auto means on and Stop means off.
            if (active)
                propCommand.FocusAction = FocusAction.Auto;
            else
                propCommand.FocusAction = FocusAction.Stop;
            return BuildProportionalCommand();
        }
        public override bool SetLongLineDrive(int opt)
        {
            return SetLongLineDriveHd(opt);
        }

        private int GetLonglineDrive()
        {
            byte lld = GetLongLineDrive();
            int lldValue = 0;
            // Values below 48 are raised by 48, so a raw 2 becomes 0x32 and maps to index 2. Codes
            // other than the five listed give 0.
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

        public override bool LampBrightness(int index, int percentage, byte wb = 0xff)
        {
            // The caller's index is replaced by 1, so a call with index 0 still addresses the
            // single lamp.
            index = 1;
            bool success = base.LampBrightness(index, percentage, wb);
            if (success)
            {
                // Brightness is cached on success so the UI reflects it before the next poll; the
                // camera has one lamp, so the cache is that one value even while it was empty.
                CamStatus.LampBrightness = new[] { percentage };
            }
            return success;
        }

        private int GetVideoMode()
        {
            int index = 0;
            // The register codes are mapped to VideoModes indexes. The order does not match the
            // code order; for example, 0x11 maps to index 2.
            int result = ViscaRegisterValueEnquiry(0x70); // VIDEO register
            // Codes not listed leave index 0.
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
            // The list index is sent shifted by one. For example, option 3 reaches the base as 4.
            return base.SetVideoMode(selectedOption + 1);
        }
        public override bool SetManualExposureMode(int mode, out ElteTor.ExposureOptions exp)
        {
            ExposureMode expMode = ExposureMode.Full_Auto;
            exp = ElteTor.ExposureOptions.None;

            // A mode outside 0 to 3 keeps Full_Auto, which is sent before the second switch
            // returns false with None.
            switch (mode)
            {
                case 0: expMode = ExposureMode.Full_Auto; break;
                case 1: expMode = ExposureMode.Manual; break;
                case 2: expMode = ExposureMode.ShutterPriority; break;
                case 3: expMode = ExposureMode.Iris_Priority; break;
            }

            if (!SetManualExposureModeVisca(expMode)) return false;
            // Options follow the accepted mode: iris, shutter and gain for Manual, shutter only
            // for shutter priority and iris only for iris priority.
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
            // Reverses the setter's mapping. Other modes read as index 0 with no options.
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

        #region PanTilt Update 8-15-2017
        /// <summary>
        /// Runs on a thread-pool thread at each 500 ms tick. It queries base status only while a
        /// speed is above zero and no proportional command thread is alive.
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
    #endregion
}

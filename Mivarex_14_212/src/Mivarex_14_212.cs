/*
 * Drives a pan-tilt-zoom camera over a serial link by building SyvezaMessage commands, sending
 * them and reading one reply for each command. The constructor fixes the angle limits, the speed
 * deadbands and the feature lists whose indices the getters and setters share, such as display,
 * exposure and long-line drive. Pan and tilt go through a locked command queue that a background
 * thread empties, trying each message up to three times until it gets an ACK. Zoom, focus and the
 * settings methods send and read directly on the caller's thread. While pan or tilt is moving, a
 * 500 ms timer reads status whenever the sender thread is idle. Poll reads status, raises
 * temperature and humidity changes, and reports a lost connection.
 */
using System;
using Mivarex_14_212;
using System.Threading;
using System.IO.Ports;
using ElteTor;
using ElteTor.Visca;
using VelleTra;

namespace Mivarex_14_212
{
    /// <summary>
    /// Driver for the OE14-212 SD-ZRAT. The constructor declares the feature set and limits. The
    /// overrides turn UI actions into queued or directly sent SyvezaMessage commands, each followed by
    /// a reply read so that commands and replies stay paired.
    /// </summary>
    public class Mivarex_14_212 : SyvezaFullDriverWithVisca
    {
        /// <summary>
        /// Built once in the constructor and reused each time PanTilt creates pollTimer.
        /// </summary>
        private TimerCallback timerCallback;
        /// <summary>
        /// Milliseconds, used as both the first delay and the period of pollTimer.
        /// </summary>
        private static readonly int POLL_INTERVAL = 500;
        /// <summary>
        /// Non-null only while pan or tilt is moving: PanTilt creates it on the first move and
        /// disposes and nulls it when both axes stop.
        /// </summary>
        private Timer pollTimer;
        /// <summary>
        /// Last speeds sent to the camera for pan, tilt, focus and zoom. PanTilt, Focus and Zoom
        /// compare each new request with these so that only changes are sent, and they reset them
        /// to 0 on a stop.
        /// </summary>
        private int ps = 0, ts = 0, fs = 0, zs = 0;
        /// <summary>
        /// Last focus direction sent; in Focus, a change of direction at the same speed still
        /// counts as a change.
        /// </summary>
        private FocusAction fa = new FocusAction();
        /// <summary>
        /// Same role as fa, for Zoom.
        /// </summary>
        private ZoomAction za = new ZoomAction();

        /// <summary>
        /// The feature arrays set here define the index meanings used later. DisplayModes matches
        /// SetDisplay and GetSelectedOSD, ManualExposureModes matches the exposure methods, and
        /// LongLineDriveOptions bounds GetLonglineDrive.
        /// </summary>
        public Mivarex_14_212()
        {
            /* SET THE PROTOCOL SPECIFIC VALUES HERE */
            this.Name = "OE14-212 SD-ZRAT";
            this.DeviceType = (ElteTor.DeviceTypes)7;
            // This needs to stay in step with the address used by every SyvezaMessage built here.
            this.NetworkId = 2; // This value is not typically used

            // Speed Range constants
            DEADBAND_PAN = 10;
            // Together with DEADBAND_PAN above, this makes PanTilt treat pan and tilt requests
            // below 10 as a stop.
            DEADBAND_TILT = 10;
            // Focus turns any speed above 50 into this value and any other speed into 0.
            MAX_FOCUS_SPEED = 1;
            // Zoom scales its 0-100 input onto 0 to this maximum.
            MAX_ZOOM_SPEED = 4;

            // The command delay of 50ms is necessary for the OE14-214s
            COMMANDDELAY = 50;


            // Range of allowable values of pan and tilt used by the GoTo() method
            this.PanAlias = "Rotate";
            // Degrees: pan covers 0-359 and tilt covers 0-179 for GoTo.
            this.MaxPan = 359;
            this.MinPan = 0;
            this.MaxTilt = 179;
            this.MinTilt = 0;

            // Default presets (in terms of pan/tilt angles) for the camera
            this.DefaultPanGoTo = 0;
            // The default GoTo is pan 0 and tilt 90, near the middle of the 0-179 tilt range.
            this.DefaultTiltGoTo = 90;

            InitPresets();


            /* SET THE AVAILABLE FEATURES HERE
             * There are names to some unusual-sounding features the camera may have.
             * Don't let them prevent you from enabling and populating everything the camera supports. */

            Features.PanAndTiltSupported = true;
            Features.Directions = (ElteTor.PTDirections)4;
            Features.GoToSupported = true;	// Go-To is panning or tilting to a defined angle on the camera. 
            Features.PresetSupported = true;	// A "preset" is a user-defined preconfigured view that a camera can be told to go to. This is the function of most digital PTZ (pan-tilt-zoom) cameras.
            Features.ZoomSupported = true;		// In contrast to digital zoom which is simply interpolation of the existing image, optical zoom enlarges the picture by physically moving the lenses inside the camera.
            Features.DigitalZoomSupported = true;	// In contrast to optical zoom (above), "digital_zoom" is used by this driver to mean "interpolation of the existing image" which is all inexpensive (compared to optical zoom) PTZ cameras can support.
            Features.FocusSupported = true;
            Features.MacroFocusSupported = false;
            Features.AutofocusSupported = true;
            Features.PowerSupported = true;
            Features.LongLineDriveSupported = true;
            // Ten entries. GetStatus reports the camera's long-line drive byte as an index into
            // this array and falls back to 0 ("0m") when the byte is out of range.
            Features.LongLineDriveOptions = new string[10] { "0m", "200m", "400m", "750m", "900m", "1000m", "1100m", "1200m", "1200m*", "1200m#" };
            Features.VideoModeSupported = false;  /* Camera supports SD,HD (determined whether to use call to ConfigureFormat) */
            Features.IRModeSupported = false;
            Features.WhiteBalanceSupported = true;
            Features.WhiteBalanceModes = new string[] { "Auto", "Indoor", "Outdoor"};
            Features.DisplaySupported = true;
            // The indices 0, 1 and 2 are the mode numbers that SetDisplay accepts and
            // GetSelectedOSD returns.
            Features.DisplayModes = new string[] { "Off", "Position", "Date"};
            Features.PictureEffectSupported = true;
            Features.SharpnessSupported = false;
            Features.ManualExposureSupported = true;
            // Positions 0-4 are the indices used by GetManualExposureMode, SetManualExposureMode
            // and GetExposureOptions.
            Features.ManualExposureModes = new string[] { "Auto", "Manual", "Brightness", "Iris Priority", "Shutter Priority"};
            Features.SetIrisSupported = true;
            Features.SetGainSupported = true;
            Features.SetShutterSupported = true;
            Features.SetBrightSupported = true;
            Features.IsoSupported = false;
            Features.ExposureCompensationSupported = true;
            Features.BacklightSupported = true;
            Features.StillsModeSupported = false;
            Features.CameraMenuSupported = false;
            Features.FunctionSupported = false;
            Features.DeleteSupported = false;
            Features.JogDialSupported = false;
            Features.JumpSupported = false;
            Features.UsbSupported = false;
            Features.FlashSupported = false;
            Features.IntervalometerSupported = false;
            Features.WiperSupported = false;
            Features.WasherSupported = false;
            Features.ThreeDSupported = false;
            Features.NetworkingSupported = true;
            Features.PropertiesWindowSupported = false; // This seems to be a camera setting that is NOT part of the VISCA specification

            // Add one enabled light, even though it is really always on while the camera has power.
            Features.LampsInstalled = new Lamp[] { new Lamp("Lamp", true, false) };
            
            // The timer is not started here; PanTilt starts it only when an axis begins to move.
            this.timerCallback = new TimerCallback(TimerCallbackFunction);
        }

        /// <summary>
        /// Starts from the base status and overwrites single fields with separate queries. Each
        /// query is a command-and-reply exchange on the port, so one call costs many exchanges plus
        /// a 100 ms pause.
        /// </summary>
        public override CameraStatus GetStatus()
        {
            CameraStatus retVal = base.GetStatus();

            retVal.WhiteBalanceIndex = base.GetWhiteBalanceIndexVisca();
            retVal.DigitalZoomOn = base.GetDigitalZoomStatusVisca();
            retVal.AutofocusOn = base.GetAutoFocusStatusVisca();
            // Goes through the bounded helper, so an unknown byte becomes index 0 rather than an
            // out-of-range index.
            retVal.LldIndex = GetLonglineDrive();
            retVal.DisplayIndex = GetSelectedOSD();
            retVal.PictureEffectIndex = base.GetPictureEffectVisca();
            ExposureOptions expAdv;
            retVal.ExposureModeIndex = GetManualExposureMode(out expAdv);
            retVal.ExposureOption = expAdv;
            retVal.ExposureCompOn = base.GetExposureCompOnVisca();
            System.Threading.Thread.Sleep(100);
            retVal.BacklightCompOn = base.GetBacklightCompOnVisca();
            retVal.LampBrightness = base.GetLampStatus();
            // Resends the axis speed control setting after every full status read.
            SetManualAxisSpeed();
            return retVal;
        }

        /// <summary>
        /// Temperature and humidity events are raised only when a value differs from the stored
        /// one, and -255 marks a reading as unknown.
        /// </summary>
        public override void Poll()
        {
            // Validate that the serial port interface is populated (meaning that the driver is ready to run.
            if (SP != null)
            {
                try
                {
                    CameraStatus newStatus = base.GetStatus();
                    if (Connected == true)
                    {
                        // Example: a temperature moving from 21 to 22 fires the event, while an
                        // unchanged reading fires nothing.
                        if ((Temperature != newStatus.Temp) || (Humidity != newStatus.Humidity))
                        {
                            Temperature = newStatus.Temp;
                            Humidity = newStatus.Humidity;
                            ElteTor.EventArgs.TempHumChangedEventArgs e = new ElteTor.EventArgs.TempHumChangedEventArgs(this.Temperature, this.Humidity);
                            this.OnTempHumChanged(e);
                        }
                    }
                    else
                    {
                        // While disconnected, the readings are reset to -255 without raising an
                        // event.
                        Temperature = -255;
                        Humidity = -255;
                    }
                }
                catch
                {
                    // Any exception from the status read counts as a lost connection. Checking
                    // Connected first makes OnConnectionChanged fire once, on the transition,
                    // rather than on every failed poll.
                    if (Connected == true)
                    {
                        Connected = false;
                        Temperature = -255;
                        Humidity = -255;
                        this.OnConnectionChanged();
                    }
                }
            }
        }

        /* Compatible with 212 Z18
         * Override (/inherit) any of these commands (Zoom, Focus, Pan, Tilt, Go_To) if the camera doesn't like them.
         * The GetSyvezaReply calls in these methods are a hack to "give the camera time to execute the command"*/

        public override PTStatus GetPosition()
        {
            // Takes only Position from a full base status read, so each call costs a complete
            // status exchange.
            PTStatus retVal = base.GetStatus().Position;
            return retVal;
        }
        
        /// <summary>
        /// Example: a byte of 3 gives index 3 ("750m"), while 10 or more gives 0 because the array
        /// has ten entries.
        /// </summary>
        private int GetLonglineDrive()
        {
          byte current = base.GetLongLineDrive();
          int retVal = 0;
          if (current < Features.LongLineDriveOptions.Length)
          {
            retVal = current;
          }
          return retVal;
        }
        
        public override bool SetLongLineDrive(int opt)
        {
          return base.SetLongLineDriveSd(opt);
        }

        /// <summary>
        /// Sends one fixed-value axis speed control command and reads its reply without inspecting
        /// it.
        /// </summary>
        private void SetManualAxisSpeed()
        {
            SyvezaMessage command = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Set_Axis_Speed_Control,
            new byte[] { 0x31 });
            
            SendSyvezaCommand(command.GetMessage());
            byte[] reply = this.GetSyvezaReply();
        }

        /// <summary>
        /// Queues pan and tilt commands for SendPTCommand rather than sending them, and always
        /// returns true. Speeds are percentages: below the deadband an axis counts as stopped,
        /// above 100 the speed is clamped, and a new speed is queued only when it differs from the
        /// last sent one by more than PT_SPEED_INCREMENT.
        /// </summary>
        public override bool PanTilt(ElteTor.PanAction panAction, int panSpeed, ElteTor.TiltAction tiltAction, int tiltSpeed)
        {
            bool pan = false;
            bool tilt = false;
            // Each axis uses two messages: a speed message, and a second one that stays a stop
            // unless a move rewrites its Command to a direction.
            SyvezaMessage panCommand = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Set_Pan_Speed);
            SyvezaMessage panStopCommand = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Pan_Stop);
            SyvezaMessage tiltCommand = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Set_Tilt_Speed);
            SyvezaMessage tiltStopCommand = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Tilt_Stop);

            // if deadband
            if (panSpeed < DEADBAND_PAN)
            {
                panSpeed = 0;
                panAction = PanAction.Stop;
                // Only a change from moving to stopped queues a stop; repeated stop requests while
                // ps is already 0 queue nothing here.
                if (ps > 0)
                {
                    pan = true;
                    ps = 0;
                }
            }
            // otherwise
            else
            {
                // Example: a request of 150 is sent as 100.
                if (panSpeed > 100) panSpeed = 100;
                // speed has changed enough to warrant updating
                if (Math.Abs(panSpeed - ps) > PT_SPEED_INCREMENT)
                {
                    panCommand.Data = new byte[] { (byte)panSpeed };
                    // Any action other than Right selects Pan_Left.
                    panStopCommand.Command = panAction == PanAction.Right ? SyvezaCommand.Pan_Right : SyvezaCommand.Pan_Left;
                    ps = panSpeed;
                    pan = true;
                }
            }
            // if deadband
            if (tiltSpeed < DEADBAND_TILT)
            {
                tiltSpeed = 0;
                tiltAction = TiltAction.Stop;
                if (ts > 0)
                {
                    tilt = true;
                    ts = 0;
                }
            }
            // otherwise
            else
            {
                if (tiltSpeed > 100) tiltSpeed = 100;
                // speed has changed enough to warrant updating
                if (Math.Abs(tiltSpeed - ts) > PT_SPEED_INCREMENT)
                {
                    tiltCommand.Data = new byte[] { (byte)tiltSpeed };
                    // Any action other than Up selects Tilt_Down.
                    tiltStopCommand.Command = tiltAction == TiltAction.Up ? SyvezaCommand.Tilt_Up : SyvezaCommand.Tilt_Down;
                    ts = tiltSpeed;
                    tilt = true;
                }
            }

            // The sender thread takes the queue under the same lock, so a command queued here is
            // never dropped or left behind as the thread ends.
            lock (commandQueue)
            {
                // A stop first empties the queue, so pending speed and direction messages for both
                // axes are discarded and the stop goes out next.
                if (pan && panSpeed == 0)
                {
                    commandQueue.Clear();
                    commandQueue.Enqueue(panStopCommand.GetMessage());
                }
                if (tilt && tiltSpeed == 0)
                {
                    // When a pan stop was just queued, the queue is not cleared again, so both
                    // stops stay queued: the pan stop first, then the tilt stop.
                    if (!(pan && panSpeed == 0)) commandQueue.Clear();
                    commandQueue.Enqueue(tiltStopCommand.GetMessage());
                }

                // Moves are queued after any stops, each as a speed message followed by its
                // direction message, so the camera has the new speed before it moves.
                if (pan && panSpeed > 0)
                {
                    commandQueue.Enqueue(panCommand.GetMessage());
                    commandQueue.Enqueue(panStopCommand.GetMessage());
                }
                if (tilt && tiltSpeed > 0)
                {
                    commandQueue.Enqueue(tiltCommand.GetMessage());
                    commandQueue.Enqueue(tiltStopCommand.GetMessage());
                }

                // A new sender thread starts only when there is work and no running thread is
                // draining the queue. The ptsending check covers the moment when a thread has
                // decided to exit but is still alive.
                if (commandQueue.Count > 0 && (propCommandThread == null || !propCommandThread.IsAlive || !ptsending))
                {
                    propCommandThread = new Thread(SendPTCommand);
                    propCommandThread.Start();
                    // Gives the new thread a chance to start before this call goes on.
                    Thread.Sleep(1);
                }
            }

            
            // Example: PanTilt(Right, 60, Stop, 0) with no timer running starts the 500 ms status
            // timer, which keeps running through later speed changes until both axes are at Stop.
            if (pollTimer == null && (panAction != PanAction.Stop || tiltAction != TiltAction.Stop))
            {
                if (pollTimer == null)
                {
                    pollTimer = new Timer(timerCallback, null, POLL_INTERVAL, POLL_INTERVAL);
                }
            }
            else if (panAction == PanAction.Stop && tiltAction == TiltAction.Stop)
            {
                // Both axes are stopped, either by request or by the deadband. Example:
                // PanTilt(Right, 5, Up, 5) lands here because both speeds are under 10.
                if (pollTimer != null)
                {
                    pollTimer.Dispose();
                    pollTimer = null;
                }
                // The queue is replaced with a pan stop and a tilt stop, which drops anything the
                // block above queued.
                lock (commandQueue)
                {
                    commandQueue.Clear();
                    commandQueue.Enqueue(panStopCommand.GetMessage());
                    commandQueue.Enqueue(tiltStopCommand.GetMessage());
                }
            }

            return true;
        }
        /// <summary>
        /// Runs on propCommandThread and drains commandQueue one message at a time. The queue is
        /// locked only while dequeuing, so PanTilt can add or clear entries while a message is in
        /// flight.
        /// </summary>
        private void SendPTCommand()
        {
            ptsending = true;
            
            while (true)
            {
                byte[] allStop;
                lock (commandQueue)
                {
                    // Clearing ptsending inside the lock lets PanTilt start a replacement thread
                    // as soon as this one decides to stop.
                    if (commandQueue.Count == 0)
                    {
                        ptsending = false;
                        return;
                    }
                    allStop = commandQueue.Dequeue();
                }
                byte[] reply;
                SyvezaMessage message;
                // Each message is sent up to three times, and the loop ends early when a reply
                // parses as an ACK. After three failed tries the message is dropped and the next
                // one is taken.
                for (int i = 0; i < 3; i++)
                {
                    SendSyvezaCommand(allStop);
                    reply = this.GetSyvezaReply();
                    if (SyvezaMessage.TryParse(reply, out message))
                    {
                        if (message.Command == SyvezaCommand.ACK)
                        {
                            reply = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends directly on the caller's thread and always returns true. The input speed is scaled
        /// down to MAX_ZOOM_SPEED by truncation: 60 gives 2.4, so 2; 99 gives 3; 100 gives 4.
        /// Requests under 20 that carry a direction are treated as Stop.
        /// </summary>
        public override bool Zoom(ElteTor.ZoomAction action, int speed)
        {
            bool changed = false;
            SyvezaMessage command = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Set_Zoom_Speed);
            // Its Command is filled in later with Zoom_Stop, Zoom_Tele or Zoom_Wide.
            SyvezaMessage stopCommand = new SyvezaMessage(NetworkId, 1);
            SyvezaCommand moveCommand = SyvezaCommand.Zoom_Stop;

            // if deadband
            if (action != ZoomAction.Stop && speed < 20)
            {
                speed = 0;
                action = ZoomAction.Stop;
            }
            // Set the speed from background while scale
            speed = (int)((MAX_ZOOM_SPEED / 100.0F) * speed);


            // if stopping, send the stop command
            if (action == ZoomAction.Stop)
            {
                // A stop always counts as a change, so Zoom_Stop is sent on every stop request.
                // Because zs is zeroed first, the speed message below is skipped.
                speed = 0;
                moveCommand = SyvezaCommand.Zoom_Stop;
                zs = 0;
                za = action;
                changed = true;
            }
            // if speed and direction changed
            else
            {
                // Input above 100 scales past the maximum; for example, 150 gives 6, which is
                // clamped to 4.
                if (speed > MAX_ZOOM_SPEED)
                {
                    speed = MAX_ZOOM_SPEED;
                }
                // The same speed and direction as last time sends nothing. Example: an input of
                // 20-24 scales to 0 but keeps its direction.
                if ((speed != zs) || (action != za))
                {
                    command.Data = new byte[] { (byte)speed };
                    // Any action other than Tele selects Zoom_Wide.
                    moveCommand = action == ZoomAction.Tele ? SyvezaCommand.Zoom_Tele : SyvezaCommand.Zoom_Wide;
                    za = action;
                    changed = true;
                }
            }

            if (changed)
            {
                // send speed update only to camera
                if (zs != speed)
                {
                    // Reached only when the scaled speed differs from zs, so a change of direction
                    // at the same speed sends just the direction command below.
                    zs = speed;
                    SendSyvezaCommand(command.GetMessage());
                    this.GetSyvezaReply();
                }

                // The direction or stop command always follows the optional speed message, and the
                // reply to each is read.
                stopCommand.Command = moveCommand;
                SendSyvezaCommand(stopCommand.GetMessage());
                this.GetSyvezaReply();
            }
            return true;
        }

        public override bool Focus(ElteTor.FocusAction action, int speed)
        {
            bool changed = false;
            SyvezaMessage command = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Set_Focus_Speed);
            SyvezaMessage stopCommand = new SyvezaMessage(NetworkId, 1);
            SyvezaCommand moveCommand = SyvezaCommand.Focus_Stop;

            if (action != FocusAction.Stop && speed < 20)
            {
                speed = 0;
                action = FocusAction.Stop;
            }
            // Example: 40 becomes 0, while 51 and above become 1.
            speed = (speed > 50) ? MAX_FOCUS_SPEED : 0;


            if (action == FocusAction.Stop)
            {
                speed = 0;
                // As in Zoom, a stop always resends Focus_Stop, and because fs is zeroed first,
                // the speed message is skipped.
                fs = 0;
                fa = action;
                changed = true;
            }
            else
            {
                if ((speed != fs) || (action != fa))
                {
                    command.Data = new byte[] { (byte)speed };
                    // Any action other than Near selects Focus_Far.
                    moveCommand = action == FocusAction.Near ? SyvezaCommand.Focus_Near : SyvezaCommand.Focus_Far;
                    fa = action;
                    changed = true;
                }

            }

            if (changed)
            {
                if (fs != speed)
                {

                    fs = speed;
                    SendSyvezaCommand(command.GetMessage());
                    this.GetSyvezaReply();
                }

                stopCommand.Command = moveCommand;
                SendSyvezaCommand(stopCommand.GetMessage());
                this.GetSyvezaReply();
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the reply parses and is an ACK. An unparsable or non-ACK reply
        /// gives false, even though the command was already sent.
        /// </summary>
        public override bool AutofocusOn(bool active)
        {
            SyvezaMessage command = new SyvezaMessage(NetworkId, 1);
            if (active == true)
            {
                command.Command = SyvezaCommand.Focus_Auto;
            }
            else
            {
                command.Command = SyvezaCommand.Focus_Manual;
            }
            SendSyvezaCommand(command.GetMessage());
            byte[] msg = this.GetSyvezaReply();
            SyvezaMessage reply;
            bool retVal = false;
            if (SyvezaMessage.TryParse(msg, out reply) == true)
            {
                if (reply.Command == SyvezaCommand.ACK)
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// The mode is an index into DisplayModes, and each mode picks a pair of commands sent one
        /// after the other. Any value outside 0-2 returns false without sending anything.
        /// </summary>
        public override bool SetDisplay(int mode)
        {
            short setCmd = 0x444E;
            short setSubCmd = 0x444F; // Display Mode Command
            short subCmd = 0x0000;
            short cmd = 0x0000;
            switch (mode)
            {
                case 0: // OFF
                    cmd = setCmd;
                    subCmd = (short)SyvezaCommand.DisplayOff;
                    break;
                case 1: // Position
                    cmd = (short)SyvezaCommand.DisplayOff;
                    subCmd = (short)SyvezaCommand.Display_Control;
                    break;
                case 2: // Date
                    cmd = setCmd;
                    subCmd = setSubCmd;
                    break;
                default:
                    return false;
            }
            SyvezaMessage display = new SyvezaMessage(NetworkId, 1, (SyvezaCommand)cmd);
            SyvezaMessage displayOn = new SyvezaMessage(NetworkId, 1, (SyvezaCommand)subCmd);

            SendSyvezaCommand(display.GetMessage());
            SyvezaMessage reply;

            // Each command's reply is read straight after it, before the second command goes out.
            bool retVal = SyvezaMessage.TryParse(GetSyvezaReply(), out reply);

            SendSyvezaCommand(displayOn.GetMessage());
            SyvezaMessage reply2;
            bool retVal2 = SyvezaMessage.TryParse(GetSyvezaReply(), out reply2);

            // Both replies must parse and both must be ACK; otherwise the result is false, even
            // though both commands were sent.
            if ( retVal & retVal2)
            {
                if (reply.Command == SyvezaCommand.ACK && reply2.Command == SyvezaCommand.ACK)
                {
                    // Only the Date mode, whose second command is setSubCmd, goes on to send the
                    // current time. SetDate's outcome does not change the true result.
                    if (subCmd == setSubCmd)
                    {
                        SetDate();
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Sends the local time as single decimal digits, one per byte: two each for the last two
        /// digits of the year, the month, the day, the hour and the minute. Example: minute 7 is
        /// formatted as "07" and stored as 0 and 7.
        /// </summary>
        private void SetDate()
        {
            SyvezaMessage msg = new SyvezaMessage(NetworkId, 1, (SyvezaCommand)0x5653);
            DateTime date = DateTime.Now;
            byte[] data = new byte[11];
            data[0] = (byte)int.Parse(date.Year.ToString("0000")[2].ToString());
            data[1] = (byte)int.Parse(date.Year.ToString("0000")[3].ToString());
            data[2] = (byte)int.Parse(date.Month.ToString("00")[0].ToString());
            data[3] = (byte)int.Parse(date.Month.ToString("00")[1].ToString());
            data[4] = (byte)int.Parse(date.Day.ToString("00")[0].ToString());
            data[5] = (byte)int.Parse(date.Day.ToString("00")[1].ToString());
            data[6] = (byte)int.Parse(date.Hour.ToString("00")[0].ToString());
            data[7] = (byte)int.Parse(date.Hour.ToString("00")[1].ToString());
            data[8] = (byte)int.Parse(date.Minute.ToString("00")[0].ToString());
            data[9] = (byte)int.Parse(date.Minute.ToString("00")[1].ToString());

            // The ten digits are wrapped in a fixed prefix and trailer, giving a 15-byte payload.
            msg.Data = new byte[] { 0x81, 0x01, 0x04, 0x70,
                data[0] , data[1], data[2], data[3], data[4],
                data[5], data[6], data[7], data[8], data[9], 0xFF};

            SendSyvezaCommand(msg.GetMessage());
            // Reading the reply consumes it before the next command is sent.
            byte[] reply = this.GetSyvezaReply();
            SyvezaMessage message;
            if (SyvezaMessage.TryParse(reply, out message))
            {
                if (message.Command == SyvezaCommand.ACK)
                {
                }
            }
        }

        /// <summary>
        /// Sends a fixed inquiry payload and reads the display state from byte 6 of an ACK reply:
        /// 0x00 maps to 0 (Off), 0x08 to 1 (Position) and 0x03 to 2 (Date), matching DisplayModes.
        /// A failed parse, a non-ACK, a reply of six bytes or fewer, or any other value gives 0.
        /// </summary>
        private int GetSelectedOSD()
        {
            SyvezaMessage msg = new SyvezaMessage(NetworkId, 1, (SyvezaCommand)0x5653);
            msg.Data = new byte[] { 0x81, 0x09, 0x7E, 0x7E, 0x02, 0xFF };
            SendSyvezaCommand(msg.GetMessage());
            byte[] reply = this.GetSyvezaReply();
            SyvezaMessage message;
            int retVal = 0;
            if (SyvezaMessage.TryParse(reply, out message))
            {
                if (message.Command == SyvezaCommand.ACK)
                {
                    // Data must hold at least seven bytes before Data[6] is read.
                    if (message.Data.Length > 6)
                    {
                        switch (message.Data[6])
                        {
                            case 0x00:
                                retVal = 0;
                                break;
                            case 0x03:
                                retVal = 2;
                                break;
                            case 0x08:
                                retVal = 1;
                                break;
                        }
                    }
                }
            }
            return retVal;
        }


        /// <summary>
        /// Maps the camera mode to the index of ManualExposureModes: Auto 0, Manual 1, Bright 2,
        /// aperture 3 and Shutter 4.
        /// </summary>
        private int GetManualExposureMode(out ExposureOptions exp)
        {
            // Full_Auto, and any mode not listed below, falls into the default and reports index
            // 0.
            ElteTor.ExposureMode expMode = base.GetManualExposureModeVisca();
            int index = 0;
            exp = ExposureOptions.None;

            switch (expMode)
            {
                case ExposureMode.Manual: // Manual
                    index = 1;
                    break;
                case ExposureMode.ShutterPriority: // Shutter
                    index = 4;
                    break;
                case ExposureMode.Brightness: // Bright
                    index = 2;
                    break;
                case ExposureMode.Iris_Priority: // Iris
                    index = 3;
                    break;
                default:
                    index = 0; // Auto
                    break;
            }
            // The options come from the same index; for example, Iris_Priority gives index 3 and
            // ExposureOptions.Iris.
            exp = GetExposureOptions(index);
            return index;
        }
        /// <summary>
        /// Returns false without sending anything when the camera is already in the requested mode.
        /// Any mode outside 1-4 selects Auto.
        /// </summary>
        public override bool SetManualExposureMode(int mode, out ExposureOptions exp)
        {
            // Stays false when no change is needed or when the final set fails, and exp stays None
            // in both cases.
            bool retVal = false;
            exp = ExposureOptions.None;
            // The current mode is read first, which costs one exchange even when nothing changes.
            ElteTor.ExposureMode currMode = base.GetManualExposureModeVisca();
            ElteTor.ExposureMode newMode;
            switch(mode)
            {
                case 1:
                    newMode = ExposureMode.Manual;
                    break;
                case 2:
                    newMode = ExposureMode.Brightness;
                    break;
                case 3:
                    newMode = ExposureMode.Iris_Priority;
                    break;
                case 4:
                    newMode = ExposureMode.ShutterPriority;
                    break;
                default:
                    newMode = ExposureMode.Full_Auto;
                    break;
            }

            if (currMode != newMode)
            {
                // A move between two modes that are both not Manual goes through Manual first, and
                // the result of that first step is ignored. Example: Brightness to Iris Priority
                // sends Manual and then Iris_Priority, while Manual to Auto sends only Full_Auto.
                if (newMode != ExposureMode.Manual && currMode != ExposureMode.Manual)
                {
                    base.SetManualExposureModeVisca(ExposureMode.Manual);
                }
                retVal = base.SetManualExposureModeVisca(newMode);
                if (retVal == true)
                {
                    // Options are looked up by the requested mode number, and values outside 1-4
                    // give None, which matches the Auto fallback.
                    exp = GetExposureOptions(mode);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the adjustments each exposure index allows: 1 gives iris, shutter and gain; 2
        /// gives brightness; 3 gives iris; 4 gives shutter. An index of 0, or any other value,
        /// gives None.
        /// </summary>
        private ExposureOptions GetExposureOptions(int index)
        {
            ExposureOptions exp = ExposureOptions.None;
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

        /// <summary>
        /// Runs on a thread-pool thread every 500 ms while pan or tilt is moving. It skips the
        /// status read whenever the sender thread is alive, so the poll's exchange does not
        /// interleave with a queued command and its ACK read. Any exception is swallowed so that a
        /// failed read does not escape the timer callback.
        /// </summary>
        private void TimerCallbackFunction(Object state)
        {
            if (propCommandThread == null || !propCommandThread.IsAlive)
            {
                try
                {
                    base.GetStatus();
                }
                catch { }
            }

        }


    }
}

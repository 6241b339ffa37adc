/*
 * Drives a rotate-only unit through the Syveza serial protocol of its base class, turning every
 * pan request into a move on the tilt channel and reading the heading from position and status
 * replies. Manual moves start a 200 ms timer that keeps asking for the position while a commanded
 * speed is non-zero, and go-to moves run on a worker thread that waits for the reading to settle.
 * Poll queries status, reports newly raised error bits and tracks connection state, but returns at
 * once while a go-to worker holds the busy flag. Heading, error bits and connection state are each
 * compared with the last seen value, so events fire only on change.
 */
using System;
using System.Threading;
using ElteTor;
using System.Windows.Forms;
using ElteTor.EventArgs;
using VelleTra;
using Evtedor;


namespace Mivarex_10_107
{
    public class Mivarex_10_107 : SyvezaFullDriver
    {
        /// <summary>
        /// Period in milliseconds for the position-poll timer that PanTilt starts.
        /// </summary>
        private static readonly int PT_POLL_INTERVAL = 200;
        private TimerCallback timerCallback;
        private System.Threading.Timer pollTimer;

        /// <summary>
        /// Counted up in the constructor and down in the finalizer, so it tracks instances not yet
        /// finalized across the whole process.
        /// </summary>
        private static int instanceCount = 0;
        private int instanceId = 0;
        private int idCount = 0;
        /// <summary>
        /// Error bitmask from the previous diagnosis reply; GetError compares against it so each
        /// error bit raises an event only when it turns on.
        /// </summary>
        private byte lastErrorByte = 0x00;

        public Mivarex_10_107()
            : base()
        {
            instanceCount += 1;
            instanceId = idCount++;
            // The deadbands of 10 are used in PanTilt, where a tilt speed below 10 stops the poll
            // timer.
            MAX_SEND_BUFFER = 3;
            DEADBAND_PAN = 10;
            DEADBAND_TILT = 10;

            PT_SPEED_INCREMENT = 10;

            PanAlias = "Rotate";
            NetworkId = 03;
            Name = "OE10-107 Rotator Unit";
            DeviceType = DeviceTypes.PTUnit;

            // The 0–359 heading range is set on both axes, since only the tilt channel is ever
            // driven.
            MaxPan = 359;
            MinPan = 0;
            MaxTilt = 359;
            MinTilt = 0;

            // Set Defaults for GoTo Positions
            DefaultPanGoTo = 180;
            DefaultTiltGoTo = 180;

            //Call this to initialise the presets
            //note this only sets there existance
            //to false. Methods for recalling defined
            //in base class use this to check if 
            //the presets exist on the unit.
            InitPresets();

            Features = new Features();

            Features.PanAndTiltSupported = true;
            Features.Directions = PTDirections.RotateOnly;
            Features.GoToSupported = true;
            Features.PresetSupported = true;
            Features.PropertiesWindowSupported = true;
            Features.NetworkingSupported = true;
            // The callback is made once here, but the timer itself is only created by PanTilt when
            // movement starts.
            timerCallback = new TimerCallback(TimerCallbackFunction);
        }

        ~Mivarex_10_107()
        {
            instanceCount--;
        }

        /// <summary>
        /// Shows the properties form modally over the given parent and returns false if anything
        /// throws while building or showing it.
        /// </summary>
        public override bool SetupCamera(Form parentForm)
        {
            try
            {
               FormMore moreForm = new FormMore(this);
               moreForm.ShowDialog(parentForm);
               moreForm.Dispose();
            }
            catch
            {
               return false;
            }

            return true;
        }


        public override bool PanTilt(PanAction panAction, int panSpeed, TiltAction tiltAction, int tiltSpeed)
        {
            // The pan speed becomes the tilt speed, and the pan direction picks the tilt
            // direction: Left maps to Down, Right to Up, and any other value stops it.
            tiltSpeed = panSpeed; // Single tilt speed
            if (panAction == PanAction.Left)
            {
                tiltAction = TiltAction.Down; // Clockwise tilt only
            }
            else if (panAction == PanAction.Right)
            {
                tiltAction = TiltAction.Up; // AntiClockwise tilt only
            }
            else
            {
                tiltAction = TiltAction.Stop; // everything else - STOP
            }

            // We dont want to use Pan at all 
            panSpeed = 0;
            panAction = PanAction.Stop;

            // Have we changed from non-zero velocity to zero velocity?
            if (panSpeed < DEADBAND_PAN && tiltSpeed < DEADBAND_TILT)
            {
                if (pollTimer != null)
                {
                    pollTimer.Dispose();
                    pollTimer = null;
                }
            }
            else if (pollTimer == null)
            {
                pollTimer = new System.Threading.Timer(timerCallback, null, PT_POLL_INTERVAL, PT_POLL_INTERVAL);
            }

            // Pan is always sent stopped with zero speed.
            return base.PanTilt(PanAction.Stop, 0, tiltAction, tiltSpeed);
        }

        /// <summary>
        /// Returns true at once; the move and its wait run on a separate thread, wrapped so that an
        /// exception clears the busy flag instead of leaving it set.
        /// </summary>
        public override bool GoToPosition(PTStatus position)
        {
            //Note this is getingting a little complex
            //You can ignore this bit if you don't
            //have Panning GoTo Position

            Thread th = new Thread(a => { try { GoToThreadWorker(a); } catch (Exception) { gtWorkerBusy = false; } });
            th.Start(new object[] { position });
            return true;
        }

        /// <summary>
        /// Set by the go-to worker; Poll returns immediately while it is true.
        /// </summary>
        private bool gtWorkerBusy = false;
        private readonly object gtLock = new object();
        /// <summary>
        /// Starts at -1, which no parsed heading equals, so the first ACK status reply always
        /// raises a position event.
        /// </summary>
        private int lastHeading = -1;

        private void GoToThreadWorker(object args)
        {
            if (args != null && ((object[])args).Length > 0)
            {
                PTStatus position = (PTStatus)((object[])args)[0];
                bool start;
                // Test-and-set under the lock, so two overlapping GoToPosition calls start only
                // one move and the second worker simply exits.
                lock (gtLock)
                {
                    start = !gtWorkerBusy;
                    if (start)
                        gtWorkerBusy = true;
                }
                if (start)
                {
                    int tiltPos = GetPosition().X;
                    int flickerBuffer = tiltPos;

                    if (GoToTiltPosition(position.X))
                    {

                        // Waits for motion to settle by sampling every 200 ms until two
                        // consecutive readings match; readings of 100, 140, 170, 170 end the loop
                        // at 170.
                        do
                        {
                            flickerBuffer = tiltPos;
                            Thread.Sleep(200);
                            tiltPos = GetPosition().X;
                        } while (tiltPos != flickerBuffer);
                    }

                    // Also reached when GoToTiltPosition returns false, so the flag is released
                    // without waiting.
                    gtWorkerBusy = false;
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread every PT_POLL_INTERVAL and asks for the position only while
        /// either commanded speed is positive and propCommandThread is absent or finished.
        /// </summary>
        private void TimerCallbackFunction(Object state)
        {
            if (propCommand.TiltSpeed > 0 || propCommand.PanSpeed > 0)
            {
                if (propCommandThread == null || !propCommandThread.IsAlive)
                {
                    GetPosition();
                }
            }
        }

        public override void Poll()
        {
            if (gtWorkerBusy)
            {
                return;
            }

            // -255 marks both readings as unknown for this cycle; GetError may then set
            // Temperature to 255 on a new over-temperature error.
            Temperature = -255;
            Humidity = -255;
            if (SP != null)
            {
                try
                {
                    CameraStatus s = GetStatus();
                    if (Connected && s.Errorflag)
                    {
                        GetError();
                    }
                    else
                    {
                        // Clearing the remembered bits means an error that comes back later is
                        // reported again.
                        lastErrorByte = 0;
                    }

                }
                catch
                {
                    // Any exception from the status query counts as a lost connection; the event
                    // fires only on the change from connected to disconnected.
                    if (Connected)
                    {
                        Connected = false;
                        OnConnectionChanged();
                    }
                }
            }
        }

        private void GetError()
        {
            SyvezaMessage request = new SyvezaMessage(NetworkId, 0x01, SyvezaCommand.Error_Diagnosis, new byte[] { });
            SendSyvezaCommand(request.GetMessage());
            SyvezaMessage reply;
            byte[] buffer = GetSyvezaReply();
            if (SyvezaMessage.TryParse(buffer, out reply))
            {
                if (reply.Command == SyvezaCommand.ACK)
                {
                    if (reply.Data.Length > 2)
                    {
                        // Byte 2 of the reply data is a bitmask with one bit per fault.
                        byte err = reply.Data[2];
                        if (err != lastErrorByte)
                        {
                            // Each check needs the bit set now and clear in lastErrorByte: with a
                            // last value of 0x01 and err 0x03, only "Low Oil Level Error" is
                            // raised.
                            if ((err & 0x01) == 0x01 && (lastErrorByte & 0x01) == 0x00)
                            {
                                OnDriverError(new DriverErrorEventArgs("Over Temperature Error"));
                                Temperature = 255;
                            }
                            if ((err & 0x02) == 0x02 && (lastErrorByte & 0x02) == 0x00)
                            {
                                OnDriverError(new DriverErrorEventArgs("Low Oil Level Error"));
                            }
                            if ((err & 0x04) == 0x04 && (lastErrorByte & 0x04) == 0x00)
                            {
                                OnDriverError(new DriverErrorEventArgs("Moisture Ingress Error"));
                            }
                            if ((err & 0x08) == 0x08 && (lastErrorByte & 0x08) == 0x00)
                            {
                                OnDriverError(new DriverErrorEventArgs("Over Current Error"));
                            }
                            if ((err & 0x10) == 0x10 && (lastErrorByte & 0x10) == 0x00)
                            {
                                OnDriverError(new DriverErrorEventArgs("Stall Error"));
                            }
                            if ((err & 0x20) == 0x20 && (lastErrorByte & 0x20) == 0x00)
                            {
                                OnDriverError(new DriverErrorEventArgs("Stall Error"));
                            }
                            lastErrorByte = err;
                        }
                    }
                }
            }
        }

        public override PTStatus GetPosition()
        {
            PTStatus ptStatus = new PTStatus();

            SyvezaMessage request = new SyvezaMessage(NetworkId, 0x01, SyvezaCommand.Pan_And_Tilt_Status, new byte[] { });

            try
            {
                SendSyvezaCommand(request.GetMessage());
                SyvezaMessage reply;
                byte[] buffer = GetSyvezaReply();
                if (SyvezaMessage.TryParse(buffer, out reply))
                {
                    if (reply.Command == SyvezaCommand.ACK)
                    {
                        try
                        {
                            // horPos is data byte 3 taken raw, while position comes from three
                            // ASCII digits in bytes 7–9, so '1','2','3' gives 123.
                            short horPos = reply.Data[3];
                            short position = Int16.Parse($"{(char)reply.Data[7]}{(char)reply.Data[8]}{(char)reply.Data[9]}");

                            // Movement is flagged if either byte 10 or byte 11 holds the character
                            // '1'.
                            bool transition = (reply.Data[10] == '1') || (reply.Data[11] == '1');
                            ptStatus = new PTStatus(position, 0, horPos, 0, transition);
                            OnPositionChanged(new PositionChangedEventArgs(ptStatus));
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            // Any send, parse or index failure is swallowed, and a default PTStatus is returned
            // without raising an event.
            return ptStatus;
        }

        public override CameraStatus GetStatus()
        {
            CameraStatus cStatus = new CameraStatus();
            SyvezaMessage request = new SyvezaMessage(
                NetworkId,
                0x01,
                SyvezaCommand.Get_Status,
                new byte[] { });
            SyvezaMessage reply;
            byte[] buffer = new byte[] { };

            // Sends the request up to three times, stopping at the first non-empty reply.
            for (int i = 0; i < 3; i++)
            {
                SendSyvezaCommand(request.GetMessage());
                buffer = GetSyvezaReply();
                if (buffer.Length > 0)
                {
                    break;
                }
            }
            if (SyvezaMessage.TryParse(buffer, out reply))
            {
                // Any reply that parses counts as connected, even when it is not an ACK.
                cStatus.Connected = true;
                if (reply.Command == SyvezaCommand.ACK)
                {

                    cStatus.ID = reply.AddressFrom;
                    cStatus.CameraPowerOn = false; // not used
                    cStatus.FlashCharged = false; // not used
                    // Bit 0x20 of data byte 3 is the error flag that Poll uses to decide whether
                    // to ask for a diagnosis.
                    cStatus.Errorflag = (reply.Data[3] & 0x20) == 0x20;
                    // The low nibble scales to a temperature of -5 to 75 and the high nibble to a
                    // humidity of 0 to 100: a raw value of 15 gives 15*80/15-5 = 75, and a
                    // humidity raw value of 6 gives 6*100/15 = 40.
                    int tempRaw = reply.Data[4] & 0x0F;
                    int humiRaw = (reply.Data[4] & 0xF0) >> 4;
                    cStatus.Temp = (int)(tempRaw * 80f / 15f) - 5;
                    cStatus.Humidity = (int)(humiRaw * 100f / 15f);
                    short xValue = 0;
                    if ((DeviceType & DeviceTypes.PTUnit) == DeviceTypes.PTUnit)
                    {
                        try
                        {
                            // The heading is three ASCII digits in bytes 8–10; if they don't
                            // parse, xValue stays 0.
                            xValue = Int16.Parse($"{(char)reply.Data[8]}{(char)reply.Data[9]}{(char)reply.Data[10]}");
                        }
                        catch { }
                    }
                    // Compared with the heading last reported, so each change raises one event.
                    if (lastHeading != xValue)
                    {
                        lastHeading = xValue;
                        cStatus.Position = new PTStatus(xValue, (short)0);
                        OnPositionChanged(new PositionChangedEventArgs(cStatus.Position));
                    }
                }

            }

            // Raises the connection event only when the state flips; a reply that fails to parse
            // leaves cStatus.Connected false.
            if (cStatus.Connected != Connected)
            {
                Connected = cStatus.Connected;
                OnConnectionChanged();
            }

            return cStatus;
        }

    }
}

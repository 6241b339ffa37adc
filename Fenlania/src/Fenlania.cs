/*
 * Configures a pan-and-tilt driver on top of its Syveza base class by setting limits, deadbands
 * and feature flags, then adds three behaviours. A timer reads the position while a manual move
 * runs. A background go-to moves pan and then tilt, waiting for each axis to stop changing. A
 * status poll raises each newly set error bit once. PanTilt starts or disposes the timer depending
 * on the deadbands, and the go-to worker and Poll share gtWorkerBusy so that Poll is skipped while
 * a go-to is in progress.
 */
using System;
using ElteTor;
using VelleTra;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace Fenlania
{
    public class Fenlania : SyvezaFullDriver
    {
        /// <summary>
        /// Both the first delay and the repeat period, in milliseconds, of the position timer that
        /// PanTilt creates.
        /// </summary>
        private static readonly int PT_POLL_INTERVAL = 200;


        private TimerCallback timerCallback;
        private System.Threading.Timer pollTimer;
        /// <summary>
        /// This count is incremented in the constructor and decremented in the finalizer, so it
        /// tracks live instances across the whole process.
        /// </summary>
        private static int instanceCount = 0;
        private int instanceId = 0;
        private int idCount = 0;
        private byte lastErrorByte = 0;

        /// <summary>
        /// True while a go-to worker runs. Poll returns early while it is set, and a second worker
        /// returns at once without moving.
        /// </summary>
        private bool gtWorkerBusy = false;
        private readonly object gtLock = new object();

        public Fenlania() : base()
        {
            instanceCount++;
            instanceId = idCount++;
            this.MAX_SEND_BUFFER = 3;

            //P&T left overrides
            this.DEADBAND_PAN = 10;
            this.DEADBAND_TILT = 10;
            this.PT_SPEED_INCREMENT = 10;

            this.NetworkId = 3;
            this.Name = "OE10-104 P&T Unit";
            base.DeviceType = DeviceTypes.PTUnit;
            base.MaxPan = 359;
            base.MinPan = 0;
            base.MaxTilt = 359;
            base.MinTilt = 0;
            base.DefaultPanGoTo = 180;
            base.DefaultTiltGoTo = 180;

            base.InitPresets();

            base.Features = new Features();
            this.Features.PanAndTiltSupported = true;
            this.Features.Directions = PTDirections.PanTiltCombine;
            this.Features.GoToSupported = true;
            this.Features.PresetSupported = true;
            this.Features.PropertiesWindowSupported = true;
            this.Features.NetworkingSupported = true;

            // The callback is built once here, and PanTilt reuses it each time it creates a new
            // timer.
            this.timerCallback = new TimerCallback(this.TimerCallbackFunction);
        }

        ~Fenlania()
        {
            instanceCount--;
        }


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

            // With both deadbands at 10, pan speed 5 and tilt speed 8 dispose the timer, while pan
            // 5 and tilt 12 start it. The null checks keep at most one timer alive.
            if (panSpeed < DEADBAND_PAN && tiltSpeed < DEADBAND_TILT)
            {
                //SYVEZA parent class doesn't call us when in stopped state
                //so kill the timer
                if (pollTimer != null)
                {
                    pollTimer.Dispose();
                    pollTimer = null;
                }
            }
            else
            {
                //SYVEZA parent does call us when in moving state
                //so start timer
                if (pollTimer == null)
                    pollTimer = new System.Threading.Timer(timerCallback, null,
                        PT_POLL_INTERVAL, //initial dueTime in milliseconds
                        PT_POLL_INTERVAL);//every such millisecond
            }

            return base.PanTilt(panAction, panSpeed, tiltAction, tiltSpeed);
        }

        public override bool GoToPosition(PTStatus position)
        {
            // The move runs on a new thread, so true is returned at once and says nothing about
            // whether the move succeeded. If the worker throws, the busy flag is cleared so that
            // later go-tos and polls are not blocked.
            Thread gotoThread = new Thread(a => { try { GoToThreadWorker(a); } catch (Exception) { gtWorkerBusy = false; } });
            gotoThread.Start(new object[] { position });
            return true;
        }

        private void GoToThreadWorker(object args)
        {
            // Thread.Start passed the position wrapped in an object array, so it is unpacked here.
            if (args == null || ((object[])args).Length == 0)
                return;

            PTStatus position = (PTStatus)((object[])args)[0];

            // The lock makes the test and the set one atomic step, so only one of two concurrent
            // go-to threads proceeds. A request that arrives during an active go-to is dropped,
            // not queued.
            lock (gtLock)
            {
                if (gtWorkerBusy)
                    return;

                gtWorkerBusy = true;
            }

            int lastPosition = base.GetPosition().X;
            int currentPosition = lastPosition;
            //Pan first
            if (base.GoToPanPosition(position.X))
            {
                // Reads pan every 200 ms until two readings in a row match. For example, readings
                // of 90, 120, 120 end the loop after the third read. If the pan command returns
                // false, this wait is skipped but tilt is still tried.
                do
                {
                    lastPosition = currentPosition;
                    Thread.Sleep(200);//force another 200ms wait between polls
                    currentPosition = base.GetPosition().X;

                }
                while (currentPosition != lastPosition);
            }

            // Tilt is commanded only after pan has settled, so the two axes move one after the
            // other.
            lastPosition = base.GetPosition().Y;
            currentPosition = lastPosition;
            //Tilt next
            if (base.GoToTiltPosition(position.Y))
            {
                do
                {
                    lastPosition = currentPosition;
                    Thread.Sleep(200);//force another 200ms wait between polls
                    currentPosition = base.GetPosition().Y;

                }
                while (currentPosition != lastPosition);


            }

            gtWorkerBusy = false;
        }


        private void TimerCallbackFunction(Object state)
        {
            // Reads the position only while the last commanded pan or tilt speed is above zero,
            // and skips the read while propCommandThread is still alive.
            if (propCommand.TiltSpeed > 0 || propCommand.PanSpeed > 0)
            {
                if (propCommandThread == null || !propCommandThread.IsAlive)
                    GetPosition();
            }
        }


        public override void Poll()
        {
            // Skipping during a go-to keeps status requests from mixing with the worker's position
            // reads.
            if (gtWorkerBusy)
                return;

            //reset these because if we don't get a response from status, we know that the device is off-line
            base.Temperature = -255;
            base.Humidity = -255;

            // With no port object there is nothing to query, so temperature and humidity stay at
            // -255.
            if (SP == null)
                return;

            try
            {
                // Any exception from the status or error request lands in the catch. The
                // connection-changed event fires only on the change from connected to
                // disconnected, not on every failed poll.
                CameraStatus status = GetStatus();
                if (base.Connected && status.Errorflag)
                {
                    GetError();
                }
                else
                {
                    // Clearing the stored byte when no error is flagged lets any error that
                    // returns later raise its event again.
                    this.lastErrorByte = 0;
                }
            }
            catch
            {
                if (base.Connected)
                {
                    base.Connected = false;
                    base.OnConnectionChanged();
                }
            }
        }


        private void GetError()
        {
            // Sends an error-diagnosis request with an empty payload and reads the reply on the
            // same call. Only an ACK reply with at least three data bytes is used; any other reply
            // leaves lastErrorByte unchanged.
            SyvezaMessage errorDiagnosis = new SyvezaMessage(base.NetworkId, 1, SyvezaCommand.Error_Diagnosis, new byte[0]);

            base.SendSyvezaCommand(errorDiagnosis.GetMessage());
            SyvezaMessage parsedMessage;

            byte[] packet = GetSyvezaReply();
            if (SyvezaMessage.TryParse(packet, out parsedMessage))
            {
                if (parsedMessage.Command == SyvezaCommand.ACK && parsedMessage.Data.Length > 2)
                {
                    byte thisError = parsedMessage.Data[2];

                    //only compare bits that have changed since last time
                    if (thisError != this.lastErrorByte)
                    {
                        //Temperature:
                        if (((thisError & (1 << 0)) == (1 << 0)) && ((this.lastErrorByte & (1 << 0)) == 0))
                        {
                            //only fire once per error
                            OnDriverError(new ElteTor.EventArgs.DriverErrorEventArgs("Over Temperature Error"));
                            base.Temperature = 255;
                        }

                        // Each bit fires only when it is set now and was clear before. For
                        // example, a last value of 0b000001 and a new value of 0b000011 raise only
                        // the oil-level event.
                        if (((thisError & (1 << 1)) == (1 << 1)) && ((this.lastErrorByte & (1 << 1)) == 0)) OnDriverError(new ElteTor.EventArgs.DriverErrorEventArgs("Low Oil Level Error"));
                        if (((thisError & (1 << 2)) == (1 << 2)) && ((this.lastErrorByte & (1 << 2)) == 0)) OnDriverError(new ElteTor.EventArgs.DriverErrorEventArgs("Moisture Ingress Error"));
                        if (((thisError & (1 << 3)) == (1 << 3)) && ((this.lastErrorByte & (1 << 3)) == 0)) OnDriverError(new ElteTor.EventArgs.DriverErrorEventArgs("Over Current Error"));
                        if (((thisError & (1 << 4)) == (1 << 4)) && ((this.lastErrorByte & (1 << 4)) == 0)) OnDriverError(new ElteTor.EventArgs.DriverErrorEventArgs("Tilt Stall Error"));
                        if (((thisError & (1 << 5)) == (1 << 5)) && ((this.lastErrorByte & (1 << 5)) == 0)) OnDriverError(new ElteTor.EventArgs.DriverErrorEventArgs("Pan Stall Error"));

                        // Storing the whole byte also records bits that have cleared, so a bit
                        // that clears and is later set again reports again.
                        this.lastErrorByte = thisError;
                    }
                }
            }
        }
    }
}

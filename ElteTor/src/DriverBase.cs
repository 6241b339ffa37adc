using ElteTor.EventArgs;
using ElteTor.Exceptions;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ElteTor
{
    /// <summary>
    /// The base of every device driver. The main program creates drivers by reflection through
    /// the parameterless constructor, hands each its port in SP, and calls the operations below;
    /// an operation the device does not offer throws NotImplementedException.
    /// </summary>
    public class DriverBase : IDisposable
    {
        /// <summary>
        /// Typed MySerialPort so that the TcpPort and UdpPort overrides are the ones called.
        /// </summary>
        public MySerialPort SP { get; set; }

        protected DateTime LastCommand { get; set; } = DateTime.MinValue;

        /// <summary>
        /// The least time in milliseconds between the end of one exchange and the next command.
        /// </summary>
        protected int COMMANDDELAY = 0;

        public bool Connected { get; protected set; }

        public string Name { get; protected set; } = string.Empty;
        public int NetworkId { get; set; }
        public int BROADCAST_ID { get; protected set; } = 255;
        public int MinimumID { get; protected set; } = 1;
        public int MaximumID { get; protected set; } = 254;
        public bool AllowCamIdChange { get; protected set; } = true;
        public DeviceTypes DeviceType { get; protected set; }

        protected Features Features { get; set; } = new Features();

        /// <summary>
        /// The same object the driver fills as Features.
        /// </summary>
        public Features AvailableFeatures => Features;

        public int MaxTemperature { get; protected set; } = 60;
        public int MaxHumidity { get; protected set; } = 90;

        /// <summary>
        /// -255 while unknown.
        /// </summary>
        public int Temperature { get; protected set; } = -255;
        public int Humidity { get; protected set; } = -255;

        public CameraStatus CamStatus { get; protected set; } = new CameraStatus();

        public int MaxPan { get; protected set; } = 359;
        public int MinPan { get; protected set; } = 0;
        public int MaxTilt { get; protected set; } = 359;
        public int MinTilt { get; protected set; } = 0;
        public int DefaultPanGoTo { get; protected set; } = 0;
        public int DefaultTiltGoTo { get; protected set; } = 0;
        public string PanAlias { get; protected set; } = "Pan";
        public string TiltAlias { get; protected set; } = "Tilt";

        /// <summary>
        /// Presets 1..8 are held in slots 0..7.
        /// </summary>
        public PTStatus[] Presets { get; protected set; } = new PTStatus[8];

        public event EventHandler ConnectionStatusChanged;
        public event EventHandler<TempHumChangedEventArgs> TempratureHumidityChanged;
        public event EventHandler<DriverErrorEventArgs> DriverErrorEvent;
        public event EventHandler<PositionChangedEventArgs> PositionChanged;
        public event EventHandler<LampStatusEventArgs> LampStatusChanged;

        public DriverBase()
        {
        }

        protected virtual void OnConnectionChanged()
        {
            ConnectionStatusChanged?.Invoke(this, System.EventArgs.Empty);
        }

        protected void OnTempHumChanged(TempHumChangedEventArgs e)
        {
            TempratureHumidityChanged?.Invoke(this, e);
        }

        protected void OnDriverError(DriverErrorEventArgs e)
        {
            DriverErrorEvent?.Invoke(this, e);
        }

        protected virtual void OnPositionChanged(PositionChangedEventArgs e)
        {
            PositionChanged?.Invoke(this, e);
        }

        protected void OnLampStatusChanged(LampStatusEventArgs e)
        {
            LampStatusChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Sets every preset to the default go-to position, inside the driver's limits.
        /// </summary>
        protected void InitPresets()
        {
            for (int i = 0; i < Presets.Length; i++)
            {
                Presets[i] = new PTStatus(DefaultPanGoTo, DefaultTiltGoTo);
            }
        }

        /// <summary>
        /// Opens the port if needed, keeps COMMANDDELAY after the last exchange and writes the
        /// bytes. A port that cannot be opened or written raises SerialPortException.
        /// </summary>
        protected bool SendHexCommand(byte[] command)
        {
            if (SP == null)
                return false;
            try
            {
                if (!SP.IsOpen)
                    SP.Open();
                if (!SP.IsOpen)
                    throw new SerialPortException("Port " + SP.PortName + " could not be opened");
                int wait = (int)(LastCommand.AddMilliseconds(COMMANDDELAY) - DateTime.Now).TotalMilliseconds;
                if (wait > 0)
                    Thread.Sleep(wait);
                SP.Write(command, 0, command.Length);
                LastCommand = DateTime.Now;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is TimeoutException || ex is InvalidOperationException || ex is ArgumentException)
            {
                throw new SerialPortException(ex.Message, ex);
            }
            return true;
        }

        /// <summary>
        /// Skips to the start byte and collects up to and including the end byte; an empty array
        /// when SP.ReadTimeout ms pass first.
        /// </summary>
        protected byte[] GetHexReply(byte start, byte end)
        {
            var bytes = new System.Collections.Generic.List<byte>();
            if (SP == null)
                return new byte[0];
            DateTime tEnd = DateTime.Now.AddMilliseconds(SP.ReadTimeout);
            try
            {
                while (DateTime.Now < tEnd)
                {
                    if (SP.BytesToRead > 0)
                    {
                        byte b = (byte)SP.ReadByte();
                        if (bytes.Count == 0 && b != start)
                            continue;
                        bytes.Add(b);
                        if (b == end && bytes.Count > 1)
                        {
                            LastCommand = DateTime.Now;
                            return bytes.ToArray();
                        }
                    }
                    else
                    {
                        Thread.Sleep(1);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException)
            {
                throw new SerialPortException(ex.Message, ex);
            }
            return new byte[0];
        }

        public void CloseSerialPort()
        {
            try
            {
                SP?.Close();
            }
            catch (IOException)
            {
            }
        }

        public void Dispose()
        {
            CloseSerialPort();
        }

        public virtual void Poll() => throw new NotImplementedException();
        public virtual CameraStatus GetStatus() => throw new NotImplementedException();
        public virtual bool GetStatus(ref CameraStatus stat) => throw new NotImplementedException();
        public virtual DeviceInfo GetDeviceInfo() => throw new NotImplementedException();
        public virtual bool SetNetworkId(int newId) => throw new NotImplementedException();
        public virtual string GetHelpInfo() => string.Empty;

        public virtual bool PanTilt(PanAction panAction, int panSpeed, TiltAction tiltAction, int tiltSpeed) => throw new NotImplementedException();
        public virtual bool GoToPosition(PTStatus position) => throw new NotImplementedException();
        public virtual PTStatus GetPosition() => throw new NotImplementedException();

        /// <summary>
        /// Stores the present position as preset index (1..8).
        /// </summary>
        public virtual bool SetPresetLocation(int index)
        {
            Presets[index - 1] = GetPosition();
            return true;
        }

        public virtual bool GoToPresetLocation(int index)
        {
            return GoToPosition(Presets[index - 1]);
        }

        public virtual bool Zoom(ZoomAction action, int speed) => throw new NotImplementedException();
        public virtual bool Focus(FocusAction action, int speed) => throw new NotImplementedException();
        public virtual bool AutofocusOn(bool active) => throw new NotImplementedException();
        public virtual bool MacroFocusOn(bool active) => throw new NotImplementedException();
        public virtual bool DigitalZoomOn(bool active) => throw new NotImplementedException();
        public virtual bool ShutterPress(ShutterAction action) => throw new NotImplementedException();
        public virtual bool CamPower(bool active) => throw new NotImplementedException();
        public virtual bool SetLongLineDrive(int opt) => throw new NotImplementedException();
        public virtual bool SetVideoMode(int selectedOption) => throw new NotImplementedException();
        public virtual bool InfraredOn(bool active) => throw new NotImplementedException();
        public virtual bool SetWhiteBalance(int mode) => throw new NotImplementedException();
        public virtual bool BacklightOn(bool active) => throw new NotImplementedException();
        public virtual bool SetDisplay(int mode) => throw new NotImplementedException();
        public virtual bool SetPictureEffect(int selectedEffect) => throw new NotImplementedException();
        public virtual bool Sharpness(GenAction action) => throw new NotImplementedException();
        public virtual bool Iso(GenAction action) => throw new NotImplementedException();
        public virtual bool SetIso(int mode) => throw new NotImplementedException();
        public virtual bool ExposureCompOn(bool active) => throw new NotImplementedException();
        public virtual bool ExposureComp(GenAction action) => throw new NotImplementedException();
        public virtual bool SetManualExposureMode(int mode, out ExposureOptions options) => throw new NotImplementedException();
        public virtual bool Brightness(GenAction action) => throw new NotImplementedException();
        public virtual bool Iris(GenAction action) => throw new NotImplementedException();
        public virtual bool ShutterSpeed(GenAction action) => throw new NotImplementedException();
        public virtual bool Gain(GenAction action) => throw new NotImplementedException();
        public virtual bool WiperOn(bool active) => throw new NotImplementedException();
        public virtual bool WasherOn(bool active) => throw new NotImplementedException();
        public virtual bool JogDialOperation(GenAction action) => throw new NotImplementedException();
        public virtual bool MenuOperation(MenuAction action) => throw new NotImplementedException();
        public virtual bool SetStillsMode(int mode) => throw new NotImplementedException();
        public virtual bool JumpOn(bool active) => throw new NotImplementedException();
        public virtual bool LockOn(bool active) => throw new NotImplementedException();
        public virtual bool UsbOn(bool active) => throw new NotImplementedException();
        public virtual bool FlashOn(bool active) => throw new NotImplementedException();
        public virtual bool SetIntervalometer(Intervalometer intl) => throw new NotImplementedException();
        public virtual bool IntervalometerStart(bool start) => throw new NotImplementedException();

        public virtual bool LampOn(int index, bool active) => throw new NotImplementedException();
        public virtual bool LampBrightness(int index, int percentage, byte wb = 255) => throw new NotImplementedException();

        /// <summary>
        /// Opens the driver's own setup dialog; a driver without one returns false.
        /// </summary>
        public virtual bool SetupCamera(Form parentForm) => false;

        public virtual void SecondaryButton_Click(object sender, ButtonEventArgs e)
        {
        }
    }
}

using System;
using System.IO.Ports;
using System.Linq;
using ElteTor;

namespace MultiproductGui
{
    /// <summary>The capture card a station shows: its name and the moniker that opens it.</summary>
    public class CaptureDevice
    {
        public string DeviceName { get; set; } = "None";
        public string MonikerString { get; set; } = string.Empty;
    }

    /// <summary>
    /// One station: a camera, a pan-tilt unit and a lamp, each with its driver and port (one
    /// driver may fill several roles), a capture card and the operator's options.
    /// </summary>
    public class CameraStation : IDisposable
    {
        static int highestId;
        int id;

        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                highestId = Math.Max(highestId, value);
            }
        }

        public string Name { get; set; } = string.Empty;
        public DriverBase CameraDriver { get; set; } = BasicDriver.EmptyDriver;
        public DriverBase PTDriver { get; set; } = BasicDriver.EmptyDriver;
        public DriverBase LampDriver { get; set; } = BasicDriver.EmptyDriver;
        public CaptureDevice CaptureDevice { get; set; } = new CaptureDevice();
        public bool PanInverted { get; set; }
        public bool TiltInverted { get; set; }
        public bool PtLowPower { get; set; }

        /// <summary>A serial port name, the name of an IP port from the settings, or empty.</summary>
        public string CameraSerialPort { get; set; } = string.Empty;
        public string PTSerialPort { get; set; } = string.Empty;
        public string LampSerialPort { get; set; } = string.Empty;

        /// <summary>A device is chosen for the role and its port opened.</summary>
        public bool CamEnabled { get; private set; }
        public bool PTEnabled { get; private set; }
        public bool LampEnabled { get; private set; }

        public bool Autofocus { get; set; }
        public bool MacroFocus { get; set; }
        public bool DigitalZoom { get; set; }

        /// <summary>Gives the station an id no other station of this run has.</summary>
        public void SetNewId()
        {
            Id = highestId + 1;
        }

        /// <summary>
        /// Opens each role's port: a name from the IP port list becomes a TcpPort or UdpPort, any
        /// other name a serial port, both with SerialPortInfo.DefaultSP's settings. A role whose
        /// driver fills an earlier role shares that role's port.
        /// </summary>
        public static void InitSerialPort(CameraStation station)
        {
            bool[] enabled = new bool[3];
            DriverBase[] drivers = { station.CameraDriver, station.PTDriver, station.LampDriver };
            string[] ports = { station.CameraSerialPort, station.PTSerialPort, station.LampSerialPort };
            for (int i = 0; i < 3; i++)
            {
                int earlier = Array.IndexOf(drivers, drivers[i]);
                if (earlier < i)
                {
                    enabled[i] = enabled[earlier];
                    continue;
                }
                if (drivers[i] is BasicDriver || string.IsNullOrEmpty(ports[i]) || ports[i].ToLower() == "none")
                    continue;
                drivers[i].CloseSerialPort();
                drivers[i].SP = CreatePort(ports[i]);
                try
                {
                    drivers[i].SP.Open();
                    enabled[i] = drivers[i].SP.IsOpen;
                }
                catch (Exception)
                {
                    enabled[i] = false;
                }
            }
            station.CamEnabled = enabled[0];
            station.PTEnabled = enabled[1];
            station.LampEnabled = enabled[2];
        }

        static MySerialPort CreatePort(string name)
        {
            SerialPortInfo info = SerialPortInfo.DefaultSP;
            IpComInfo ip = Properties.Settings.Default.IpComSettings?.FirstOrDefault(p => p.Name == name);
            MySerialPort port;
            if (ip == null)
                port = new MySerialPort(name, info.BaudRate, info.Parity, info.DataBits, info.StopBits);
            else if (ip.Protocol == IpProtocol.UDP)
                port = new UdpPort(ip.Host, ip.Port);
            else
                port = new TcpPort(ip.Host, ip.Port);
            port.ReadTimeout = info.Timeout;
            port.WriteTimeout = info.Timeout;
            return port;
        }

        /// <summary>
        /// A deep copy: new driver instances of the same types, with the network ids and presets,
        /// filling the same roles; the ports are opened again by InitSerialPort.
        /// </summary>
        public CameraStation Copy()
        {
            var copy = (CameraStation)MemberwiseClone();
            copy.CaptureDevice = new CaptureDevice { DeviceName = CaptureDevice.DeviceName, MonikerString = CaptureDevice.MonikerString };
            copy.CameraDriver = CopyDriver(CameraDriver);
            copy.PTDriver = PTDriver == CameraDriver ? copy.CameraDriver : CopyDriver(PTDriver);
            copy.LampDriver = LampDriver == CameraDriver ? copy.CameraDriver : LampDriver == PTDriver ? copy.PTDriver : CopyDriver(LampDriver);
            copy.CamEnabled = copy.PTEnabled = copy.LampEnabled = false;
            return copy;
        }

        static DriverBase CopyDriver(DriverBase driver)
        {
            var copy = (DriverBase)Activator.CreateInstance(driver.GetType());
            copy.NetworkId = driver.NetworkId;
            driver.Presets.CopyTo(copy.Presets, 0);
            return copy;
        }

        public void Dispose()
        {
            foreach (DriverBase driver in new[] { CameraDriver, PTDriver, LampDriver }.Distinct())
                driver.Dispose();
        }
    }
}

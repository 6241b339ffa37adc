// Stand-in for a SYVEZA camera / pan-tilt / lamp unit (a device that is not on this machine).
// It keeps plain state and answers each request frame the way the drivers read the replies.
using System;
using System.Collections.Generic;
using System.Text;
using VelleTra;

namespace DeviceStandIn
{
    public class SyvezaDevice
    {
        public int Id { get; set; }
        public bool Power { get; set; } = true;
        public int Temperature { get; set; } = 27;
        public int Humidity { get; set; } = 60;
        public bool Termination { get; set; }
        public string Model { get; set; } = "OE10-104";
        public string SoftwareVersion { get; set; } = "010203";
        /// <summary>One status byte per LED; a lamp index drives LedsPerLamp of them.</summary>
        public int[] Lamps { get; } = new int[6];
        public int LedsPerLamp { get; set; } = 1;
        /// <summary>The number the first lamp answers to: the OE14-522LED camera sets its one lamp as 1 and reports it first.</summary>
        public int FirstLamp { get; set; }
        /// <summary>The fitted LED boards and LEDs, bit masks from bit 1 with two LEDs a board, as 'LF' sets them; at first all the device has.</summary>
        public byte[] FittedLamps { get; set; }
        /// <summary>Fault bits reported by 'ED', and the error flag in 'ST' while any is set.</summary>
        public byte Faults { get; set; }
        public byte[] LedTemperatures { get; set; } = { 30, 31, 32, 33, 34, 35 };
        public int BaudRate { get; set; } = 9600;
        /// <summary>Settings a command writes and reads back (strobe, trigger, PWM, serial mode, IP).</summary>
        public Dictionary<SyvezaCommand, byte[]> Settings { get; } = new Dictionary<SyvezaCommand, byte[]>
        {
            [SyvezaCommand.Strobe_Set_Clear_Enq] = new byte[] { 0x30, 0, 100, 0, 200, 0xFF, 0xFF, 0xFF },
            [SyvezaCommand.External_Trigger_Set_Clear_Enq] = new byte[] { 0x30, 0, 50 },
            [SyvezaCommand.External_PWM_Set_Clear_Enq] = new byte[] { (byte)'0' },
            [SyvezaCommand.Get_SerialMode] = new byte[] { (byte)'0', (byte)'1', (byte)'0' },
            [SyvezaCommand.Get_Set_IP_Address] = new byte[] { (byte)'1', 127, 0, 0, 1, (byte)'0' },
        };
        static readonly Dictionary<SyvezaCommand, byte> QueryMarks = new Dictionary<SyvezaCommand, byte>
        {
            [SyvezaCommand.Strobe_Set_Clear_Enq] = 0x32,
            [SyvezaCommand.External_Trigger_Set_Clear_Enq] = 0x32,
            [SyvezaCommand.External_PWM_Set_Clear_Enq] = 0x38,
            [SyvezaCommand.Get_Set_IP_Address] = (byte)'1',
        };
        public bool[] EndStops { get; } = new bool[2];
        /// <summary>Camera register values set over VISCA ('VS'), by register number.</summary>
        public Dictionary<byte, byte> ViscaRegisters { get; } = new Dictionary<byte, byte>();
        /// <summary>Camera registers read by the register-value inquiry (81 09 04 24 rr FF).</summary>
        public Dictionary<byte, byte> CameraRegisters { get; } = new Dictionary<byte, byte>();
        /// <summary>On-screen display: 00 off, 08 position, 03 date (81 09 7E 7E 02 FF).</summary>
        public byte Osd { get; set; }
        /// <summary>The raw level byte of the last long-line drive command ('L' n).</summary>
        public byte LongLineDriveLevel { get; set; }
        /// <summary>Video register value for each 'SV' mode 1..8.</summary>
        static readonly byte[] VideoCodes = { 0, 0x01, 0x02, 0x11, 0x12, 0x04, 0x13, 0x03, 0x14 };
        int axisSpeedPan, axisSpeedTilt;
        /// <summary>Every request received, for a test to read.</summary>
        public List<SyvezaMessage> Received { get; } = new List<SyvezaMessage>();

        double pan = 90, tilt = 90;
        int panRate, tiltRate, panSpeed, tiltSpeed;
        double? panTarget, tiltTarget;
        DateTime lastUpdate = DateTime.Now;

        public SyvezaDevice(int id)
        {
            Id = id;
            FittedLamps = new[] { (byte)((1 << Lamps.Length / 2) - 1 << 1), (byte)((1 << Lamps.Length) - 1 << 1) };
        }

        public int Pan { get { lock (this) { Update(); return (int)Math.Round(pan); } } }
        public int Tilt { get { lock (this) { Update(); return (int)Math.Round(tilt); } } }

        /// <summary>
        /// Moves the head on by the time passed: proportional drive at speed/2 degrees a second,
        /// a go-to at 60 degrees a second, within 0..999.
        /// </summary>
        void Update()
        {
            double seconds = (DateTime.Now - lastUpdate).TotalSeconds;
            lastUpdate = DateTime.Now;
            pan = Step(pan, panRate * panSpeed / 2.0 * seconds, ref panTarget, seconds);
            tilt = Step(tilt, tiltRate * tiltSpeed / 2.0 * seconds, ref tiltTarget, seconds);
        }

        static double Step(double pos, double drive, ref double? target, double seconds)
        {
            if (target.HasValue)
            {
                double delta = target.Value - pos;
                double step = 60 * seconds;
                if (Math.Abs(delta) <= step) { pos = target.Value; target = null; }
                else pos += Math.Sign(delta) * step;
            }
            return Math.Max(0, Math.Min(999, pos + drive));
        }

        static byte[] Digits(int value) => Encoding.ASCII.GetBytes(value.ToString("000"));

        static int Number(byte[] data, int start) => int.Parse(Encoding.ASCII.GetString(data, start, 3));

        /// <summary>Drives the head: rate -1, 0 or 1 per axis at a speed of 0..99.</summary>
        protected void Drive(int? panDirection, int panBy, int? tiltDirection, int tiltBy)
        {
            lock (this)
            {
                Update();
                if (panDirection.HasValue) { panRate = panDirection.Value; panSpeed = panBy; panTarget = null; }
                if (tiltDirection.HasValue) { tiltRate = tiltDirection.Value; tiltSpeed = tiltBy; tiltTarget = null; }
            }
        }

        protected void GoTo(double? panTo, double? tiltTo)
        {
            lock (this)
            {
                Update();
                if (panTo.HasValue) { panTarget = panTo; panRate = 0; }
                if (tiltTo.HasValue) { tiltTarget = tiltTo; tiltRate = 0; }
            }
        }

        /// <summary>
        /// Takes the next whole frame off the front of a link's buffer, or null when none is
        /// complete yet; bytes before a '&lt;' and frames that do not check are dropped.
        /// </summary>
        public virtual byte[] NextFrame(List<byte> buffer)
        {
            while (true)
            {
                int start = buffer.IndexOf(0x3C);
                if (start < 0) { buffer.Clear(); return null; }
                buffer.RemoveRange(0, start);
                if (buffer.Count < 6 || buffer.Count < buffer[5] + 12) return null;
                byte[] frame = buffer.GetRange(0, buffer[5] + 12).ToArray();
                if (SyvezaMessage.IsValidSyvezaPacket(frame))
                {
                    buffer.RemoveRange(0, frame.Length);
                    return frame;
                }
                buffer.RemoveAt(0);
            }
        }

        /// <summary>The bytes this device answers a frame with, or null.</summary>
        public virtual byte[] Answer(byte[] frame)
        {
            SyvezaMessage.TryParse(frame, out var request);
            return Handle(request)?.GetMessage();
        }

        /// <summary>
        /// The reply to one request, or null when it is not addressed to this device.
        /// </summary>
        public SyvezaMessage Handle(SyvezaMessage request)
        {
            if (request.AddressTo != Id && request.AddressTo != 255)
                return null;
            lock (this)
            {
                Received.Add(request);
                Update();
                var cmd = request.Command;
                var d = request.Data;
                var payload = new List<byte>();
                int from = Id;
                switch (cmd)
                {
                    case SyvezaCommand.Get_Status:
                        payload.Add((byte)(Power ? 1 : 0));
                        payload.Add((byte)(Faults != 0 ? 0x20 : 0));
                        int t = Math.Max(0, Math.Min(15, (int)Math.Ceiling((Temperature + 5) * 15 / 80.0)));
                        int h = Math.Max(0, Math.Min(15, (int)Math.Ceiling(Humidity * 15 / 100.0)));
                        payload.Add((byte)(h << 4 | t));
                        payload.AddRange(Digits((int)Math.Round(pan)));
                        payload.AddRange(Digits((int)Math.Round(tilt)));
                        break;
                    case SyvezaCommand.Pan_And_Tilt_Status:
                        payload.Add((byte)panSpeed);
                        payload.Add((byte)tiltSpeed);
                        payload.AddRange(Digits((int)Math.Round(pan)));
                        payload.AddRange(Digits((int)Math.Round(tilt)));
                        payload.Add((byte)(EndStops[0] ? '1' : '0'));
                        payload.Add((byte)(EndStops[1] ? '1' : '0'));
                        break;
                    case SyvezaCommand.Proportional_control:
                        panRate = (d[0] & 0x01) != 0 ? 1 : (d[0] & 0x02) != 0 ? -1 : 0;
                        tiltRate = (d[0] & 0x08) != 0 ? 1 : (d[0] & 0x04) != 0 ? -1 : 0;
                        panSpeed = d[1];
                        tiltSpeed = d[2];
                        panTarget = tiltTarget = null;
                        break;
                    case SyvezaCommand.Go_To_Location:
                        panTarget = Number(d, 0);
                        tiltTarget = Number(d, 3);
                        break;
                    case SyvezaCommand.Go_To_Pan_Position:
                        panTarget = Number(d, 0);
                        break;
                    case SyvezaCommand.Go_To_Tilt_Position:
                        tiltTarget = Number(d, 0);
                        break;
                    case SyvezaCommand.Get_Software_Version:
                        payload.AddRange(Encoding.ASCII.GetBytes(SoftwareVersion));
                        break;
                    case SyvezaCommand.Get_Protocol_Version:
                        payload.AddRange(Encoding.ASCII.GetBytes("01"));
                        break;
                    case SyvezaCommand.Get_Camera_Model:
                        payload.AddRange(new byte[3]);
                        payload.AddRange(Encoding.ASCII.GetBytes(Model));
                        break;
                    case SyvezaCommand.Change_ID:
                        Id = d[0];
                        from = Id;
                        break;
                    case SyvezaCommand.Get_Set_Termination:
                        if (d[0] == '2') payload.Add((byte)(Termination ? '1' : '0'));
                        else Termination = d[0] == '1';
                        break;
                    default:
                        if ((ushort)cmd >> 8 == 'L' && ((ushort)cmd & 0xFF) <= '8')
                            LongLineDriveLevel = (byte)cmd;
                        break;
                    case SyvezaCommand.Video_Module_On:
                    case SyvezaCommand.Video_Module_Off:
                        Power = cmd == SyvezaCommand.Video_Module_On;
                        break;
                    case SyvezaCommand.Set_Lamp_Status:
                        int first = (d[0] - FirstLamp) * LedsPerLamp;
                        if (first < 0 || first + LedsPerLamp > Lamps.Length)
                            return Reply(request, SyvezaCommand.NAK, from, payload);
                        for (int k = 0; k < LedsPerLamp; k++)
                            Lamps[first + k] = d[1];
                        break;
                    case SyvezaCommand.Use_Pan_and_Tilt_Endstops:
                        EndStops[0] = EndStops[1] = d[0] == '1';
                        break;
                    case SyvezaCommand.Error_Diagnosis:
                        payload.Add(Faults);
                        break;
                    case SyvezaCommand.Get_Fitted_Lamps:
                        payload.AddRange(FittedLamps);
                        break;
                    case SyvezaCommand.Config_Lamps:
                        FittedLamps = new[] { d[0], d[1] };
                        break;
                    case SyvezaCommand.Get_Lamp_System_Data:
                        payload.AddRange(new byte[3]);
                        foreach (byte temperature in LedTemperatures) { payload.Add(temperature); payload.Add(0); }
                        break;
                    case SyvezaCommand.Get_Mac_Address:
                        payload.AddRange(new byte[] { 0x02, 0x00, 0x5E, 0x10, 0x20, (byte)Id });
                        break;
                    case SyvezaCommand.Set_Baud_Rate:
                        BaudRate = Convert.ToInt32(Encoding.ASCII.GetString(d), 16);
                        break;
                    case SyvezaCommand.Set_SerialMode:
                        Settings[SyvezaCommand.Get_SerialMode] = d;
                        break;
                    case SyvezaCommand.Get_SerialMode:
                    case SyvezaCommand.Strobe_Set_Clear_Enq:
                    case SyvezaCommand.External_Trigger_Set_Clear_Enq:
                    case SyvezaCommand.External_PWM_Set_Clear_Enq:
                    case SyvezaCommand.Get_Set_IP_Address:
                        // A query mark reads the setting back; anything else writes it.
                        if (d.Length > 0 && !(QueryMarks.TryGetValue(cmd, out byte mark) && d[0] == mark))
                        {
                            Settings[cmd] = (byte[])d.Clone();
                            if (cmd == SyvezaCommand.Get_Set_IP_Address) Settings[cmd][0] = (byte)'1';
                        }
                        payload.AddRange(Settings[cmd]);
                        break;
                    case SyvezaCommand.Get_Lamp_Status:
                        foreach (int lamp in Lamps) { payload.Add((byte)lamp); payload.Add(0); }
                        break;
                    case SyvezaCommand.Set_Pan_Speed:
                        axisSpeedPan = Math.Min(99, (int)d[0]);
                        break;
                    case SyvezaCommand.Set_Tilt_Speed:
                        axisSpeedTilt = Math.Min(99, (int)d[0]);
                        break;
                    case SyvezaCommand.Pan_Left:
                    case SyvezaCommand.Pan_Right:
                    case SyvezaCommand.Pan_Stop:
                        panRate = cmd == SyvezaCommand.Pan_Right ? 1 : cmd == SyvezaCommand.Pan_Left ? -1 : 0;
                        panSpeed = axisSpeedPan;
                        panTarget = null;
                        break;
                    case SyvezaCommand.Tilt_Up:
                    case SyvezaCommand.Tilt_Down:
                    case SyvezaCommand.Tilt_Stop:
                        tiltRate = cmd == SyvezaCommand.Tilt_Up ? 1 : cmd == SyvezaCommand.Tilt_Down ? -1 : 0;
                        tiltSpeed = axisSpeedTilt;
                        tiltTarget = null;
                        break;
                    case SyvezaCommand.DisplayOff:
                    case SyvezaCommand.Display_Control:
                    case (SyvezaCommand)('D' << 8 | 'O'):
                        Osd = (byte)(cmd == SyvezaCommand.DisplayOff ? 0x00 : cmd == SyvezaCommand.Display_Control ? 0x08 : 0x03);
                        break;
                    case SyvezaCommand.Set_Video_Mode:
                        if (d[0] < 1 || d[0] >= VideoCodes.Length)
                            return Reply(request, SyvezaCommand.NAK, from, payload);
                        CameraRegisters[0x70] = VideoCodes[d[0]];
                        break;
                    case SyvezaCommand.Get_Long_Line_Drive_Status:
                        payload.Add(LongLineDriveLevel);
                        break;
                    case SyvezaCommand.Sony_VISCA:
                        if (d.Length >= 6 && d[1] == 0x09 && d[2] == 0x7E)
                        {
                            payload.AddRange(new byte[] { 0x90, 0x50, 0, 0, Osd, 0xFF });
                            break;
                        }
                        if (d.Length >= 6 && d[1] == 0x09 && d[3] == 0x24)
                        {
                            CameraRegisters.TryGetValue(d[4], out byte register);
                            payload.AddRange(new byte[] { 0x90, 0x50, (byte)(register >> 4), (byte)(register & 0xF), 0xFF });
                            break;
                        }
                        // 81 01 04 rr vv FF sets register rr; 81 09 04 rr FF asks for it.
                        if (d.Length >= 5 && d[1] == 0x09)
                        {
                            ViscaRegisters.TryGetValue(d[3], out byte value);
                            payload.AddRange(new byte[] { 0x90, 0x50, value, 0xFF });
                        }
                        else
                        {
                            if (d.Length >= 6)
                                ViscaRegisters[d[3]] = d[4];
                            payload.AddRange(new byte[] { 0x90, 0x41, 0xFF });
                        }
                        break;
                }
                return Reply(request, SyvezaCommand.ACK, from, payload);
            }
        }

        static SyvezaMessage Reply(SyvezaMessage request, SyvezaCommand answer, int from, List<byte> payload)
        {
            payload.InsertRange(0, new[] { (byte)((ushort)request.Command >> 8), (byte)request.Command });
            return new SyvezaMessage(request.AddressFrom, from, answer, payload.ToArray());
        }
    }
}

// Stand-in for the text-protocol PTZ and zoom cameras (OE14-122/3, OE14-366/7/370/371): '<..>'
// commands answered '{..}', raw VISCA (81 .. FF) answered 90 .. FF, either stand-alone or wrapped
// for a network address as "[" model id ":" payload ":MASTER1]", answered
// "[MASTER1:" payload ":" model id "]". It keeps plain state: position, temperature, humidity,
// long-line drive and the VISCA registers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DeviceStandIn
{
    public class TextCamera : SyvezaDevice
    {
        static readonly byte[] NetEnd = Encoding.ASCII.GetBytes(":MASTER1]");

        /// <summary>Five characters, e.g. "14122" (PAL 14-122) or "14366".</summary>
        public string ModelCode { get; set; }
        public int LongLineDrive { get; set; }
        public double PreciseTemperature { get; set; } = 23.4;
        public double PreciseHumidity { get; set; } = 45.6;
        int panSpeedSet, tiltSpeedSet;

        public TextCamera(int id, string modelCode) : base(id)
        {
            ModelCode = modelCode;
            ViscaRegisters[0x00] = 0x02;
        }

        public override byte[] NextFrame(List<byte> buffer)
        {
            while (buffer.Count > 0)
            {
                byte first = buffer[0];
                int end = first == '<' ? buffer.IndexOf((byte)'>') : first == 0x81 ? buffer.IndexOf(0xFF) : first == '[' ? buffer.IndexOf((byte)']') : -2;
                if (end == -2) { buffer.RemoveAt(0); continue; }
                if (end < 0) return null;
                byte[] frame = buffer.GetRange(0, end + 1).ToArray();
                buffer.RemoveRange(0, end + 1);
                return frame;
            }
            return null;
        }

        public override byte[] Answer(byte[] frame)
        {
            lock (this)
            {
                if (frame[0] != '[')
                    return Reply(frame, false);
                string text = Encoding.ASCII.GetString(frame);
                int colon = text.IndexOf(':');
                if (colon < 0 || !text.EndsWith(":MASTER1]"))
                    return null;
                string header = text.Substring(1, colon - 1);
                bool broadcast = header == "BROAD";
                if (!broadcast && header != ModelCode + Id.ToString("0000"))
                    return null;
                byte[] payload = frame.Skip(colon + 1).Take(frame.Length - colon - 1 - NetEnd.Length).ToArray();
                byte[] reply = Reply(payload, true);
                return Encoding.ASCII.GetBytes("[MASTER1:").Concat(reply).Concat(Encoding.ASCII.GetBytes(":" + ModelCode + Id.ToString("0000") + "]")).ToArray();
            }
        }

        byte[] Reply(byte[] payload, bool networked)
        {
            Received.Add(new VelleTra.SyvezaMessage(Id, 0, VelleTra.SyvezaCommand.None, payload));
            if (payload[0] == 0x81)
                return Visca(payload);
            string cmd = Encoding.ASCII.GetString(payload).Trim('<', '>');
            string answer = "@";
            if (cmd == "IDR")
                answer = (networked ? "#" : "") + ModelCode + Id.ToString("0000");
            else if (cmd == "MS")
                answer = "M" + Pan.ToString("000") + ":T" + Tilt.ToString("000");
            else if (cmd == "HHD" || cmd == "THD")
                answer = string.Format(CultureInfo.InvariantCulture, "temp: {0:0.0} humi: {1:0.0}", PreciseTemperature, PreciseHumidity);
            else if (cmd == "LLD")
                answer = "L" + LongLineDrive;
            else if (cmd.Length == 2 && cmd[0] == 'Z' && char.IsDigit(cmd[1]))
                LongLineDrive = cmd[1] - '0';
            else if (cmd.StartsWith("SP"))
                panSpeedSet = Convert.ToInt32(cmd.Substring(2), 16);
            else if (cmd.StartsWith("ST"))
                tiltSpeedSet = Convert.ToInt32(cmd.Substring(2), 16);
            else if (cmd == "PL" || cmd == "PR" || cmd == "PS")
                Drive(cmd == "PL" ? 1 : cmd == "PR" ? -1 : 0, Math.Min(99, panSpeedSet), null, 0);
            else if (cmd == "TD" || cmd == "TU" || cmd == "TS")
                Drive(null, 0, cmd == "TD" ? 1 : cmd == "TU" ? -1 : 0, Math.Min(99, tiltSpeedSet));
            else if (cmd.StartsWith("GL"))
                GoTo(int.Parse(cmd.Substring(2, 3)), int.Parse(cmd.Substring(6, 3)));
            return Encoding.ASCII.GetBytes("{" + answer + "}");
        }

        /// <summary>81 01 04 rr vv .. FF sets register rr; 81 09 04 rr FF asks for it.</summary>
        byte[] Visca(byte[] d)
        {
            if (d.Length >= 5 && d[1] == 0x09)
            {
                ViscaRegisters.TryGetValue(d[3], out byte value);
                return new byte[] { 0x90, 0x50, value, 0xFF };
            }
            if (d.Length >= 6)
                ViscaRegisters[d[3]] = d[4];
            return new byte[] { 0x90, 0x41, 0xFF };
        }
    }
}

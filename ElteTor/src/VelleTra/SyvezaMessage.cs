using System;
using System.Collections.Generic;

namespace VelleTra
{
    /// <summary>
    /// One SYVEZA frame: '&lt;', to, from, command high and low byte, data length, ':', the data,
    /// then ':' checksum ':' delimiter '&gt;'. The checksum is the XOR of every byte before the
    /// trailer except '&lt;' bytes; a checksum that equals '&lt;' or '&gt;' is sent as 0xFF with
    /// delimiter '0' or '1', otherwise the delimiter is 'G'.
    /// </summary>
    public class SyvezaMessage
    {
        private const byte START = 0x3C;
        private const byte END = 0x3E;
        private const byte SEPARATOR = 0x3A;
        private const int HEADER_LENGTH = 7;
        private const int TRAILER_LENGTH = 5;

        public int AddressTo { get; set; }

        public int AddressFrom { get; set; }

        public SyvezaCommand Command { get; set; }

        /// <summary>
        /// The setter keeps the array it is given.
        /// </summary>
        public byte[] Data { get; set; }

        public SyvezaMessage(int to, int from, SyvezaCommand command = SyvezaCommand.None, params byte[] data)
        {
            AddressTo = to;
            AddressFrom = from;
            Command = command;
            // A copy, since callers pass shared command templates and then edit Data.
            Data = data == null ? new byte[0] : (byte[])data.Clone();
        }

        public byte[] GetMessage()
        {
            var bytes = new List<byte>
            {
                START, (byte)AddressTo, (byte)AddressFrom,
                (byte)((ushort)Command >> 8), (byte)Command,
                (byte)Data.Length, SEPARATOR
            };
            bytes.AddRange(Data);
            byte checkSum = Checksum(bytes, bytes.Count);
            byte delimiter = (byte)'G';
            if (checkSum == START)
            {
                checkSum = 0xFF;
                delimiter = (byte)'0';
            }
            else if (checkSum == END)
            {
                checkSum = 0xFF;
                delimiter = (byte)'1';
            }
            bytes.AddRange(new byte[] { SEPARATOR, checkSum, SEPARATOR, delimiter, END });
            return bytes.ToArray();
        }

        private static byte Checksum(IList<byte> bytes, int count)
        {
            byte checkSum = 0;
            for (int i = 0; i < count; i++)
            {
                if (bytes[i] != START)
                    checkSum ^= bytes[i];
            }
            return checkSum;
        }

        /// <summary>
        /// True only for one whole frame with a matching checksum; a partial frame gives false.
        /// </summary>
        public static bool IsValidSyvezaPacket(byte[] bytes)
        {
            if (bytes == null || bytes.Length < HEADER_LENGTH + TRAILER_LENGTH || bytes[0] != START)
                return false;
            int length = bytes[5];
            if (bytes.Length != HEADER_LENGTH + length + TRAILER_LENGTH)
                return false;
            int t = HEADER_LENGTH + length;
            if (bytes[t] != SEPARATOR || bytes[t + 2] != SEPARATOR || bytes[t + 4] != END)
                return false;
            byte checkSum = Checksum(bytes, t);
            switch (bytes[t + 3])
            {
                case (byte)'G':
                    return bytes[t + 1] == checkSum;
                case (byte)'0':
                    return bytes[t + 1] == 0xFF && checkSum == START;
                case (byte)'1':
                    return bytes[t + 1] == 0xFF && checkSum == END;
            }
            return false;
        }

        public static bool TryParse(byte[] bytes, out SyvezaMessage message)
        {
            message = null;
            if (!IsValidSyvezaPacket(bytes))
                return false;
            byte[] data = new byte[bytes[5]];
            Array.Copy(bytes, HEADER_LENGTH, data, 0, data.Length);
            message = new SyvezaMessage(bytes[1], bytes[2], (SyvezaCommand)(short)(bytes[3] << 8 | bytes[4]), data);
            return true;
        }
    }
}

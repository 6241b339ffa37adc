/*
 * Holds the settings for opening a serial port, plus a list type for keeping several of them.
 */
using System.IO.Ports;



namespace MultiproductGui
{
    public struct SerialPortInfo
    {
        public string Name { get; set; }
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }
        public Parity Parity { get; set; }
        public int Timeout { get; set; }

        /// <summary>
        /// Returns a new value on each get, set to 9600 baud, 8 data bits, no parity and one stop
        /// bit; Name is left null.
        /// </summary>
        public static SerialPortInfo DefaultSP { get { return new SerialPortInfo() { BaudRate = 9600, DataBits = 8, StopBits = StopBits.One, Parity = Parity.None, Timeout = 100 }; } }
    }

    public class SerialPortInfoCollection : System.Collections.Generic.List<SerialPortInfo>
    {        
        public SerialPortInfoCollection():base()
        {
        }
    }
}

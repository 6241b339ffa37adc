using System.Collections.Generic;

namespace MultiproductGui
{
    /// <summary>
    /// A named network port: a station's device is reached at Host:Port over TCP or UDP instead
    /// of a serial port.
    /// </summary>
    public class IpComInfo
    {
        public string Name { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public IpProtocol Protocol { get; set; }
    }

    public class IpComInfoCollection : List<IpComInfo>
    {
    }
}

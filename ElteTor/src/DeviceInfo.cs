/*
 * Carries a device's id, model, serial number, software and protocol versions, plus extra string
 * pairs. Because it is a struct, its copies share only the Miscellaneous dictionary.
 */
#region

using System.Collections.Generic;

#endregion

namespace ElteTor
{
    public struct DeviceInfo
    {
        public int DeviceId { get; set; }

        public string DeviceModel { get; set; }

        public string SerialNumber { get; set; }

        public string SWVersion { get; set; }

        public string ProtocolVersion { get; set; }

        public Dictionary<string, string> Miscellaneous { get;set;}
    }
}

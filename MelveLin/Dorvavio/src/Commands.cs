/*
 * Holds the fixed command strings for a pan-tilt device as static read-only fields of one struct,
 * each wrapped in angle brackets; the trailing comments show the reply the device sends back.
 */
using System.Net.Sockets;
using System.Timers;

namespace MelveLin
{
    #region Commands

    /// <summary>
    /// Device specific command strings
    /// </summary>
    struct Commands
    {
        // Interface SET_ID commands
        public static readonly string ENABLE_SET_ID = "<EID>"; // Response: <@>
        public static readonly string DISABLE_SET_ID = "<CID>"; // Response: <@>
        public static readonly string WRITE_ID = "<IDW141220000>";
        public static readonly string GET_ID = "<IDR>"; // IDxxxyyyzzzzuu
        public static readonly string GET_TH = "<THD>"; // T  H  Dxy; x and y are “0” or “1”
        public static readonly string GET_LONGLINEDRIVE = "<LLD>";
        public static readonly string SET_LONGLINEDRIVE = "<Z0>";
        public static readonly string GET_POSITION = "<MS>"; // MXXXXYYYPZZZ
        public static readonly string ENABLE_OSD = "<OSD>"; // <?..............; position change info message every 2 sec
        public static readonly string DISABLE_OSD = "<OSO>"; // <?..............; no position change info messages
        // Normal Operation commands
        public static readonly string GO_TO_POSITION = "<GLxxx:yyy>"; // <!@>
        public static readonly string GO_TO_PAN = "<GPxxx>"; // <!@>
        public static readonly string GO_TO_TILT = "<GTyyy>"; // <!@>
        public static readonly string PAN_RIGHT = "<PL>"; // <!@>
        public static readonly string PAN_LEFT = "<PR>"; // <!@>
        public static readonly string PAN_STOP = "<PS>"; // <!@>
        /// <summary>
        /// The two speed digits are fixed at 00 in this field, so sending it unchanged always
        /// requests that one value; SET_TILT_SPEED has the same form.
        /// </summary>
        public static readonly string SET_PAN_SPEED = "<SP00>"; // <!@>
        public static readonly string TILT_UP = "<TD>"; // <!@>
        public static readonly string TILT_DOWN = "<TU>"; // <!@>
        public static readonly string TILT_STOP = "<TS>"; // <!@>
        public static readonly string SET_TILT_SPEED = "<ST00>"; // <!@>
        public static readonly string SET_MANUAL_SPEED = "<SM>"; // <!@>
        public static readonly string SET_AUTO_SPEED = "<SA>"; // <!@>
    }

    #endregion
}

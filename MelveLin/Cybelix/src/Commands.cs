/*
 * Collects fixed command strings, each wrapped in angle brackets, as static readonly fields of a
 * struct that holds no instance data, so callers use them without creating an instance.
 */
namespace MelveLin
{
    internal struct Commands
    {
        public static readonly string ENABLE_SET_ID = "<EID>";
        public static readonly string DISABLE_SET_ID = "<CID>";
        /// <summary>
        /// The digit payload is built into this constant, so every use writes the same value.
        /// </summary>
        public static readonly string WRITE_ID = "<IDW141220000>";
        public static readonly string GET_ID = "<IDR>";
        public static readonly string GET_TH = "<HHD>";
        public static readonly string GET_LONGLINEDRIVE = "<LLD>";
        public static readonly string SET_LONGLINEDRIVE = "<Z0>";
        public static readonly string GET_POSITION = "<MS>";

        public static readonly string ENABLE_OSD = "<OSD>";
        public static readonly string DISABLE_OSD = "<OSO>";

        /// <summary>
        /// The xxx and yyy parts are literal letters here, so the string needs them replaced before
        /// it is a concrete position command; this struct does no replacement.
        /// </summary>
        public static readonly string GO_TO_POSITION = "<GLxxx:yyy>";
        public static readonly string GO_TO_PAN = "<GPxxx>"; // xxx - pan
        public static readonly string GO_TO_TILT = "<GTyyy>"; // yyy - tilt

        public static readonly string PAN_RIGHT = "<PL>";
        public static readonly string PAN_LEFT = "<PR>";
        public static readonly string PAN_STOP = "<PS>";
        /// <summary>
        /// The speed field is fixed at 00 here, and this struct offers no way to vary it.
        /// </summary>
        public static readonly string SET_PAN_SPEED = "<SP00>";

        public static readonly string TILT_UP = "<TD>";
        public static readonly string TILT_DOWN = "<TU>";
        public static readonly string TILT_STOP = "<TS>";
        public static readonly string SET_TILT_SPEED = "<ST00>";

        public static readonly string SET_MANUAL_SPEED = "<SM>";
        public static readonly string SET_AUTO_SPEED = "<SA>";
    }
}

/*
 * Holds fixed display strings for camera controls, plus lookup tables of preset and camera names,
 * shared as static read-only fields.
 */
using System.Collections.Generic;





namespace MultiproductGui

{
    class StaticValues

    {



        #region Variable's



        public static readonly string ZoomWide = "Zoom Wide";

        public static readonly string ZoomTele = "Zoom Tele";

        public static readonly string FocusFar = "Focus Far";

        public static readonly string FocusNear = "Focus Near";

        public static readonly string Lamp = "Lamp On/Off";

        public static readonly string AutoFocus = "Auto Focus On/Off";



        /// <summary>
        /// Keys run from 1 to 8 and match the number in each name.
        /// </summary>
        public static readonly Dictionary<int, string> Presets = new Dictionary<int,string>() 

        {

            {1, "Preset 1"},{2, "Preset 2"},{3, "Preset 3"},{4, "Preset 4"},

            {5, "Preset 5"},{6, "Preset 6"},{7, "Preset 7"},{8, "Preset 8"},

        };



        /// <summary>
        /// Keys start at 0, so key 0 maps to "Camera 1" and key 7 to "Camera 8"; each name's number
        /// is one more than its key.
        /// </summary>
        public static readonly Dictionary<int, string> CameraStations = new Dictionary<int, string>()

        {

            {0, "Camera 1"},{1, "Camera 2"},{2, "Camera 3"},{3, "Camera 4"},

            {4, "Camera 5"},{5, "Camera 6"},{6, "Camera 7"},{7, "Camera 8"},

        };



        /// <summary>
        /// Labels for the speed settings and for the plain Zoom and Focus controls.
        /// </summary>
        public static readonly string ZoomSpeed = "Zoom Speed";

        public static readonly string FocusSpeed = "Focus Speed";

        public static readonly string PanSpeed = "Pan Speed";

        public static readonly string TiltSpeed = "Tilt Speed";

        public static readonly string PanTiltSpeed = "Pan & Tilt Speed";

        public static readonly string Zoom = "Zoom";

        public static readonly string Focus = "Focus";

        #endregion

    }

}

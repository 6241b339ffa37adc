/*
 * Holds one snapshot of a camera's state as plain settable properties: connection and id, pan/tilt
 * position, on/off flags, sensor readings and selected mode indexes, with a string map for extra
 * values.
 */
#region

using System.Collections.Generic;

#endregion

namespace ElteTor
{
    public class CameraStatus
    {
        public bool Connected { get; set; }

        public int ID { get; set; }

        public PTStatus Position { get; set; }

        public bool CameraPowerOn { get; set; }

        public bool AutofocusOn { get; set; }

        public int Temp { get; set; }

        public int Humidity { get; set; }

        public bool DigitalZoomOn { get; set; }

        public bool WiperOn { get; set; }

        public int[] LampBrightness { get; set; }

        public int LldIndex { get; set; }

        public int WhiteBalanceIndex { get; set; }

        public int DisplayIndex { get; set; }

        public int ExposureModeIndex { get; set; } 

        public ExposureOptions ExposureOption { get; set; }

        public bool ExposureCompOn { get; set; }

        public bool BacklightCompOn { get; set; }

        public bool FlashCharged { get; set; }

        public int IsoIndex { get; set; }

        public int VideoModeIndex { get; set; }

        public Dictionary<string, string> Miscellaneous { get; set; }

        public int StillsModeIndex { get; set; }

        public int PictureEffectIndex { get; set; }

  
        public bool Errorflag { get; set; }

        /// <summary>
        /// Only four properties are set here. The others keep C# defaults, so Miscellaneous stays
        /// null until assigned. LampBrightness starts as an empty array rather than null, and
        /// Position starts at (-1, -1) with zero speeds.
        /// </summary>
        public CameraStatus()
        {
            Connected = false;
            ID = 0;
            Position = new PTStatus(-1, -1);
            LampBrightness = new int[0];
        }
    }
}

/*
 * Holds a pan/tilt reading as short X and Y positions, short pan and tilt speeds and an end-stop
 * flag. Two values are equal only when all five fields match. Equals forwards to ==, and any
 * object that is not a PTStatus, including null, compares unequal.
 */
#region


#endregion

namespace ElteTor
{
    public struct PTStatus
    {
        private short hPos;

        public short X { get { return hPos; } set { hPos = value; } }

        private short vPos;

        public short Y { get { return vPos; } set { vPos = value; } }

        private short pSpeed;

        public short PanSpeed { get { return pSpeed; } set { pSpeed = value; } }

        private short tSpeed;

        public short TiltSpeed { get { return tSpeed; } set { tSpeed = value; } }

        private bool esOn;

        public bool EndStopOn { get { return esOn; } set { esOn = value; } }

        /// <summary>
        /// Narrows each int to short. In an unchecked context only the low 16 bits stay, so 40000
        /// becomes -25536. CameraStatus uses this overload for (-1, -1).
        /// </summary>
        public PTStatus(int x, int y)
        {
            hPos = (short)x;
            vPos = (short)y;
            pSpeed = 0;
            tSpeed = 0;
            esOn = false;
        }

        public PTStatus(short x, short y)
        {
            hPos = x;
            vPos = y;
            pSpeed = 0;
            tSpeed = 0;
            esOn = false;
        }

        public PTStatus(short x, short y, short panSpeed, short tiltSpeed, bool endStopOn)
        {
            hPos = x;
            vPos = y;
            pSpeed = panSpeed;
            tSpeed = tiltSpeed;
            esOn = endStopOn;
        }

        public static bool operator ==(PTStatus c1, PTStatus c2)
        {
            return c1.X == c2.X && c1.Y == c2.Y && c1.PanSpeed == c2.PanSpeed && c1.TiltSpeed == c2.TiltSpeed && c1.EndStopOn == c2.EndStopOn;
        }

        /// <summary>
        /// True when any of the five fields differ, which is exactly the negation of ==.
        /// </summary>
        public static bool operator !=(PTStatus c1, PTStatus c2)
        {
            return !(c1.X == c2.X && c1.Y == c2.Y && c1.PanSpeed == c2.PanSpeed && c1.TiltSpeed == c2.TiltSpeed) || !(c1.EndStopOn == c2.EndStopOn);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is PTStatus))
                return false;

            PTStatus other = (PTStatus)obj;

            return this == other;
        }

        /// <summary>
        /// Uses ValueType's hash rather than combining the five fields itself.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();
    }
}

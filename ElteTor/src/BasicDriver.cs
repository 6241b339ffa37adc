namespace ElteTor
{
    /// <summary>
    /// The driver of a role that has no device: named "None", offering nothing, and safe to poll,
    /// close and dispose.
    /// </summary>
    public class BasicDriver : DriverBase
    {
        /// <summary>
        /// A new instance on every read, since callers write their own NetworkId into it.
        /// </summary>
        public static DriverBase EmptyDriver => new BasicDriver();

        public BasicDriver()
        {
            Name = "None";
            NetworkId = 0;
        }

        public override void Poll()
        {
        }

        public override CameraStatus GetStatus()
        {
            return new CameraStatus();
        }

        public override bool GetStatus(ref CameraStatus stat)
        {
            if (stat == null)
                stat = new CameraStatus();
            return false;
        }
    }
}

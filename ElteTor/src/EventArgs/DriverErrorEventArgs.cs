namespace ElteTor.EventArgs
{
    /// <summary>
    /// Event data for a fault that a driver reports, as text for the user.
    /// </summary>
    public class DriverErrorEventArgs : System.EventArgs
    {
        public string Message { get; private set; }

        public DriverErrorEventArgs(string message)
        {
            Message = message;
        }
    }
}

using System;

namespace ElteTor.Exceptions
{
    /// <summary>
    /// Raised by a driver when its port cannot be opened or written; the inner exception is the
    /// port's own error.
    /// </summary>
    public class SerialPortException : Exception
    {
        public SerialPortException(string message) : base(message)
        {
        }

        public SerialPortException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

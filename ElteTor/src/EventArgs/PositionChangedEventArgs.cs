/*
 * Event payload wrapping one PTStatus value, which any holder can replace through its public
 * setter.
 */
using System;

namespace ElteTor.EventArgs
{
    public class PositionChangedEventArgs : System.EventArgs
    {
        public PTStatus Position { get; set; }

        public PositionChangedEventArgs(PTStatus pos)
        {
            Position = pos;
        }
    }
}

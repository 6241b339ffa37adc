/*
 * Event payload pairing a lamp index with its brightness, both set once by the constructor.
 */
using System;

namespace ElteTor.EventArgs
{
    public class LampStatusEventArgs : System.EventArgs
    {
        public int LampIndex { get; private set; }
        public int Brightness { get; private set; }

        public LampStatusEventArgs(int index, int bright)
        {
            LampIndex = index;
            Brightness = bright;
        }
    }
}

/*
 * Event payload carrying one button index, fixed at construction and read-only outside the class.
 */
using System;

namespace ElteTor.EventArgs
{
    public class ButtonEventArgs : System.EventArgs
    {
        public int ButtonIndex { get; private set; }

        public ButtonEventArgs(int index)
        {
            ButtonIndex = index;
        }
    }
}

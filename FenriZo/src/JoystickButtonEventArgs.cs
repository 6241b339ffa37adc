/*
 * Event argument types for joystick input: a button index with its pressed state, three axis
 * positions, and a slider index with its position. The button and slider values are fixed by the
 * constructor, while the three axis positions can still be changed after construction.
 */
using System;

namespace FenriZo
{
    public class JoystickButtonEventArgs : EventArgs
    {
        public int Index { get; private set; }
        public bool Down { get; private set; }

        public JoystickButtonEventArgs(int index, bool down)
            : base()
        {
            Index = index;
            Down = down;
        }
    }

    public class JoystickNavigateEventArgs : EventArgs
    {
        public int X_Pos { get; set; }
        public int Y_Pos { get; set; }
        public int Z_Pos { get; set; }

        public JoystickNavigateEventArgs(int xPos, int yPos, int zPos)
        {
            X_Pos = xPos;
            Y_Pos = yPos;
            Z_Pos = zPos;
        }
    }

    public class JoystickSliderEventArgs : EventArgs
    {
        public int Index { get; private set; }
        public int Position { get; private set; }

        public JoystickSliderEventArgs(int index, int position)
            : base()
        {
            Index = index;
            Position = position;
        }
    }
}

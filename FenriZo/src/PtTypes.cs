using System;

namespace FenriZo
{
    /// <summary>
    /// The sector of a pan/tilt pad the pointer is in; None at the centre.
    /// </summary>
    public enum Directions
    {
        None,
        N,
        NE,
        E,
        SE,
        S,
        SW,
        W,
        NW
    }

    /// <summary>
    /// The pads' pan direction; the same members as the drivers' own PanAction.
    /// </summary>
    public enum PanAction
    {
        Stop,
        Right,
        Left
    }

    public enum TiltAction
    {
        Stop,
        Up,
        Down
    }

    public delegate void PtNavigteEventDeligate(object sender, PtNavigateEventArgs e);
}

/*
 * Carries a pan/tilt navigation command: an overall speed and direction, plus separate pan and
 * tilt actions, each with its own speed, all fixed at construction. Equality compares all six
 * values, so two separately built instances describing the same command are equal through ==, !=
 * and Equals.
 */
using System;

namespace FenriZo
{
    public class PtNavigateEventArgs : EventArgs
    {

        public int Speed { get; private set; }
        public int PanSpeed { get; private set; }
        public int TiltSpeed { get; private set; }
        public Directions Direction { get; private set; }
        public PanAction PanAction {get; private set;}
        public TiltAction TiltAction { get; private set; }

        public PtNavigateEventArgs(int speed, Directions direction, PanAction panaction, int panspeed, TiltAction tiltAction, int tiltSpeed)
            : base()
        {
            Speed = speed;
            Direction = direction;
            PanSpeed = panspeed;
            TiltSpeed = tiltSpeed;
            PanAction = panaction;
            TiltAction = tiltAction;
        }

        /// <summary>
        /// The same reference, including two nulls, is equal; one null against a non-null is
        /// unequal; otherwise all six properties must match.
        /// </summary>
        public static bool operator == (PtNavigateEventArgs ea1, PtNavigateEventArgs ea2)
        {
            if (ReferenceEquals(ea1, ea2))
                return true;
            if (ReferenceEquals(ea1, null) || ReferenceEquals(ea2, null))
                return false;
            return ea1.Speed == ea2.Speed && ea1.Direction == ea2.Direction && ea1.PanSpeed == ea2.PanSpeed && ea1.TiltSpeed == ea2.TiltSpeed && ea1.PanAction == ea2.PanAction && ea1.TiltAction == ea2.TiltAction;
        }

        public override bool Equals(object obj)
        {
            // An object of any other type, or null, gives false; otherwise the value comparison of
            // operator == decides.
            return obj is PtNavigateEventArgs && this == (PtNavigateEventArgs)obj;
        }

        public override int GetHashCode()
        {
 	         return base.GetHashCode();
        }
        /// <summary>
        /// Mirrors operator == case by case and returns the opposite result in each case.
        /// </summary>
        public static bool operator != (PtNavigateEventArgs ea1, PtNavigateEventArgs ea2)
        {
            if (ReferenceEquals(ea1, ea2))
                return false;
            if (ReferenceEquals(ea1, null) || ReferenceEquals(ea2, null))
                return true;
            return !(ea1.Speed == ea2.Speed && ea1.Direction == ea2.Direction && ea1.PanSpeed == ea2.PanSpeed && ea1.TiltSpeed == ea2.TiltSpeed && ea1.PanAction == ea2.PanAction && ea1.TiltAction == ea2.TiltAction);
        }
    }
}

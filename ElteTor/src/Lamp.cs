/*
 * Describes one lamp by its label and two flags, with the same field layout as DriverButton.
 */
#region


#endregion

namespace ElteTor
{
    public struct Lamp
    {
        public string Label;

        public bool OnOff;

        public bool Variable;

        public Lamp(string label, bool onOff, bool variable)
        {
            this.Label = label;
            this.OnOff = onOff;
            this.Variable = variable;
        }
    }
}

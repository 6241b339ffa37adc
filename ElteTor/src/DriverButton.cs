/*
 * Describes one driver button by its label and two flags, all set together by the constructor.
 * Copies are independent values.
 */
#region


#endregion

namespace ElteTor
{
    public struct DriverButton
    {
        public string Label;

        public bool OnOff;

        public bool Variable;

        public DriverButton(string label, bool onOff, bool variable)
        {
            this.Label = label;
            this.OnOff = onOff;
            this.Variable = variable;
        }
    }
}

/*
 * Event data for a click on one button of a group, identified by index and mouse button, plus a
 * control item that holds an area, an icon and two toggle flags.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace FenriZo
{
    public class MMultiButtonClickEventArgs : EventArgs
    {
        public int ButtonIndex { get; private set; }
        public MouseButtons MouseButton { get; private set; }
        /// <summary>
        /// Both values are fixed here, because their setters are private.
        /// </summary>
        public MMultiButtonClickEventArgs(int btnIndex, MouseButtons btn)
        {
            ButtonIndex = btnIndex;
            MouseButton = btn;
        }
    }

    [Serializable]
    public class MMultiButtonItem : Control
    {
        public Rectangle Area { get; set; }

        public Image Icon { get; set; }

        public bool ToggleButton { get; set; }

        public bool ToggleDown { get; set; }

        public MMultiButtonItem()
            : base()
        {
            this.Enabled = true;
        }

    }

}

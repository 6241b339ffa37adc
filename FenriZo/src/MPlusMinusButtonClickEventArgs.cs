/*
 * Event data pairing an MPlusMinusButton.ClickedButton value with the mouse button that clicked.
 * The mouse button can only be set by the constructor, but ClickedButton stays publicly writable.
 */
using System;
using System.Windows.Forms;

namespace FenriZo
{
    public class MPlusMinusButtonClickEventArgs : EventArgs
    {
        public MPlusMinusButton.ClickedButton ClickedButton { get; set; }
        public MouseButtons MouseButton { get; private set; }
        public MPlusMinusButtonClickEventArgs(MPlusMinusButton.ClickedButton clickedButton, MouseButtons btn)
        {
            ClickedButton = clickedButton;
            MouseButton = btn;
        }
    }
}

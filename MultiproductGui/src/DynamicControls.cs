using System;
using System.Drawing;
using System.Windows.Forms;
using ElteTor.EventArgs;
using FenriZo;

namespace MultiproductGui
{
    /// <summary>
    /// A row the main window builds from a driver's features: a FenriZo button carrying a caption
    /// and a status text, docked in a tab page like the fixed rows.
    /// </summary>
    public class DynamicControlBase : UserControl
    {
        private readonly System.Windows.Forms.Label caption = new System.Windows.Forms.Label { AutoSize = true, BackColor = Color.Transparent, Font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold) };
        private readonly System.Windows.Forms.Label status = new System.Windows.Forms.Label { AutoSize = true, BackColor = Color.Transparent, Font = new Font(FontFamily.GenericSansSerif, 10) };

        /// <summary>The lamp's or button's number in the driver.</summary>
        public int Index { get; set; }

        public string Label
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }

        public string Status
        {
            get { return status.Text; }
            set { status.Text = value; }
        }

        public bool ShowStatus
        {
            get { return status.Visible; }
            set { status.Visible = value; }
        }

        protected DynamicControlBase(Control button, int left)
        {
            Dock = DockStyle.Top;
            Height = 66;
            caption.Location = new Point(left, 12);
            status.Location = new Point(left, 36);
            button.Controls.Add(caption);
            button.Controls.Add(status);
            Controls.Add(button);
            // Set after it is added, since MPlusMinusButton docks itself Top on a new parent.
            button.Dock = DockStyle.Fill;
        }
    }

    /// <summary>An on/off lamp; a click on it is a Click of this control.</summary>
    public class LampButton : DynamicControlBase
    {
        public LampButton() : this(new MButton { Margin = new Padding(10, 5, 10, 5), BackColor = Color.LightSteelBlue, HoverColor = Color.LightBlue, ChangeOnClick = false })
        {
        }

        private LampButton(MButton button) : base(button, 20)
        {
            button.Click += (s, e) => OnClick(e);
        }
    }

    /// <summary>A dimmable lamp: the middle switches it, the sides step its brightness.</summary>
    public class LampPlusMinusButton : DynamicControlBase
    {
        private readonly MPlusMinusButton button;

        /// <summary>Raised with this control as the sender.</summary>
        public event MPlusMinusButton.ButtonClickedEventHandler ButtonClick;

        public bool SideButtonsActive
        {
            get { return button.SideButtonsActive; }
            set { button.SideButtonsActive = value; }
        }

        public LampPlusMinusButton() : this(new MPlusMinusButton { Margin = new Padding(10, 5, 10, 5), BackColor = Color.LightSteelBlue, HoverColor = Color.LightBlue, SideButtonWidth = 50, LeftButtonText = "-", RightButtonText = "+" })
        {
        }

        private LampPlusMinusButton(MPlusMinusButton button) : base(button, 70)
        {
            this.button = button;
            button.ButtonClick += (s, e) => ButtonClick?.Invoke(this, e);
        }
    }

    /// <summary>A driver's own button; its Click carries the button's index for the driver.</summary>
    public class MiscOnOffButton : DynamicControlBase
    {
        public new event EventHandler<ButtonEventArgs> Click;

        public MiscOnOffButton() : this(new MButton { Margin = new Padding(10, 5, 10, 5), BackColor = Color.LightSteelBlue, HoverColor = Color.LightBlue, ChangeOnClick = false })
        {
        }

        private MiscOnOffButton(MButton button) : base(button, 20)
        {
            button.Click += (s, e) => Click?.Invoke(this, new ButtonEventArgs(Index));
        }
    }
}

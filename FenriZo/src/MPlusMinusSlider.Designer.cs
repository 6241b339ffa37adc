using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace FenriZo
{
	public class MPlusMinusSliderEventArgs : EventArgs
	{
		public MPlusMinusSlider.ClickedButton ClickedButton { get; set; }
        public MouseButtons MouseButton { get; private set; }
		public int Speed { get; private set; }

        public MPlusMinusSliderEventArgs(MPlusMinusSlider.ClickedButton clickedButton, int speed, MouseButtons btn)
		{
            ClickedButton = clickedButton;
            MouseButton = btn;
			Speed = speed;
		}
	}
	
	/// <summary>
	/// Slider control with a left, a right and a middle speed button
	/// </summary>
	[Designer(typeof(ParentControlDesigner), typeof(IDesigner))]
	public partial class MPlusMinusSlider : SYVEZAMenuButtonBase
	{
		/// <summary>
		/// Which button that was clicked
		/// </summary>
		public enum ClickedButton
		{
			Left,
			Right,
			Middle,
			None
		}

		public delegate void ButtonClickedEventHandler(object sender, MPlusMinusSliderEventArgs e);


        /// <summary>
        /// Raised once when a mouse button is released. Only raised if it has not moved out of the control since pressed
        /// </summary>
        [Category("Action")]
		public event ButtonClickedEventHandler ButtonClick;
        /// <summary>
        /// Raised when a mouse button is pressed.
        /// </summary>
        [Category("Action")]
		public event ButtonClickedEventHandler ButtonDown;
        /// <summary>
        /// Raised when the speed changes while the mouse is moved over the middle button with a mouse button down.
        /// </summary>
        [Category("Action")]
		public event ButtonClickedEventHandler SpeedChanged;

        /// <summary>
        /// The graphical area of the left button
        /// </summary>
        private Rectangle _btnLeft;
        /// <summary>
        /// The graphical area of the right button
        /// </summary>
        private Rectangle _btnRight;
        /// <summary>
        /// The graphical area of the middle button
        /// </summary>
        private Rectangle _btnMiddle;

        /// <summary>
        /// Which button the mouse is over currently
        /// </summary>
		private ClickedButton _mouseOver = ClickedButton.None;
        /// <summary>
        /// What speed the slider is set to
        /// </summary>
		private int _speed = 0;


        /// <summary>
        /// Width of the left and right buttons in pixels
        /// </summary>
        public int SideButtonWidth { get; set; }
        public Color BorderColor { get; set; }
        public Color HoverColor { get; set; }

        /// <summary>
        /// Color of all buttons
        /// </summary>
        public new Color BackColor
        {
            get { return _backColour; }
            set
            {
                _backColour = value;
                base.BackColor = Color.Transparent;
            }
        }
        /// <summary>
        /// Text displayed on left button
        /// </summary>
        public string LeftButtonText { get; set; }
        /// <summary>
        /// Text displayed on right button
        /// </summary>
        public string RightButtonText { get; set; }

        /// <summary>
        /// Is the middle button active?
        /// </summary>
        [DefaultValue(true)]
        public bool MiddleButtonActive
        {
            get { return middleButtonActive; }
            set
            {
                this.middleButtonActive = value;
                this.setControlsActiveState();
            }
        }
        /// <summary>
        /// Are the left and right buttons active?
        /// </summary>
        [DefaultValue(true)]
        public bool SideButtonsActive
        {
            get { return sideButtonsActive; }
            set
            {
                this.sideButtonsActive = value;
                this.setControlsActiveState();
            }
        }
        /// <summary>
        /// Is the middle slider feature active?
        /// </summary>
        [DefaultValue(true)]
        public bool SliderActive
        {
            get { return sliderActive; }
            set
            {
                this.sliderActive = value;
                this.setControlsActiveState();
            }
        }
        new public Padding Margin
        {
            get
            {
                return base.Margin;
            }
            set
            {
                int w, h;
                w = this.Width - this.Margin.Left - this.Margin.Right;
                h = this.Height - this.Margin.Top - this.Margin.Bottom;
                base.Margin = value;
                this.Width = w + Margin.Left + Margin.Right;
                this.Height = h + Margin.Top + Margin.Bottom;
                base.Padding = base.Margin;
            }
        }
        new public Size Size
        {
            get
            {
                return new Size(base.Size.Width - Margin.Left - Margin.Right, base.Size.Height - Margin.Top - Margin.Bottom);
            }
            set
            {
                this.Width = value.Width + Margin.Left + Margin.Right;
                this.Height = value.Height + Margin.Top + Margin.Bottom;
            }
        }
        [Browsable(false)]
        new public Padding Padding { get; set; }


		public MPlusMinusSlider()
		{
			InitializeComponent();
            this.DoubleBuffered = true;
            BorderColor = Color.Black;
            SideButtonWidth = 50;
            
            this.MiddleButtonActive = true; //Activate this for use
            MPlusMinusSlider_SizeChanged(this, EventArgs.Empty);
		}

  
        private void MPlusMinusSlider_Load(object sender, EventArgs e)
        {
            this.setControlsActiveState();
        }
    }
}

/*
 * Wraps a DirectInput game controller (through SlimDX) in a WinForms component that polls the
 * device on a timer and raises events when axes, sliders or buttons change. AcquireJoystick finds
 * an attached controller by instance name, acquires it, records its starting values and starts the
 * timer. Each tick calls UpdateStatus, which reads a new state, compares the scaled values with
 * the stored ones, raises events and then stores the new values. The axis and slider properties
 * are computed from the last polled state on every read. ReleaseJoystick stops polling, and
 * disposal goes through it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using SlimDX.DirectInput;

namespace FenriZo
{
    public class BasicJoystick :
        System.ComponentModel.Component,
        IDisposable
    {
        /// <summary>
        /// The code treats raw axis and slider readings as 0..65535; every property scales against
        /// this.
        /// </summary>
        private static readonly int MAX_AXES_VALUE = 65535;

        #region Public variables and properties

        /// <summary>
        /// Poll period in milliseconds, passed straight to the timer; the constructor sets 200.
        /// </summary>
        public int RefreshInterval
        {
            get
            {
                return updateTimer.Interval;
            }
            set
            {
                updateTimer.Interval = value;
            }
        }

        /// <summary>
        /// 加速時は右方向
        /// </summary>
        public int AxisX
        {
            // Maps raw 0..65535 to -100..100 with integer division: 0 gives -100, 32767 gives
            // 99-100 = -1, and 65535 gives 100. In LowPower mode X returns 0 when its distance
            // from centre is strictly less than Y's, so only the dominant direction passes
            // through.
            get
            {
                //スロットルの低速モード
                if (LowPower && Math.Abs(state.X - MAX_AXES_VALUE/2) < Math.Abs(state.Y - MAX_AXES_VALUE / 2))
                    return 0;
                else
                    return (state.X*200/MAX_AXES_VALUE) - 100;
            }
        }

        /// <summary>
        /// 加速時は上方向
        /// </summary>
        public int AxisY
        {
            get
            {
                //スロットルの低速モード
                if (LowPower && Math.Abs(state.Y - MAX_AXES_VALUE/2) <= Math.Abs(state.X - MAX_AXES_VALUE/2))
                    return 0;
                else
                     return ((state.Y*200/MAX_AXES_VALUE) - 100) *-1;
            }
        }

        public int AxisZ
        {
            get
            {
                // Same scaling as X, but unaffected by LowPower.
                return (state.Z * 200 / MAX_AXES_VALUE) - 100;
            }
        }

        public int Slider1
        {
            get
            {
                // Slider values are scaled to 0..100, and are 0 when the device reports no slider.
                int[] slider = state.GetSliders();
                if(slider.Length != 0)
                   return slider[0] * 100 / MAX_AXES_VALUE;
                else 
                    return 0;
            }
        }

        public int Slider2
        {
            get
            {
                int[] slider = state.GetSliders();
                // Needs at least two reported sliders; otherwise it reads 0.
                if (slider.Length >1)
                    return slider[1] * 100 / MAX_AXES_VALUE;
                else
                    return 0;
            }
        }

        public int AxesCount
        {
            get
            {
                // Returns 0 until AcquireJoystick has created a device.
                if (joyStick != null)
                    return joyStick.Capabilities.AxesCount;
                else
                    return 0;
            }
        }

        public int ButtonCount 
        {
            get
            {
                // Also bounds the button loop in UpdateStatus.
                if (joyStick != null)
                    return joyStick.Capabilities.ButtonCount;
                else
                    return 0;
            }
        }

        /// <summary>
        /// スロットル低速
        /// </summary>
        public bool LowPower
        {
            // Applies only to AxisX and AxisY.
            get;
            set;
        }

        /// <summary>
        /// ジョイスティックの状態を取得
        /// </summary>
        public bool[] Buttons
        {
            get
            {
                return state.GetButtons();
            }
        }

        /// <summary>
        /// Raised only from UpdateStatus. PositionChanged carries all three axes whenever any one
        /// of them changed.
        /// </summary>
        public event EventHandler<JoystickNavigateEventArgs> PositionChanged;
        public event EventHandler<JoystickButtonEventArgs> ButtonDown;
        public event EventHandler<JoystickButtonEventArgs> ButtonUp;
        public event EventHandler<JoystickSliderEventArgs> Slider1Changed;
        public event EventHandler<JoystickSliderEventArgs> Slider2Changed;

        #endregion

        #region Public methods

        /// <summary>
        /// The timer is not started here; only a successful AcquireJoystick starts it.
        /// </summary>
        public BasicJoystick()
        {
            LowPower = false;
            RefreshInterval = 200;
            updateTimer.Tick += updateTimer_Tick;
        }

        private void updateTimer_Tick(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        ~BasicJoystick()
        {
            Dispose();
        }


        #endregion

        #region Privates

        /// <summary>
        /// Stays null until a device is found; the count properties and UpdateStatus check it.
        /// </summary>
        private Joystick joyStick = null;
        /// <summary>
        /// Starts as an empty state, so the properties can be read before a device is acquired.
        /// </summary>
        private JoystickState state = new JoystickState();
        private JoystickState oldState = new JoystickState();
        /// <summary>
        /// These hold scaled values from the previous poll, so the change checks compare the same
        /// units.
        /// </summary>
        private int oldX = 0;
        private int oldY = 0;
        private int oldZ = 0;
        /// <summary>
        /// Empty until acquisition, so the button loop stops at once.
        /// </summary>
        private bool[] oldButtons = new bool[0];
        private int oldSlider1 = 0;
        private int oldSlider2 = 0;

        private Timer updateTimer = new Timer();

        #endregion

        #region Public Method

        /// <summary>
        /// 接続されたジョイスティックデバイスの一覧を検索
        /// </summary>
        /// <returns></returns>
        public static string[] FindJoysticks()
        {
            // If creating DirectInput or enumerating fails, the error goes to debug output and
            // whatever names were gathered are returned.
            List<string> strList = new List<string>();

            try
            {
                DirectInput directInput = new DirectInput();

                IList<DeviceInstance> directInputDeviceList = directInput.GetDevices(DeviceClass.GameController, DeviceEnumerationFlags.AttachedOnly);

                if (directInputDeviceList.Count > 0)
                {
                    foreach (DeviceInstance dI in directInputDeviceList)
                    {
                        // These names are what AcquireJoystick matches, exact string for string.
                        strList.Add(dI.InstanceName);
                    }
                }
            }
            catch (Exception exc)
            {
                Debug.WriteLine("FindJoysticks()");
                Debug.WriteLine(exc.Message);
                Debug.WriteLine(exc.StackTrace);
            }

            return strList.ToArray();
        }

        /// <summary>
        /// ゲームパッドを接続
        /// </summary>
        /// <param name="joystickName">ゲームパッド名</param>
        public void AcquireJoystick(string joystickName)
        {
            AcquireJoystick(joystickName, null);
        }

        /// <summary>
        /// ゲームパッドを接続
        /// </summary>
        /// <param name="joystickName">ゲームパッド名</param>
        /// <param name="control">親コントロール</param>
        public void AcquireJoystick(string joystickName, Control control)
        {
            // Stays zero when no control is given; it becomes the window handle for
            // SetCooperativeLevel.
            var handle = IntPtr.Zero;

            if (control != null)
                handle = control.Handle;
            else
                handle = IntPtr.Zero;


            try
            {
                //DXの環境の存在確認
                DirectInput directInput = new DirectInput();

                IList<DeviceInstance> directInputDeviceList = directInput.GetDevices(DeviceClass.GameController, DeviceEnumerationFlags.AttachedOnly);


                // Needs an exact name match. With no match nothing is set and the timer stays
                // stopped. With duplicate names the first device is used.
                if (directInputDeviceList.Where(g => g.InstanceName == joystickName).Count() > 0)
                {
                    DeviceInstance dI = directInputDeviceList.First(g => g.InstanceName == joystickName);

                    joyStick = new Joystick(directInput, dI.InstanceGuid);
                    // Nonexclusive with Background lets the device be read while the window lacks
                    // focus and be shared with other applications.
                    joyStick.SetCooperativeLevel(handle,CooperativeLevel.Nonexclusive | CooperativeLevel.Background);
                    joyStick.Acquire();
                    state = joyStick.GetCurrentState();
                    // Takes the baseline from the first state so the first tick does not report
                    // the starting position as a change.
                    oldX = AxisX;
                    oldY = AxisY;
                    oldZ = AxisZ;
                    oldSlider1 = Slider1;
                    oldSlider2 = Slider2;

                    oldButtons = state.GetButtons();

                    updateTimer.Start();
                }
            }
            catch (Exception)
            {
              
            }
        }

        /// <summary>
        /// ゲームパッドを切断する
        /// </summary>
        public void ReleaseJoystick()
        {
            // Any exception here or in acquisition is swallowed, so callers get no failure signal.
            try
            {
                // Stopped first, so no tick polls a device that is being unacquired.
                updateTimer.Stop();
                if (joyStick != null)
                    joyStick.Unacquire();
            }
            catch
            {
            }
        }

        /// <summary>
        /// ジョイスティックの状態を更新する
        /// </summary>
        public void UpdateStatus()
        {
            // Does nothing while no device is held, so a manual call before acquisition is
            // harmless.
            if (joyStick != null)
            {
                // 十字キー・ボタンの状態を取得
                state = joyStick.GetCurrentState();

                // Compares scaled values, so raw movement within one integer step, or movement
                // zeroed by LowPower, raises nothing.
                if ((AxisX != oldX) || (AxisY != oldY) || (AxisZ != oldZ))
                {
                    if (PositionChanged != null)
                        PositionChanged(this, new JoystickNavigateEventArgs(AxisX, AxisY, AxisZ));
                }
                if (Slider1 != oldSlider1)
                {
                    if (Slider1Changed != null)
                        Slider1Changed(this, new JoystickSliderEventArgs(1, Slider1));
                }
                if (Slider2 != oldSlider2)
                {
                    if (Slider2Changed != null)
                        Slider2Changed(this, new JoystickSliderEventArgs(2, Slider2));
                }

                // The index runs in step with the new button array. The loop stops at the shorter
                // of the previous array and ButtonCount, so only those buttons raise events:
                // ButtonDown on false→true, ButtonUp on true→false.
                int i = 0;
                foreach (bool oneButton in state.GetButtons())
                {
                    if ((i >= oldButtons.Length) || (i >= ButtonCount)) break;
                    if (oneButton != oldButtons[i])
                    {
                        if (oneButton && (ButtonDown != null))
                            ButtonDown(this, new JoystickButtonEventArgs(i, oneButton));
                        else if (!oneButton && (ButtonUp != null))
                            ButtonUp(this, new JoystickButtonEventArgs(i, oneButton));
                    }
                    i++;
                }
                //古い状態の保存
                oldX = AxisX;
                // Stored only after every event has been raised, so handlers still see this poll's
                // state through the properties.
                oldY = AxisY;
                oldZ = AxisZ;
                oldSlider1 = Slider1;
                oldSlider2 = Slider2;
                oldButtons = state.GetButtons();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Release errors are ignored so that base disposal always runs.
                ReleaseJoystick();
            }
            catch
            {
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}

namespace ElteTor
{
    /// <summary>
    /// What a driver offers; the driver fills it in its constructor and the main program shows
    /// only the controls whose feature is set. Everything starts off (false, null lists).
    /// </summary>
    public class Features
    {
        public bool PanAndTiltSupported { get; set; }
        public PTDirections Directions { get; set; }
        public bool GoToSupported { get; set; }
        public bool PresetSupported { get; set; }
        public bool ZoomSupported { get; set; }
        public bool DigitalZoomSupported { get; set; }
        public bool FocusSupported { get; set; }
        public bool MacroFocusSupported { get; set; }
        public bool AutofocusSupported { get; set; }
        public bool PowerSupported { get; set; }
        public bool LongLineDriveSupported { get; set; }
        public string[] LongLineDriveOptions { get; set; }
        public bool VideoModeSupported { get; set; }
        public string[] VideoModes { get; set; }
        public bool IRModeSupported { get; set; }
        public bool WhiteBalanceSupported { get; set; }
        public string[] WhiteBalanceModes { get; set; }
        public bool DisplaySupported { get; set; }
        public string[] DisplayModes { get; set; }
        public bool PictureEffectSupported { get; set; }
        public string[] PictureEffects { get; set; }
        public bool SharpnessSupported { get; set; }
        public bool ManualExposureSupported { get; set; }
        public string[] ManualExposureModes { get; set; }
        public bool SetIrisSupported { get; set; }
        public bool SetGainSupported { get; set; }
        public bool SetShutterSupported { get; set; }
        public bool SetBrightSupported { get; set; }
        public bool IsoSupported { get; set; }
        public string[] IsoOptions { get; set; }
        public bool ExposureCompensationSupported { get; set; }
        public bool BacklightSupported { get; set; }
        public bool StillsModeSupported { get; set; }
        public string[] StillsModes { get; set; }
        public bool CameraMenuSupported { get; set; }
        public bool FunctionSupported { get; set; }
        public bool DeleteSupported { get; set; }
        public bool SetButtonSupported { get; set; }
        public bool LockSupported { get; set; }
        public bool JogDialSupported { get; set; }
        public bool JumpSupported { get; set; }
        public bool UsbSupported { get; set; }
        public bool FlashSupported { get; set; }
        public string[] FlashModes { get; set; }
        public bool IntervalometerSupported { get; set; }
        public bool WiperSupported { get; set; }
        public bool WasherSupported { get; set; }
        public bool ThreeDSupported { get; set; }
        public bool NetworkingSupported { get; set; }
        public bool PropertiesWindowSupported { get; set; }

        /// <summary>
        /// The lamps the device has; empty rather than null, since drivers read its Length.
        /// </summary>
        public Lamp[] LampsInstalled { get; set; } = new Lamp[0];

        public DriverButton[] SecondaryButtons { get; set; }
    }
}

using System;

namespace ElteTor
{
    #region 定義

    /// <summary>
    /// Gives the focus direction or mode. The member order sets the implicit values, Stop = 0 to
    /// Auto = 3, so stored numbers change if members are inserted or reordered.
    /// </summary>
    public enum FocusAction
    {
        /// <summary>
        /// フォーカス制御:停止	
        /// </summary>
        Stop,
        /// <summary>
        /// フォーカス制御:遠方	
        /// </summary>
        Far,
        /// <summary>
        /// フォーカス制御:近方
        /// </summary>
        Near,
        /// <summary>
        /// フォーカス制御:自動
        /// </summary>
        Auto
    }

    /// <summary>
    /// The implicit values run Stop = 0, Tele = 1 and Wide = 2, so members should only ever be
    /// added at the end.
    /// </summary>
    public enum ZoomAction
    {
        /// <summary>
        /// ズーム制御:停止	
        /// </summary>
        Stop,
        /// <summary>
        /// ズーム制御:テレ	
        /// </summary>
        Tele,
        /// <summary>
        /// ズーム制御:ワイド
        /// </summary>
        Wide
    }

    public enum PanAction
    {
        /// <summary>
        /// PT停止
        /// </summary>
        Stop,
        /// <summary>
        /// PT右送り
        /// </summary>
        Right,
        /// <summary>
        /// PT左送り
        /// </summary>
        Left
    }

    public enum TiltAction
    {
        /// <summary>
        /// PT停止
        /// </summary>
        Stop,
        /// <summary>
        /// PT上送り
        /// </summary>
        Up,
        /// <summary>
        /// PT下送り
        /// </summary>
        Down
    }

    /// <summary>
    /// Gives an increase, decrease or reset step for an adjustable camera setting.
    /// </summary>
    public enum GenAction
    {
        /// <summary>
        /// 増加
        /// </summary>
        Increase,
        /// <summary>
        /// 減少
        /// </summary>
        Decrease,
        /// <summary>
        /// リセット
        /// </summary>
        Reset
    }

    /// <summary>
    /// These values equal the mode byte in the VISCA exposure commands: 00, 03, 0A, 0B and 0D. So a
    /// mode can be cast straight to that byte.
    /// </summary>
    public enum ExposureMode
    {
        Full_Auto=0,
        Manual = 3,
        ShutterPriority = 10,
        Iris_Priority = 11,
        Brightness =13
    }

    /// <summary>
    /// This is a flags type, so values can be combined. For example, Iris | Shutter gives 6.
    /// </summary>
    [Flags]
    public enum ExposureOptions
    {
        None = 0,
        Brightness = 1,
        Iris = 2,
        Shutter = 4,
        Gain = 8
    }

    /// <summary>
    /// The order here is not the same as the VISCA white balance byte order. For example, Indoor is
    /// 2 here but 01 in CAM_WB_INDOOR, so a value from this enum must not be cast to that byte.
    /// </summary>
    public enum WhiteBalanceMode
    {
        Auto,
        Atw,
        Indoor,
        Outdoor,
        OnePush
    }

    public enum MenuAction
    {
        NavUp,
        NavDown,
        NavLeft,
        NavRight,
        Set,
        Delete,
        Menu,
        Function,
        Close
    }


    public enum ShutterAction
    {
        HalfPress,
        FullPress,
        Release
    }

    /// <summary>
    /// This is a flags type, but the values start at bit 1. No member has the value 1, and none has
    /// the value 0.
    /// </summary>
    [Flags]
    public enum PTDirections : int
    {
        RotateOnly = 1 << 1,
        PanTiltOnly = 1 << 2,
        PanTiltCombine = 1 << 3,
    }

    /// <summary>
    /// This is a flags type, so one device can report more than one type. For example, a camera
    /// with lamps is Camera | Lamp, which is 5.
    /// </summary>
    [Flags]
    public enum DeviceTypes
    {
        Camera   = 1 << 0,
        PTUnit   = 1 << 1,
        Lamp    = 1 << 2
    }

    #endregion

}

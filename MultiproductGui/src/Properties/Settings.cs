using System.Collections.Specialized;
using System.Configuration;
using System.Windows.Forms;

namespace MultiproductGui.Properties
{
    /// <summary>
    /// The program's options and window state, kept per user (user.config).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("Normal")]
        public FormWindowState WindowState { get => (FormWindowState)this["WindowState"]; set => this["WindowState"] = value; }

        [UserScopedSetting, DefaultSettingValue("1000")]
        public int FormWidth { get => (int)this["FormWidth"]; set => this["FormWidth"] = value; }

        [UserScopedSetting, DefaultSettingValue("768")]
        public int FormHeight { get => (int)this["FormHeight"]; set => this["FormHeight"] = value; }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int CurrentCamIndex { get => (int)this["CurrentCamIndex"]; set => this["CurrentCamIndex"] = value; }

        /// <summary>Frames a second of a recording.</summary>
        [UserScopedSetting, DefaultSettingValue("25")]
        public int RecordFPS { get => (int)this["RecordFPS"]; set => this["RecordFPS"] = value; }

        /// <summary>Size in MB at which a recording goes on in a new file; 0: no split.</summary>
        [UserScopedSetting, DefaultSettingValue("2048")]
        public uint MaxFileSize { get => (uint)this["MaxFileSize"]; set => this["MaxFileSize"] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowMaximise { get => (bool)this["ShowMaximise"]; set => this["ShowMaximise"] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowMinimise { get => (bool)this["ShowMinimise"]; set => this["ShowMinimise"] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShutDownOnClose { get => (bool)this["ShutDownOnClose"]; set => this["ShutDownOnClose"] = value; }

        /// <summary>Under the user's application data folder, with a separator at each end.</summary>
        [ApplicationScopedSetting, DefaultSettingValue(@"\Syveza\MultiProductGui\")]
        public string DataFolder => (string)this["DataFolder"];

        [ApplicationScopedSetting, DefaultSettingValue("cams.xml")]
        public string CamDataFile => (string)this["CamDataFile"];

        [ApplicationScopedSetting, DefaultSettingValue("logs.xml")]
        public string LogsDataFile => (string)this["LogsDataFile"];

        /// <summary>The joystick's name; empty: none.</summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string Joystick { get => (string)this["Joystick"]; set => this["Joystick"] = value; }

        /// <summary>What the joystick's Z axis drives: "Zoom" or "Focus".</summary>
        [UserScopedSetting, DefaultSettingValue("Zoom")]
        public string JsZAxis { get => (string)this["JsZAxis"]; set => this["JsZAxis"] = value; }

        /// <summary>The command of each joystick button, by button number.</summary>
        [UserScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection JsButtonCommands { get => (StringCollection)this["JsButtonCommands"]; set => this["JsButtonCommands"] = value; }

        /// <summary>The command of each joystick slider: slider 1 first.</summary>
        [UserScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection JsSliderCommands { get => (StringCollection)this["JsSliderCommands"]; set => this["JsSliderCommands"] = value; }

        /// <summary>Folder of recordings, ending in a separator; empty: My Videos.</summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string RecordLocation { get => (string)this["RecordLocation"]; set => this["RecordLocation"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RecordFileName { get => (string)this["RecordFileName"]; set => this["RecordFileName"] = value; }

        /// <summary>Folder of snapshots, ending in a separator; empty: My Pictures.</summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string SnapshotLocation { get => (string)this["SnapshotLocation"]; set => this["SnapshotLocation"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SnapshotFileName { get => (string)this["SnapshotFileName"]; set => this["SnapshotFileName"] = value; }

        /// <summary>The network ports a station's devices can be reached through, by name.</summary>
        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public IpComInfoCollection IpComSettings { get => (IpComInfoCollection)this["IpComSettings"]; set => this["IpComSettings"] = value; }
    }
}

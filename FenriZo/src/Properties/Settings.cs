namespace FenriZo.Properties
{
    /// <summary>
    /// The colours of the window chrome (TopBar and its buttons).
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("Gray")]
        public global::System.Drawing.Color TbBorderColour => (global::System.Drawing.Color)this["TbBorderColour"];

        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("DimGray")]
        public global::System.Drawing.Color TbBorderHoverColour => (global::System.Drawing.Color)this["TbBorderHoverColour"];

        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("Silver")]
        public global::System.Drawing.Color TbButtonBorderColour => (global::System.Drawing.Color)this["TbButtonBorderColour"];
    }
}

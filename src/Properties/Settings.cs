namespace ZALRARIA.Properties
{
    /// <summary>
    /// The library's application-scoped settings, in the plain form of a generated settings
    /// class. Values come from the applicationSettings section of the program's configuration
    /// file, and otherwise from the defaults below.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("IADeviceDictionary.xml")]
        public string deviceDictionaryPath
        {
            get { return ((string)(this["deviceDictionaryPath"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool autoLoadDeviceMap
        {
            get { return ((bool)(this["autoLoadDeviceMap"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int autoDetectMaxAddress
        {
            get { return ((int)(this["autoDetectMaxAddress"])); }
        }
    }
}

namespace OblaTro.Properties
{
    /// <summary>
    /// User settings kept between runs by Save(): the manual baud rate and the extension of the
    /// last recording format chosen, for full devices and for AIM2 devices.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3000000")]
        public uint BaudRate
        {
            get
            {
                return ((uint)(this["BaudRate"]));
            }
            set
            {
                this["BaudRate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".eeg")]
        public string FileFormatFull
        {
            get
            {
                return ((string)(this["FileFormatFull"]));
            }
            set
            {
                this["FileFormatFull"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".eeg")]
        public string FileFormatAIM2
        {
            get
            {
                return ((string)(this["FileFormatAIM2"]));
            }
            set
            {
                this["FileFormatAIM2"] = value;
            }
        }
    }
}

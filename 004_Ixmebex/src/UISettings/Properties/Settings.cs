using System.Configuration;

namespace Ixmebex.UISettings.Properties
{
    /// <summary>
    /// The user interface settings, kept per user. Setting a value raises PropertyChanged.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The alarm button loops its alarm sound while it is shown.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AlarmAudioEnabled
        {
            get { return (bool)this["AlarmAudioEnabled"]; }
            set { this["AlarmAudioEnabled"] = value; }
        }
    }
}

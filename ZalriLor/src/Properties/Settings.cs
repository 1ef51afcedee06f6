using System.Configuration;

namespace Security.Properties
{
    /// <summary>
    /// User settings of the security helpers
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The stored encrypted password of the domain user
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string EPassword
        {
            get { return (string)this["EPassword"]; }
            set { this["EPassword"] = value; }
        }
    }
}

namespace ZenveTro.Properties {

    /// <summary>
    /// The server store the user chose in the settings (frmDatabase); empty: the configured ConnectionString.
    /// </summary>
    internal sealed partial class Settings {

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ServerConnectionString {
            get { return ((string)(this["ServerConnectionString"])); }
            set { this["ServerConnectionString"] = value; }
        }
    }
}

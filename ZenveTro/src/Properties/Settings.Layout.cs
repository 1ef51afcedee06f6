namespace ZenveTro.Properties {

    /// <summary>
    /// The user settings the main window and the job editor keep: the last activity, the splitter
    /// positions (BuildLayout's as defaults) and whether conditions show their formulas.
    /// </summary>
    internal sealed partial class Settings {

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int LastActivity {
            get { return ((int)(this["LastActivity"])); }
            set { this["LastActivity"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("107")]
        public int DetailSplitterPosition {
            get { return ((int)(this["DetailSplitterPosition"])); }
            set { this["DetailSplitterPosition"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("130")]
        public int LeftSplitterPosition {
            get { return ((int)(this["LeftSplitterPosition"])); }
            set { this["LeftSplitterPosition"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowFormulas {
            get { return ((bool)(this["ShowFormulas"])); }
            set { this["ShowFormulas"] = value; }
        }
    }
}

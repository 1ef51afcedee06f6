namespace ZenveTro.Properties {

    /// <summary>
    /// The computer on which the schedule's reminders start their jobs (frmSchedule.cs), by its machine
    /// name in upper case; on every other computer they are only marked handled.
    /// </summary>
    internal sealed partial class Settings {

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReminderComputer {
            get { return ((string)(this["ReminderComputer"])); }
            set { this["ReminderComputer"] = value; }
        }
    }
}

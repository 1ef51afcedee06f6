namespace ElleNex.Properties
{
    /// <summary>
    /// Names the grid helpers (ExtensionsGrid) read: the master table of a master/detail data set,
    /// its key column (hidden in the grid) and the pattern of a summary column's name (summary
    /// type, field name).
    /// </summary>
    internal sealed partial class Settings
    {
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Master")]
        public string NameMaster
        {
            get { return ((string)(this["NameMaster"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MasterID")]
        public string MasterColumnName
        {
            get { return ((string)(this["MasterColumnName"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{0}_{1}")]
        public string ColumnNamePattern
        {
            get { return ((string)(this["ColumnNamePattern"])); }
        }
    }
}

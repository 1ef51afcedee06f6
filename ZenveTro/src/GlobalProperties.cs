using System;
using System.Data.Common;
using System.IO;
using BReport;

namespace ZenveTro
{
    /// <summary>
    /// Where the schedule is kept: the server (this machine for the local store) and the database
    /// (the local store's file).
    /// </summary>
    internal sealed class ScheduleDatabaseSettings
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }

        public string FileName
        {
            get { return DatabaseName; }
        }
    }

    /// <summary>
    /// What the settings dialog asks of the running program: its user, its stores, and where the
    /// grids keep their layouts.
    /// </summary>
    internal static class GlobalProperties
    {
        public static User CurrentUser
        {
            get { return User.GetInstance(); }
        }

        /// <summary>
        /// The program's local store.
        /// </summary>
        public static BDataManager.ConnectionData LocalConnection
        {
            get { return new BDataManager.ConnectionData(Properties.Settings.Default.LocalDatabaseConnectionString); }
        }

        /// <summary>
        /// The store in use, as the schedule's database.
        /// </summary>
        public static ScheduleDatabaseSettings ScheduleSettings
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = DatabaseContext.GetConnectionString();
                ScheduleDatabaseSettings settings = new ScheduleDatabaseSettings();
                object value;
                if (DatabaseContext.GetDatabase() is BSQLCE.LicenseDatabase)
                {
                    settings.ServerName = Environment.MachineName;
                    settings.DatabaseName = builder.TryGetValue("Data Source", out value) ? Environment.ExpandEnvironmentVariables(Convert.ToString(value)) : "";
                }
                else
                {
                    settings.ServerName = builder.TryGetValue("Data Source", out value) ? Convert.ToString(value) : "";
                    settings.DatabaseName = builder.TryGetValue("Initial Catalog", out value) ? Convert.ToString(value) : "";
                }
                return settings;
            }
        }

        /// <summary>
        /// The file a grid keeps its layout in (the program's data folder).
        /// </summary>
        public static string GetLayoutFileName(string name)
        {
            return LayoutFiles.GetPath(name + ".xml");
        }
    }
}

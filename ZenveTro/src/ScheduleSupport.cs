using System;
using System.Data.Common;
using BReport.Jobs;

namespace ZenveTro
{
    /// <summary>
    /// The store the program works with and its settings, as the schedule asks for them (frmSchedule.cs).
    /// </summary>
    internal static class AppConfig
    {
        /// <summary>How the program is connected: to the local store or a server, and whether read only.</summary>
        internal sealed class ConnectionInfo
        {
            public bool IsLocal;
            public bool IsReadOnly;
        }

        /// <summary>
        /// The connection of the store in use: local when it is the program's own store; read only when its
        /// connection string opens it so (Mode=Read Only for the local store, ApplicationIntent=ReadOnly for a server).
        /// </summary>
        public static ConnectionInfo GetConnection()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = DatabaseContext.GetConnectionString();
            object mode;
            object intent;
            ConnectionInfo connection = new ConnectionInfo();
            connection.IsLocal = DatabaseContext.GetDatabase() is BSQLCE.LicenseDatabase;
            connection.IsReadOnly = (builder.TryGetValue("Mode", out mode) && string.Equals(Convert.ToString(mode), "Read Only", StringComparison.OrdinalIgnoreCase))
                || (builder.TryGetValue("ApplicationIntent", out intent) && string.Equals(Convert.ToString(intent), "ReadOnly", StringComparison.OrdinalIgnoreCase));
            return connection;
        }

        public static Properties.Settings GetSettings()
        {
            return Properties.Settings.Default;
        }
    }

    /// <summary>
    /// A job a schedule reminder calls for, when the schedule runs outside the main window (frmSchedule.cs).
    /// </summary>
    internal static class Tasks
    {
        /// <summary>
        /// Reads the job's definition from the store under the lock of the main thread.
        /// </summary>
        public static void PrepareEditing(Job job, object locker)
        {
            lock (locker ?? job)
            {
                job.Load(false);
            }
        }
    }

    internal static class RealTimeMinimize
    {
        /// <summary>
        /// Runs the job at once for the schedule entry that called for it (the journal's "scheduled by").
        /// </summary>
        public static void ShowRealTimeForm(Job job, int scheduledByID)
        {
            job.Execute(scheduledByID);
        }
    }
}

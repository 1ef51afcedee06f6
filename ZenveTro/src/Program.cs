using System;
using System.Windows.Forms;

namespace ZenveTro
{
    static class Program
    {
        /// <summary>
        /// The program's start: the store its settings name, the user context, the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Start();
            Application.Run(new frmMain());
        }

        /// <summary>
        /// Creates the store the settings name (the local one by default) with its connection
        /// string, and the context of the user the program runs for.
        /// </summary>
        internal static void Start()
        {
            Properties.Settings settings = Properties.Settings.Default;
            // The local store's default path names %ProgramData%, which only Windows sets.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramData")))
                Environment.SetEnvironmentVariable("ProgramData", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
            string connectionString = settings.LocalDatabase ? settings.LocalDatabaseConnectionString : (string.IsNullOrEmpty(settings.ServerConnectionString) ? settings.ConnectionString : settings.ServerConnectionString);
            RTShared.IDBServer db = settings.LocalDatabase ? (RTShared.IDBServer)new BSQLCE.LicenseDatabase() : new BSQL.DB();
            db.SetConnectionString(connectionString);
            DatabaseContext.Init(db, connectionString);
            BReport.DBTraffic.Init(db);
            CurrentUserContext.SetCurrent(new CurrentUserContext(System.Security.Principal.WindowsIdentity.GetCurrent()));
        }
    }
}

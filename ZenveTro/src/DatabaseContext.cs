using System;
using RTShared;

namespace ZenveTro
{
    /// <summary>
    /// The program's store as the forms reach it: the IDBServer Program.Main creates from the
    /// settings, and its connection string.
    /// </summary>
    internal static partial class DatabaseContext
    {
        private static IDBServer _database;
        private static string _connectionString = "";

        public static void Init(IDBServer database, string connectionString)
        {
            _database = database;
            _connectionString = connectionString;
            BReport.DBTraffic.Init(database);
        }

        public static IDBServer GetDatabase()
        {
            return _database;
        }

        public static IDBServer GetConnection()
        {
            return _database;
        }

        public static IDBServer Current
        {
            get { return _database; }
        }

        public static string GetConnectionString()
        {
            return _connectionString;
        }

        /// <summary>
        /// The other workstations that use the store: the start registers its own first
        /// (WorkstationHelper.GetWorkstationID) and counts this session itself (frmMain.cs:525).
        /// </summary>
        public static int GetLoggedUserCount()
        {
            return Math.Max(0, _database.GetWorkstationCount() - 1);
        }

        public static bool SaveTreeItem(int parentId, ref int id, string name, string description, Activities activity)
        {
            return _database.DataTreeNodeSave(parentId, ref id, name, description, activity);
        }

        /// <summary>
        /// Switches a tree item on or off; without a flag it is switched off (removed from view).
        /// </summary>
        public static bool ActivateItem(ref int id, bool status, Activities activity)
        {
            return _database.DataTreeNodeStatusSet(ref id, status, activity);
        }

        public static bool ActivateItem(ref int id, Activities activity)
        {
            return _database.DataTreeNodeStatusSet(ref id, false, activity);
        }
    }
}

using System;
using System.Data;
using RTShared;

namespace ZenveTro
{
    /// <summary>
    /// The settings dialog's lists and records in the store (frmSettings.cs, frmDomainUser.cs,
    /// frmDatabase.cs, frmUser.cs): users, roles, the schedule's categories and markers, settings.
    /// </summary>
    internal static partial class DatabaseContext
    {
        /// <summary>
        /// The store's connection, as the connection boxes prepare saved connections against it.
        /// </summary>
        public static BDataManager.ConnectionData GetStoreConnection()
        {
            return new BDataManager.ConnectionData(_connectionString);
        }

        /// <summary>
        /// The categories (ID, Name, Color): one, or all for id 0.
        /// </summary>
        public static DataTable GetCategoryList(int id)
        {
            return WithID(_database.ScheduleCategoryGet(id), "CategoryID");
        }

        /// <summary>
        /// The markers (ID, Name, Color): one, or all for id 0.
        /// </summary>
        public static DataTable GetMarkerList(int id)
        {
            return WithID(_database.ScheduleMarkerGet(id), "MarkerID");
        }

        private static DataTable WithID(DataTable table, string key)
        {
            table.Columns[key].ColumnName = "ID";
            return table;
        }

        /// <summary>
        /// The users (ID, Name, Role: the names of the user's roles): one, or all for id 0.
        /// </summary>
        public static DataTable GetUserList(int id)
        {
            DataTable users = new DataTable("Users");
            users.Columns.Add("ID", typeof(int));
            users.Columns.Add("Name", typeof(string));
            users.Columns.Add("Role", typeof(string));
            foreach (DataRow row in _database.UserListGet(id).Rows)
            {
                int userID = Convert.ToInt32(row["fldUserID"]);
                if (id > 0 && userID != id)
                    continue;
                string roles = "";
                foreach (DataRow role in _database.UserRolesGet(userID).Rows)
                    roles = string.IsNullOrEmpty(roles) ? Convert.ToString(role["RoleName"]) : roles + ", " + Convert.ToString(role["RoleName"]);
                string name = (Functions.checkNull(row["fldFirstName"]) + " " + Functions.checkNull(row["fldLastName"])).Trim();
                users.Rows.Add(userID, name.Length > 0 ? name : Functions.checkNull(row["fldLoginName"]), roles);
            }
            return users;
        }

        /// <summary>
        /// The roles: one, or all for id 0.
        /// </summary>
        public static DataTable GetRoleList(int id)
        {
            return _database.RoleListGet(id);
        }

        public static bool DeleteCategory(int id)
        {
            return _database.ScheduleCategoryDelete(id);
        }

        public static bool DeleteMarker(int id)
        {
            return _database.ScheduleMarkerDelete(id);
        }

        public static bool DeleteRole(int id)
        {
            return _database.RoleDelete(id);
        }

        public static bool DeleteUser(int id)
        {
            return _database.UserDelete(id);
        }

        /// <summary>
        /// Saves a category or marker; a new one (id 0) is added. Returns its id, 0 when nothing was saved.
        /// </summary>
        public static int SaveColorItem(ColorItemTypes type, int id, string name, int color)
        {
            return _database.ScheduleColorItemSave(type, id, name, color);
        }

        /// <summary>
        /// Writes a setting's XML under its name.
        /// </summary>
        public static bool SaveData(string id, string xml)
        {
            return _database.DBSettingsDataSave(id, xml);
        }

        /// <summary>
        /// A setting's XML; empty when it was never saved.
        /// </summary>
        public static string GetData(string id)
        {
            return _database.DBSettingsDataGet(id);
        }
    }
}

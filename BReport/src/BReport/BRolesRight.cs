using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace BReport
{
    /// <summary>
    /// The grid of roles with the rights each has on one report or document folder; the rights
    /// are kept as permissions XML (one Role element with ID and Value per role).
    /// </summary>
    public class BRolesRight : DevExpress.XtraEditors.XtraUserControl
    {
        public enum TemplateTypes
        {
            Report = 0,
            Document = 1
        }

        public delegate void RolesRequestHandler(ref bool reload);

        public event RolesRequestHandler RolesRequest;

        public const string RoleIdColumn = "RoleID";
        public const string PermissionColumn = "Permission";

        public DevExpress.XtraGrid.GridControl grdRoles;

        private string _permissions = "";

        public BRolesRight()
        {
            grdRoles = new DevExpress.XtraGrid.GridControl();
            grdRoles.Dock = DockStyle.Fill;
            Controls.Add(grdRoles);
        }

        public TemplateTypes TemplateType { get; set; }

        /// <summary>
        /// The rights as permissions XML.
        /// </summary>
        public string Permissions
        {
            get { return _permissions; }
            set { _permissions = value ?? ""; }
        }

        /// <summary>
        /// The roles of the store (all of them for 0), for the grid.
        /// </summary>
        public static DataTable GetRoles(int roleID)
        {
            return DBTraffic.RoleListGet(roleID);
        }

        /// <summary>
        /// The rights set in the grid as permissions XML.
        /// </summary>
        public string GetRoles()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Roles");
            doc.AppendChild(root);
            DataTable table = RolesTable();
            if (table != null)
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted || row[PermissionColumn] == DBNull.Value)
                        continue;
                    XmlElement role = doc.CreateElement("Role");
                    role.SetAttribute("ID", Convert.ToString(row[RoleIdColumn]));
                    role.SetAttribute("Value", Convert.ToString(row[PermissionColumn]));
                    root.AppendChild(role);
                }
            return doc.OuterXml;
        }

        /// <summary>
        /// Puts the rights of Permissions into the grid's rows (a role not named gets none).
        /// </summary>
        public void ApplyPermissions()
        {
            DataTable table = RolesTable();
            if (table == null)
                return;
            if (!table.Columns.Contains(PermissionColumn))
                table.Columns.Add(PermissionColumn, typeof(int));
            foreach (DataRow row in table.Rows)
                row[PermissionColumn] = DBNull.Value;
            if (_permissions.Length == 0)
                return;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(_permissions);
            foreach (XmlElement role in doc.DocumentElement.SelectNodes("Role"))
                foreach (DataRow row in table.Rows)
                    if (Convert.ToString(row[RoleIdColumn]) == role.GetAttribute("ID"))
                        row[PermissionColumn] = Convert.ToInt32(role.GetAttribute("Value"));
        }

        /// <summary>
        /// Asks the owner to reload the roles, then shows the rights on them.
        /// </summary>
        public void RefreshRoles()
        {
            bool reload = false;
            if (RolesRequest != null)
                RolesRequest(ref reload);
            ApplyPermissions();
        }

        public void SaveRoles()
        {
            _permissions = GetRoles();
        }

        /// <summary>
        /// Every right set in the grid is a known permission value.
        /// </summary>
        public bool ValidateRoles()
        {
            DataTable table = RolesTable();
            if (table == null || !table.Columns.Contains(PermissionColumn))
                return true;
            foreach (DataRow row in table.Rows)
                if (row.RowState != DataRowState.Deleted && row[PermissionColumn] != DBNull.Value
                    && !Enum.IsDefined(typeof(PermissionValueList), Convert.ToInt32(row[PermissionColumn])))
                    return false;
            return true;
        }

        private DataTable RolesTable()
        {
            object source = grdRoles.DataSource;
            if (source is DataView)
                return ((DataView)source).Table;
            return source as DataTable;
        }
    }
}

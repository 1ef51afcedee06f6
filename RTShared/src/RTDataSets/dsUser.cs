// dsUser: typed DataSet (designer-style, written by hand; the .xsd/.Designer.cs are not in the tree).
// Only the tables, columns and members the callers use are here; no XML schema serialization code.
// Tables derive from DataTable and enumerate their typed rows (TypedTableBase<T> lives in System.Data.DataSetExtensions, not referenced).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace RTShared.RTDataSets
{
    public partial class dsUser : DataSet
    {
        private RolesDataTable tableRoles;
        private PermissionsDataTable tablePermissions;

        public dsUser()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public RolesDataTable Roles { get { return this.tableRoles; } }
        public PermissionsDataTable Permissions { get { return this.tablePermissions; } }

        public override DataSet Clone()
        {
            dsUser cln = (dsUser)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            this.tableRoles = this.Tables["Roles"] as RolesDataTable;
            if (this.tableRoles != null) this.tableRoles.InitVars();
            this.tablePermissions = this.Tables["Permissions"] as PermissionsDataTable;
            if (this.tablePermissions != null) this.tablePermissions.InitVars();
        }

        private void InitClass()
        {
            this.DataSetName = "dsUser";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsUser.xsd";
            this.EnforceConstraints = true;
            this.tableRoles = new RolesDataTable();
            this.Tables.Add(this.tableRoles);
            this.tablePermissions = new PermissionsDataTable();
            this.Tables.Add(this.tablePermissions);
        }

        /// <summary>
        /// Roles of a user: SELECT R.RoleID, '0' as RoleDefault, R.ScriptPath RolePath, R.RoleName.
        /// </summary>
        public partial class RolesDataTable : DataTable, IEnumerable<RolesRow>
        {
            private DataColumn columnRoleID;
            private DataColumn columnRoleDefault;
            private DataColumn columnRolePath;
            private DataColumn columnRoleName;

            public RolesDataTable()
            {
                this.TableName = "Roles";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn RoleIDColumn { get { return this.columnRoleID; } }
            public DataColumn RoleDefaultColumn { get { return this.columnRoleDefault; } }
            public DataColumn RolePathColumn { get { return this.columnRolePath; } }
            public DataColumn RoleNameColumn { get { return this.columnRoleName; } }

            public RolesRow this[int index] { get { return (RolesRow)this.Rows[index]; } }

            public IEnumerator<RolesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (RolesRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                RolesDataTable cln = (RolesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new RolesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RolesRow(builder); }
            protected override Type GetRowType() { return typeof(RolesRow); }

            internal void InitVars()
            {
                this.columnRoleID = this.Columns["RoleID"];
                this.columnRoleDefault = this.Columns["RoleDefault"];
                this.columnRolePath = this.Columns["RolePath"];
                this.columnRoleName = this.Columns["RoleName"];
            }

            private void InitClass()
            {
                this.columnRoleID = new DataColumn("RoleID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnRoleID);
                this.columnRoleDefault = new DataColumn("RoleDefault", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnRoleDefault);
                this.columnRolePath = new DataColumn("RolePath", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnRolePath);
                this.columnRoleName = new DataColumn("RoleName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnRoleName);
            }
        }

        public partial class RolesRow : DataRow
        {
            private RolesDataTable tableRoles;

            internal RolesRow(DataRowBuilder rb) : base(rb)
            {
                this.tableRoles = (RolesDataTable)this.Table;
            }

            public int RoleID
            {
                get
                {
                    try { return (int)this[this.tableRoles.RoleIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RoleID' in table 'Roles' is DBNull.", e); }
                }
                set { this[this.tableRoles.RoleIDColumn] = value; }
            }

            public string RoleDefault
            {
                get
                {
                    try { return (string)this[this.tableRoles.RoleDefaultColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RoleDefault' in table 'Roles' is DBNull.", e); }
                }
                set { this[this.tableRoles.RoleDefaultColumn] = value; }
            }

            public string RolePath
            {
                get
                {
                    try { return (string)this[this.tableRoles.RolePathColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RolePath' in table 'Roles' is DBNull.", e); }
                }
                set { this[this.tableRoles.RolePathColumn] = value; }
            }

            public string RoleName
            {
                get
                {
                    try { return (string)this[this.tableRoles.RoleNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RoleName' in table 'Roles' is DBNull.", e); }
                }
                set { this[this.tableRoles.RoleNameColumn] = value; }
            }
        }

        /// <summary>
        /// Permissions of a user (User.Init).
        /// </summary>
        public partial class PermissionsDataTable : DataTable, IEnumerable<PermissionsRow>
        {
            private DataColumn columnPermissionId;
            private DataColumn columnValue;

            public PermissionsDataTable()
            {
                this.TableName = "Permissions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn PermissionIdColumn { get { return this.columnPermissionId; } }
            public DataColumn ValueColumn { get { return this.columnValue; } }

            public PermissionsRow this[int index] { get { return (PermissionsRow)this.Rows[index]; } }

            public IEnumerator<PermissionsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (PermissionsRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                PermissionsDataTable cln = (PermissionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new PermissionsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PermissionsRow(builder); }
            protected override Type GetRowType() { return typeof(PermissionsRow); }

            internal void InitVars()
            {
                this.columnPermissionId = this.Columns["PermissionId"];
                this.columnValue = this.Columns["Value"];
            }

            private void InitClass()
            {
                this.columnPermissionId = new DataColumn("PermissionId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnPermissionId);
                this.columnValue = new DataColumn("Value", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnValue);
            }
        }

        public partial class PermissionsRow : DataRow
        {
            private PermissionsDataTable tablePermissions;

            internal PermissionsRow(DataRowBuilder rb) : base(rb)
            {
                this.tablePermissions = (PermissionsDataTable)this.Table;
            }

            public int PermissionId
            {
                get
                {
                    try { return (int)this[this.tablePermissions.PermissionIdColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PermissionId' in table 'Permissions' is DBNull.", e); }
                }
                set { this[this.tablePermissions.PermissionIdColumn] = value; }
            }

            public int Value
            {
                get
                {
                    try { return (int)this[this.tablePermissions.ValueColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Value' in table 'Permissions' is DBNull.", e); }
                }
                set { this[this.tablePermissions.ValueColumn] = value; }
            }
        }
    }
}

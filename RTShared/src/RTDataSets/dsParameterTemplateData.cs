// dsParameterTemplateData: typed DataSet (designer-style, written by hand; the .xsd/.Designer.cs are not in the tree).
// Only the tables, columns and members the callers use are here; no XML schema serialization code.
// Tables derive from DataTable and enumerate their typed rows (TypedTableBase<T> lives in System.Data.DataSetExtensions, not referenced).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace RTShared.RTDataSets
{
    public partial class dsParameterTemplateData : DataSet
    {
        private RolesDataTable tableRoles;
        private UsersDataTable tableUsers;

        public dsParameterTemplateData()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public RolesDataTable Roles { get { return this.tableRoles; } }
        public UsersDataTable Users { get { return this.tableUsers; } }

        public override DataSet Clone()
        {
            dsParameterTemplateData cln = (dsParameterTemplateData)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            this.tableRoles = this.Tables["Roles"] as RolesDataTable;
            if (this.tableRoles != null) this.tableRoles.InitVars();
            this.tableUsers = this.Tables["Users"] as UsersDataTable;
            if (this.tableUsers != null) this.tableUsers.InitVars();
        }

        private void InitClass()
        {
            this.DataSetName = "dsParameterTemplateData";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsParameterTemplateData.xsd";
            this.EnforceConstraints = true;
            this.tableRoles = new RolesDataTable();
            this.Tables.Add(this.tableRoles);
            this.tableUsers = new UsersDataTable();
            this.Tables.Add(this.tableUsers);
        }

        /// <summary>
        /// Roles of a parameter template (parameter_template_roles; grid: RoleName, Allowed, Inherited).
        /// </summary>
        public partial class RolesDataTable : DataTable, IEnumerable<RolesRow>
        {
            private DataColumn columnid;
            private DataColumn columnparameter_template_id;
            private DataColumn columnrole_id;
            private DataColumn columnRoleName;
            private DataColumn columnAllowed;
            private DataColumn columnInherited;

            public RolesDataTable()
            {
                this.TableName = "Roles";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn idColumn { get { return this.columnid; } }
            public DataColumn parameter_template_idColumn { get { return this.columnparameter_template_id; } }
            public DataColumn role_idColumn { get { return this.columnrole_id; } }
            public DataColumn RoleNameColumn { get { return this.columnRoleName; } }
            public DataColumn AllowedColumn { get { return this.columnAllowed; } }
            public DataColumn InheritedColumn { get { return this.columnInherited; } }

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
                this.columnid = this.Columns["id"];
                this.columnparameter_template_id = this.Columns["parameter_template_id"];
                this.columnrole_id = this.Columns["role_id"];
                this.columnRoleName = this.Columns["RoleName"];
                this.columnAllowed = this.Columns["Allowed"];
                this.columnInherited = this.Columns["Inherited"];
            }

            private void InitClass()
            {
                this.columnid = new DataColumn("id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnid);
                this.columnparameter_template_id = new DataColumn("parameter_template_id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnparameter_template_id);
                this.columnrole_id = new DataColumn("role_id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnrole_id);
                this.columnRoleName = new DataColumn("RoleName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnRoleName);
                this.columnAllowed = new DataColumn("Allowed", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnAllowed);
                this.columnInherited = new DataColumn("Inherited", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnInherited);
            }
        }

        public partial class RolesRow : DataRow
        {
            private RolesDataTable tableRoles;

            internal RolesRow(DataRowBuilder rb) : base(rb)
            {
                this.tableRoles = (RolesDataTable)this.Table;
            }

            public int id
            {
                get
                {
                    try { return (int)this[this.tableRoles.idColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'id' in table 'Roles' is DBNull.", e); }
                }
                set { this[this.tableRoles.idColumn] = value; }
            }

            public int parameter_template_id
            {
                get
                {
                    try { return (int)this[this.tableRoles.parameter_template_idColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'parameter_template_id' in table 'Roles' is DBNull.", e); }
                }
                set { this[this.tableRoles.parameter_template_idColumn] = value; }
            }

            public int role_id
            {
                get
                {
                    try { return (int)this[this.tableRoles.role_idColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'role_id' in table 'Roles' is DBNull.", e); }
                }
                set { this[this.tableRoles.role_idColumn] = value; }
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

            public bool Allowed
            {
                get
                {
                    try { return (bool)this[this.tableRoles.AllowedColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Allowed' in table 'Roles' is DBNull.", e); }
                }
                set { this[this.tableRoles.AllowedColumn] = value; }
            }

            public bool Inherited
            {
                get
                {
                    try { return (bool)this[this.tableRoles.InheritedColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Inherited' in table 'Roles' is DBNull.", e); }
                }
                set { this[this.tableRoles.InheritedColumn] = value; }
            }

            public bool IsAllowedNull() { return this.IsNull(this.tableRoles.AllowedColumn); }
        }

        /// <summary>
        /// Users of a parameter template (parameter_template_users; grid: Username, FullName, Allowed).
        /// </summary>
        public partial class UsersDataTable : DataTable, IEnumerable<UsersRow>
        {
            private DataColumn columnid;
            private DataColumn columnparameter_template_id;
            private DataColumn columnuser_id;
            private DataColumn columnUsername;
            private DataColumn columnFullName;
            private DataColumn columnAllowed;

            public UsersDataTable()
            {
                this.TableName = "Users";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn idColumn { get { return this.columnid; } }
            public DataColumn parameter_template_idColumn { get { return this.columnparameter_template_id; } }
            public DataColumn user_idColumn { get { return this.columnuser_id; } }
            public DataColumn UsernameColumn { get { return this.columnUsername; } }
            public DataColumn FullNameColumn { get { return this.columnFullName; } }
            public DataColumn AllowedColumn { get { return this.columnAllowed; } }

            public UsersRow this[int index] { get { return (UsersRow)this.Rows[index]; } }

            public IEnumerator<UsersRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (UsersRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                UsersDataTable cln = (UsersDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new UsersDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UsersRow(builder); }
            protected override Type GetRowType() { return typeof(UsersRow); }

            internal void InitVars()
            {
                this.columnid = this.Columns["id"];
                this.columnparameter_template_id = this.Columns["parameter_template_id"];
                this.columnuser_id = this.Columns["user_id"];
                this.columnUsername = this.Columns["Username"];
                this.columnFullName = this.Columns["FullName"];
                this.columnAllowed = this.Columns["Allowed"];
            }

            private void InitClass()
            {
                this.columnid = new DataColumn("id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnid);
                this.columnparameter_template_id = new DataColumn("parameter_template_id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnparameter_template_id);
                this.columnuser_id = new DataColumn("user_id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnuser_id);
                this.columnUsername = new DataColumn("Username", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnUsername);
                this.columnFullName = new DataColumn("FullName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFullName);
                this.columnAllowed = new DataColumn("Allowed", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnAllowed);
            }
        }

        public partial class UsersRow : DataRow
        {
            private UsersDataTable tableUsers;

            internal UsersRow(DataRowBuilder rb) : base(rb)
            {
                this.tableUsers = (UsersDataTable)this.Table;
            }

            public int id
            {
                get
                {
                    try { return (int)this[this.tableUsers.idColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'id' in table 'Users' is DBNull.", e); }
                }
                set { this[this.tableUsers.idColumn] = value; }
            }

            public int parameter_template_id
            {
                get
                {
                    try { return (int)this[this.tableUsers.parameter_template_idColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'parameter_template_id' in table 'Users' is DBNull.", e); }
                }
                set { this[this.tableUsers.parameter_template_idColumn] = value; }
            }

            public int user_id
            {
                get
                {
                    try { return (int)this[this.tableUsers.user_idColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'user_id' in table 'Users' is DBNull.", e); }
                }
                set { this[this.tableUsers.user_idColumn] = value; }
            }

            public string Username
            {
                get
                {
                    try { return (string)this[this.tableUsers.UsernameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Username' in table 'Users' is DBNull.", e); }
                }
                set { this[this.tableUsers.UsernameColumn] = value; }
            }

            public string FullName
            {
                get
                {
                    try { return (string)this[this.tableUsers.FullNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FullName' in table 'Users' is DBNull.", e); }
                }
                set { this[this.tableUsers.FullNameColumn] = value; }
            }

            public bool Allowed
            {
                get
                {
                    try { return (bool)this[this.tableUsers.AllowedColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Allowed' in table 'Users' is DBNull.", e); }
                }
                set { this[this.tableUsers.AllowedColumn] = value; }
            }

            public bool IsAllowedNull() { return this.IsNull(this.tableUsers.AllowedColumn); }
        }
    }
}

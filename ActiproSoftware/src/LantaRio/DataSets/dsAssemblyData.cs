// dsAssemblyData: typed DataSet (designer-style, written by hand; the .xsd/.Designer.cs are not in the tree).
// Only the Assemblies table and the members frmSettings uses are here.
using System;
using System.Data;

namespace LantaRio.DataSets
{
    public partial class dsAssemblyData : DataSet
    {
        /// <summary>
        /// Assemblies offered as references by frmSettings.
        /// </summary>
        public partial class AssembliesDataTable : DataTable
        {
            private DataColumn columnIsSelected;
            private DataColumn columnName;
            private DataColumn columnFullName;
            private DataColumn columnVersion;
            private DataColumn columnCompanyName;
            private DataColumn columnFilename;

            public AssembliesDataTable()
            {
                this.TableName = "Assemblies";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn IsSelectedColumn { get { return this.columnIsSelected; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn FullNameColumn { get { return this.columnFullName; } }
            public DataColumn VersionColumn { get { return this.columnVersion; } }
            public DataColumn CompanyNameColumn { get { return this.columnCompanyName; } }
            public DataColumn FilenameColumn { get { return this.columnFilename; } }

            public AssembliesRow NewAssembliesRow() { return (AssembliesRow)this.NewRow(); }

            protected override DataTable CreateInstance() { return new AssembliesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AssembliesRow(builder); }
            protected override Type GetRowType() { return typeof(AssembliesRow); }

            private void InitClass()
            {
                this.columnIsSelected = new DataColumn("IsSelected", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsSelected);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnFullName = new DataColumn("FullName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFullName);
                this.columnVersion = new DataColumn("Version", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnVersion);
                this.columnCompanyName = new DataColumn("CompanyName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnCompanyName);
                this.columnFilename = new DataColumn("Filename", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFilename);
            }
        }

        public partial class AssembliesRow : DataRow
        {
            private AssembliesDataTable tableAssemblies;

            internal AssembliesRow(DataRowBuilder rb) : base(rb)
            {
                this.tableAssemblies = (AssembliesDataTable)this.Table;
            }

            public bool IsSelected
            {
                get
                {
                    try { return (bool)this[this.tableAssemblies.IsSelectedColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IsSelected' in table 'Assemblies' is DBNull.", e); }
                }
                set { this[this.tableAssemblies.IsSelectedColumn] = value; }
            }

            public string Name
            {
                get
                {
                    try { return (string)this[this.tableAssemblies.NameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Name' in table 'Assemblies' is DBNull.", e); }
                }
                set { this[this.tableAssemblies.NameColumn] = value; }
            }

            public string FullName
            {
                get
                {
                    try { return (string)this[this.tableAssemblies.FullNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FullName' in table 'Assemblies' is DBNull.", e); }
                }
                set { this[this.tableAssemblies.FullNameColumn] = value; }
            }

            public string Version
            {
                get
                {
                    try { return (string)this[this.tableAssemblies.VersionColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Version' in table 'Assemblies' is DBNull.", e); }
                }
                set { this[this.tableAssemblies.VersionColumn] = value; }
            }

            public string CompanyName
            {
                get
                {
                    try { return (string)this[this.tableAssemblies.CompanyNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CompanyName' in table 'Assemblies' is DBNull.", e); }
                }
                set { this[this.tableAssemblies.CompanyNameColumn] = value; }
            }

            public string Filename
            {
                get
                {
                    try { return (string)this[this.tableAssemblies.FilenameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Filename' in table 'Assemblies' is DBNull.", e); }
                }
                set { this[this.tableAssemblies.FilenameColumn] = value; }
            }
        }
    }
}

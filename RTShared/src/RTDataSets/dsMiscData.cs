// dsMiscData: typed DataSet (designer-style, written by hand; the .xsd/.Designer.cs are not in the tree).
// Only the tables, columns and members the callers use are here; no XML schema serialization code.
// Tables derive from DataTable and enumerate their typed rows (TypedTableBase<T> lives in System.Data.DataSetExtensions, not referenced).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace RTShared.RTDataSets
{
    public partial class dsMiscData : DataSet
    {
        private ActivityDataDataTable tableActivityData;
        private DescriptionListDataTable tableDescriptionList;
        private DocumentFileTypesDataTable tableDocumentFileTypes;
        private DocumentTypesDataTable tableDocumentTypes;
        private ParameterDetailValuesDataTable tableParameterDetailValues;
        private ParameterMaskListDataTable tableParameterMaskList;
        private ParameterTemplatesListDataTable tableParameterTemplatesList;
        private ReportDataDataTable tableReportData;
        private ReportDataSourceMappingDataTable tableReportDataSourceMapping;
        private ReportTreeDataTable tableReportTree;
        private RolePermissionsDataTable tableRolePermissions;
        private RoleReportPermissionsDataTable tableRoleReportPermissions;
        private SettingsDataTable tableSettings;
        private TagDataTable tableTag;

        public dsMiscData()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public ActivityDataDataTable ActivityData { get { return this.tableActivityData; } }
        public DescriptionListDataTable DescriptionList { get { return this.tableDescriptionList; } }
        public DocumentFileTypesDataTable DocumentFileTypes { get { return this.tableDocumentFileTypes; } }
        public DocumentTypesDataTable DocumentTypes { get { return this.tableDocumentTypes; } }
        public ParameterDetailValuesDataTable ParameterDetailValues { get { return this.tableParameterDetailValues; } }
        public ParameterMaskListDataTable ParameterMaskList { get { return this.tableParameterMaskList; } }
        public ParameterTemplatesListDataTable ParameterTemplatesList { get { return this.tableParameterTemplatesList; } }
        public ReportDataDataTable ReportData { get { return this.tableReportData; } }
        public ReportDataSourceMappingDataTable ReportDataSourceMapping { get { return this.tableReportDataSourceMapping; } }
        public ReportTreeDataTable ReportTree { get { return this.tableReportTree; } }
        public RolePermissionsDataTable RolePermissions { get { return this.tableRolePermissions; } }
        public RoleReportPermissionsDataTable RoleReportPermissions { get { return this.tableRoleReportPermissions; } }
        public SettingsDataTable Settings { get { return this.tableSettings; } }
        public TagDataTable Tag { get { return this.tableTag; } }

        /// <summary>
        /// Column positions in ReportTree.
        /// </summary>
        public enum ReportTreeIndexes
        {
            Id = 0,
            ParentId = 1,
            Title = 2,
            TreeTypeId = 3,
            ReportTypeId = 4,
            ImageIndex = 5
        }

        public override DataSet Clone()
        {
            dsMiscData cln = (dsMiscData)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            this.tableActivityData = this.Tables["ActivityData"] as ActivityDataDataTable;
            if (this.tableActivityData != null) this.tableActivityData.InitVars();
            this.tableDescriptionList = this.Tables["DescriptionList"] as DescriptionListDataTable;
            if (this.tableDescriptionList != null) this.tableDescriptionList.InitVars();
            this.tableDocumentFileTypes = this.Tables["DocumentFileTypes"] as DocumentFileTypesDataTable;
            if (this.tableDocumentFileTypes != null) this.tableDocumentFileTypes.InitVars();
            this.tableDocumentTypes = this.Tables["DocumentTypes"] as DocumentTypesDataTable;
            if (this.tableDocumentTypes != null) this.tableDocumentTypes.InitVars();
            this.tableParameterDetailValues = this.Tables["ParameterDetailValues"] as ParameterDetailValuesDataTable;
            if (this.tableParameterDetailValues != null) this.tableParameterDetailValues.InitVars();
            this.tableParameterMaskList = this.Tables["ParameterMaskList"] as ParameterMaskListDataTable;
            if (this.tableParameterMaskList != null) this.tableParameterMaskList.InitVars();
            this.tableParameterTemplatesList = this.Tables["ParameterTemplatesList"] as ParameterTemplatesListDataTable;
            if (this.tableParameterTemplatesList != null) this.tableParameterTemplatesList.InitVars();
            this.tableReportData = this.Tables["ReportData"] as ReportDataDataTable;
            if (this.tableReportData != null) this.tableReportData.InitVars();
            this.tableReportDataSourceMapping = this.Tables["ReportDataSourceMapping"] as ReportDataSourceMappingDataTable;
            if (this.tableReportDataSourceMapping != null) this.tableReportDataSourceMapping.InitVars();
            this.tableReportTree = this.Tables["ReportTree"] as ReportTreeDataTable;
            if (this.tableReportTree != null) this.tableReportTree.InitVars();
            this.tableRolePermissions = this.Tables["RolePermissions"] as RolePermissionsDataTable;
            if (this.tableRolePermissions != null) this.tableRolePermissions.InitVars();
            this.tableRoleReportPermissions = this.Tables["RoleReportPermissions"] as RoleReportPermissionsDataTable;
            if (this.tableRoleReportPermissions != null) this.tableRoleReportPermissions.InitVars();
            this.tableSettings = this.Tables["Settings"] as SettingsDataTable;
            if (this.tableSettings != null) this.tableSettings.InitVars();
            this.tableTag = this.Tables["Tag"] as TagDataTable;
            if (this.tableTag != null) this.tableTag.InitVars();
        }

        private void InitClass()
        {
            this.DataSetName = "dsMiscData";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsMiscData.xsd";
            this.EnforceConstraints = true;
            this.tableActivityData = new ActivityDataDataTable();
            this.Tables.Add(this.tableActivityData);
            this.tableDescriptionList = new DescriptionListDataTable();
            this.Tables.Add(this.tableDescriptionList);
            this.tableDocumentFileTypes = new DocumentFileTypesDataTable();
            this.Tables.Add(this.tableDocumentFileTypes);
            this.tableDocumentTypes = new DocumentTypesDataTable();
            this.Tables.Add(this.tableDocumentTypes);
            this.tableParameterDetailValues = new ParameterDetailValuesDataTable();
            this.Tables.Add(this.tableParameterDetailValues);
            this.tableParameterMaskList = new ParameterMaskListDataTable();
            this.Tables.Add(this.tableParameterMaskList);
            this.tableParameterTemplatesList = new ParameterTemplatesListDataTable();
            this.Tables.Add(this.tableParameterTemplatesList);
            this.tableReportData = new ReportDataDataTable();
            this.Tables.Add(this.tableReportData);
            this.tableReportDataSourceMapping = new ReportDataSourceMappingDataTable();
            this.Tables.Add(this.tableReportDataSourceMapping);
            this.tableReportTree = new ReportTreeDataTable();
            this.Tables.Add(this.tableReportTree);
            this.tableRolePermissions = new RolePermissionsDataTable();
            this.Tables.Add(this.tableRolePermissions);
            this.tableRoleReportPermissions = new RoleReportPermissionsDataTable();
            this.Tables.Add(this.tableRoleReportPermissions);
            this.tableSettings = new SettingsDataTable();
            this.Tables.Add(this.tableSettings);
            this.tableTag = new TagDataTable();
            this.Tables.Add(this.tableTag);
        }

        /// <summary>
        /// Runs started in this session (frmMain activity grid). Keyed by InstanceKey.
        /// </summary>
        public partial class ActivityDataDataTable : DataTable, IEnumerable<ActivityDataRow>
        {
            private DataColumn columnActivityID;
            private DataColumn columnActivityType;
            private DataColumn columnName;
            private DataColumn columnDescription;
            private DataColumn columnUserName;
            private DataColumn columnReportID;
            private DataColumn columnScheduleID;
            private DataColumn columnJournalID;
            private DataColumn columnInstanceKey;
            private DataColumn columnStartTime;
            private DataColumn columnEndTime;
            private DataColumn columnStatus;
            private DataColumn columnStatusText;
            private DataColumn columnWindowHandle;

            public ActivityDataDataTable()
            {
                this.TableName = "ActivityData";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn ActivityIDColumn { get { return this.columnActivityID; } }
            public DataColumn ActivityTypeColumn { get { return this.columnActivityType; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn UserNameColumn { get { return this.columnUserName; } }
            public DataColumn ReportIDColumn { get { return this.columnReportID; } }
            public DataColumn ScheduleIDColumn { get { return this.columnScheduleID; } }
            public DataColumn JournalIDColumn { get { return this.columnJournalID; } }
            public DataColumn InstanceKeyColumn { get { return this.columnInstanceKey; } }
            public DataColumn StartTimeColumn { get { return this.columnStartTime; } }
            public DataColumn EndTimeColumn { get { return this.columnEndTime; } }
            public DataColumn StatusColumn { get { return this.columnStatus; } }
            public DataColumn StatusTextColumn { get { return this.columnStatusText; } }
            public DataColumn WindowHandleColumn { get { return this.columnWindowHandle; } }

            public ActivityDataRow this[int index] { get { return (ActivityDataRow)this.Rows[index]; } }

            public ActivityDataRow NewActivityDataRow() { return (ActivityDataRow)this.NewRow(); }

            public ActivityDataRow FindByInstanceKey(Guid InstanceKey)
            {
                return (ActivityDataRow)this.Rows.Find(new object[] { InstanceKey });
            }

            /// <summary>
            /// The row's id is its InstanceKey (the table's key), so this finds by InstanceKey.
            /// </summary>
            public ActivityDataRow FindByID(Guid ID)
            {
                return this.FindByInstanceKey(ID);
            }

            public IEnumerator<ActivityDataRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (ActivityDataRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                ActivityDataDataTable cln = (ActivityDataDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ActivityDataDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ActivityDataRow(builder); }
            protected override Type GetRowType() { return typeof(ActivityDataRow); }

            internal void InitVars()
            {
                this.columnActivityID = this.Columns["ActivityID"];
                this.columnActivityType = this.Columns["ActivityType"];
                this.columnName = this.Columns["Name"];
                this.columnDescription = this.Columns["Description"];
                this.columnUserName = this.Columns["UserName"];
                this.columnReportID = this.Columns["ReportID"];
                this.columnScheduleID = this.Columns["ScheduleID"];
                this.columnJournalID = this.Columns["JournalID"];
                this.columnInstanceKey = this.Columns["InstanceKey"];
                this.columnStartTime = this.Columns["StartTime"];
                this.columnEndTime = this.Columns["EndTime"];
                this.columnStatus = this.Columns["Status"];
                this.columnStatusText = this.Columns["StatusText"];
                this.columnWindowHandle = this.Columns["WindowHandle"];
            }

            private void InitClass()
            {
                this.columnActivityID = new DataColumn("ActivityID", typeof(long), null, MappingType.Element);
                // Each activity row gets its own number as it is added (HandleJournalEntry sets none).
                this.columnActivityID.AutoIncrement = true;
                this.Columns.Add(this.columnActivityID);
                this.columnActivityType = new DataColumn("ActivityType", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnActivityType);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnUserName = new DataColumn("UserName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnUserName);
                this.columnReportID = new DataColumn("ReportID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnReportID);
                this.columnScheduleID = new DataColumn("ScheduleID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnScheduleID);
                this.columnJournalID = new DataColumn("JournalID", typeof(long), null, MappingType.Element);
                this.Columns.Add(this.columnJournalID);
                this.columnInstanceKey = new DataColumn("InstanceKey", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnInstanceKey);
                this.columnStartTime = new DataColumn("StartTime", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnStartTime);
                this.columnEndTime = new DataColumn("EndTime", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnEndTime);
                this.columnStatus = new DataColumn("Status", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnStatus);
                this.columnStatusText = new DataColumn("StatusText", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnStatusText);
                this.columnWindowHandle = new DataColumn("WindowHandle", typeof(long), null, MappingType.Element);
                this.Columns.Add(this.columnWindowHandle);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnInstanceKey }, true));
                this.columnInstanceKey.AllowDBNull = false;
                this.columnInstanceKey.Unique = true;
            }
        }

        public partial class ActivityDataRow : DataRow
        {
            private ActivityDataDataTable tableActivityData;

            internal ActivityDataRow(DataRowBuilder rb) : base(rb)
            {
                this.tableActivityData = (ActivityDataDataTable)this.Table;
            }

            public long ActivityID
            {
                get
                {
                    try { return (long)this[this.tableActivityData.ActivityIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ActivityID' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.ActivityIDColumn] = value; }
            }

            public int ActivityType
            {
                get
                {
                    try { return (int)this[this.tableActivityData.ActivityTypeColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ActivityType' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.ActivityTypeColumn] = value; }
            }

            public string Name
            {
                get
                {
                    try { return (string)this[this.tableActivityData.NameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Name' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.NameColumn] = value; }
            }

            public string Description
            {
                get
                {
                    try { return (string)this[this.tableActivityData.DescriptionColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Description' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.DescriptionColumn] = value; }
            }

            public string UserName
            {
                get
                {
                    try { return (string)this[this.tableActivityData.UserNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UserName' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.UserNameColumn] = value; }
            }

            public int ReportID
            {
                get
                {
                    try { return (int)this[this.tableActivityData.ReportIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ReportID' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.ReportIDColumn] = value; }
            }

            public int ScheduleID
            {
                get
                {
                    try { return (int)this[this.tableActivityData.ScheduleIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ScheduleID' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.ScheduleIDColumn] = value; }
            }

            public long JournalID
            {
                get
                {
                    try { return (long)this[this.tableActivityData.JournalIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'JournalID' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.JournalIDColumn] = value; }
            }

            public Guid InstanceKey
            {
                get
                {
                    try { return (Guid)this[this.tableActivityData.InstanceKeyColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'InstanceKey' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.InstanceKeyColumn] = value; }
            }

            public DateTime StartTime
            {
                get
                {
                    try { return (DateTime)this[this.tableActivityData.StartTimeColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StartTime' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.StartTimeColumn] = value; }
            }

            public DateTime EndTime
            {
                get
                {
                    try { return (DateTime)this[this.tableActivityData.EndTimeColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EndTime' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.EndTimeColumn] = value; }
            }

            public int Status
            {
                get
                {
                    try { return (int)this[this.tableActivityData.StatusColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Status' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.StatusColumn] = value; }
            }

            public string StatusText
            {
                get
                {
                    try { return (string)this[this.tableActivityData.StatusTextColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StatusText' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.StatusTextColumn] = value; }
            }

            public long WindowHandle
            {
                get
                {
                    try { return (long)this[this.tableActivityData.WindowHandleColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WindowHandle' in table 'ActivityData' is DBNull.", e); }
                }
                set { this[this.tableActivityData.WindowHandleColumn] = value; }
            }

            public bool IsJournalIDNull() { return this.IsNull(this.tableActivityData.JournalIDColumn); }

            public bool IsStartTimeNull() { return this.IsNull(this.tableActivityData.StartTimeColumn); }

            public bool IsStatusNull() { return this.IsNull(this.tableActivityData.StatusColumn); }
        }

        /// <summary>
        /// Parameter types list (ParameterTypesListGet).
        /// </summary>
        public partial class DescriptionListDataTable : DataTable, IEnumerable<DescriptionListRow>
        {
            private DataColumn columnFormParameterTypeID;

            public DescriptionListDataTable()
            {
                this.TableName = "DescriptionList";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn FormParameterTypeIDColumn { get { return this.columnFormParameterTypeID; } }

            public DescriptionListRow this[int index] { get { return (DescriptionListRow)this.Rows[index]; } }

            public IEnumerator<DescriptionListRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (DescriptionListRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                DescriptionListDataTable cln = (DescriptionListDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new DescriptionListDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DescriptionListRow(builder); }
            protected override Type GetRowType() { return typeof(DescriptionListRow); }

            internal void InitVars()
            {
                this.columnFormParameterTypeID = this.Columns["FormParameterTypeID"];
            }

            private void InitClass()
            {
                this.columnFormParameterTypeID = new DataColumn("FormParameterTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnFormParameterTypeID);
            }
        }

        public partial class DescriptionListRow : DataRow
        {
            private DescriptionListDataTable tableDescriptionList;

            internal DescriptionListRow(DataRowBuilder rb) : base(rb)
            {
                this.tableDescriptionList = (DescriptionListDataTable)this.Table;
            }

            public int FormParameterTypeID
            {
                get
                {
                    try { return (int)this[this.tableDescriptionList.FormParameterTypeIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FormParameterTypeID' in table 'DescriptionList' is DBNull.", e); }
                }
                set { this[this.tableDescriptionList.FormParameterTypeIDColumn] = value; }
            }
        }

        /// <summary>
        /// SELECT FileTypeID, FileTypeExtension FROM FileTypes.
        /// </summary>
        public partial class DocumentFileTypesDataTable : DataTable, IEnumerable<DocumentFileTypesRow>
        {
            private DataColumn columnFileTypeID;
            private DataColumn columnFileTypeExtension;

            public DocumentFileTypesDataTable()
            {
                this.TableName = "DocumentFileTypes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn FileTypeIDColumn { get { return this.columnFileTypeID; } }
            public DataColumn FileTypeExtensionColumn { get { return this.columnFileTypeExtension; } }

            public DocumentFileTypesRow this[int index] { get { return (DocumentFileTypesRow)this.Rows[index]; } }

            public IEnumerator<DocumentFileTypesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (DocumentFileTypesRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                DocumentFileTypesDataTable cln = (DocumentFileTypesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new DocumentFileTypesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DocumentFileTypesRow(builder); }
            protected override Type GetRowType() { return typeof(DocumentFileTypesRow); }

            internal void InitVars()
            {
                this.columnFileTypeID = this.Columns["FileTypeID"];
                this.columnFileTypeExtension = this.Columns["FileTypeExtension"];
            }

            private void InitClass()
            {
                this.columnFileTypeID = new DataColumn("FileTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnFileTypeID);
                this.columnFileTypeExtension = new DataColumn("FileTypeExtension", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFileTypeExtension);
            }
        }

        public partial class DocumentFileTypesRow : DataRow
        {
            private DocumentFileTypesDataTable tableDocumentFileTypes;

            internal DocumentFileTypesRow(DataRowBuilder rb) : base(rb)
            {
                this.tableDocumentFileTypes = (DocumentFileTypesDataTable)this.Table;
            }

            public int FileTypeID
            {
                get
                {
                    try { return (int)this[this.tableDocumentFileTypes.FileTypeIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FileTypeID' in table 'DocumentFileTypes' is DBNull.", e); }
                }
                set { this[this.tableDocumentFileTypes.FileTypeIDColumn] = value; }
            }

            public string FileTypeExtension
            {
                get
                {
                    try { return (string)this[this.tableDocumentFileTypes.FileTypeExtensionColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FileTypeExtension' in table 'DocumentFileTypes' is DBNull.", e); }
                }
                set { this[this.tableDocumentFileTypes.FileTypeExtensionColumn] = value; }
            }
        }

        /// <summary>
        /// Document types (BDocumentTypeListUI grid, frmNewDocumentData lookup).
        /// </summary>
        public partial class DocumentTypesDataTable : DataTable, IEnumerable<DocumentTypesRow>
        {
            private DataColumn columnID;
            private DataColumn columnTypeID;
            private DataColumn columnDescription;
            private DataColumn columnModel;
            private DataColumn columnFormulaAvailable;

            public DocumentTypesDataTable()
            {
                this.TableName = "DocumentTypes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn TypeIDColumn { get { return this.columnTypeID; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn ModelColumn { get { return this.columnModel; } }
            public DataColumn FormulaAvailableColumn { get { return this.columnFormulaAvailable; } }

            public DocumentTypesRow this[int index] { get { return (DocumentTypesRow)this.Rows[index]; } }

            public IEnumerator<DocumentTypesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (DocumentTypesRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                DocumentTypesDataTable cln = (DocumentTypesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new DocumentTypesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DocumentTypesRow(builder); }
            protected override Type GetRowType() { return typeof(DocumentTypesRow); }

            internal void InitVars()
            {
                this.columnID = this.Columns["ID"];
                this.columnTypeID = this.Columns["TypeID"];
                this.columnDescription = this.Columns["Description"];
                this.columnModel = this.Columns["Model"];
                this.columnFormulaAvailable = this.Columns["FormulaAvailable"];
            }

            private void InitClass()
            {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnTypeID = new DataColumn("TypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnTypeID);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnModel = new DataColumn("Model", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnModel);
                this.columnFormulaAvailable = new DataColumn("FormulaAvailable", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnFormulaAvailable);
            }
        }

        public partial class DocumentTypesRow : DataRow
        {
            private DocumentTypesDataTable tableDocumentTypes;

            internal DocumentTypesRow(DataRowBuilder rb) : base(rb)
            {
                this.tableDocumentTypes = (DocumentTypesDataTable)this.Table;
            }

            public int ID
            {
                get
                {
                    try { return (int)this[this.tableDocumentTypes.IDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ID' in table 'DocumentTypes' is DBNull.", e); }
                }
                set { this[this.tableDocumentTypes.IDColumn] = value; }
            }

            public int TypeID
            {
                get
                {
                    try { return (int)this[this.tableDocumentTypes.TypeIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TypeID' in table 'DocumentTypes' is DBNull.", e); }
                }
                set { this[this.tableDocumentTypes.TypeIDColumn] = value; }
            }

            public string Description
            {
                get
                {
                    try { return (string)this[this.tableDocumentTypes.DescriptionColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Description' in table 'DocumentTypes' is DBNull.", e); }
                }
                set { this[this.tableDocumentTypes.DescriptionColumn] = value; }
            }

            public string Model
            {
                get
                {
                    try { return (string)this[this.tableDocumentTypes.ModelColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Model' in table 'DocumentTypes' is DBNull.", e); }
                }
                set { this[this.tableDocumentTypes.ModelColumn] = value; }
            }

            public bool FormulaAvailable
            {
                get
                {
                    try { return (bool)this[this.tableDocumentTypes.FormulaAvailableColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FormulaAvailable' in table 'DocumentTypes' is DBNull.", e); }
                }
                set { this[this.tableDocumentTypes.FormulaAvailableColumn] = value; }
            }
        }

        /// <summary>
        /// Last used parameter values (LastJournalRecordParametersGet).
        /// </summary>
        public partial class ParameterDetailValuesDataTable : DataTable, IEnumerable<ParameterDetailValuesRow>
        {
            private DataColumn columnElementID;
            private DataColumn columnElementTypeID;
            private DataColumn columnName;
            private DataColumn columnParameterType;
            private DataColumn columnKeyDataValueRString;
            private DataColumn columnKeyDataValueInt;
            private DataColumn columnKeyDataValueDouble;
            private DataColumn columnKeyDataValueBool;
            private DataColumn columnKeyDataValueDatetime;
            private DataColumn columnTextValue;
            private DataColumn columnButtonValue;
            private DataColumn columnListValue;
            private DataColumn columnMultipleListValue;
            private DataColumn columnTreeValue;

            public ParameterDetailValuesDataTable()
            {
                this.TableName = "ParameterDetailValues";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn ElementIDColumn { get { return this.columnElementID; } }
            public DataColumn ElementTypeIDColumn { get { return this.columnElementTypeID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn ParameterTypeColumn { get { return this.columnParameterType; } }
            public DataColumn KeyDataValueRStringColumn { get { return this.columnKeyDataValueRString; } }
            public DataColumn KeyDataValueIntColumn { get { return this.columnKeyDataValueInt; } }
            public DataColumn KeyDataValueDoubleColumn { get { return this.columnKeyDataValueDouble; } }
            public DataColumn KeyDataValueBoolColumn { get { return this.columnKeyDataValueBool; } }
            public DataColumn KeyDataValueDatetimeColumn { get { return this.columnKeyDataValueDatetime; } }
            public DataColumn TextValueColumn { get { return this.columnTextValue; } }
            public DataColumn ButtonValueColumn { get { return this.columnButtonValue; } }
            public DataColumn ListValueColumn { get { return this.columnListValue; } }
            public DataColumn MultipleListValueColumn { get { return this.columnMultipleListValue; } }
            public DataColumn TreeValueColumn { get { return this.columnTreeValue; } }

            public ParameterDetailValuesRow this[int index] { get { return (ParameterDetailValuesRow)this.Rows[index]; } }

            public IEnumerator<ParameterDetailValuesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (ParameterDetailValuesRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                ParameterDetailValuesDataTable cln = (ParameterDetailValuesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ParameterDetailValuesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterDetailValuesRow(builder); }
            protected override Type GetRowType() { return typeof(ParameterDetailValuesRow); }

            internal void InitVars()
            {
                this.columnElementID = this.Columns["ElementID"];
                this.columnElementTypeID = this.Columns["ElementTypeID"];
                this.columnName = this.Columns["Name"];
                this.columnParameterType = this.Columns["ParameterType"];
                this.columnKeyDataValueRString = this.Columns["KeyDataValueRString"];
                this.columnKeyDataValueInt = this.Columns["KeyDataValueInt"];
                this.columnKeyDataValueDouble = this.Columns["KeyDataValueDouble"];
                this.columnKeyDataValueBool = this.Columns["KeyDataValueBool"];
                this.columnKeyDataValueDatetime = this.Columns["KeyDataValueDatetime"];
                this.columnTextValue = this.Columns["TextValue"];
                this.columnButtonValue = this.Columns["ButtonValue"];
                this.columnListValue = this.Columns["ListValue"];
                this.columnMultipleListValue = this.Columns["MultipleListValue"];
                this.columnTreeValue = this.Columns["TreeValue"];
            }

            private void InitClass()
            {
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementID);
                this.columnElementTypeID = new DataColumn("ElementTypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementTypeID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnParameterType = new DataColumn("ParameterType", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterType);
                this.columnKeyDataValueRString = new DataColumn("KeyDataValueRString", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnKeyDataValueRString);
                this.columnKeyDataValueInt = new DataColumn("KeyDataValueInt", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnKeyDataValueInt);
                this.columnKeyDataValueDouble = new DataColumn("KeyDataValueDouble", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnKeyDataValueDouble);
                this.columnKeyDataValueBool = new DataColumn("KeyDataValueBool", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnKeyDataValueBool);
                this.columnKeyDataValueDatetime = new DataColumn("KeyDataValueDatetime", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnKeyDataValueDatetime);
                this.columnTextValue = new DataColumn("TextValue", typeof(object), null, MappingType.Element);
                this.Columns.Add(this.columnTextValue);
                this.columnButtonValue = new DataColumn("ButtonValue", typeof(object), null, MappingType.Element);
                this.Columns.Add(this.columnButtonValue);
                this.columnListValue = new DataColumn("ListValue", typeof(object), null, MappingType.Element);
                this.Columns.Add(this.columnListValue);
                this.columnMultipleListValue = new DataColumn("MultipleListValue", typeof(object), null, MappingType.Element);
                this.Columns.Add(this.columnMultipleListValue);
                this.columnTreeValue = new DataColumn("TreeValue", typeof(object), null, MappingType.Element);
                this.Columns.Add(this.columnTreeValue);
            }
        }

        public partial class ParameterDetailValuesRow : DataRow
        {
            private ParameterDetailValuesDataTable tableParameterDetailValues;

            internal ParameterDetailValuesRow(DataRowBuilder rb) : base(rb)
            {
                this.tableParameterDetailValues = (ParameterDetailValuesDataTable)this.Table;
            }

            public int ElementID
            {
                get
                {
                    try { return (int)this[this.tableParameterDetailValues.ElementIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ElementID' in table 'ParameterDetailValues' is DBNull.", e); }
                }
                set { this[this.tableParameterDetailValues.ElementIDColumn] = value; }
            }

            public int ElementTypeID
            {
                get
                {
                    try { return (int)this[this.tableParameterDetailValues.ElementTypeIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ElementTypeID' in table 'ParameterDetailValues' is DBNull.", e); }
                }
                set { this[this.tableParameterDetailValues.ElementTypeIDColumn] = value; }
            }

            public string Name
            {
                get
                {
                    try { return (string)this[this.tableParameterDetailValues.NameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Name' in table 'ParameterDetailValues' is DBNull.", e); }
                }
                set { this[this.tableParameterDetailValues.NameColumn] = value; }
            }

            public int ParameterType
            {
                get
                {
                    try { return (int)this[this.tableParameterDetailValues.ParameterTypeColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ParameterType' in table 'ParameterDetailValues' is DBNull.", e); }
                }
                set { this[this.tableParameterDetailValues.ParameterTypeColumn] = value; }
            }

            public string KeyDataValueRString
            {
                get
                {
                    try { return (string)this[this.tableParameterDetailValues.KeyDataValueRStringColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'KeyDataValueRString' in table 'ParameterDetailValues' is DBNull.", e); }
                }
                set { this[this.tableParameterDetailValues.KeyDataValueRStringColumn] = value; }
            }

            public int KeyDataValueInt
            {
                get
                {
                    try { return (int)this[this.tableParameterDetailValues.KeyDataValueIntColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'KeyDataValueInt' in table 'ParameterDetailValues' is DBNull.", e); }
                }
                set { this[this.tableParameterDetailValues.KeyDataValueIntColumn] = value; }
            }

            public double KeyDataValueDouble
            {
                get
                {
                    try { return (double)this[this.tableParameterDetailValues.KeyDataValueDoubleColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'KeyDataValueDouble' in table 'ParameterDetailValues' is DBNull.", e); }
                }
                set { this[this.tableParameterDetailValues.KeyDataValueDoubleColumn] = value; }
            }

            public bool KeyDataValueBool
            {
                get
                {
                    try { return (bool)this[this.tableParameterDetailValues.KeyDataValueBoolColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'KeyDataValueBool' in table 'ParameterDetailValues' is DBNull.", e); }
                }
                set { this[this.tableParameterDetailValues.KeyDataValueBoolColumn] = value; }
            }

            public DateTime KeyDataValueDatetime
            {
                get
                {
                    try { return (DateTime)this[this.tableParameterDetailValues.KeyDataValueDatetimeColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'KeyDataValueDatetime' in table 'ParameterDetailValues' is DBNull.", e); }
                }
                set { this[this.tableParameterDetailValues.KeyDataValueDatetimeColumn] = value; }
            }

            public object TextValue
            {
                get { return this[this.tableParameterDetailValues.TextValueColumn]; }
                set { this[this.tableParameterDetailValues.TextValueColumn] = value; }
            }

            public object ButtonValue
            {
                get { return this[this.tableParameterDetailValues.ButtonValueColumn]; }
                set { this[this.tableParameterDetailValues.ButtonValueColumn] = value; }
            }

            public object ListValue
            {
                get { return this[this.tableParameterDetailValues.ListValueColumn]; }
                set { this[this.tableParameterDetailValues.ListValueColumn] = value; }
            }

            public object MultipleListValue
            {
                get { return this[this.tableParameterDetailValues.MultipleListValueColumn]; }
                set { this[this.tableParameterDetailValues.MultipleListValueColumn] = value; }
            }

            public object TreeValue
            {
                get { return this[this.tableParameterDetailValues.TreeValueColumn]; }
                set { this[this.tableParameterDetailValues.TreeValueColumn] = value; }
            }
        }

        /// <summary>
        /// SELECT ParameterMaskID, TableName, ParameterMask, Description FROM dbo.ParameterMask.
        /// </summary>
        public partial class ParameterMaskListDataTable : DataTable, IEnumerable<ParameterMaskListRow>
        {
            private DataColumn columnParameterMaskID;
            private DataColumn columnTableName;
            private DataColumn columnParameterMask;
            private DataColumn columnDescription;

            public ParameterMaskListDataTable()
            {
                this.TableName = "ParameterMaskList";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn ParameterMaskIDColumn { get { return this.columnParameterMaskID; } }
            public DataColumn TableNameColumn { get { return this.columnTableName; } }
            public DataColumn ParameterMaskColumn { get { return this.columnParameterMask; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }

            public ParameterMaskListRow this[int index] { get { return (ParameterMaskListRow)this.Rows[index]; } }

            public IEnumerator<ParameterMaskListRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (ParameterMaskListRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                ParameterMaskListDataTable cln = (ParameterMaskListDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ParameterMaskListDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterMaskListRow(builder); }
            protected override Type GetRowType() { return typeof(ParameterMaskListRow); }

            internal void InitVars()
            {
                this.columnParameterMaskID = this.Columns["ParameterMaskID"];
                this.columnTableName = this.Columns["TableName"];
                this.columnParameterMask = this.Columns["ParameterMask"];
                this.columnDescription = this.Columns["Description"];
            }

            private void InitClass()
            {
                this.columnParameterMaskID = new DataColumn("ParameterMaskID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParameterMaskID);
                this.columnTableName = new DataColumn("TableName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTableName);
                this.columnParameterMask = new DataColumn("ParameterMask", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnParameterMask);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
            }
        }

        public partial class ParameterMaskListRow : DataRow
        {
            private ParameterMaskListDataTable tableParameterMaskList;

            internal ParameterMaskListRow(DataRowBuilder rb) : base(rb)
            {
                this.tableParameterMaskList = (ParameterMaskListDataTable)this.Table;
            }

            public int ParameterMaskID
            {
                get
                {
                    try { return (int)this[this.tableParameterMaskList.ParameterMaskIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ParameterMaskID' in table 'ParameterMaskList' is DBNull.", e); }
                }
                set { this[this.tableParameterMaskList.ParameterMaskIDColumn] = value; }
            }

            public string TableName
            {
                get
                {
                    try { return (string)this[this.tableParameterMaskList.TableNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TableName' in table 'ParameterMaskList' is DBNull.", e); }
                }
                set { this[this.tableParameterMaskList.TableNameColumn] = value; }
            }

            public string ParameterMask
            {
                get
                {
                    try { return (string)this[this.tableParameterMaskList.ParameterMaskColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ParameterMask' in table 'ParameterMaskList' is DBNull.", e); }
                }
                set { this[this.tableParameterMaskList.ParameterMaskColumn] = value; }
            }

            public string Description
            {
                get
                {
                    try { return (string)this[this.tableParameterMaskList.DescriptionColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Description' in table 'ParameterMaskList' is DBNull.", e); }
                }
                set { this[this.tableParameterMaskList.DescriptionColumn] = value; }
            }
        }

        /// <summary>
        /// Parameter template list; its columns come from the fill.
        /// </summary>
        public partial class ParameterTemplatesListDataTable : DataTable, IEnumerable<ParameterTemplatesListRow>
        {
            public ParameterTemplatesListDataTable()
            {
                this.TableName = "ParameterTemplatesList";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public ParameterTemplatesListRow this[int index] { get { return (ParameterTemplatesListRow)this.Rows[index]; } }

            public IEnumerator<ParameterTemplatesListRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (ParameterTemplatesListRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                ParameterTemplatesListDataTable cln = (ParameterTemplatesListDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ParameterTemplatesListDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterTemplatesListRow(builder); }
            protected override Type GetRowType() { return typeof(ParameterTemplatesListRow); }

            internal void InitVars()
            {
            }

            private void InitClass()
            {
            }
        }

        public partial class ParameterTemplatesListRow : DataRow
        {
            private ParameterTemplatesListDataTable tableParameterTemplatesList;

            internal ParameterTemplatesListRow(DataRowBuilder rb) : base(rb)
            {
                this.tableParameterTemplatesList = (ParameterTemplatesListDataTable)this.Table;
            }
        }

        /// <summary>
        /// Job report levels (JobDataGet).
        /// </summary>
        public partial class ReportDataDataTable : DataTable, IEnumerable<ReportDataRow>
        {
            private DataColumn columnJobID;
            private DataColumn columnRepName;
            private DataColumn columnLevelID;
            private DataColumn columnReportID;
            private DataColumn columnTableName;
            private DataColumn columnTableID;
            private DataColumn columnFilterTableName;
            private DataColumn columnFilterTableID;
            private DataColumn columnFilterItemTableName;
            private DataColumn columnFilterItemTableID;

            public ReportDataDataTable()
            {
                this.TableName = "ReportData";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn JobIDColumn { get { return this.columnJobID; } }
            public DataColumn RepNameColumn { get { return this.columnRepName; } }
            public DataColumn LevelIDColumn { get { return this.columnLevelID; } }
            public DataColumn ReportIDColumn { get { return this.columnReportID; } }
            public DataColumn TableNameColumn { get { return this.columnTableName; } }
            public DataColumn TableIDColumn { get { return this.columnTableID; } }
            public DataColumn FilterTableNameColumn { get { return this.columnFilterTableName; } }
            public DataColumn FilterTableIDColumn { get { return this.columnFilterTableID; } }
            public DataColumn FilterItemTableNameColumn { get { return this.columnFilterItemTableName; } }
            public DataColumn FilterItemTableIDColumn { get { return this.columnFilterItemTableID; } }

            public ReportDataRow this[int index] { get { return (ReportDataRow)this.Rows[index]; } }

            public IEnumerator<ReportDataRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (ReportDataRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                ReportDataDataTable cln = (ReportDataDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ReportDataDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ReportDataRow(builder); }
            protected override Type GetRowType() { return typeof(ReportDataRow); }

            internal void InitVars()
            {
                this.columnJobID = this.Columns["JobID"];
                this.columnRepName = this.Columns["RepName"];
                this.columnLevelID = this.Columns["LevelID"];
                this.columnReportID = this.Columns["ReportID"];
                this.columnTableName = this.Columns["TableName"];
                this.columnTableID = this.Columns["TableID"];
                this.columnFilterTableName = this.Columns["FilterTableName"];
                this.columnFilterTableID = this.Columns["FilterTableID"];
                this.columnFilterItemTableName = this.Columns["FilterItemTableName"];
                this.columnFilterItemTableID = this.Columns["FilterItemTableID"];
            }

            private void InitClass()
            {
                this.columnJobID = new DataColumn("JobID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnJobID);
                this.columnRepName = new DataColumn("RepName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnRepName);
                this.columnLevelID = new DataColumn("LevelID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnLevelID);
                this.columnReportID = new DataColumn("ReportID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnReportID);
                this.columnTableName = new DataColumn("TableName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTableName);
                this.columnTableID = new DataColumn("TableID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnTableID);
                this.columnFilterTableName = new DataColumn("FilterTableName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFilterTableName);
                this.columnFilterTableID = new DataColumn("FilterTableID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnFilterTableID);
                this.columnFilterItemTableName = new DataColumn("FilterItemTableName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFilterItemTableName);
                this.columnFilterItemTableID = new DataColumn("FilterItemTableID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnFilterItemTableID);
            }
        }

        public partial class ReportDataRow : DataRow
        {
            private ReportDataDataTable tableReportData;

            internal ReportDataRow(DataRowBuilder rb) : base(rb)
            {
                this.tableReportData = (ReportDataDataTable)this.Table;
            }

            public int JobID
            {
                get
                {
                    try { return (int)this[this.tableReportData.JobIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'JobID' in table 'ReportData' is DBNull.", e); }
                }
                set { this[this.tableReportData.JobIDColumn] = value; }
            }

            public string RepName
            {
                get
                {
                    try { return (string)this[this.tableReportData.RepNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RepName' in table 'ReportData' is DBNull.", e); }
                }
                set { this[this.tableReportData.RepNameColumn] = value; }
            }

            public int LevelID
            {
                get
                {
                    try { return (int)this[this.tableReportData.LevelIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LevelID' in table 'ReportData' is DBNull.", e); }
                }
                set { this[this.tableReportData.LevelIDColumn] = value; }
            }

            public int ReportID
            {
                get
                {
                    try { return (int)this[this.tableReportData.ReportIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ReportID' in table 'ReportData' is DBNull.", e); }
                }
                set { this[this.tableReportData.ReportIDColumn] = value; }
            }

            public string TableName
            {
                get
                {
                    try { return (string)this[this.tableReportData.TableNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TableName' in table 'ReportData' is DBNull.", e); }
                }
                set { this[this.tableReportData.TableNameColumn] = value; }
            }

            public int TableID
            {
                get
                {
                    try { return (int)this[this.tableReportData.TableIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TableID' in table 'ReportData' is DBNull.", e); }
                }
                set { this[this.tableReportData.TableIDColumn] = value; }
            }

            public string FilterTableName
            {
                get
                {
                    try { return (string)this[this.tableReportData.FilterTableNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FilterTableName' in table 'ReportData' is DBNull.", e); }
                }
                set { this[this.tableReportData.FilterTableNameColumn] = value; }
            }

            public int FilterTableID
            {
                get
                {
                    try { return (int)this[this.tableReportData.FilterTableIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FilterTableID' in table 'ReportData' is DBNull.", e); }
                }
                set { this[this.tableReportData.FilterTableIDColumn] = value; }
            }

            public string FilterItemTableName
            {
                get
                {
                    try { return (string)this[this.tableReportData.FilterItemTableNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FilterItemTableName' in table 'ReportData' is DBNull.", e); }
                }
                set { this[this.tableReportData.FilterItemTableNameColumn] = value; }
            }

            public int FilterItemTableID
            {
                get
                {
                    try { return (int)this[this.tableReportData.FilterItemTableIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FilterItemTableID' in table 'ReportData' is DBNull.", e); }
                }
                set { this[this.tableReportData.FilterItemTableIDColumn] = value; }
            }
        }

        /// <summary>
        /// Report/subreport to table mapping (frmReportData).
        /// </summary>
        public partial class ReportDataSourceMappingDataTable : DataTable, IEnumerable<ReportDataSourceMappingRow>
        {
            private DataColumn columnReportName;
            private DataColumn columnCaption;
            private DataColumn columnIsSubreport;
            private DataColumn columnTableName;

            public ReportDataSourceMappingDataTable()
            {
                this.TableName = "ReportDataSourceMapping";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn ReportNameColumn { get { return this.columnReportName; } }
            public DataColumn CaptionColumn { get { return this.columnCaption; } }
            public DataColumn IsSubreportColumn { get { return this.columnIsSubreport; } }
            public DataColumn TableNameColumn { get { return this.columnTableName; } }

            public ReportDataSourceMappingRow this[int index] { get { return (ReportDataSourceMappingRow)this.Rows[index]; } }

            public ReportDataSourceMappingRow NewReportDataSourceMappingRow() { return (ReportDataSourceMappingRow)this.NewRow(); }

            public IEnumerator<ReportDataSourceMappingRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (ReportDataSourceMappingRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                ReportDataSourceMappingDataTable cln = (ReportDataSourceMappingDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ReportDataSourceMappingDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ReportDataSourceMappingRow(builder); }
            protected override Type GetRowType() { return typeof(ReportDataSourceMappingRow); }

            internal void InitVars()
            {
                this.columnReportName = this.Columns["ReportName"];
                this.columnCaption = this.Columns["Caption"];
                this.columnIsSubreport = this.Columns["IsSubreport"];
                this.columnTableName = this.Columns["TableName"];
            }

            private void InitClass()
            {
                this.columnReportName = new DataColumn("ReportName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnReportName);
                this.columnCaption = new DataColumn("Caption", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnCaption);
                this.columnIsSubreport = new DataColumn("IsSubreport", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnIsSubreport);
                this.columnTableName = new DataColumn("TableName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTableName);
            }
        }

        public partial class ReportDataSourceMappingRow : DataRow
        {
            private ReportDataSourceMappingDataTable tableReportDataSourceMapping;

            internal ReportDataSourceMappingRow(DataRowBuilder rb) : base(rb)
            {
                this.tableReportDataSourceMapping = (ReportDataSourceMappingDataTable)this.Table;
            }

            public string ReportName
            {
                get
                {
                    try { return (string)this[this.tableReportDataSourceMapping.ReportNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ReportName' in table 'ReportDataSourceMapping' is DBNull.", e); }
                }
                set { this[this.tableReportDataSourceMapping.ReportNameColumn] = value; }
            }

            public string Caption
            {
                get
                {
                    try { return (string)this[this.tableReportDataSourceMapping.CaptionColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Caption' in table 'ReportDataSourceMapping' is DBNull.", e); }
                }
                set { this[this.tableReportDataSourceMapping.CaptionColumn] = value; }
            }

            public bool IsSubreport
            {
                get
                {
                    try { return (bool)this[this.tableReportDataSourceMapping.IsSubreportColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IsSubreport' in table 'ReportDataSourceMapping' is DBNull.", e); }
                }
                set { this[this.tableReportDataSourceMapping.IsSubreportColumn] = value; }
            }

            public string TableName
            {
                get
                {
                    try { return (string)this[this.tableReportDataSourceMapping.TableNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TableName' in table 'ReportDataSourceMapping' is DBNull.", e); }
                }
                set { this[this.tableReportDataSourceMapping.TableNameColumn] = value; }
            }

            public bool IsTableNameNull() { return this.IsNull(this.tableReportDataSourceMapping.TableNameColumn); }
        }

        /// <summary>
        /// Report tree (ReportTreeGet); the column order is ReportTreeIndexes.
        /// </summary>
        public partial class ReportTreeDataTable : DataTable, IEnumerable<ReportTreeRow>
        {
            private DataColumn columnId;
            private DataColumn columnParentId;
            private DataColumn columnTitle;
            private DataColumn columnTreeTypeId;
            private DataColumn columnReportTypeId;
            private DataColumn columnImageIndex;

            public ReportTreeDataTable()
            {
                this.TableName = "ReportTree";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn IdColumn { get { return this.columnId; } }
            public DataColumn ParentIdColumn { get { return this.columnParentId; } }
            public DataColumn TitleColumn { get { return this.columnTitle; } }
            public DataColumn TreeTypeIdColumn { get { return this.columnTreeTypeId; } }
            public DataColumn ReportTypeIdColumn { get { return this.columnReportTypeId; } }
            public DataColumn ImageIndexColumn { get { return this.columnImageIndex; } }

            public ReportTreeRow this[int index] { get { return (ReportTreeRow)this.Rows[index]; } }

            public IEnumerator<ReportTreeRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (ReportTreeRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                ReportTreeDataTable cln = (ReportTreeDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ReportTreeDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ReportTreeRow(builder); }
            protected override Type GetRowType() { return typeof(ReportTreeRow); }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnParentId = this.Columns["ParentId"];
                this.columnTitle = this.Columns["Title"];
                this.columnTreeTypeId = this.Columns["TreeTypeId"];
                this.columnReportTypeId = this.Columns["ReportTypeId"];
                this.columnImageIndex = this.Columns["ImageIndex"];
            }

            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnParentId = new DataColumn("ParentId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParentId);
                this.columnTitle = new DataColumn("Title", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTitle);
                this.columnTreeTypeId = new DataColumn("TreeTypeId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnTreeTypeId);
                this.columnReportTypeId = new DataColumn("ReportTypeId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnReportTypeId);
                this.columnImageIndex = new DataColumn("ImageIndex", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnImageIndex);
            }
        }

        public partial class ReportTreeRow : DataRow
        {
            private ReportTreeDataTable tableReportTree;

            internal ReportTreeRow(DataRowBuilder rb) : base(rb)
            {
                this.tableReportTree = (ReportTreeDataTable)this.Table;
            }

            public int Id
            {
                get
                {
                    try { return (int)this[this.tableReportTree.IdColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Id' in table 'ReportTree' is DBNull.", e); }
                }
                set { this[this.tableReportTree.IdColumn] = value; }
            }

            public int ParentId
            {
                get
                {
                    try { return (int)this[this.tableReportTree.ParentIdColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ParentId' in table 'ReportTree' is DBNull.", e); }
                }
                set { this[this.tableReportTree.ParentIdColumn] = value; }
            }

            public string Title
            {
                get
                {
                    try { return (string)this[this.tableReportTree.TitleColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Title' in table 'ReportTree' is DBNull.", e); }
                }
                set { this[this.tableReportTree.TitleColumn] = value; }
            }

            public int TreeTypeId
            {
                get
                {
                    try { return (int)this[this.tableReportTree.TreeTypeIdColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TreeTypeId' in table 'ReportTree' is DBNull.", e); }
                }
                set { this[this.tableReportTree.TreeTypeIdColumn] = value; }
            }

            public int ReportTypeId
            {
                get
                {
                    try { return (int)this[this.tableReportTree.ReportTypeIdColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ReportTypeId' in table 'ReportTree' is DBNull.", e); }
                }
                set { this[this.tableReportTree.ReportTypeIdColumn] = value; }
            }

            public int ImageIndex
            {
                get
                {
                    try { return (int)this[this.tableReportTree.ImageIndexColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ImageIndex' in table 'ReportTree' is DBNull.", e); }
                }
                set { this[this.tableReportTree.ImageIndexColumn] = value; }
            }
        }

        /// <summary>
        /// Permissions of one role (RoleGet).
        /// </summary>
        public partial class RolePermissionsDataTable : DataTable, IEnumerable<RolePermissionsRow>
        {
            private DataColumn columnType;
            private DataColumn columnValue;

            public RolePermissionsDataTable()
            {
                this.TableName = "RolePermissions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn TypeColumn { get { return this.columnType; } }
            public DataColumn ValueColumn { get { return this.columnValue; } }

            public RolePermissionsRow this[int index] { get { return (RolePermissionsRow)this.Rows[index]; } }

            public IEnumerator<RolePermissionsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (RolePermissionsRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                RolePermissionsDataTable cln = (RolePermissionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new RolePermissionsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RolePermissionsRow(builder); }
            protected override Type GetRowType() { return typeof(RolePermissionsRow); }

            internal void InitVars()
            {
                this.columnType = this.Columns["Type"];
                this.columnValue = this.Columns["Value"];
            }

            private void InitClass()
            {
                this.columnType = new DataColumn("Type", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnType);
                this.columnValue = new DataColumn("Value", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnValue);
            }
        }

        public partial class RolePermissionsRow : DataRow
        {
            private RolePermissionsDataTable tableRolePermissions;

            internal RolePermissionsRow(DataRowBuilder rb) : base(rb)
            {
                this.tableRolePermissions = (RolePermissionsDataTable)this.Table;
            }

            public int Type
            {
                get
                {
                    try { return (int)this[this.tableRolePermissions.TypeColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Type' in table 'RolePermissions' is DBNull.", e); }
                }
                set { this[this.tableRolePermissions.TypeColumn] = value; }
            }

            public int Value
            {
                get
                {
                    try { return (int)this[this.tableRolePermissions.ValueColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Value' in table 'RolePermissions' is DBNull.", e); }
                }
                set { this[this.tableRolePermissions.ValueColumn] = value; }
            }
        }

        /// <summary>
        /// Report permissions per role (ReportPermissionsGet); its columns come from the fill.
        /// </summary>
        public partial class RoleReportPermissionsDataTable : DataTable, IEnumerable<RoleReportPermissionsRow>
        {
            public RoleReportPermissionsDataTable()
            {
                this.TableName = "RoleReportPermissions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public RoleReportPermissionsRow this[int index] { get { return (RoleReportPermissionsRow)this.Rows[index]; } }

            public IEnumerator<RoleReportPermissionsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (RoleReportPermissionsRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                RoleReportPermissionsDataTable cln = (RoleReportPermissionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new RoleReportPermissionsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RoleReportPermissionsRow(builder); }
            protected override Type GetRowType() { return typeof(RoleReportPermissionsRow); }

            internal void InitVars()
            {
            }

            private void InitClass()
            {
            }
        }

        public partial class RoleReportPermissionsRow : DataRow
        {
            private RoleReportPermissionsDataTable tableRoleReportPermissions;

            internal RoleReportPermissionsRow(DataRowBuilder rb) : base(rb)
            {
                this.tableRoleReportPermissions = (RoleReportPermissionsDataTable)this.Table;
            }
        }

        /// <summary>
        /// All settings (DBAllSettingsDataGet, select *); its columns come from the fill.
        /// </summary>
        public partial class SettingsDataTable : DataTable, IEnumerable<SettingsRow>
        {
            public SettingsDataTable()
            {
                this.TableName = "Settings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public SettingsRow this[int index] { get { return (SettingsRow)this.Rows[index]; } }

            public IEnumerator<SettingsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (SettingsRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                SettingsDataTable cln = (SettingsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new SettingsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SettingsRow(builder); }
            protected override Type GetRowType() { return typeof(SettingsRow); }

            internal void InitVars()
            {
            }

            private void InitClass()
            {
            }
        }

        public partial class SettingsRow : DataRow
        {
            private SettingsDataTable tableSettings;

            internal SettingsRow(DataRowBuilder rb) : base(rb)
            {
                this.tableSettings = (SettingsDataTable)this.Table;
            }
        }

        /// <summary>
        /// Tag list (TagListGet); its columns come from the fill.
        /// </summary>
        public partial class TagDataTable : DataTable, IEnumerable<TagRow>
        {
            public TagDataTable()
            {
                this.TableName = "Tag";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public TagRow this[int index] { get { return (TagRow)this.Rows[index]; } }

            public IEnumerator<TagRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (TagRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                TagDataTable cln = (TagDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new TagDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TagRow(builder); }
            protected override Type GetRowType() { return typeof(TagRow); }

            internal void InitVars()
            {
            }

            private void InitClass()
            {
            }
        }

        public partial class TagRow : DataRow
        {
            private TagDataTable tableTag;

            internal TagRow(DataRowBuilder rb) : base(rb)
            {
                this.tableTag = (TagDataTable)this.Table;
            }
        }
    }
}

// dsDocumentAdditionalData: typed DataSet (designer-style, written by hand; the .xsd/.Designer.cs are not in the tree).
// Only the tables, columns and members the callers use are here; no XML schema serialization code.
// Tables derive from DataTable and enumerate their typed rows (TypedTableBase<T> lives in System.Data.DataSetExtensions, not referenced).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace RTShared.RTDataSets
{
    public partial class dsDocumentAdditionalData : DataSet
    {
        private NotesDataTable tableNotes;
        private TagsDataTable tableTags;
        private VersionsDataTable tableVersions;

        public dsDocumentAdditionalData()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public NotesDataTable Notes { get { return this.tableNotes; } }
        public TagsDataTable Tags { get { return this.tableTags; } }
        public VersionsDataTable Versions { get { return this.tableVersions; } }

        public override DataSet Clone()
        {
            dsDocumentAdditionalData cln = (dsDocumentAdditionalData)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            this.tableNotes = this.Tables["Notes"] as NotesDataTable;
            if (this.tableNotes != null) this.tableNotes.InitVars();
            this.tableTags = this.Tables["Tags"] as TagsDataTable;
            if (this.tableTags != null) this.tableTags.InitVars();
            this.tableVersions = this.Tables["Versions"] as VersionsDataTable;
            if (this.tableVersions != null) this.tableVersions.InitVars();
        }

        private void InitClass()
        {
            this.DataSetName = "dsDocumentAdditionalData";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsDocumentAdditionalData.xsd";
            this.EnforceConstraints = true;
            this.tableNotes = new NotesDataTable();
            this.Tables.Add(this.tableNotes);
            this.tableTags = new TagsDataTable();
            this.Tables.Add(this.tableTags);
            this.tableVersions = new VersionsDataTable();
            this.Tables.Add(this.tableVersions);
        }

        /// <summary>
        /// Notes of a document (BNotes).
        /// </summary>
        public partial class NotesDataTable : DataTable, IEnumerable<NotesRow>
        {
            private DataColumn columnID;
            private DataColumn columnNote;
            private DataColumn columnSubjectID;
            private DataColumn columnCreated;
            private DataColumn columnEmployeeID;
            private DataColumn columnEmployee;
            private DataColumn columnOrder;

            public NotesDataTable()
            {
                this.TableName = "Notes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn NoteColumn { get { return this.columnNote; } }
            public DataColumn SubjectIDColumn { get { return this.columnSubjectID; } }
            public DataColumn CreatedColumn { get { return this.columnCreated; } }
            public DataColumn EmployeeIDColumn { get { return this.columnEmployeeID; } }
            public DataColumn EmployeeColumn { get { return this.columnEmployee; } }
            public DataColumn OrderColumn { get { return this.columnOrder; } }

            public NotesRow this[int index] { get { return (NotesRow)this.Rows[index]; } }

            public NotesRow NewNotesRow() { return (NotesRow)this.NewRow(); }

            public IEnumerator<NotesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (NotesRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                NotesDataTable cln = (NotesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new NotesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new NotesRow(builder); }
            protected override Type GetRowType() { return typeof(NotesRow); }

            internal void InitVars()
            {
                this.columnID = this.Columns["ID"];
                this.columnNote = this.Columns["Note"];
                this.columnSubjectID = this.Columns["SubjectID"];
                this.columnCreated = this.Columns["Created"];
                this.columnEmployeeID = this.Columns["EmployeeID"];
                this.columnEmployee = this.Columns["Employee"];
                this.columnOrder = this.Columns["Order"];
            }

            private void InitClass()
            {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnNote = new DataColumn("Note", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnNote);
                this.columnSubjectID = new DataColumn("SubjectID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnSubjectID);
                this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnCreated);
                this.columnEmployeeID = new DataColumn("EmployeeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnEmployeeID);
                this.columnEmployee = new DataColumn("Employee", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnEmployee);
                this.columnOrder = new DataColumn("Order", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnOrder);
            }
        }

        public partial class NotesRow : DataRow
        {
            private NotesDataTable tableNotes;

            internal NotesRow(DataRowBuilder rb) : base(rb)
            {
                this.tableNotes = (NotesDataTable)this.Table;
            }

            public int ID
            {
                get
                {
                    try { return (int)this[this.tableNotes.IDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ID' in table 'Notes' is DBNull.", e); }
                }
                set { this[this.tableNotes.IDColumn] = value; }
            }

            public string Note
            {
                get
                {
                    try { return (string)this[this.tableNotes.NoteColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Note' in table 'Notes' is DBNull.", e); }
                }
                set { this[this.tableNotes.NoteColumn] = value; }
            }

            public int SubjectID
            {
                get
                {
                    try { return (int)this[this.tableNotes.SubjectIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SubjectID' in table 'Notes' is DBNull.", e); }
                }
                set { this[this.tableNotes.SubjectIDColumn] = value; }
            }

            public DateTime Created
            {
                get
                {
                    try { return (DateTime)this[this.tableNotes.CreatedColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'Notes' is DBNull.", e); }
                }
                set { this[this.tableNotes.CreatedColumn] = value; }
            }

            public int EmployeeID
            {
                get
                {
                    try { return (int)this[this.tableNotes.EmployeeIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EmployeeID' in table 'Notes' is DBNull.", e); }
                }
                set { this[this.tableNotes.EmployeeIDColumn] = value; }
            }

            public string Employee
            {
                get
                {
                    try { return (string)this[this.tableNotes.EmployeeColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Employee' in table 'Notes' is DBNull.", e); }
                }
                set { this[this.tableNotes.EmployeeColumn] = value; }
            }

            public int Order
            {
                get
                {
                    try { return (int)this[this.tableNotes.OrderColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Order' in table 'Notes' is DBNull.", e); }
                }
                set { this[this.tableNotes.OrderColumn] = value; }
            }
        }

        /// <summary>
        /// Tags of a document (Document.LoadTags).
        /// </summary>
        public partial class TagsDataTable : DataTable, IEnumerable<TagsRow>
        {
            private DataColumn columnTypeID;
            private DataColumn columnRetainRuleRuns;
            private DataColumn columnRetainRuleType;
            private DataColumn columnRetainRulePeriodName;
            private DataColumn columnRetainRulePeriodID;
            private DataColumn columnBooleanValue;
            private DataColumn columnDateTimeValue;
            private DataColumn columnNumericValue;
            private DataColumn columnStringValue;
            private DataColumn columnListItem;

            public TagsDataTable()
            {
                this.TableName = "Tags";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn TypeIDColumn { get { return this.columnTypeID; } }
            public DataColumn RetainRuleRunsColumn { get { return this.columnRetainRuleRuns; } }
            public DataColumn RetainRuleTypeColumn { get { return this.columnRetainRuleType; } }
            public DataColumn RetainRulePeriodNameColumn { get { return this.columnRetainRulePeriodName; } }
            public DataColumn RetainRulePeriodIDColumn { get { return this.columnRetainRulePeriodID; } }
            public DataColumn BooleanValueColumn { get { return this.columnBooleanValue; } }
            public DataColumn DateTimeValueColumn { get { return this.columnDateTimeValue; } }
            public DataColumn NumericValueColumn { get { return this.columnNumericValue; } }
            public DataColumn StringValueColumn { get { return this.columnStringValue; } }
            public DataColumn ListItemColumn { get { return this.columnListItem; } }

            public TagsRow this[int index] { get { return (TagsRow)this.Rows[index]; } }

            public IEnumerator<TagsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (TagsRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                TagsDataTable cln = (TagsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new TagsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TagsRow(builder); }
            protected override Type GetRowType() { return typeof(TagsRow); }

            internal void InitVars()
            {
                this.columnTypeID = this.Columns["TypeID"];
                this.columnRetainRuleRuns = this.Columns["RetainRuleRuns"];
                this.columnRetainRuleType = this.Columns["RetainRuleType"];
                this.columnRetainRulePeriodName = this.Columns["RetainRulePeriodName"];
                this.columnRetainRulePeriodID = this.Columns["RetainRulePeriodID"];
                this.columnBooleanValue = this.Columns["BooleanValue"];
                this.columnDateTimeValue = this.Columns["DateTimeValue"];
                this.columnNumericValue = this.Columns["NumericValue"];
                this.columnStringValue = this.Columns["StringValue"];
                this.columnListItem = this.Columns["ListItem"];
            }

            private void InitClass()
            {
                this.columnTypeID = new DataColumn("TypeID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnTypeID);
                this.columnRetainRuleRuns = new DataColumn("RetainRuleRuns", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnRetainRuleRuns);
                this.columnRetainRuleType = new DataColumn("RetainRuleType", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnRetainRuleType);
                this.columnRetainRulePeriodName = new DataColumn("RetainRulePeriodName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnRetainRulePeriodName);
                this.columnRetainRulePeriodID = new DataColumn("RetainRulePeriodID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnRetainRulePeriodID);
                this.columnBooleanValue = new DataColumn("BooleanValue", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnBooleanValue);
                this.columnDateTimeValue = new DataColumn("DateTimeValue", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnDateTimeValue);
                this.columnNumericValue = new DataColumn("NumericValue", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnNumericValue);
                this.columnStringValue = new DataColumn("StringValue", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnStringValue);
                this.columnListItem = new DataColumn("ListItem", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnListItem);
            }
        }

        public partial class TagsRow : DataRow
        {
            private TagsDataTable tableTags;

            internal TagsRow(DataRowBuilder rb) : base(rb)
            {
                this.tableTags = (TagsDataTable)this.Table;
            }

            public int TypeID
            {
                get
                {
                    try { return (int)this[this.tableTags.TypeIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TypeID' in table 'Tags' is DBNull.", e); }
                }
                set { this[this.tableTags.TypeIDColumn] = value; }
            }

            public string RetainRuleRuns
            {
                get
                {
                    try { return (string)this[this.tableTags.RetainRuleRunsColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RetainRuleRuns' in table 'Tags' is DBNull.", e); }
                }
                set { this[this.tableTags.RetainRuleRunsColumn] = value; }
            }

            public int RetainRuleType
            {
                get
                {
                    try { return (int)this[this.tableTags.RetainRuleTypeColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RetainRuleType' in table 'Tags' is DBNull.", e); }
                }
                set { this[this.tableTags.RetainRuleTypeColumn] = value; }
            }

            public string RetainRulePeriodName
            {
                get
                {
                    try { return (string)this[this.tableTags.RetainRulePeriodNameColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RetainRulePeriodName' in table 'Tags' is DBNull.", e); }
                }
                set { this[this.tableTags.RetainRulePeriodNameColumn] = value; }
            }

            public int RetainRulePeriodID
            {
                get
                {
                    try { return (int)this[this.tableTags.RetainRulePeriodIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RetainRulePeriodID' in table 'Tags' is DBNull.", e); }
                }
                set { this[this.tableTags.RetainRulePeriodIDColumn] = value; }
            }

            public bool BooleanValue
            {
                get
                {
                    try { return (bool)this[this.tableTags.BooleanValueColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BooleanValue' in table 'Tags' is DBNull.", e); }
                }
                set { this[this.tableTags.BooleanValueColumn] = value; }
            }

            public DateTime DateTimeValue
            {
                get
                {
                    try { return (DateTime)this[this.tableTags.DateTimeValueColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DateTimeValue' in table 'Tags' is DBNull.", e); }
                }
                set { this[this.tableTags.DateTimeValueColumn] = value; }
            }

            public double NumericValue
            {
                get
                {
                    try { return (double)this[this.tableTags.NumericValueColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'NumericValue' in table 'Tags' is DBNull.", e); }
                }
                set { this[this.tableTags.NumericValueColumn] = value; }
            }

            public string StringValue
            {
                get
                {
                    try { return (string)this[this.tableTags.StringValueColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StringValue' in table 'Tags' is DBNull.", e); }
                }
                set { this[this.tableTags.StringValueColumn] = value; }
            }

            public string ListItem
            {
                get
                {
                    try { return (string)this[this.tableTags.ListItemColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ListItem' in table 'Tags' is DBNull.", e); }
                }
                set { this[this.tableTags.ListItemColumn] = value; }
            }
        }

        /// <summary>
        /// Versions of a document; its columns come from the fill.
        /// </summary>
        public partial class VersionsDataTable : DataTable, IEnumerable<VersionsRow>
        {
            public VersionsDataTable()
            {
                this.TableName = "Versions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public VersionsRow this[int index] { get { return (VersionsRow)this.Rows[index]; } }

            public IEnumerator<VersionsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (VersionsRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                VersionsDataTable cln = (VersionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new VersionsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VersionsRow(builder); }
            protected override Type GetRowType() { return typeof(VersionsRow); }

            internal void InitVars()
            {
            }

            private void InitClass()
            {
            }
        }

        public partial class VersionsRow : DataRow
        {
            private VersionsDataTable tableVersions;

            internal VersionsRow(DataRowBuilder rb) : base(rb)
            {
                this.tableVersions = (VersionsDataTable)this.Table;
            }
        }
    }
}

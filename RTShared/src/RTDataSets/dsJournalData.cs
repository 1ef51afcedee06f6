// dsJournalData: typed DataSet (designer-style, written by hand; the .xsd/.Designer.cs are not in the tree).
// Only the tables, columns and members the callers use are here; no XML schema serialization code.
// Tables derive from DataTable and enumerate their typed rows (TypedTableBase<T> lives in System.Data.DataSetExtensions, not referenced).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace RTShared.RTDataSets
{
    public partial class dsJournalData : DataSet
    {
        private TransactionDataTable tableTransaction;
        private AttachmentsDataTable tableAttachments;
        private DetailsDataTable tableDetails;

        public dsJournalData()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public TransactionDataTable Transaction { get { return this.tableTransaction; } }
        public AttachmentsDataTable Attachments { get { return this.tableAttachments; } }
        public DetailsDataTable Details { get { return this.tableDetails; } }

        public override DataSet Clone()
        {
            dsJournalData cln = (dsJournalData)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            this.tableTransaction = this.Tables["Transaction"] as TransactionDataTable;
            if (this.tableTransaction != null) this.tableTransaction.InitVars();
            this.tableAttachments = this.Tables["Attachments"] as AttachmentsDataTable;
            if (this.tableAttachments != null) this.tableAttachments.InitVars();
            this.tableDetails = this.Tables["Details"] as DetailsDataTable;
            if (this.tableDetails != null) this.tableDetails.InitVars();
        }

        private void InitClass()
        {
            this.DataSetName = "dsJournalData";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsJournalData.xsd";
            this.EnforceConstraints = true;
            this.tableTransaction = new TransactionDataTable();
            this.Tables.Add(this.tableTransaction);
            this.tableAttachments = new AttachmentsDataTable();
            this.Tables.Add(this.tableAttachments);
            this.tableDetails = new DetailsDataTable();
            this.Tables.Add(this.tableDetails);
        }

        /// <summary>
        /// Journal transactions; its columns come from the fill.
        /// </summary>
        public partial class TransactionDataTable : DataTable, IEnumerable<TransactionRow>
        {
            public TransactionDataTable()
            {
                this.TableName = "Transaction";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public TransactionRow this[int index] { get { return (TransactionRow)this.Rows[index]; } }

            public IEnumerator<TransactionRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (TransactionRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                TransactionDataTable cln = (TransactionDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new TransactionDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TransactionRow(builder); }
            protected override Type GetRowType() { return typeof(TransactionRow); }

            internal void InitVars()
            {
            }

            private void InitClass()
            {
            }
        }

        public partial class TransactionRow : DataRow
        {
            private TransactionDataTable tableTransaction;

            internal TransactionRow(DataRowBuilder rb) : base(rb)
            {
                this.tableTransaction = (TransactionDataTable)this.Table;
            }
        }

        /// <summary>
        /// Documents attached to the journal transactions; rows are DocumentDataRow.
        /// </summary>
        public partial class AttachmentsDataTable : DataTable, IEnumerable<DocumentDataRow>
        {
            private DataColumn columnDocumentID;

            public AttachmentsDataTable()
            {
                this.TableName = "Attachments";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn DocumentIDColumn { get { return this.columnDocumentID; } }

            public DocumentDataRow this[int index] { get { return (DocumentDataRow)this.Rows[index]; } }

            public IEnumerator<DocumentDataRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (DocumentDataRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                AttachmentsDataTable cln = (AttachmentsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new AttachmentsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DocumentDataRow(builder); }
            protected override Type GetRowType() { return typeof(DocumentDataRow); }

            internal void InitVars()
            {
                this.columnDocumentID = this.Columns["DocumentID"];
            }

            private void InitClass()
            {
                this.columnDocumentID = new DataColumn("DocumentID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDocumentID);
            }
        }

        public partial class DocumentDataRow : DataRow
        {
            private AttachmentsDataTable tableAttachments;

            internal DocumentDataRow(DataRowBuilder rb) : base(rb)
            {
                this.tableAttachments = (AttachmentsDataTable)this.Table;
            }

            public int DocumentID
            {
                get
                {
                    try { return (int)this[this.tableAttachments.DocumentIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DocumentID' in table 'Attachments' is DBNull.", e); }
                }
                set { this[this.tableAttachments.DocumentIDColumn] = value; }
            }
        }

        /// <summary>
        /// Journal detail entries; rows are JournalDataRow (EntryType 1 = document, 2 = text).
        /// </summary>
        public partial class DetailsDataTable : DataTable, IEnumerable<JournalDataRow>
        {
            private DataColumn columnEntryType;
            private DataColumn columnDocumentID;
            private DataColumn columnText;

            public DetailsDataTable()
            {
                this.TableName = "Details";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn EntryTypeColumn { get { return this.columnEntryType; } }
            public DataColumn DocumentIDColumn { get { return this.columnDocumentID; } }
            public DataColumn TextColumn { get { return this.columnText; } }

            public JournalDataRow this[int index] { get { return (JournalDataRow)this.Rows[index]; } }

            public IEnumerator<JournalDataRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (JournalDataRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public override DataTable Clone()
            {
                DetailsDataTable cln = (DetailsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new DetailsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new JournalDataRow(builder); }
            protected override Type GetRowType() { return typeof(JournalDataRow); }

            internal void InitVars()
            {
                this.columnEntryType = this.Columns["EntryType"];
                this.columnDocumentID = this.Columns["DocumentID"];
                this.columnText = this.Columns["Text"];
            }

            private void InitClass()
            {
                this.columnEntryType = new DataColumn("EntryType", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnEntryType);
                this.columnDocumentID = new DataColumn("DocumentID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDocumentID);
                this.columnText = new DataColumn("Text", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnText);
            }
        }

        public partial class JournalDataRow : DataRow
        {
            private DetailsDataTable tableDetails;

            internal JournalDataRow(DataRowBuilder rb) : base(rb)
            {
                this.tableDetails = (DetailsDataTable)this.Table;
            }

            public int EntryType
            {
                get
                {
                    try { return (int)this[this.tableDetails.EntryTypeColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EntryType' in table 'Details' is DBNull.", e); }
                }
                set { this[this.tableDetails.EntryTypeColumn] = value; }
            }

            public int DocumentID
            {
                get
                {
                    try { return (int)this[this.tableDetails.DocumentIDColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DocumentID' in table 'Details' is DBNull.", e); }
                }
                set { this[this.tableDetails.DocumentIDColumn] = value; }
            }

            public string Text
            {
                get
                {
                    try { return (string)this[this.tableDetails.TextColumn]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Text' in table 'Details' is DBNull.", e); }
                }
                set { this[this.tableDetails.TextColumn] = value; }
            }

            public bool IsDocumentIDNull() { return this.IsNull(this.tableDetails.DocumentIDColumn); }
        }
    }
}

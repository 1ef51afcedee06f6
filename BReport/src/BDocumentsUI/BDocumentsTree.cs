using System;
using System.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using BDocuments;

namespace BDocumentsUI
{
    /// <summary>
    /// The main window's tree of document folders: folder nodes carry an int key, document nodes a
    /// Guid key (KeyFieldName). It tells its host when the focused folder changes.
    /// </summary>
    public class BDocumentsTree : TreeList
    {
        public delegate void DocumentFolderEventHandler(object sender, DocumentFolderEventArgs e);
        public delegate void DocumentDataChangedEventHandler(object sender, DocumentFolderEventArgs e);

        public event DocumentFolderEventHandler DocumentFolderChanged;
        public event DocumentDataChangedEventHandler DocumentDataChanged;

        private bool _readOnly;

        public BDocumentsTree()
        {
            AfterFocusNode += new NodeEventHandler(OnFolderFocused);
        }

        /// <summary>The document list the focused folder's documents are shown in.</summary>
        public DevExpress.XtraGrid.GridControl GridControl { get; set; }

        public void SetReadOnly(bool readOnly)
        {
            _readOnly = readOnly;
            OptionsBehavior.Editable = !readOnly;
        }

        /// <summary>
        /// Loads the document folders of the store under root (a root below 0 leaves the tree
        /// empty); outside adminMode only the active ones. The folder's id, parent, name, active
        /// flag and description go to the tree's key, parent, first and second column and preview
        /// fields. True when the tree was loaded.
        /// </summary>
        public bool LoadData(int root, bool refresh, bool adminMode)
        {
            RootValue = root;
            if (root < 0)
            {
                DataSource = null;
                return false;
            }
            DataTable folders = BReport.DBTraffic.DataTreeGet(RTShared.Activities.Documents);
            DataTable table = new DataTable("DocumentFolders");
            table.Columns.Add(KeyFieldName, typeof(int));
            table.Columns.Add(ParentFieldName, typeof(int));
            table.Columns.Add(ColumnField(0, table, "TreeNodeName"), typeof(string));
            table.Columns.Add(ColumnField(1, table, "TreeNodeValue"), typeof(bool));
            table.Columns.Add(string.IsNullOrEmpty(PreviewFieldName) ? "TreeNodeDescription" : PreviewFieldName, typeof(string));
            foreach (DataRow folder in folders.Rows)
            {
                bool active = Convert.ToInt32(folder["TreeNodeValue"]) != 0;
                if (adminMode || active)
                    table.Rows.Add(Convert.ToInt32(folder["TreeNodeID"]), Convert.ToInt32(folder["ParentID"]), folder["TreeNodeName"], active, folder["TreeNodeDescription"]);
            }
            DataSource = table;
            return true;
        }

        /// <summary>
        /// The field of the tree's column at index; without that column, the store's field name.
        /// A column whose field name the table already has (the designer gives the name column
        /// the parent's) is bound to the store's field name instead.
        /// </summary>
        private string ColumnField(int index, DataTable table, string storeField)
        {
            if (Columns.Count <= index)
                return storeField;
            if (table.Columns.Contains(Columns[index].FieldName))
                Columns[index].FieldName = storeField;
            return Columns[index].FieldName;
        }

        /// <summary>The int key of the given (or focused) folder node, else defaultValue.</summary>
        public int GetSelectedFolderId(TreeListNode node, int defaultValue)
        {
            object key = GetNodeKey(node);
            return key is int ? (int)key : defaultValue;
        }

        /// <summary>
        /// The Guid key of the given document node; without a node, that of the document focused in
        /// the document list (GridControl). Else Guid.Empty.
        /// </summary>
        public Guid GetSelectedDocumentId(TreeListNode node)
        {
            object key = GetNodeKey(node);
            if (!(key is Guid) && node == null && GridControl != null && GridControl.MainView is DevExpress.XtraGrid.Views.Grid.GridView)
            {
                DataRow row = ((DevExpress.XtraGrid.Views.Grid.GridView)GridControl.MainView).GetFocusedDataRow();
                key = row != null && row.Table.Columns.Contains("Key") ? row["Key"] : null;
            }
            return key is Guid ? (Guid)key : Guid.Empty;
        }

        private object GetNodeKey(TreeListNode node)
        {
            if (node == null)
                node = FocusedNode;
            DataRowView record = node == null ? null : GetDataRecordByNode(node) as DataRowView;
            if (record == null || string.IsNullOrEmpty(KeyFieldName) || !record.Row.Table.Columns.Contains(KeyFieldName))
                return null;
            return record[KeyFieldName];
        }

        private void OnFolderFocused(object sender, NodeEventArgs e)
        {
            if (GetSelectedFolderId(e.Node, -1) < 0)
                return;
            DocumentFolderEventArgs args = new DocumentFolderEventArgs(_readOnly, DocumentFolderInstanceTypes.Normal);
            if (DocumentFolderChanged != null)
                DocumentFolderChanged(this, args);
            if (DocumentDataChanged != null)
                DocumentDataChanged(this, args);
        }
    }

    /// <summary>The folder a BDocumentsTree event is about: whether it may be changed, and its kind.</summary>
    public class DocumentFolderEventArgs : EventArgs
    {
        public DocumentFolderEventArgs(bool readOnly, DocumentFolderInstanceTypes instanceType)
        {
            ReadOnly = readOnly;
            InstanceType = instanceType;
        }

        public bool ReadOnly { get; private set; }

        public DocumentFolderInstanceTypes InstanceType { get; private set; }
    }
}

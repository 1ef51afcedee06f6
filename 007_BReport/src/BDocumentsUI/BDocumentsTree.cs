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
        /// Loads the folders under root. The store holds no document-folder read yet, so the tree
        /// is left empty and false comes back.
        /// </summary>
        public bool LoadData(int root, bool refresh, bool adminMode)
        {
            RootValue = root;
            DataSource = null;
            return false;
        }

        /// <summary>The int key of the given (or focused) folder node, else defaultValue.</summary>
        public int GetSelectedFolderId(TreeListNode node, int defaultValue)
        {
            object key = GetNodeKey(node);
            return key is int ? (int)key : defaultValue;
        }

        /// <summary>The Guid key of the given (or focused) document node, else Guid.Empty.</summary>
        public Guid GetSelectedDocumentId(TreeListNode node)
        {
            object key = GetNodeKey(node);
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

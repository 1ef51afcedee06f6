using System;
using System.Windows.Forms;
using RTShared;

namespace BDocumentsUI
{
    /// <summary>
    /// The main window's actions on the documents of the store, for a user.
    /// </summary>
    public partial class Support
    {
        private IDBServer _database;
        private string _userName;

        public Support(IDBServer database, string userName)
        {
            _database = database;
            _userName = userName;
        }

        /// <summary>
        /// Shows the document with this key (its last version) in a viewer window owned by owner.
        /// The store is not changed, so false comes back (true would make the caller reload);
        /// an unknown key shows nothing.
        /// </summary>
        public bool EditDocument(Guid documentKey, Form owner)
        {
            int id = BReport.DB.DocumentTransactions.GetIDByKey(documentKey);
            if (id == 0)
                return false;
            BDocuments.Document document = new BDocuments.Document(id, 0, BDocuments.DocumentDataPresentation.Viewer);
            BDocument.FileViewerForm viewer = new BDocument.FileViewerForm();
            viewer.Init(documentKey);
            viewer.View(document.Pointer, owner, document.Name);
            return false;
        }

        /// <summary>
        /// Makes the child folders of a dynamic folder from its data. The store keeps normal folders
        /// only (DataTreeNodeSave), which have nothing to make: false.
        /// </summary>
        public bool Generate(int folderID)
        {
            return false;
        }
    }
}

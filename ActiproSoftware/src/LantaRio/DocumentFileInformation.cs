using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LantaRio
{
    /// <summary>
    /// What is kept per open document (by the document's Guid): the updater of its outline tree.
    /// </summary>
    public class DocumentFileInformation
    {
        private static readonly Dictionary<string, DocumentFileInformation> _documents = new Dictionary<string, DocumentFileInformation>();

        private readonly TreeView _documentOutlineTreeView;

        private DocumentFileInformation(string guid, TreeView documentOutlineTreeView)
        {
            _documentOutlineTreeView = documentOutlineTreeView;
            this.DocumentOutlineUpdater = new DocumentOutlineUpdater(guid, documentOutlineTreeView);
        }

        public DocumentOutlineUpdater DocumentOutlineUpdater { get; private set; }

        /// <summary>
        /// The information of the document, made on first request for that document and tree.
        /// </summary>
        public static DocumentFileInformation GetByGuid(string guid, TreeView documentOutlineTreeView)
        {
            DocumentFileInformation info;
            lock (_documents)
            {
                if (!_documents.TryGetValue(guid, out info) || info._documentOutlineTreeView != documentOutlineTreeView)
                {
                    info = new DocumentFileInformation(guid, documentOutlineTreeView);
                    _documents[guid] = info;
                }
            }
            return info;
        }
    }
}

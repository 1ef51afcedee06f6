using System;

namespace BDocumentsUI
{
    /// <summary>
    /// The document a DocumentHandler event is about.
    /// </summary>
    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BDocuments.Document document)
        {
            Document = document;
        }

        public BDocuments.Document Document { get; private set; }
    }
}

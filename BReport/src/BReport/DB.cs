using System;
using System.Collections.ObjectModel;
using System.Data;

namespace BReport
{
    /// <summary>
    /// The document store: documents with their versions, check-out copies, notes and tags, and
    /// the document folders read from it.
    /// </summary>
    public static partial class DB
    {
        /// <summary>
        /// Where a document came from.
        /// </summary>
        public enum DocumentSources
        {
            Unknown = 0,
            Report = 1,
            Job = 2,
            ScannedFile = 3,
            ImportedFile = 4
        }

        /// <summary>
        /// Which folders a document tree shows.
        /// </summary>
        public enum FolderTreeType
        {
            All = 0,
            Folders = 1,
            Documents = 2
        }
    }
}

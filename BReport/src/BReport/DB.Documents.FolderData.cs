using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace BReport
{
    public static partial class DB
    {
        /// <summary>
        /// The documents of a document folder: the store's documents that every query row's full
        /// query selects (none when no rows are given or only folders are asked for); fileTypes
        /// gets their file types, separated by ';'.
        /// </summary>
        internal static RTShared.RTDataSets.dsDocumentsData GetFolderData(Collection<App.Holders.DocumentQueryRow> rows, string classKey, bool adminMode, FolderTreeType treeType, ref string fileTypes)
        {
            RTShared.RTDataSets.dsDocumentsData ds = new RTShared.RTDataSets.dsDocumentsData();
            if (rows == null || treeType == FolderTreeType.Folders)
                return ds;
            DataTable documents = DocumentTransactions.DocumentsGet();
            foreach (App.Holders.DocumentQueryRow row in rows)
            {
                if (string.IsNullOrEmpty(row.FullQuery))
                    continue;
                DataTable selected = documents.Clone();
                foreach (DataRow document in documents.Select(row.FullQuery))
                    selected.ImportRow(document);
                documents = selected;
            }
            List<string> types = new List<string>();
            foreach (DataRow document in documents.Rows)
                if (!types.Contains(System.Convert.ToString(document["FileType"])))
                    types.Add(System.Convert.ToString(document["FileType"]));
            fileTypes = string.Join(";", types);
            ds.Tables.Add(documents);
            return ds;
        }

        public static partial class DocumentTransactions
        {
            /// <summary>
            /// A copy of the store's documents table.
            /// </summary>
            internal static DataTable DocumentsGet()
            {
                lock (Sync)
                    return Open().Tables["Documents"].Copy();
            }

            /// <summary>
            /// A copy of the store's table of this name; null when the store has none.
            /// </summary>
            internal static DataTable TableGet(string name)
            {
                lock (Sync)
                {
                    DataSet ds = Open();
                    return ds.Tables.Contains(name) ? ds.Tables[name].Copy() : null;
                }
            }
        }

        /// <summary>
        /// Rows of the document sources (folders of the document tree and the store's documents).
        /// </summary>
        public static class DocumentSourcesDataTableHelper
        {
            /// <summary>
            /// The ID of the row.
            /// </summary>
            public static object GetID(DataRow row)
            {
                return row["ID"];
            }

            /// <summary>
            /// The rows of the row's table whose ID, as text, is id.
            /// </summary>
            public static DataRow[] GetRows(DataRow row, string id)
            {
                List<DataRow> rows = new List<DataRow>();
                foreach (DataRow r in row.Table.Rows)
                    if (System.Convert.ToString(r["ID"]) == id)
                        rows.Add(r);
                return rows.ToArray();
            }

            /// <summary>
            /// How many documents of the source have the file type (extension) and the document
            /// name or the attachment name as their name.
            /// </summary>
            public static int CountRows(string documentName, string attachmentName, DocumentSources source, string extension)
            {
                int count = 0;
                foreach (DataRow document in DocumentTransactions.DocumentsGet().Rows)
                {
                    string name = System.Convert.ToString(document["Name"]);
                    if (System.Convert.ToInt32(document["SourceType"]) == (int)source
                        && string.Equals(System.Convert.ToString(document["FileType"]), extension, System.StringComparison.OrdinalIgnoreCase)
                        && (name == documentName || name == attachmentName || name == attachmentName + extension))
                        count++;
                }
                return count;
            }
        }
    }
}

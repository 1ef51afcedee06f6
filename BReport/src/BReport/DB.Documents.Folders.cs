using System;
using System.Data;

namespace BReport
{
    public static partial class DB
    {
        public static partial class DocumentTransactions
        {
            /// <summary>
            /// Files the document in a folder of the documents tree; false for an unknown document.
            /// </summary>
            public static bool SetFolder(int documentID, int folderID)
            {
                lock (Sync)
                {
                    DataSet ds = Open();
                    DataRow document = Find(ds.Tables["Documents"], "ID", documentID);
                    if (document == null)
                        return false;
                    document["FolderID"] = folderID;
                    Save(ds);
                    return true;
                }
            }

            /// <summary>
            /// The documents filed in the folder with their last version: ID, Key, Name, FileType,
            /// Version, Modified, File, SourceType and SourceID.
            /// </summary>
            public static DataTable FolderDocumentsGet(int folderID)
            {
                DataTable table = new DataTable("Documents");
                table.Columns.Add("ID", typeof(int));
                table.Columns.Add("Key", typeof(Guid));
                table.Columns.Add("Name", typeof(string));
                table.Columns.Add("FileType", typeof(string));
                table.Columns.Add("Version", typeof(int));
                table.Columns.Add("Modified", typeof(DateTime));
                table.Columns.Add("File", typeof(string));
                table.Columns.Add("SourceType", typeof(int));
                table.Columns.Add("SourceID", typeof(int));
                DataSet ds = Open();
                foreach (DataRow document in ds.Tables["Documents"].Rows)
                {
                    if (document["FolderID"] == DBNull.Value || (int)document["FolderID"] != folderID)
                        continue;
                    DataRow version = LastVersion(ds, (int)document["ID"]);
                    table.Rows.Add(document["ID"], document["Key"], document["Name"], document["FileType"],
                        version["Version"], version["Created"], version["File"], document["SourceType"], document["SourceID"]);
                }
                return table;
            }

            /// <summary>
            /// The ID of the document with this key; 0 when none has it.
            /// </summary>
            public static int GetIDByKey(Guid key)
            {
                foreach (DataRow document in Open().Tables["Documents"].Rows)
                    if (document["Key"] != DBNull.Value && (Guid)document["Key"] == key)
                        return (int)document["ID"];
                return 0;
            }
        }
    }
}

using System;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Xml;
using RTShared.RTDataSets;

namespace BReport
{
    public static partial class DB
    {
        private static string _documentStorePath;

        /// <summary>
        /// The folder the documents are kept in: a copy of each version's file and the index
        /// (documents.xml) of documents, versions, check-outs and notes.
        /// </summary>
        public static string DocumentStorePath
        {
            get
            {
                if (string.IsNullOrEmpty(_documentStorePath))
                    _documentStorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents");
                return _documentStorePath;
            }
            set { _documentStorePath = value; }
        }

        /// <summary>
        /// Documents with their versions, check-outs and notes.
        /// </summary>
        public static partial class DocumentTransactions
        {
            private static readonly object Sync = new object();

            private static string IndexFile
            {
                get { return Path.Combine(DocumentStorePath, "documents.xml"); }
            }

            /// <summary>
            /// The index, read from the store folder (a new one for a new folder).
            /// </summary>
            private static DataSet Open()
            {
                DataSet ds = new DataSet("DocumentStore");
                DataTable documents = ds.Tables.Add("Documents");
                documents.Columns.Add("ID", typeof(int));
                documents.Columns.Add("Name", typeof(string));
                documents.Columns.Add("FileType", typeof(string));
                documents.Columns.Add("SourceType", typeof(int));
                documents.Columns.Add("SourceID", typeof(int));
                documents.Columns.Add("JournalID", typeof(int));
                documents.Columns.Add("Tags", typeof(string));
                documents.Columns.Add("CheckedOutFile", typeof(string));
                documents.Columns.Add("FolderID", typeof(int));
                documents.Columns.Add("Key", typeof(Guid));
                DataTable versions = ds.Tables.Add("Versions");
                versions.Columns.Add("ID", typeof(int));
                versions.Columns.Add("DocumentID", typeof(int));
                versions.Columns.Add("Version", typeof(int));
                versions.Columns.Add("File", typeof(string));
                versions.Columns.Add("Created", typeof(DateTime));
                versions.Columns.Add("Workstation", typeof(string));
                DataTable notes = ds.Tables.Add("Notes");
                notes.Columns.Add("ID", typeof(int));
                notes.Columns.Add("VersionID", typeof(int));
                notes.Columns.Add("SubjectID", typeof(int));
                notes.Columns.Add("TypeID", typeof(int));
                notes.Columns.Add("Note", typeof(string));
                notes.Columns.Add("Created", typeof(DateTime));
                DataTable subjects = ds.Tables.Add("Subjects");
                subjects.Columns.Add("ID", typeof(int));
                subjects.Columns.Add("TypeID", typeof(int));
                subjects.Columns.Add("Subject", typeof(string));
                if (File.Exists(IndexFile))
                    ds.ReadXml(IndexFile, XmlReadMode.IgnoreSchema);
                return ds;
            }

            private static void Save(DataSet ds)
            {
                Directory.CreateDirectory(DocumentStorePath);
                ds.WriteXml(IndexFile, XmlWriteMode.IgnoreSchema);
            }

            private static int NextID(DataTable table)
            {
                int id = 0;
                foreach (DataRow row in table.Rows)
                    id = Math.Max(id, (int)row["ID"]);
                return id + 1;
            }

            private static DataRow Find(DataTable table, string column, int value)
            {
                foreach (DataRow row in table.Rows)
                    if ((int)row[column] == value)
                        return row;
                return null;
            }

            private static DataRow LastVersion(DataSet ds, int documentID)
            {
                DataRow last = null;
                foreach (DataRow row in ds.Tables["Versions"].Rows)
                    if ((int)row["DocumentID"] == documentID && (last == null || (int)row["Version"] > (int)last["Version"]))
                        last = row;
                return last;
            }

            /// <summary>
            /// Keeps a copy of the file as a new version of the document; returns the version row.
            /// </summary>
            private static DataRow AddVersion(DataSet ds, int documentID, string file)
            {
                DataRow last = LastVersion(ds, documentID);
                DataTable versions = ds.Tables["Versions"];
                DataRow version = versions.NewRow();
                version["ID"] = NextID(versions);
                version["DocumentID"] = documentID;
                version["Version"] = last == null ? 1 : (int)last["Version"] + 1;
                string stored = Path.Combine(DocumentStorePath, string.Format("{0}_{1}{2}", documentID, version["ID"], Path.GetExtension(file)));
                Directory.CreateDirectory(DocumentStorePath);
                File.Copy(file, stored, true);
                version["File"] = stored;
                version["Created"] = DateTime.Now;
                version["Workstation"] = Environment.MachineName;
                versions.Rows.Add(version);
                return version;
            }

            /// <summary>
            /// Adds the file as a new document; returns its ID.
            /// </summary>
            public static int Add(string filePath, string fileName, DocumentSources sourceID, string tags)
            {
                return Add(0, filePath, fileName, sourceID, 0, tags);
            }

            /// <summary>
            /// Adds a report's or job's output file as a new document of the journal record.
            /// </summary>
            public static int Add(int journalID, string filePath, DocumentSources sourceTypeID, int sourceID, string additionalJournalIDs,
                int retainRuleRuns, string retainRulePeriodType, int retainRulePeriodNumber, ElleNex.History.HistoryTypes retainRuleType)
            {
                return Add(journalID, filePath, Path.GetFileName(filePath), sourceTypeID, sourceID, null);
            }

            private static int Add(int journalID, string filePath, string fileName, DocumentSources sourceType, int sourceID, string tags)
            {
                if (!File.Exists(filePath))
                    throw new FileNotFoundException("The document file does not exist.", filePath);
                lock (Sync)
                {
                    DataSet ds = Open();
                    DataTable documents = ds.Tables["Documents"];
                    DataRow document = documents.NewRow();
                    document["ID"] = NextID(documents);
                    document["Name"] = string.IsNullOrEmpty(fileName) ? Path.GetFileName(filePath) : fileName;
                    document["FileType"] = Path.GetExtension(filePath);
                    document["SourceType"] = (int)sourceType;
                    document["SourceID"] = sourceID;
                    document["JournalID"] = journalID;
                    document["Tags"] = tags ?? "";
                    document["CheckedOutFile"] = "";
                    document["FolderID"] = 0;
                    document["Key"] = Guid.NewGuid();
                    documents.Rows.Add(document);
                    AddVersion(ds, (int)document["ID"], filePath);
                    Save(ds);
                    return (int)document["ID"];
                }
            }

            /// <summary>
            /// Fills doc with the document and the asked version (the last one for version 0),
            /// its versions (oldest first), notes and tags; false for an unknown document.
            /// </summary>
            public static bool GetByID(int documentID, int documentVersionID, ref BDocuments.Document doc, BDocuments.DocumentDataPresentation activeData)
            {
                DataSet ds = Open();
                DataRow document = Find(ds.Tables["Documents"], "ID", documentID);
                if (document == null)
                    return false;
                DataRow version = documentVersionID == 0 ? LastVersion(ds, documentID) : Find(ds.Tables["Versions"], "ID", documentVersionID);
                if (version == null || (int)version["DocumentID"] != documentID)
                    return false;
                doc.ID = documentID;
                doc.ActiveData = activeData;
                doc.Name = (string)document["Name"];
                doc.FileType = (string)document["FileType"];
                doc.CheckedOutBy = Convert.ToString(document["CheckedOutFile"]).Length > 0 ? Environment.UserName : "";
                doc.VersionID = (int)version["ID"];
                doc.Version = (int)version["Version"];
                doc.Pointer = (string)version["File"];
                doc.LastModifiedDate = (DateTime)version["Created"];
                doc.WorkstationLastModified = (string)version["Workstation"];
                DataRow first = Find(ds.Tables["Versions"], "DocumentID", documentID);
                doc.CreatedDate = (DateTime)first["Created"];
                doc.WorkstationCreated = (string)first["Workstation"];

                dsDocumentAdditionalData.NotesDataTable notes = new dsDocumentAdditionalData.NotesDataTable();
                foreach (DataRow note in ds.Tables["Notes"].Rows)
                    if ((int)note["VersionID"] == doc.VersionID)
                    {
                        DataRow row = notes.NewRow();
                        row["ID"] = note["ID"];
                        row["Note"] = note["Note"];
                        row["SubjectID"] = note["SubjectID"];
                        row["Created"] = note["Created"];
                        row["Order"] = notes.Rows.Count;
                        notes.Rows.Add(row);
                    }
                doc.NotesDataTable = notes;

                dsDocumentAdditionalData.TagsDataTable tags = new dsDocumentAdditionalData.TagsDataTable();
                string tagsXml = Convert.ToString(document["Tags"]);
                if (tagsXml.Length > 0)
                {
                    XmlDocument xml = new XmlDocument();
                    xml.LoadXml(tagsXml);
                    foreach (XmlNode node in xml.DocumentElement.ChildNodes)
                    {
                        DataRow row = tags.NewRow();
                        // A column the tag does not give holds its type's empty value, as a
                        // column of the store that is never null.
                        foreach (DataColumn column in tags.Columns)
                            row[column] = column.DataType == typeof(string) ? (object)"" : column.DataType == typeof(DateTime) ? DateTime.MinValue : Activator.CreateInstance(column.DataType);
                        foreach (XmlAttribute attribute in node.Attributes)
                            if (tags.Columns.Contains(attribute.Name))
                                row[attribute.Name] = Convert.ChangeType(attribute.Value, tags.Columns[attribute.Name].DataType, System.Globalization.CultureInfo.InvariantCulture);
                        tags.Rows.Add(row);
                    }
                }
                doc.TagsDataTable = tags;
                doc.VersionsDataTable = new dsDocumentAdditionalData.VersionsDataTable();
                doc.VersionsDataTable.Merge(new DataView(ds.Tables["Versions"], "DocumentID = " + documentID, "Version", DataViewRowState.CurrentRows).ToTable());
                return true;
            }

            /// <summary>
            /// The file of a document version, or null for an unknown version.
            /// </summary>
            public static string Retrieve(int documentVersionID)
            {
                DataRow version = Find(Open().Tables["Versions"], "ID", documentVersionID);
                return version == null ? null : (string)version["File"];
            }

            public static bool LoadFile(string filePath)
            {
                return !string.IsNullOrEmpty(filePath) && File.Exists(filePath);
            }

            /// <summary>
            /// Locks the document for editing (1; 0 when it is unknown or already checked out);
            /// getDocument gives a working copy of its last version in filePath.
            /// </summary>
            public static int CheckOut(int documentID, bool getDocument, out string filePath)
            {
                filePath = "";
                lock (Sync)
                {
                    DataSet ds = Open();
                    DataRow document = Find(ds.Tables["Documents"], "ID", documentID);
                    if (document == null || Convert.ToString(document["CheckedOutFile"]).Length > 0)
                        return 0;
                    DataRow version = LastVersion(ds, documentID);
                    string copy = Path.Combine(Path.GetTempPath(), string.Format("{0}_edit_{1}", documentID, document["Name"]));
                    if (getDocument)
                    {
                        File.Copy((string)version["File"], copy, true);
                        filePath = copy;
                    }
                    document["CheckedOutFile"] = copy;
                    Save(ds);
                    return 1;
                }
            }

            /// <summary>
            /// The working copy of a checked-out document (0), or -1 when it is not checked out.
            /// </summary>
            public static int RetrieveEdited(int id, out string filePath)
            {
                DataRow document = Find(Open().Tables["Documents"], "ID", id);
                filePath = document == null ? "" : Convert.ToString(document["CheckedOutFile"]);
                return filePath.Length > 0 ? 0 : -1;
            }

            /// <summary>
            /// Keeps the working copy as a new version and releases the lock; returns the new
            /// version's ID (0 when the document is not checked out).
            /// </summary>
            public static int CheckIn(int documentID, ref int versionNumber, ref DateTime lastModifiedOn)
            {
                lock (Sync)
                {
                    DataSet ds = Open();
                    DataRow document = Find(ds.Tables["Documents"], "ID", documentID);
                    string copy = document == null ? "" : Convert.ToString(document["CheckedOutFile"]);
                    if (copy.Length == 0 || !File.Exists(copy))
                        return 0;
                    DataRow version = AddVersion(ds, documentID, copy);
                    document["CheckedOutFile"] = "";
                    Save(ds);
                    File.Delete(copy);
                    versionNumber = (int)version["Version"];
                    lastModifiedOn = (DateTime)version["Created"];
                    return (int)version["ID"];
                }
            }

            /// <summary>
            /// Replaces the file of a version with the given one.
            /// </summary>
            public static bool Update(int documentID, int documentVersionID, string file)
            {
                DataRow version = Find(Open().Tables["Versions"], "ID", documentVersionID);
                if (version == null || (int)version["DocumentID"] != documentID)
                    return false;
                File.Copy(file, (string)version["File"], true);
                return true;
            }

            public static void DeleteCheckedOutCopy(string file)
            {
                if (File.Exists(file))
                    File.Delete(file);
            }

            /// <summary>
            /// Releases the lock without keeping the working copy; 1 when the document was
            /// checked out.
            /// </summary>
            public static int UndoCheckOut(int documentID)
            {
                lock (Sync)
                {
                    DataSet ds = Open();
                    DataRow document = Find(ds.Tables["Documents"], "ID", documentID);
                    if (document == null || Convert.ToString(document["CheckedOutFile"]).Length == 0)
                        return 0;
                    DeleteCheckedOutCopy((string)document["CheckedOutFile"]);
                    document["CheckedOutFile"] = "";
                    Save(ds);
                    return 1;
                }
            }

            /// <summary>
            /// Removes the document with its versions, files and notes.
            /// </summary>
            public static bool Delete(int documentID)
            {
                lock (Sync)
                {
                    DataSet ds = Open();
                    DataRow document = Find(ds.Tables["Documents"], "ID", documentID);
                    if (document == null)
                        return false;
                    DataRow version;
                    while ((version = Find(ds.Tables["Versions"], "DocumentID", documentID)) != null)
                        RemoveVersion(ds, version);
                    document.Delete();
                    ds.AcceptChanges();
                    Save(ds);
                    return true;
                }
            }

            /// <summary>
            /// Removes one version; the refs get the version left as the last one. The only
            /// version of a document is not removed.
            /// </summary>
            public static bool DeleteVersion(int documentVersionID, ref int lastDocumentVersionID, ref string user, ref string workstation,
                ref DateTime lastModifiedDate, ref int versionNumber)
            {
                lock (Sync)
                {
                    DataSet ds = Open();
                    DataRow version = Find(ds.Tables["Versions"], "ID", documentVersionID);
                    if (version == null)
                        return false;
                    int documentID = (int)version["DocumentID"];
                    int count = 0;
                    foreach (DataRow row in ds.Tables["Versions"].Rows)
                        if ((int)row["DocumentID"] == documentID)
                            count++;
                    if (count < 2)
                        return false;
                    RemoveVersion(ds, version);
                    ds.AcceptChanges();
                    DataRow last = LastVersion(ds, documentID);
                    lastDocumentVersionID = (int)last["ID"];
                    user = Environment.UserName;
                    workstation = (string)last["Workstation"];
                    lastModifiedDate = (DateTime)last["Created"];
                    versionNumber = (int)last["Version"];
                    Save(ds);
                    return true;
                }
            }

            private static void RemoveVersion(DataSet ds, DataRow version)
            {
                int versionID = (int)version["ID"];
                DataRow note;
                while ((note = Find(ds.Tables["Notes"], "VersionID", versionID)) != null)
                    note.Table.Rows.Remove(note);
                if (File.Exists((string)version["File"]))
                    File.Delete((string)version["File"]);
                version.Table.Rows.Remove(version);
            }

            /// <summary>
            /// Adds a note to a document version; the refs get its date and ID.
            /// </summary>
            public static bool NoteAdd(int documentVersionID, int subjectID, string noteText, int typeID, ref DateTime createdDate, ref int noteID)
            {
                lock (Sync)
                {
                    DataSet ds = Open();
                    if (Find(ds.Tables["Versions"], "ID", documentVersionID) == null)
                        return false;
                    DataTable notes = ds.Tables["Notes"];
                    DataRow note = notes.NewRow();
                    note["ID"] = NextID(notes);
                    note["VersionID"] = documentVersionID;
                    note["SubjectID"] = subjectID;
                    note["TypeID"] = typeID;
                    note["Note"] = noteText;
                    note["Created"] = DateTime.Now;
                    notes.Rows.Add(note);
                    Save(ds);
                    createdDate = (DateTime)note["Created"];
                    noteID = (int)note["ID"];
                    return true;
                }
            }

            public static bool NoteDelete(int noteID)
            {
                lock (Sync)
                {
                    DataSet ds = Open();
                    DataRow note = Find(ds.Tables["Notes"], "ID", noteID);
                    if (note == null)
                        return false;
                    ds.Tables["Notes"].Rows.Remove(note);
                    Save(ds);
                    return true;
                }
            }
        }
    }
}

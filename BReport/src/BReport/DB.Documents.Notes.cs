using System;
using System.Data;

namespace BReport
{
    public static partial class DB
    {
        public static partial class DocumentTransactions
        {
            /// <summary>
            /// Saves a note of the notes panel: noteID 0 adds it to the version, another ID gives
            /// that note the new subject and text. The refs get its date and ID.
            /// </summary>
            public static bool NoteSave(int documentVersionID, int subjectID, string noteText, int typeID, ref DateTime createdDate, ref int noteID)
            {
                if (noteID == 0)
                    return NoteAdd(documentVersionID, subjectID, noteText, typeID, ref createdDate, ref noteID);
                lock (Sync)
                {
                    DataSet ds = Open();
                    DataRow note = Find(ds.Tables["Notes"], "ID", noteID);
                    if (note == null)
                        return false;
                    note["SubjectID"] = subjectID;
                    note["Note"] = noteText;
                    Save(ds);
                    createdDate = (DateTime)note["Created"];
                    return true;
                }
            }

            /// <summary>
            /// The note subjects of a type (SubjectID, Subject).
            /// </summary>
            public static DataTable GetSubjects(int typeID)
            {
                lock (Sync)
                {
                    DataSet ds = Open();
                    DataTable table = new DataTable("Subjects");
                    table.Columns.Add("SubjectID", typeof(int));
                    table.Columns.Add("Subject", typeof(string));
                    foreach (DataRow row in ds.Tables["Subjects"].Rows)
                        if ((int)row["TypeID"] == typeID)
                            table.Rows.Add(row["ID"], row["Subject"]);
                    return table;
                }
            }

            /// <summary>
            /// Adds a note subject of a type; the ref gets its ID.
            /// </summary>
            public static bool SubjectAdd(string subject, int typeID, ref int subjectID)
            {
                lock (Sync)
                {
                    DataSet ds = Open();
                    DataTable subjects = ds.Tables["Subjects"];
                    DataRow row = subjects.NewRow();
                    row["ID"] = NextID(subjects);
                    row["TypeID"] = typeID;
                    row["Subject"] = subject;
                    subjects.Rows.Add(row);
                    Save(ds);
                    subjectID = (int)row["ID"];
                    return true;
                }
            }
        }
    }
}

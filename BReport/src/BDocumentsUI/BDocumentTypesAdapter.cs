using System;
using System.Data;
using System.IO;
using System.Xml;

namespace BDocumentsUI
{
    /// <summary>
    /// The document types of the document store: each type's description and its properties
    /// (the Model column holds the BDocumentProperties as XML), kept in DocumentTypes.xml in the
    /// store folder (BReport.DB.DocumentStorePath) next to the documents' index.
    /// </summary>
    public static class BDocumentTypesAdapter
    {
        private static readonly object Sync = new object();

        private static string TypesFile
        {
            get { return Path.Combine(BReport.DB.DocumentStorePath, "DocumentTypes.xml"); }
        }

        private static RTShared.RTDataSets.dsMiscData.DocumentTypesDataTable Open()
        {
            RTShared.RTDataSets.dsMiscData.DocumentTypesDataTable table = new RTShared.RTDataSets.dsMiscData.DocumentTypesDataTable();
            if (File.Exists(TypesFile))
                table.ReadXml(TypesFile);
            return table;
        }

        /// <summary>
        /// The document types; with an ID list (type IDs separated by commas) only those. The two
        /// flags are passed by the callers (the type list its edit mode) but no caller tells what
        /// they select, so every type of the list is given.
        /// </summary>
        public static RTShared.RTDataSets.dsMiscData.DocumentTypesDataTable Load(bool flag, string idList, bool editMode)
        {
            RTShared.RTDataSets.dsMiscData.DocumentTypesDataTable table = Open();
            if (!string.IsNullOrEmpty(idList))
            {
                string list = "," + idList.Replace(" ", "") + ",";
                foreach (DataRow row in table.Select())
                    if (list.IndexOf("," + row["TypeID"] + ",") == -1)
                        table.Rows.Remove(row);
            }
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// The stored row of a type, or null for an unknown type.
        /// </summary>
        public static RTShared.RTDataSets.dsMiscData.DocumentTypesRow Get(int typeID)
        {
            foreach (RTShared.RTDataSets.dsMiscData.DocumentTypesRow row in Open())
                if (row.TypeID == typeID)
                    return row;
            return null;
        }

        /// <summary>
        /// Stores the type (a new one when its TypeID is 0, which then gets its ID); returns the ID.
        /// </summary>
        public static int Save(BDocumentProperties properties)
        {
            lock (Sync)
            {
                RTShared.RTDataSets.dsMiscData.DocumentTypesDataTable table = Open();
                RTShared.RTDataSets.dsMiscData.DocumentTypesRow row = null;
                int next = 1;
                foreach (RTShared.RTDataSets.dsMiscData.DocumentTypesRow r in table)
                {
                    next = Math.Max(next, r.TypeID + 1);
                    if (r.TypeID == properties.TypeID)
                        row = r;
                }
                if (row == null)
                {
                    if (properties.TypeID == 0)
                        properties.TypeID = next;
                    row = (RTShared.RTDataSets.dsMiscData.DocumentTypesRow)table.NewRow();
                    row.ID = properties.TypeID;
                    row.TypeID = properties.TypeID;
                    table.Rows.Add(row);
                }
                XmlDocument xml = new XmlDocument();
                xml.AppendChild(properties.XMLNodeGet(xml, "DocumentProperties", "", 0));
                row.Description = properties.Description ?? "";
                row.Model = xml.OuterXml;
                row.FormulaAvailable = !string.IsNullOrEmpty(properties.AttachmentName);
                Directory.CreateDirectory(BReport.DB.DocumentStorePath);
                table.WriteXml(TypesFile, XmlWriteMode.WriteSchema);
                return properties.TypeID;
            }
        }

        /// <summary>
        /// Removes the type; false when there is none with this ID.
        /// </summary>
        public static bool Delete(int typeID)
        {
            lock (Sync)
            {
                RTShared.RTDataSets.dsMiscData.DocumentTypesDataTable table = Open();
                foreach (RTShared.RTDataSets.dsMiscData.DocumentTypesRow row in table)
                    if (row.TypeID == typeID)
                    {
                        table.Rows.Remove(row);
                        table.WriteXml(TypesFile, XmlWriteMode.WriteSchema);
                        return true;
                    }
                return false;
            }
        }
    }
}

using System.Xml;

namespace BDocumentsUI
{
    /// <summary>
    /// The document type the properties belong to, read from the store's document types.
    /// </summary>
    public partial class BDocumentProperties
    {
        /// <summary>
        /// The type's ID in the store (0 for a type not stored yet).
        /// </summary>
        public int TypeID { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Fills the properties with those of the stored type; false for an unknown type.
        /// </summary>
        public bool ReadType(int typeID)
        {
            RTShared.RTDataSets.dsMiscData.DocumentTypesRow row = BDocumentTypesAdapter.Get(typeID);
            if (row == null)
                return false;
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(row.Model);
            XMLNodeSet(xml.DocumentElement, "", 0);
            TypeID = typeID;
            Description = row.Description;
            return true;
        }
    }
}

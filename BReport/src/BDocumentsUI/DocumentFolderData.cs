using System.Data;

namespace BDocumentsUI
{
    /// <summary>
    /// A document folder as the document forms walk it: its class definition, its row, the row
    /// of the object it relates to, and the folder it sits in.
    /// </summary>
    public partial class DocumentFolderData
    {
        public DocumentClassDefinition ClassDefinition { get; set; }

        public DataRow DataRow { get; set; }

        public DataRow ObjectRelationData { get; set; }

        public DocumentFolderData Owner { get; set; }
    }

    /// <summary>
    /// The definition of a kind of document folder.
    /// </summary>
    public partial class DocumentClassDefinition
    {
        public string Key { get; set; }
    }

    /// <summary>
    /// What a document folder parameter asks its host for when it resolves a value.
    /// </summary>
    public class ProcessDocumentFolderDataRequestData
    {
        public BDocuments.DocumentFolder DocumentFolder { get; set; }

        public int DataRequestSelectId { get; set; }

        public string DataRequestType { get; set; }

        public string DataRequestValue { get; set; }

        public FilterComponents.Parameter.ValueSourceTypes DataRequestValueSourceType { get; set; }
    }
}

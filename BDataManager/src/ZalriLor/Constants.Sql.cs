namespace ZalriLor
{
    /// <summary>
    /// The SQL joiners the document folder queries use (BDocumentsUI
    /// ProcessDocumentFolderDocumentParameterData). Their texts are not in the tree, so each comes
    /// back as its own name.
    /// </summary>
    public partial class Constants
    {
        public const string cqlAnd = nameof(cqlAnd);
        public const string cqlOr = nameof(cqlOr);
        public const string cqlANDString = nameof(cqlANDString);
    }

    public static class ControlData
    {
        public const string csqlInnerJoin = nameof(csqlInnerJoin);
    }
}

namespace ZalriLor
{
    public partial class Constants
    {
        /// <summary>
        /// Names of the values a new document's name expression may use (BDocumentsUI frmNewDocumentData).
        /// </summary>
        public static class DocumentData
        {
            public static class MailParameters
            {
                public const string AttatchmentName = nameof(AttatchmentName);
            }
        }

        /// <summary>
        /// The columns of the document types table (RTShared dsMiscData.DocumentTypes) a type
        /// list shows and selects by.
        /// </summary>
        public static class DocumentTypes
        {
            public const string DisplayMember = "Description";
            public const string ValueMember = "ID";
        }
    }
}

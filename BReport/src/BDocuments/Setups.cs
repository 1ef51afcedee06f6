namespace BDocuments
{
    /// <summary>
    /// Table and column names of the document schema the document folder queries use
    /// (BDocumentsUI ProcessDocumentFolderDocumentParameterData). The schema is not in the tree,
    /// so each name comes back as itself.
    /// </summary>
    public static class Setups
    {
        public static class DocSQLFields
        {
            public const string cqlDocument = nameof(cqlDocument);
            public const string cqlEvent = nameof(cqlEvent);
        }

        public static class DocClassDefs
        {
            public const string cqlDc_Nam = nameof(cqlDc_Nam);
        }

        public static class DocPropsDefs
        {
            public const string cqlDp_Nam = nameof(cqlDp_Nam);
            public const string cqlDp_Typ = nameof(cqlDp_Typ);
        }

        public static class DocExplosionsDefs
        {
            public const string cqlEs_Pro = nameof(cqlEs_Pro);
        }
    }

    /// <summary>
    /// Document class definitions.
    /// </summary>
    public static class DocumentDefinitions
    {
        /// <summary>
        /// A definition that stands for any document class: no key, no properties, no filter.
        /// </summary>
        public static BDocumentsUI.DocumentClassDefinition GetAnyDefinition()
        {
            return new BDocumentsUI.DocumentClassDefinition();
        }
    }
}

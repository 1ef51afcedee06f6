namespace BSource
{
    /// <summary>
    /// Names of the object values, object relations and document explosions schema the document
    /// folder queries use (BDocumentsUI ProcessDocumentFolderDocumentParameterData). The schema is
    /// not in the tree, so each name comes back as itself.
    /// </summary>
    public static class ObjectValues
    {
        public const string cRdfObjectValueScopeValuesAny = nameof(cRdfObjectValueScopeValuesAny);
        public const string cqlvSeparator = nameof(cqlvSeparator);
    }

    public static class ObjectRelations
    {
        public const string cqlrLeftObjectKey = nameof(cqlrLeftObjectKey);
        public const string cqlrRightObjectKey = nameof(cqlrRightObjectKey);
    }

    public static class DocExplosions
    {
        public const string cqlEp_Pro = nameof(cqlEp_Pro);
        public const string cqlEs_Cla = nameof(cqlEs_Cla);
    }

    /// <summary>
    /// Fills a document class definition for a folder condition.
    /// </summary>
    public static class GetDocumentFolderData
    {
        /// <summary>
        /// Adds to the definition a property for each field the condition and its child
        /// conditions compare, so that the folder query can look each one up.
        /// </summary>
        public static void GetDocumentFolder(BDocumentsUI.DocumentClassDefinition definition, BFilter.Conditions.Condition condition)
        {
            if (!string.IsNullOrEmpty(condition.Element) && !definition.Properties.Contains(condition.Element))
                definition.Properties.Add(new BDocumentsUI.BDocumentProperty { Key = condition.Element });
            if (condition.Conditions != null)
                foreach (BFilter.Conditions.Condition child in condition.Conditions)
                    GetDocumentFolder(definition, child);
        }
    }
}

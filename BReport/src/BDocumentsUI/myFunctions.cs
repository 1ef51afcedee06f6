namespace BDocumentsUI
{
    /// <summary>
    /// Helpers of the document property editor (frmNewDocumentProperty).
    /// </summary>
    internal static class myFunctions
    {
        public static bool IsDocumentPropertyEnable(BDocumentProperty property)
        {
            return property.Enabled;
        }

        public static void SetDocumentPropertyEnable(BDocumentProperty property, bool enable)
        {
            property.Enabled = enable;
        }

        /// <summary>
        /// Writes the edited copy back into the stored entry.
        /// </summary>
        public static bool UpdateDocumentProperty(IDocumentProperty target, BDocumentProperty source)
        {
            if (target == null || source == null)
                return false;
            target.CopyFrom(source);
            BDocumentProperty stored = target as BDocumentProperty;
            if (stored != null)
            {
                stored.ID = source.ID;
                stored.Comments = source.Comments;
                stored.Parameter = source.Parameter;
                stored.Column = source.Column;
                stored.Value = source.Value;
                stored.DataSourceAlias = source.DataSourceAlias;
                stored.OrderIndex = source.OrderIndex;
                stored.Enabled = source.Enabled;
            }
            return true;
        }
    }
}

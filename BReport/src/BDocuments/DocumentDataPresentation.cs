namespace BDocuments
{
    /// <summary>
    /// Specifies the data presentation types
    /// </summary>
    public enum DocumentDataPresentation
    {
        /// <summary>
        /// NA is zero, so combined values with no panel bit set equal NA.
        /// </summary>
        NA = 0,
        Viewer = 16,
        Versions = 2,
        Tags = 4,
        Notes = 8,
        Properties = 32,
        AllDocumentData = Viewer | Versions | Tags | Notes | Properties
    }
}

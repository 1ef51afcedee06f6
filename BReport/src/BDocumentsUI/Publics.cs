namespace BDocumentsUI
{
    /// <summary>
    /// New objects of the document-type list: the type dialog and a type's empty properties.
    /// </summary>
    public static class Publics
    {
        public static frmDocumentType GetNewDocTypeDataForm()
        {
            return new frmDocumentType();
        }

        public static BDocumentProperties GetNewDocumentProperties()
        {
            return new BDocumentProperties();
        }
    }
}

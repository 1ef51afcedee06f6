namespace BDocumentsUI
{
    public partial class BDocumentProperty
    {
        /// <summary>
        /// Whether the property is in use (the property editor's Enable check box).
        /// </summary>
        public bool Enabled { get; set; } = true;
    }
}

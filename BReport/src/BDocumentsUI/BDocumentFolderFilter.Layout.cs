namespace BDocumentsUI
{
    public partial class BDocumentFolderFilter
    {
        /// <summary>
        /// The column of the host's layout the filter is placed in.
        /// </summary>
        public int ColumnIndex { get; set; }

        /// <summary>
        /// What the host shows the filter for (the folder data it edits).
        /// </summary>
        public object Content { get; set; }
    }
}

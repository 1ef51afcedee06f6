namespace DalviRex
{
    /// <summary>
    /// Naming of the uploaded file in the site.
    /// </summary>
    public sealed partial class SharePointFileData
    {
        /// <summary>
        /// Sub site the file is uploaded to; put before the file name.
        /// </summary>
        public string SubSite { get; set; }

        /// <summary>
        /// Keep the local file name as the name of the uploaded file.
        /// </summary>
        public bool KeepFileNameWhenUploading { get; set; }
    }
}

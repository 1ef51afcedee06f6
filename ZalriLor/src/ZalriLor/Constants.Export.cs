namespace ZalriLor
{
    public partial class Constants
    {
        /// <summary>
        /// The extension of the files jobs and reports are exported to and imported from.
        /// </summary>
        public const string ExportFileExtension = "xml";
    }
}

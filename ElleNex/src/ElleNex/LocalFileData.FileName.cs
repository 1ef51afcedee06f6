namespace ElleNex
{
    /// <summary>
    /// The name of a delivered file: the directory and name formulas (their placeholders are resolved
    /// through BDocuments.FormulaFormatter when the file is written), the extension and the file last
    /// written.
    /// </summary>
    public partial class LocalFileData
    {
        /// <summary>
        /// Directory of the file, relative to the output folder; may hold formula placeholders: the
        /// path the delivery dialog keeps in FormulaForFileName.
        /// </summary>
        public string RelativeDirectory => FormulaForFileName;

        /// <summary>
        /// Name of the file without extension; may hold formula placeholders: the dialog's FileName.
        /// </summary>
        public string RelativeFileName => FileName;

        /// <summary>
        /// Extension of the file (e.g. ".pdf").
        /// </summary>
        public string FileExtension { get; set; }

        /// <summary>
        /// Full path of the file last written for this delivery.
        /// </summary>
        public string LocalFileName { get; set; } = "";
    }
}

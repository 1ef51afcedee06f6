namespace BReport
{
    public partial class User
    {
        /// <summary>
        /// How the user sees report results (ReportViewers.GetViewerType); 0 leaves it to the
        /// report.
        /// </summary>
        public int ViewMode { get; set; }
    }
}

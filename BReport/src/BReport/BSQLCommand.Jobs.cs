namespace BReport
{
    public partial class BSQLCommand
    {
        /// <summary>The job whose query this editor edits (the job editor's query page).</summary>
        public Jobs.Job ReportJob { get; set; }
    }
}

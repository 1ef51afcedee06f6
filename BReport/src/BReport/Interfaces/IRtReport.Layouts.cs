namespace BReport.Interfaces
{
    public partial interface IRtReport
    {
        /// <summary>The report's saved viewer layouts (the one shown first among them).</summary>
        ReportLayouts ReportLayouts { get; set; }
    }
}

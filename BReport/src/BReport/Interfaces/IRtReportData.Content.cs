namespace BReport.Interfaces {
  public partial interface IRtReportData {
    /// <summary>
    /// The report definition as XML, what Report.Create makes a report from.
    /// </summary>
    string ReportContent { get; }
  }
}

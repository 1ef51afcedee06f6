namespace BReport.Interfaces
{
  /// <summary>
  /// Defines where the report connection is set.
  /// </summary>
  public enum ConnectionPositions
  {
    /// <summary>No connection.</summary>
    None = 0,
    /// <summary>Connection is set on the report type.</summary>
    ReportType = 1,
    /// <summary>Connection is set on the report.</summary>
    Report = 2,
    /// <summary>The connection set on the report type, chosen as the report's parent connection (frmReportData).</summary>
    Parent = ReportType,
    /// <summary>Each data source of the report has its own connection (several databases; the SQL query report type).</summary>
    MultiDBMultiDS = 3
  }
}

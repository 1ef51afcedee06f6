namespace BReport.Interfaces
{
  public partial interface IRtReport
  {
    /// <summary>The connections the report offers (a job step takes its View connection).</summary>
    AvailableConnections AvailableConnections { get; }
    /// <summary>The report's definition (its data part) a delivery list works against.</summary>
    IRtReportData Definition { get; }
  }
}

namespace BReport.Interfaces {
  public partial interface IRtReportData {
    /// <summary>
    /// Gets the name of the report type (what the report wizard lists).
    /// </summary>
    string Name { get; }
    /// <summary>
    /// Gets the string a report of this type is created from and stored under (its type).
    /// </summary>
    string DataString { get; }
  }
}

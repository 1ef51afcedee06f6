namespace BReport.Interfaces
{
  /// <summary>
  /// Interface that specifies object that supports report layout.
  /// </summary>
  public interface ILayoutSupport
  {
    /// <summary>
    /// Gets or sets the report layouts. 
    /// </summary>
    ReportLayouts Layouts { get; set; }
  }
}

namespace BReport.Jobs
{
  /// <summary>
  /// ReportAction 
  /// </summary>
  public enum ReportActions
  {
    /// <summary>ReadyToStart. </summary>     
    ReadyToStart=0,
    /// <summary>Completed. </summary>     
    Completed
  }
}

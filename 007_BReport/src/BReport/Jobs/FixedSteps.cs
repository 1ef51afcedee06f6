namespace BReport.Jobs
{
  /// <summary>
  /// FixedSteps 
  /// </summary>
  public enum FixedSteps
  {
    /// <summary>Unknown. </summary>     
    Unknown=0,
    /// <summary>Current. </summary>     
    Current,
    /// <summary>Next. </summary>     
    Next,
    /// <summary>Previous. </summary>     
    Previous,
    /// <summary>First. </summary>     
    First,
    /// <summary>Last. </summary>     
    Last,
    /// <summary>Exit. </summary>     
    Exit,
    /// <summary>ExitJob. </summary>     
    ExitJob
  }
}

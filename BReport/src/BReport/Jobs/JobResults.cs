namespace BReport.Jobs
{
  /// <summary>
  /// List of results
  /// </summary>
  public enum JobResults
  {  
    /// <summary>Unknown. </summary>     
    Unknown=0,
    /// <summary>Success. </summary>     
    Success=1,
    /// <summary>Failure. </summary>     
    Failure,
    /// <summary>Interupted. </summary>     
    Interupted,
    /// <summary>Cancelled: the run was interrupted. </summary>
    Cancelled = Interupted,
    /// <summary>Errors: the run failed. </summary>
    Errors = Failure,
    /// <summary>Completed: the run succeeded. </summary>
    Completed = Success
  }
}

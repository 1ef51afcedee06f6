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
    ExitJob,
    /// <summary>The steps the condition editor offers by name; a job run has no step for them.</summary>
    PreviousLeaseInactivity,
    LastPeriodStatement,
    ThisLease,
    TemplateEmail,
    ClientInvoiceAndStatement,
    ActivityProcessing,
    Invoicing,
    /// <summary>A step named by its key (the editor's name for Unknown).</summary>
    None = Unknown
  }
}

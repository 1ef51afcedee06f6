namespace BReport.Jobs
{
  /// <summary>
  /// Job step major types.
  /// </summary>
  public enum StepMajorTypes
  {
    /// <summary>
    /// Unknown major type.
    /// </summary>
    Unknown=0,
    /// <summary>
    /// Command.
    /// </summary>
    Command,
    /// <summary>
    /// Condition.
    /// </summary>
    Condition,
    /// <summary>
    /// Service.
    /// </summary>
    Service,
    /// <summary>
    /// File.
    /// </summary>
    File,
    /// <summary>
    /// A step (report, script or external file).
    /// </summary>
    Step,
    /// <summary>
    /// A group of conditions (Then or Else).
    /// </summary>
    SetAction
  }
}

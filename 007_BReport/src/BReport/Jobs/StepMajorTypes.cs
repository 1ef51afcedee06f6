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
    File
  }
}

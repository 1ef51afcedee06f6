using System.ComponentModel;

namespace BReport.Jobs {
  /// <summary>
  /// Defines job types.
  /// </summary>
  public enum JobTypes {
    /// <summary>
    /// Simple job.
    /// </summary>
    [Description("Simple job")]
    Simple = 0,
    /// <summary>
    /// Batch job.
    /// </summary>
    [Description("Batch list")]
    Batch = 1
  }
}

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
    Batch = 1,
    /// <summary>
    /// Report job (its steps run over the rows of the job's query).
    /// </summary>
    [Description("Report job")]
    Report = 2,
    /// <summary>
    /// Job with parameters its steps take values from.
    /// </summary>
    [Description("Parametrized job")]
    Parametrized = 3,
    /// <summary>
    /// No type chosen yet (the job editor's type list starts without a choice).
    /// </summary>
    [Description("")]
    NonSelect = -1
  }
}

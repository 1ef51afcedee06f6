using Results = ZalriLor.Results;

public sealed partial class Report
{
    /// <summary>
    /// The state of the run's output (Execute sets NotGenerated before the file is made); kept
    /// apart from the run's outcome, which Execute returns.
    /// </summary>
    public new Results Result { get; private set; }
}

namespace BReport.Jobs
{
  /// <summary>
  /// StepTypes.
  /// </summary>
  public enum StepTypes
  {
  /// <summary>Unknown. </summary>     
  Unknown=0,
  /// <summary>Report. </summary>     
  Report,
  /// <summary>Command step. </summary>     
  Command,
  /// <summary>Condition before. </summary>     
  ConditionBefore,
  /// <summary>Condition after. </summary>     
  ConditionAfter,
  /// <summary>Service condition before. </summary>     
  ServiceConditionBefore,
  /// <summary>Service condition after. </summary>     
  ServiceConditionAfter,
  /// <summary>File. </summary>     
  File
  }
}

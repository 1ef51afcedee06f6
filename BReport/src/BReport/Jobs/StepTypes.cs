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
  File,
  // The kinds the job editor (frmJobData, frmJobStep) shows in its step tree.
  /// <summary>No kind (a tree node without a step). </summary>
  None = 100,
  /// <summary>Report step. </summary>
  ReportStep,
  /// <summary>Script step. </summary>
  ScriptStep,
  /// <summary>Step running an external file. </summary>
  ExecuteStep,
  /// <summary>Condition of the Then group. </summary>
  Condition,
  /// <summary>Condition of the Else group. </summary>
  ElseCondition,
  /// <summary>The Then group of a step's conditions. </summary>
  Action,
  /// <summary>The Else group of a step's conditions. </summary>
  ElseAction,
  /// <summary>Step delivering through a command. </summary>
  Delivery,
  /// <summary>Step processing a report: the report step, under the name the step editor (frmJobStep) uses. </summary>
  Process = ReportStep
  }
}

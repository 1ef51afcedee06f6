using System;

namespace BReport.Jobs
{
    /// <summary>
    /// What the job editor (frmJobData) keeps on a step: its Then and Else condition groups, its
    /// position, the external file of an execute step and an identity for a new step.
    /// </summary>
    public partial class JobStep
    {
        private JobStepConditions _elseConditions;

        /// <summary>The conditions whose goto is taken when they are met (the step's Conditions).</summary>
        public JobStepConditions ThenConditions
        {
            get { return _conditions; }
        }

        /// <summary>The Else group of the step's conditions.</summary>
        public JobStepConditions ElseConditions
        {
            get
            {
                if (_elseConditions == null)
                    _elseConditions = new JobStepConditions(this);
                return _elseConditions;
            }
        }

        /// <summary>Whether the step's conditions are checked when it runs.</summary>
        public enum ProcessConditionList
        {
            None = 0,
            Conditional = 1
        }

        /// <summary>The step's kind (Type under the name the step editor uses).</summary>
        public StepTypes StepType
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>The connection the step's report or command runs on.</summary>
        public BDataManager.ConnectionData Connection { get; set; }

        /// <summary>The command a delivery step runs.</summary>
        public BDataManager.Command Command { get; set; }

        /// <summary>Where a process step's result goes.</summary>
        public ElleNex.DeliveryList Delivery { get; set; }

        public ProcessConditionList ProcessConditions { get; set; }

        /// <summary>The job the step belongs to.</summary>
        public object Parent
        {
            get { return _job; }
        }

        /// <summary>The fields of the job's query a step's formulas can use.</summary>
        public BDataManager.ColumnsCollection Variables
        {
            get { return _job != null && _job.Query != null ? _job.Query.ResultColumns : null; }
        }

        public void ClearReport()
        {
            _report = null;
        }

        /// <summary>The step's position in its job.</summary>
        public int Order { get; set; }

        /// <summary>The file an execute step runs.</summary>
        public ExternalStepData External { get; set; }

        /// <summary>The full name of the file an execute step was chosen from.</summary>
        public string SourceFile { get; set; }

        /// <summary>Set while the step holds data its editor found wrong.</summary>
        public bool HasError { get; set; }

        /// <summary>Gives a new step a key no step of its job uses yet.</summary>
        public void NewID()
        {
            _key = _job != null ? _job.GetNewStepName("S") : Guid.NewGuid().ToString("N");
        }

        /// <summary>Called before the step's editor opens on it.</summary>
        public void BeginEdit()
        {
            HasError = false;
        }

        /// <summary>
        /// Drops what depends on the job's type (the job type changed): the report and, with
        /// conditions, the condition groups.
        /// </summary>
        public void Reset(bool conditions)
        {
            _report = null;
            HasError = false;
            if (conditions)
            {
                _conditions.Clear();
                ElseConditions.Clear();
            }
        }
    }

    /// <summary>
    /// The external file an execute step runs: its folder and name (as parameters, so they can
    /// come from formulas) and its extension.
    /// </summary>
    public class ExternalStepData
    {
        public FilterComponents.Parameter Path { get; set; }

        public FilterComponents.Parameter FileName { get; set; }

        public string Extension { get; set; }
    }
}

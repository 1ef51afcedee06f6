namespace BReport.Jobs
{
    public partial class JobStepCondition
    {
        /// <summary>True for a condition of the step's Then group, false for its Else group.</summary>
        public bool IsThen { get; set; }

        /// <summary>The condition's position in its group.</summary>
        public int Order { get; set; }
    }

    public partial class JobStepConditions
    {
        /// <summary>The condition at a position of the list.</summary>
        public new JobStepCondition this[int index]
        {
            get { return (JobStepCondition)base[index]; }
        }

        /// <summary>A new condition of this list, not added yet (the editor adds it on OK).</summary>
        public JobStepCondition CreateNew()
        {
            return new JobStepCondition(this);
        }
    }
}

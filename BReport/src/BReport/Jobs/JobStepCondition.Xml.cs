using System.Xml;

namespace BReport.Jobs
{
    public partial class JobStepCondition
    {
        /// <summary>
        /// The condition's node with its goto target as a child, the form XMLNodeSet reads.
        /// </summary>
        public override XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = base.XMLNodeGet(xmlDoc, name, password, options);
            if (element != null)
                element.SetAttribute("Before", this.IsBeforeCondition.ToString());
            if (element != null && _conditions != null && _conditions.Count > 0)
                element.AppendChild(_conditions.XMLNodeGet(xmlDoc, "Rule", password, options));
            if (element != null && this.GotoStep != null)
                element.AppendChild(this.GotoStep.XMLNodeGet(xmlDoc, XmlConstants.strXML_REPORT_JOB_BEGIN_CONDITION_ACTION_GOTO, password, options));
            return element;
        }

        /// <summary>
        /// The text of the destination the condition sends the job to.
        /// </summary>
        public string UserDestinationQueryDescription(TargetDestinationTypes targetType)
        {
            if (this.GotoStep == null)
                return "";
            if (this.GotoStep.FixedStepKey != FixedSteps.Unknown)
                return GetRelativeStep(this.GotoStep.FixedStepKey);
            Job job = this.ParentCollection != null ? this.ParentCollection.Job : null;
            if (job != null && job.Steps.ContainsKey(this.GotoStep.StepKey))
                return job.Steps[this.GotoStep.StepKey].UserDescription;
            return this.GotoStep.StepKey ?? "";
        }
    }

    /// <summary>
    /// Where a job-step condition sends the run: nowhere (the source step is described) or to a
    /// goto step.
    /// </summary>
    public enum TargetDestinationTypes
    {
        None = 0,
        GoToStep = 1
    }
}

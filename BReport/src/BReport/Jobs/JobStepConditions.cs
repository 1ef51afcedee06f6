using System;
using System.Xml;
using BFilter.Conditions;

namespace BReport.Jobs
{
    /// <summary>
    /// The conditions of one job step, run before or after it; each can send the job to another
    /// step.
    /// </summary>
    public partial class JobStepConditions : Conditions
    {
        private readonly JobStep _step;

        public JobStepConditions(JobStep step)
            : base(step)
        {
            _step = step;
            VariableCollections = new JobStepVariableCollections(this);
        }

        public JobStep JobStep
        {
            get { return _step; }
        }

        public Job Job
        {
            get { return _step != null ? _step.Job : null; }
        }

        /// <summary>
        /// A key no condition of this list uses yet, made from the prefix.
        /// </summary>
        public string userGenerateObjectKey(string prefix)
        {
            return GetFreeItemKey(prefix);
        }

        public JobStepCondition NewCondition()
        {
            JobStepCondition condition = new JobStepCondition(this);
            Add(condition);
            return condition;
        }

        /// <summary>
        /// Reads the list back as job-step conditions (with their goto targets).
        /// </summary>
        public override bool XMLNodeSet(XmlNode node, string password, int options)
        {
            Clear();
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element)
                    continue;
                JobStepCondition condition = new JobStepCondition(this);
                condition.XMLNodeSet(child, password, options);
                condition.IsBeforeCondition = ((XmlElement)child).GetAttribute("Before") == bool.TrueString;
                XmlNode rule = child.SelectSingleNode("Rule");
                if (rule != null)
                    condition.StepCondition.XMLNodeSet(rule, password, options);
                Add(condition);
            }
            return true;
        }
    }
}

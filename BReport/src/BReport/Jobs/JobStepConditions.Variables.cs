using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using BFilter.Conditions;
using ZalriLor;

namespace BReport.Jobs
{
    public partial class JobStepConditions
    {
        /// <summary>
        /// What a yes/no job variable offers in the condition editor.
        /// </summary>
        public enum JobStepConditionsActions
        {
            None = 0
        }

        /// <summary>
        /// The job's own variables a condition can test (BFilter.Conditions.Variables): the last
        /// action's result (yes/no) and the index of the current step.
        /// </summary>
        public static IEnumerable<ConditionVariable> ListVariables()
        {
            foreach (Variables variable in Enum.GetValues(typeof(Variables)))
            {
                string subName = variable.ToString();
                DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(
                    typeof(Variables).GetField(subName), typeof(DescriptionAttribute));
                string text = description != null ? description.Description : subName;
                SimpleTypes type = variable == Variables.ActionResult ? SimpleTypes.Boolean : SimpleTypes.Number;
                yield return new ConditionVariable(text, subName, type, text, VariableOriginTypes.Variable);
            }
        }

        /// <summary>
        /// Checks this step's enabled conditions of one kind (before or after the step) in order,
        /// with the job variables at their current values. The first one met decides: target is
        /// the step its goto names (null ends the run). False when none is met.
        /// </summary>
        public bool Decide(bool before, bool actionResult, int stepIndex, out JobStep target)
        {
            target = null;
            if (!Enabled)
                return false;
            Dictionary<string, object> values = new Dictionary<string, object>();
            char prefix = ConditionVariable.Prefix(VariableOriginTypes.Variable);
            values[prefix + Variables.ActionResult.ToString()] = actionResult;
            values[prefix + Variables.CurrentStepIndex.ToString()] = stepIndex;
            if (Job != null && Job.Parameters != null)
                foreach (FilterComponents.Parameter parameter in Job.Parameters)
                    values[ConditionVariable.Prefix(VariableOriginTypes.Parameter) + parameter.Name] = parameter.Value;
            foreach (Condition item in this)
            {
                JobStepCondition condition = item as JobStepCondition;
                if (condition == null || !condition.Enabled || condition.IsBeforeCondition != before || !condition.IsMet(values))
                    continue;
                if (condition.GotoStep != null && Job != null)
                    target = condition.GotoStep.GetStep(Job, JobStep != null ? JobStep.Key : null);
                return true;
            }
            return false;
        }
    }
}

namespace BReport.Jobs
{
    /// <summary>
    /// The variables a step's conditions can test besides the job's own: the result columns of the
    /// step's command and the job's parameters.
    /// </summary>
    public class JobStepVariableCollections : BFilter.Conditions.ConditionVariableCollections
    {
        private readonly JobStepConditions _conditions;

        public JobStepVariableCollections(JobStepConditions conditions)
            : base(conditions)
        {
            _conditions = conditions;
        }

        public override object Variables(BFilter.Conditions.VariableOriginTypes origin, bool create)
        {
            JobStep step = _conditions.JobStep;
            if (origin == BFilter.Conditions.VariableOriginTypes.CommandResult && step != null && step.Command != null)
                return step.Command.ResultColumns;
            if (origin == BFilter.Conditions.VariableOriginTypes.Parameter && _conditions.Job != null && _conditions.Job.Parameters != null)
                return _conditions.Job.Parameters;
            return base.Variables(origin, create);
        }
    }
}

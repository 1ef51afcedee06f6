using System.Collections.Generic;
using BFilter.Conditions;

namespace BReport.Jobs
{
    public partial class JobStepCondition
    {
        /// <summary>
        /// The rule of the condition: its clauses, joined by its LogicalOperator.
        /// </summary>
        public Conditions StepCondition
        {
            get { return _conditions; }
            set { _conditions = value; }
        }

        /// <summary>
        /// The list the condition editor reads its clauses into.
        /// </summary>
        public Conditions FindSource()
        {
            return _conditions;
        }

        public static string ToStringR(JobStepCondition condition, DescriptionType type, bool formatted)
        {
            return ToStringR(condition, 0, type, formatted, false);
        }

        /// <summary>
        /// The condition and, below it, its clauses as one text: each clause in the given form,
        /// joined by the condition's logical operator; nested rules in brackets below level 0.
        /// </summary>
        public static string ToStringR(Condition condition, int level, DescriptionType type, bool formatted, bool html)
        {
            List<string> parts = new List<string>();
            string own = condition.GetDescription(type, formatted, html);
            if (own != "")
                parts.Add(own);
            JobStepCondition stepCondition = condition as JobStepCondition;
            if (stepCondition != null && stepCondition._conditions != null)
                foreach (Condition item in stepCondition._conditions)
                {
                    string text = ToStringR(item, level + 1, type, formatted, html);
                    if (text != "")
                        parts.Add(text);
                }
            string joined = string.Join(condition.LogicalOperator == LogicalOperators.Or ? " OR " : " AND ", parts);
            return level > 0 && parts.Count > 1 ? "(" + joined + ")" : joined;
        }
    }

    public partial class JobStepConditions
    {
        private JobStepCondition _editedCondition;

        /// <summary>
        /// The condition the editor shows its live description on while the user edits; the
        /// edited condition itself changes on OK only.
        /// </summary>
        public JobStepCondition StepCondition
        {
            get { return _editedCondition ?? (_editedCondition = new JobStepCondition(this)); }
        }
    }
}

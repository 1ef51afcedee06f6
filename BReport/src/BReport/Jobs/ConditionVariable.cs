using BFilter.Conditions;
using ZalriLor;

namespace BReport.Jobs
{
    /// <summary>
    /// A variable a job-step condition can test (the job's own variables, a command's result
    /// columns, parameters). Its key in the condition tree and filter is the origin's prefix
    /// followed by its sub-name, e.g. "VActionResult".
    /// </summary>
    public class ConditionVariable
    {
        public ConditionVariable(string name, string subName, SimpleTypes type, string description, VariableOriginTypes origin)
        {
            Name = name;
            SubName = subName;
            Type = type;
            Description = description;
            Origin = origin;
        }

        public string Name { get; private set; }

        public string SubName { get; private set; }

        public SimpleTypes Type { get; private set; }

        public string Description { get; private set; }

        public VariableOriginTypes Origin { get; private set; }

        /// <summary>
        /// The key of this variable in the condition tree and in a condition's Element.
        /// </summary>
        public string Key
        {
            get { return Prefix(Origin) + SubName; }
        }

        /// <summary>
        /// The character that starts the keys of an origin, so that equal names of different
        /// groups stay distinct.
        /// </summary>
        public static char Prefix(VariableOriginTypes origin)
        {
            switch (origin)
            {
                case VariableOriginTypes.Variable:
                    return 'V';
                case VariableOriginTypes.CommandResult:
                    return 'R';
                case VariableOriginTypes.Parameter:
                    return 'P';
                default:
                    return 'U';
            }
        }
    }
}

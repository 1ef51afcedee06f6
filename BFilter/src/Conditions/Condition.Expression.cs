using System.Collections.Generic;

namespace BFilter.Conditions
{
    public partial class Condition
    {
        /// <summary>
        /// The condition's value formulas and their resolved code (null when the condition has none).
        /// </summary>
        public ConditionExpression Expression { get; set; }

        /// <summary>
        /// The child conditions of this condition.
        /// </summary>
        public Conditions Conditions
        {
            get { return _conditions; }
            set { _conditions = value; }
        }
    }

    /// <summary>
    /// The value formulas of a condition and, by their position, the code each one resolved to.
    /// </summary>
    public class ConditionExpression
    {
        public List<object> Conditions { get; } = new List<object>();

        public Dictionary<int, string> ConditionsCodeResolved { get; } = new Dictionary<int, string>();
    }
}

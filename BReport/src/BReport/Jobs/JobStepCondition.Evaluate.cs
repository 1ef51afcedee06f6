using System;
using System.Collections.Generic;
using System.Globalization;
using BFilter.Conditions;

namespace BReport.Jobs
{
    public partial class JobStepCondition
    {
        /// <summary>
        /// Whether the condition holds for the variables' values: its rule's enabled clauses
        /// joined by its LogicalOperator (all for And, any for Or) when it has a rule, else its own
        /// clause.
        /// </summary>
        public bool IsMet(IDictionary<string, object> values)
        {
            if (_conditions == null || _conditions.Count == 0)
                return IsMet(this, values);
            bool or = LogicalOperator == LogicalOperators.Or;
            foreach (Condition clause in _conditions)
                if (clause.Enabled && IsMet(clause, values) == or)
                    return or;
            return !or;
        }

        /// <summary>
        /// Whether the variable a clause names by Element, at its value in values, stands in the
        /// clause's comparison with the clause's values. An unknown variable counts as null.
        /// </summary>
        public static bool IsMet(Condition clause, IDictionary<string, object> values)
        {
            object value;
            values.TryGetValue(clause.Element ?? "", out value);
            List<object> Values = clause.Values;
            object first = Values.Count > 0 ? Values[0] : null;
            object second = Values.Count > 1 ? Values[1] : null;
            switch (clause.Comparison)
            {
                case Comparisons.IsNull:
                    return value == null;
                case Comparisons.IsNotNull:
                    return value != null;
                case Comparisons.Equals:
                    return Compare(value, first) == 0;
                case Comparisons.DoesNotEqual:
                    return Compare(value, first) != 0;
                case Comparisons.Greater:
                    return Compare(value, first) > 0;
                case Comparisons.GreaterOrEqual:
                    return Compare(value, first) >= 0;
                case Comparisons.Less:
                    return Compare(value, first) < 0;
                case Comparisons.LessOrEqual:
                    return Compare(value, first) <= 0;
                case Comparisons.Between:
                    return Compare(value, first) >= 0 && Compare(value, second) <= 0;
                case Comparisons.NotBetween:
                    return Compare(value, first) < 0 || Compare(value, second) > 0;
                case Comparisons.AnyOf:
                    return Values.Exists(v => Compare(value, v) == 0);
                case Comparisons.NoneOf:
                    return !Values.Exists(v => Compare(value, v) == 0);
                case Comparisons.Contains:
                    return Convert.ToString(value).IndexOf(Convert.ToString(first), StringComparison.CurrentCultureIgnoreCase) >= 0;
                case Comparisons.DoesNotContain:
                    return Convert.ToString(value).IndexOf(Convert.ToString(first), StringComparison.CurrentCultureIgnoreCase) < 0;
                case Comparisons.BeginsWith:
                    return Convert.ToString(value).StartsWith(Convert.ToString(first), StringComparison.CurrentCultureIgnoreCase);
                case Comparisons.EndsWith:
                    return Convert.ToString(value).EndsWith(Convert.ToString(first), StringComparison.CurrentCultureIgnoreCase);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Compares a variable's value with a condition value (read back from XML as text) in the
        /// variable's type: yes/no, number, date, else text.
        /// </summary>
        private static int Compare(object value, object conditionValue)
        {
            if (value == null || conditionValue == null)
                return value == null && conditionValue == null ? 0 : (value == null ? -1 : 1);
            CultureInfo invariant = CultureInfo.InvariantCulture;
            if (value is bool)
                return ((bool)value).CompareTo(Convert.ToBoolean(conditionValue, invariant));
            if (value is DateTime)
                return ((DateTime)value).CompareTo(Convert.ToDateTime(conditionValue, invariant));
            if (value is IConvertible && Type.GetTypeCode(value.GetType()) >= TypeCode.SByte && Type.GetTypeCode(value.GetType()) <= TypeCode.Decimal)
                return Convert.ToDecimal(value, invariant).CompareTo(Convert.ToDecimal(conditionValue, invariant));
            return string.Compare(Convert.ToString(value, invariant), Convert.ToString(conditionValue, invariant), StringComparison.CurrentCultureIgnoreCase);
        }
    }
}

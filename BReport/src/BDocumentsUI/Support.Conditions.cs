using System;
using System.Collections.Generic;
using System.Data;
using BFilter.Conditions;

namespace BDocumentsUI
{
    public partial class Support
    {
        /// <summary>
        /// The text of a condition with its child conditions: a condition with children gives
        /// theirs joined by its AND/OR (in brackets when it sits in a list, NOT (...) when negated);
        /// one without gives its own (Condition.GetDescription). Empty for no condition.
        /// </summary>
        public static string GetDescription(Condition condition, Condition.DescriptionType type, bool formatted, bool html)
        {
            if (condition == null)
                return "";
            if (condition.Conditions == null || condition.Conditions.Count == 0)
                return condition.GetDescription(type, formatted, html);
            List<string> parts = new List<string>();
            foreach (Condition child in condition.Conditions)
            {
                string part = GetDescription(child, type, formatted, html);
                if (part.Length > 0)
                    parts.Add(part);
            }
            string text = string.Join(condition.LogicalOperator == Condition.LogicalOperators.Or ? " OR " : " AND ", parts);
            if (condition.UnaryOperator == UnaryOperators.Not)
                return "NOT (" + text + ")";
            return (parts.Count > 1 && condition.ConditionParent != null) ? "(" + text + ")" : text;
        }

        /// <summary>
        /// Adds a field given as "name,type full name" to the folder's data as a column of that
        /// type (when it has none of that name); returns the column's position.
        /// </summary>
        public static int AddOutputColumnField(DataRow props, string field)
        {
            string[] parts = field.Split(',');
            DataTable table = props.Table;
            if (!table.Columns.Contains(parts[0]))
                table.Columns.Add(parts[0], Type.GetType(parts[1]));
            return table.Columns.IndexOf(parts[0]);
        }
    }
}

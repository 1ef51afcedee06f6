using System.Collections.Generic;

namespace BFilter.Conditions
{
    public partial class Condition
    {
        /// <summary>
        /// The forms a condition describes itself in: plain text (with or without its group
        /// header), markup for the editors, or a query clause.
        /// </summary>
        public enum DescriptionType
        {
            Simple,
            SimpleHeader,
            Description,
            Html,
            Query,
            SQLExpression
        }

        /// <summary>
        /// The list of conditions this one is in.
        /// </summary>
        public Conditions ConditionParent { get; set; }

        /// <summary>
        /// The condition as text: its element, comparison and values; Query and SQLExpression
        /// give a clause ([element] operator 'value'), Html marks the element bold; html encodes
        /// the values for markup. Empty for a condition without an element.
        /// </summary>
        public string GetDescription(DescriptionType type, bool formatted, bool html)
        {
            if (string.IsNullOrEmpty(Element))
                return "";
            List<string> values = new List<string>();
            foreach (object value in Values)
            {
                string text = System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                if (type == DescriptionType.Query || type == DescriptionType.SQLExpression)
                    text = "'" + text.Replace("'", "''") + "'";
                else if (html || type == DescriptionType.Html)
                    text = System.Net.WebUtility.HtmlEncode(text);
                values.Add(text);
            }
            string element = Element;
            if (type == DescriptionType.Query || type == DescriptionType.SQLExpression)
                element = "[" + Element + "]";
            else if (type == DescriptionType.Html && formatted)
                element = "<b>" + System.Net.WebUtility.HtmlEncode(Element) + "</b>";
            string description = element + " " + ComparisonText(Comparison) + (values.Count > 0 ? " " + string.Join(", ", values) : "");
            if (UnaryOperator == UnaryOperators.Not)
                description = "NOT (" + description + ")";
            return description;
        }

        private static string ComparisonText(Comparisons comparison)
        {
            switch (comparison)
            {
                case Comparisons.Equals: return "=";
                case Comparisons.DoesNotEqual: return "<>";
                case Comparisons.Greater: return ">";
                case Comparisons.GreaterOrEqual: return ">=";
                case Comparisons.Less: return "<";
                case Comparisons.LessOrEqual: return "<=";
                case Comparisons.Like: return "LIKE";
                case Comparisons.NotLike: return "NOT LIKE";
                case Comparisons.IsNull: return "IS NULL";
                case Comparisons.IsNotNull: return "IS NOT NULL";
                case Comparisons.AnyOf: return "IN";
                case Comparisons.NoneOf: return "NOT IN";
                case Comparisons.Between: return "BETWEEN";
                case Comparisons.NotBetween: return "NOT BETWEEN";
                default: return comparison.ToString();
            }
        }
    }

    public partial class Conditions
    {
        /// <summary>
        /// Where the conditions send a job when they hold (Jobs.TargetDestinationTypes; 0 none).
        /// </summary>
        public int TargetType { get; set; }

        /// <summary>
        /// The step the conditions are checked for, by key.
        /// </summary>
        public string SourceDescription { get; set; }
    }
}

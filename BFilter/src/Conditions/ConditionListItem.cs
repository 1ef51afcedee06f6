namespace BFilter.Classes
{
    /// <summary>
    /// A condition as an item of a filter list (a document class's filter).
    /// </summary>
    public class ConditionListItem : BFilter.Conditions.Condition
    {
    }
}

namespace BFilter.Conditions
{
    /// <summary>
    /// Tests on the items of a filter list.
    /// </summary>
    public static class Precautions
    {
        /// <summary>
        /// True when the item belongs to a group of conditions (it has a group key).
        /// </summary>
        public static bool InConditionGroup(BFilter.Classes.ConditionListItem item)
        {
            return !string.IsNullOrEmpty(item.GroupKey);
        }
    }

    public partial class Condition
    {
        /// <summary>
        /// The field the item compares.
        /// </summary>
        public static string GetProperty(BFilter.Classes.ConditionListItem item)
        {
            return item.Element ?? "";
        }

        /// <summary>
        /// The item's first value as text (empty when it has none).
        /// </summary>
        public static string GetValue(BFilter.Classes.ConditionListItem item)
        {
            return item.Values.Count > 0 ? System.Convert.ToString(item.Values[0], System.Globalization.CultureInfo.InvariantCulture) : "";
        }

        /// <summary>
        /// The item's second value (the end of a range) as text (empty when it has none).
        /// </summary>
        public static string GetValueTo(BFilter.Classes.ConditionListItem item)
        {
            return item.Values.Count > 1 ? System.Convert.ToString(item.Values[1], System.Globalization.CultureInfo.InvariantCulture) : "";
        }

        /// <summary>
        /// The item's logic: the item as a SQL clause.
        /// </summary>
        public static string GetLogic(BFilter.Classes.ConditionListItem item)
        {
            return item.GetSQLCondition(false);
        }
    }
}

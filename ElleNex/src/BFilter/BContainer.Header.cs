namespace BFilter
{
    public partial class BContainer
    {
        /// <summary>
        /// Whether the panel shows a header above its items (a designer setting).
        /// </summary>
        public bool DisplayHeader { get; set; }

        /// <summary>
        /// Whether the panel can be collapsed to its header (a designer setting).
        /// </summary>
        public bool IsExpandable { get; set; }

        /// <summary>
        /// Raised when the value of one of the items changes; sender is the item, the value its
        /// new value.
        /// </summary>
        public event ElleNex.ValueEventHandler ValueChanged;
    }

    public partial class Items
    {
        /// <summary>
        /// The item of the parameter with the ID of this parameter; null when none.
        /// </summary>
        public Item GetItemByParameterID(FilterComponents.Parameter parameter)
        {
            foreach (Item item in this)
                if (item.Parameter != null && parameter != null && item.Parameter.ID == parameter.ID)
                    return item;
            return null;
        }
    }

    public partial class Item
    {
        /// <summary>
        /// Whether the user may change the item's value.
        /// </summary>
        public bool UseInUserFilter { get; set; } = true;

        /// <summary>
        /// True when the condition compares a parameter or column of its list's variables.
        /// </summary>
        public static bool IsReportParameter(BFilter.Conditions.Condition condition)
        {
            return GetParameter(condition) != null;
        }

        /// <summary>
        /// The column or parameter of the condition's list's variables that the condition
        /// compares (by its element); null when none.
        /// </summary>
        public static object GetParameter(BFilter.Conditions.Condition condition)
        {
            if (condition == null || string.IsNullOrEmpty(condition.Element) || condition.ConditionParent == null || condition.ConditionParent.VariableCollections == null)
                return null;
            BFilter.Conditions.ConditionVariableCollections variables = condition.ConditionParent.VariableCollections;
            BDataManager.ColumnsCollection columns = variables.Variables(BFilter.Conditions.VariableOriginTypes.Column, false) as BDataManager.ColumnsCollection;
            if (columns != null && columns.Contains(condition.Element))
                return columns[condition.Element];
            FilterComponents.Parameters parameters = variables.Variables(BFilter.Conditions.VariableOriginTypes.Parameter, false) as FilterComponents.Parameters;
            if (parameters != null && parameters.Contains(condition.Element))
                return parameters[condition.Element];
            return null;
        }
    }
}

using BReport;

namespace BDataManager
{
    public partial class BDataSource
    {
        public const string PredefinedValueEmpty = "Empty";
        public const string PredefinedValueParent = "Parent";
        /// <summary>
        /// The expression of the parent reference: GlobalFunctions.ParentPrefix, which
        /// GlobalFunctions.CalculateValues resolves.
        /// </summary>
        public const string PredefinedValueParentExpression = "prnt";

        /// <summary>
        /// The values a parameter can take as an expression without a data source, as its value
        /// source pick tree lists them: the empty expression (the parameter gets null) and, for
        /// a parameter of a filter item (All), the parent reference (the parameter takes the values
        /// its owner keeps for it, GlobalFunctions.CalculateValues).
        /// A control outside a parameter item (FromVariable) has no parent parameter; None lists
        /// nothing.
        /// </summary>
        public static PredefinedValues GetPredefinedValues(PredefinedValues.PredefinedValuesList list)
        {
            PredefinedValues values = new PredefinedValues();
            if (list == PredefinedValues.PredefinedValuesList.All || list == PredefinedValues.PredefinedValuesList.FromVariable)
                values.Add(new Col.BListItem(PredefinedValueEmpty, ""));
            if (list == PredefinedValues.PredefinedValuesList.All)
                values.Add(new Col.BListItem(PredefinedValueParent, PredefinedValueParentExpression));
            return values;
        }
    }
}

using System.Drawing;

namespace ElleNex
{
    /// <summary>
    /// Texts, names and button images of the formula toolbar and the delivery dialogs. The images
    /// are blank placeholders.
    /// </summary>
    public static class BResources
    {
        public const string cFormulaToolbarName = "BFormulaToolbar";
        public const string cFormulaTreeName = "BFormulaToolbar.propertyList";
        public const string cWinPropertiesName = "Properties";

        // Names the formula buttons report on a click, and their tool tips.
        public const string cFormulaStabdardFunctionAbs = "Abs";
        public const string cFormulaStabdardFunctionRound = "Round";
        public const string cFormulaAppDateLifeTimeInDays = "LifeTimeInDays";
        public const string cFormulaStandardexpressionCondition = "Condition";
        public const string cbtnAbsText = "Absolute value";
        public const string cbtnRoundText = "Round";
        public const string cbtnlifeTImeInDaysText = "Lifetime in days";
        public const string cbtnLogicalConditionText = "Logical condition";

        public static Image Abs
        {
            get { return new Bitmap(16, 16); }
        }

        public static Image Round
        {
            get { return new Bitmap(16, 16); }
        }

        public static Image Life
        {
            get { return new Bitmap(16, 16); }
        }

        public static Image Condition
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>
        /// Titles of the delivery dialog, by the kind of destination.
        /// </summary>
        public static class clsSystemResources
        {
            public const string BNameOfDeliveryDestinationLocalNetworkFile = "Local or network file";
            public const string BEmailForm_BTLabel_Text = "E-mail attachment";
            public const string BNameOfDeliveryDestinationHyperLink = "Hyperlink";
            public const string BNameOfDeliveryDestinationDMFile = "Document management file";
        }

        public static class clsValidationErrorStrings
        {
            /// <summary>
            /// The message for a delivery name that is already used in the list.
            /// </summary>
            public static string ToBResourceErrorItemType()
            {
                return "A delivery with this name already exists.";
            }
        }
    }
}

namespace BDataManager
{
    public partial class ValueFromFunction
    {
        /// <summary>
        /// The value as formula text: tagged with its kind (ConditionValueFormat) for the kinds
        /// that have a tag, else the value itself.
        /// </summary>
        public string GetCombinedSource()
        {
            string text = ValueFromFunctionHelper.ConditionValueFormat(Type, Value);
            return string.IsNullOrEmpty(text) ? Value : text;
        }
    }
}

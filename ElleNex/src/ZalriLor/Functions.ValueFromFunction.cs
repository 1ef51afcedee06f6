namespace ZalriLor
{
    public partial class Functions
    {
        /// <summary>
        /// True when the value is worked out by a formula (a function) rather than given.
        /// </summary>
        public static bool IsValueAFunction(BDataManager.ValueFromFunction value)
        {
            return value != null && value.Type == FilterComponents.Parameter.ValueSourceTypes.Formula;
        }
    }

    public static class DataConvs
    {
        /// <summary>
        /// A copy of the value, or null.
        /// </summary>
        public static BDataManager.ValueFromFunction ValueToValueFromFunction(BDataManager.ValueFromFunction value)
        {
            return value == null ? null : (BDataManager.ValueFromFunction)value.Clone();
        }
    }
}

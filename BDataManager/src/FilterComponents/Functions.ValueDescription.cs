using System;

namespace FilterComponents
{
    public partial class Functions
    {
        /// <summary>
        /// An empty value of the kind a parameter type holds (0, false, the smallest date, an empty
        /// text), in the type ConvertValueToType gives it.
        /// </summary>
        public static object GetValueFromParameterTypes(ParameterTypes type)
        {
            switch (type)
            {
                case ParameterTypes.NumberInt:
                    return ConvertValueToType(0, type);
                case ParameterTypes.NumberDbl:
                    return ConvertValueToType(0, type);
                case ParameterTypes.Boolean:
                    return false;
                case ParameterTypes.DateTime:
                    return DateTime.MinValue;
                default:
                    return "";
            }
        }

        /// <summary>
        /// The full name of the value's type (System.String for no value).
        /// </summary>
        public static string GetValueDescription(object value)
        {
            return value == null ? typeof(string).FullName : value.GetType().FullName;
        }
    }
}

using System;

namespace FilterComponents
{
    public partial class Parameter
    {
        /// <summary>
        /// Reads a value source given as text, "type:data" (type a ValueSourceTypes name): type
        /// and data get its parts. False, and both left as they are, for any other text.
        /// </summary>
        public static bool GetValueSourcePropertiesFromClipboard(string text, ref string data, ref ValueSourceTypes type)
        {
            int separator = text == null ? -1 : text.IndexOf(':');
            ValueSourceTypes parsed;
            if (separator < 1 || !Enum.TryParse(text.Substring(0, separator), false, out parsed) || !Enum.IsDefined(typeof(ValueSourceTypes), parsed))
                return false;
            type = parsed;
            data = text.Substring(separator + 1);
            return true;
        }
    }

    /// <summary>
    /// Names of parameter types.
    /// </summary>
    public static class ParameterTypeHelper
    {
        /// <summary>
        /// The full name of the system type values of the parameter type have.
        /// </summary>
        public static string GetTypeName(ParameterTypes type)
        {
            return type.GetSystemType().FullName;
        }
    }
}

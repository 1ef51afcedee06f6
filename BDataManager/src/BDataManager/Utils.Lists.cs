using System;
using System.Collections;

namespace BDataManager
{
    public static partial class Utils
    {
        /// <summary>
        /// Removes term from the end of text (in place) and returns the result; the counterpart of
        /// RemoveTermFromStart, used to drop the separator left after the last item of a list.
        /// </summary>
        public static string RemoveLastSeparator(ref string text, string term, bool ignoreCase)
        {
            if (text != null && !string.IsNullOrEmpty(term) && text.EndsWith(term, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                text = text.Substring(0, text.Length - term.Length);
            return text;
        }

        /// <summary>
        /// The item at index of a row of values read from a query, as a number; defaultValue when
        /// the row has no such item or it is empty.
        /// </summary>
        public static int GetIntFromObject(ArrayList row, int index, int defaultValue)
        {
            if (row == null || index < 0 || index >= row.Count || row[index] == null || row[index] == DBNull.Value)
                return defaultValue;
            return Convert.ToInt32(row[index]);
        }

        /// <summary>The item at index of a row of values, as text; defaultValue when it has none.</summary>
        public static string GetStringFromObject(ArrayList row, int index, string defaultValue)
        {
            if (row == null || index < 0 || index >= row.Count || row[index] == null || row[index] == DBNull.Value)
                return defaultValue;
            return Convert.ToString(row[index]);
        }
    }
}

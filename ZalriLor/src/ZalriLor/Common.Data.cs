using System;
using System.Data;
using System.Globalization;

namespace ZalriLor
{
    /// <summary>
    /// The table the store's list queries fill, and the list values its journal keeps as text.
    /// </summary>
    public static partial class Common
    {
        private static readonly char[] ListSeparators = { ',', ';' };

        public static DataTable CreateDataTable()
        {
            return new DataTable();
        }

        /// <summary>
        /// A list of dates given as text (items separated by "," or ";"), each item read as a date
        /// and written back in one invariant form, the items separated by ",".
        /// </summary>
        public static string ToDateTimeList(string value)
        {
            string[] items = (value ?? "").Split(ListSeparators, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < items.Length; i++)
                items[i] = Functions.ToDate(items[i].Trim()).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return string.Join(",", items);
        }

        /// <summary>A list of texts (items separated by "," or ";"), each trimmed, separated by ",".</summary>
        public static string ToStringList(string value)
        {
            string[] items = (value ?? "").Split(ListSeparators, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < items.Length; i++)
                items[i] = items[i].Trim();
            return string.Join(",", items);
        }
    }
}

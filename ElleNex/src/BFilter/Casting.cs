using System;
using System.Collections;
using System.Data;
using System.Globalization;
using FilterComponents;

namespace BFilter
{
    /// <summary>
    /// Casts the values of the filter items to the type of their parameter.
    /// </summary>
    internal static class DataCaster
    {
        /// <summary>
        /// NORMAL keeps a value that cannot be cast as it is; STRICT throws.
        /// </summary>
        internal enum CastMode
        {
            NORMAL,
            STRICT
        }

        internal static object Cast(object value, Type type)
        {
            return Cast(value, type, CastMode.NORMAL);
        }

        internal static object Cast(object value, Type type, CastMode mode)
        {
            if (value == null || value == DBNull.Value || type == null || type.IsInstanceOfType(value))
                return value;
            try
            {
                if (value is string && ((string)value).Length == 0 && type != typeof(string))
                    return null;
                return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                if (mode == CastMode.STRICT)
                    throw;
                return value;
            }
        }

        /// <summary>
        /// Casts to the type a parameter kind stands for; master and detail keys are numbers,
        /// a plain value is kept as it is.
        /// </summary>
        internal static object Cast(object value, ParameterTypes type)
        {
            switch (type)
            {
                case ParameterTypes.NumberInt:
                    return Cast(value, typeof(long));
                case ParameterTypes.NumberDbl:
                case ParameterTypes.Master:
                case ParameterTypes.Detail:
                    return Cast(value, typeof(double));
                case ParameterTypes.Text:
                    return Cast(value, typeof(string));
                case ParameterTypes.Boolean:
                    return Cast(value, typeof(bool));
                case ParameterTypes.DateTime:
                    return Cast(value, typeof(DateTime));
                default:
                    return value;
            }
        }

        internal static double castToDouble(object value)
        {
            return Convert.ToDouble(value, CultureInfo.CurrentCulture);
        }

        internal static decimal castToDecimal(object value)
        {
            return Convert.ToDecimal(value, CultureInfo.CurrentCulture);
        }

        internal static bool castToBoolean(object value)
        {
            return value != null && value != DBNull.Value && Convert.ToBoolean(value, CultureInfo.CurrentCulture);
        }

        internal static string castToString(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Helpers of the filter item values: lists, dates and defaults.
    /// </summary>
    internal static class Utility
    {
        internal static ArrayList CloneArray(ArrayList list)
        {
            return list == null ? null : new ArrayList(list);
        }

        /// <summary>
        /// True for a DateTime and for text that reads as a date.
        /// </summary>
        internal static bool ObjectIsDate(object value)
        {
            DateTime date;
            if (value is DateTime)
                return true;
            return value is string && DateTime.TryParse((string)value, out date);
        }

        internal static DateTime GetDate(object value)
        {
            return Convert.ToDateTime(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The first value of the column that is not null, or null when there is none.
        /// </summary>
        internal static object GetNonEmptyRow(DataTable table, string column)
        {
            if (table == null || string.IsNullOrEmpty(column) || !table.Columns.Contains(column))
                return null;
            foreach (DataRow row in table.Rows)
            {
                if (row[column] != null && row[column] != DBNull.Value)
                    return row[column];
            }
            return null;
        }

        internal static bool NotEmpty(object value, object emptyValue)
        {
            return value != null && value != DBNull.Value && !value.Equals(emptyValue);
        }

        /// <summary>
        /// The value an item of the given kind falls back to: 0 for numbers and master/detail keys,
        /// false for a flag, "" for text.
        /// </summary>
        internal static object PreferableDefault(ParameterTypes type)
        {
            switch (type)
            {
                case ParameterTypes.NumberInt:
                case ParameterTypes.NumberDbl:
                case ParameterTypes.Master:
                case ParameterTypes.Detail:
                    return 0d;
                case ParameterTypes.Boolean:
                    return false;
                case ParameterTypes.DateTime:
                    return ProfileCorrections.DateForEmpty;
                default:
                    return "";
            }
        }
    }

    /// <summary>
    /// The date an empty date item shows: today.
    /// </summary>
    internal static class ProfileCorrections
    {
        internal static DateTime DateForEmpty
        {
            get { return DateTime.Today; }
        }
    }
}

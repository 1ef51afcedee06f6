using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace ZalriLor
{
    /// <summary>
    /// Extension helpers the data layer (BDataManager, FilterComponents) calls.
    /// </summary>
    public static partial class Extensions
    {
        /// <summary>
        /// The text of an XML value converted to the type (DBNull for empty text of a non-text type).
        /// </summary>
        public static object GetXMLValue(this string value, Type type)
        {
            if (type == null || type == typeof(string))
                return value;
            if (string.IsNullOrEmpty(value))
                return DBNull.Value;
            if (type == typeof(Guid))
                return new Guid(value);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The value, or the default when it is null or DBNull.
        /// </summary>
        public static object DefaultValue(this object value, object defaultValue)
        {
            return value == null || value == DBNull.Value ? defaultValue : value;
        }

        public static void DisposeAndReset(this DataTable table)
        {
            table.Clear();
            table.Dispose();
        }

        public static void DisposeAndReset(this DataSet set)
        {
            set.Clear();
            set.Tables.Clear();
            set.Dispose();
        }

        /// <summary>
        /// The Description text of an enum value; defaultValue (or the name when null) without one.
        /// </summary>
        public static string DescriptionData<T>(this T value, string defaultValue) where T : struct
        {
            Enum e = value as Enum;
            return e == null ? Convert.ToString(value) : Enums.GetDescription(e, defaultValue);
        }

        public static string GetDescription(this Enum value)
        {
            return Enums.GetDescription(value, null);
        }

        /// <summary>
        /// The value as text for SQL and XML: "" for null and DBNull, invariant culture.
        /// </summary>
        public static string ToStringDB(this object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static object NullNvl(this object value)
        {
            return value == null || value == DBNull.Value ? "" : value;
        }

        /// <summary>
        /// The text of the named property of value; defaultValue when it is missing or null.
        /// </summary>
        public static string NullNvl(this object value, string propertyName, string defaultValue)
        {
            if (value == null)
                return defaultValue;
            PropertyInfo property = value.GetType().GetProperty(propertyName);
            object data = property == null ? null : property.GetValue(value, null);
            return data == null ? defaultValue : data.ToString();
        }

        public static T Self<T>(this T value)
        {
            return value;
        }

        public static bool isNull(this object value)
        {
            return value == null || value == DBNull.Value;
        }

        public static int TryParseInt(this object value)
        {
            if (value is Enum)
                return Convert.ToInt32(value);
            int result;
            return int.TryParse(value.ToStringDB(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public static double TryParseDouble(this object value)
        {
            double result;
            return double.TryParse(value.ToStringDB(), NumberStyles.Any, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public static bool TryParseBoolean(this object value)
        {
            bool result;
            return bool.TryParse(value.ToStringDB(), out result) ? result : value.TryParseInt() != 0;
        }

        public static bool IsDate(this object value)
        {
            return value is DateTime;
        }

        /// <summary>
        /// Converts value into result; false (and result = defaultValue) when it can't.
        /// </summary>
        public static bool TryConvert<T>(this object value, ref T result, T defaultValue)
        {
            try
            {
                if (value == null || value == DBNull.Value)
                {
                    result = defaultValue;
                    return false;
                }
                result = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                result = defaultValue;
                return false;
            }
        }

        public static DbType GetAsDBType(this SqlDbType type)
        {
            return new SqlParameter { SqlDbType = type }.DbType;
        }

        public static string ToLongString(this Exception ex)
        {
            return ex.ToString();
        }

        public static void HandleException(this Exception ex, ErrorTypes type, string title, bool silenceMode, bool bubble)
        {
            Errors.Handle(ex, type, title, silenceMode, bubble);
        }

        /// <summary>
        /// Compares two connection strings, ignoring case when asked (0 = the same).
        /// </summary>
        public static int EvaluateConnection(this string connectionString, string other, bool ignoreCase)
        {
            return string.Compare(connectionString, other, ignoreCase);
        }

        public static int ValueGet(this XmlNode node, string name, int defaultValue)
        {
            int value;
            return int.TryParse(node.ValueGet(name, null), out value) ? value : defaultValue;
        }

        public static string ValueGet(this XmlNode node, string name, string defaultValue)
        {
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[name];
            return attribute == null ? defaultValue : attribute.Value;
        }

        public static void AddAttrToNode(this XmlDocument doc, ref XmlElement node, string name, object value)
        {
            node.SetAttribute(name, value == null ? "" : value.ToString());
        }

        public static XmlElement CreateNamedElement(this XmlDocument doc, string name)
        {
            return doc.CreateElement(name);
        }
    }
}

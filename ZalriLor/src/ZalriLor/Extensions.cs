using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace ZalriLor
{
    /// <summary>
    /// Extension helpers for text, dates, XML and errors
    /// </summary>
    public static partial class Extensions
    {
        public static DateTime ToDateTime(this object data)
        {
            return Convert.ToDateTime(data);
        }

        /// <summary>
        /// Text that is a number is read as an OLE date, other text as a date.
        /// </summary>
        public static DateTime ToDateTime(this string data, string type)
        {
            double number;
            if (double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                return DateTime.FromOADate(number);
            return DateTime.Parse(data, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts text to the type of the given name ("System.Int32" or "Int32").
        /// </summary>
        public static object ToDataType(this string data, string typeName)
        {
            return DataConvert.ToType(data, Functions.GetTypeFromString(typeName));
        }

        public static int ToInt32(this string data)
        {
            return Convert.ToInt32(data);
        }

        public static bool IsNothingOrEmpty(this string data)
        {
            return string.IsNullOrEmpty(data);
        }

        public static bool IsNumber(this string data)
        {
            double number;
            return double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out number);
        }

        public static string Subsection(this string data, int start, int length)
        {
            return data.Substring(start, length);
        }

        public static string RemoveFirstNCharacter(this string data, int count)
        {
            return data.Length <= count ? "" : data.Substring(count);
        }

        /// <summary>
        /// Replaces line breaks with newLine, other control characters with control and the
        /// character '|' with separator.
        /// </summary>
        public static string ReplaceInvalidChar(this string data, string newLine, string control, string separator)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in data.Replace("\r\n", "\n"))
            {
                if (ch == '\n' || ch == '\r')
                    sb.Append(newLine);
                else if (char.IsControl(ch))
                    sb.Append(control);
                else if (ch == '|')
                    sb.Append(separator);
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// With separators "yyyy-MM-dd HH:mm:ss.fff", else "yyyyMMddHHmmssfff".
        /// </summary>
        public static string ToSortableString(this DateTime date, bool withSeparators)
        {
            return date.ToString(withSeparators ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A null value gives the default of the type; another value is converted to the type.
        /// </summary>
        public static object GetDefaultValue(this object value, Type type)
        {
            if (value == null)
                return Functions.GetDefaultValue(type);
            return value.GetType() == type ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        #region Exceptions
        /// <summary>
        /// Logs the error without a message
        /// </summary>
        public static void Process(this Exception ex)
        {
            ex.Process(ErrorTypes.Default);
        }

        public static void Process(this Exception ex, ErrorTypes type)
        {
            Errors.Handle(ex, type, "", true, false);
        }

        public static string GetSource(this Exception ex)
        {
            return ex == null ? null : ex.Source;
        }

        public static string GetMessage(this Exception ex)
        {
            return ex == null ? null : ex.Message;
        }

        public static string GetStackTrace(this Exception ex)
        {
            return ex == null ? null : ex.StackTrace;
        }

        public static string GetInnerException(this Exception ex)
        {
            return ex == null || ex.InnerException == null ? null : ex.InnerException.ToString();
        }

        public static string GetTargetSite(this Exception ex)
        {
            return ex == null || ex.TargetSite == null ? null : ex.TargetSite.ToString();
        }
        #endregion

        #region XML
        public static XmlElement AddRoot(this XmlDocument doc, string name)
        {
            XmlElement root = doc.CreateElement(name);
            doc.AppendChild(root);
            return root;
        }

        /// <summary>
        /// Appends a child element holding the value as text, or as CDATA.
        /// </summary>
        public static XmlElement AddChild(this XmlDocument doc, ref XmlElement parent, string name, object value, bool asCData)
        {
            XmlElement child = doc.CreateElement(name);
            string text = value == null ? "" : value.ToString();
            if (asCData)
                child.AppendChild(doc.CreateCDataSection(text));
            else
                child.InnerText = text;
            parent.AppendChild(child);
            return child;
        }

        /// <summary>
        /// Sets the attribute, creating it when it is missing.
        /// </summary>
        public static bool ForceXMLAttribute(this XmlDocument doc, ref XmlElement node, string name, object value)
        {
            if (node == null)
                return false;
            node.SetAttribute(name, value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture));
            return true;
        }

        public static string GetXml(this XmlElement element)
        {
            return element.OuterXml;
        }
        #endregion
    }
}

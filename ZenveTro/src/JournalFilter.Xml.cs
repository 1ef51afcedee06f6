using System;
using System.Globalization;
using System.Xml;
using ZalriLor;

namespace ZenveTro
{
    public sealed partial class JournalFilter
    {
        /// <summary>
        /// Writes the filter in the structure XMLNodeSet reads (dates as 'yyyy/MM/dd' with the quotes);
        /// a date left at MinValue is written empty.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            XMLHelper.AddSimpleNodeText(xmlDoc, ref element, "ID", this.ID, false);
            XMLHelper.AddSimpleNodeText(xmlDoc, ref element, "UserID", this.UserID, false);
            XMLHelper.AddSimpleNodeText(xmlDoc, ref element, "Status", this.Status, false);
            XMLHelper.AddSimpleNodeText(xmlDoc, ref element, "StartedDateFrom", Conversions.ToText(this.StartedDateFrom, "'yyyy/MM/dd'"), false);
            XMLHelper.AddSimpleNodeText(xmlDoc, ref element, "StartedDateTo", Conversions.ToText(this.StartedDateTo, "'yyyy/MM/dd'"), false);
            XMLHelper.AddSimpleNodeText(xmlDoc, ref element, "DataType", this.DataType, false);
            XMLHelper.AddSimpleNodeText(xmlDoc, ref element, "ShowDetails", this.ShowDetails, false);
            return element;
        }
    }

    /// <summary>The child-node readers JournalFilter uses: XMLHelper's, with a default.</summary>
    internal static class XmlDocumentEx
    {
        public static int XmlNode(XmlNode node, string name, int defaultValue) { return XMLHelper.GetChildNodeValue(node, name, defaultValue); }
        public static string XmlNode(XmlNode node, string name, string defaultValue) { return XMLHelper.GetChildNodeValue(node, name, defaultValue, false); }
    }

    /// <summary>
    /// Text to value conversions of the journal filter; empty text is "no value" (MinValue). The
    /// filter's date format keeps the quotes around the date as written ('2007/07/12').
    /// </summary>
    internal static class Conversions
    {
        public static DateTime ToDateTime(string text, string format)
        {
            return string.IsNullOrEmpty(text) ? DateTime.MinValue : DateTime.ParseExact(text.Trim('\''), format.Trim('\''), CultureInfo.InvariantCulture);
        }

        public static string ToText(DateTime value, string format)
        {
            return value == DateTime.MinValue ? "" : "'" + value.ToString(format.Trim('\''), CultureInfo.InvariantCulture) + "'";
        }

        public static bool ToBoolean(object value)
        {
            return ZalriLor.Functions.ToBool(value);
        }
    }
}

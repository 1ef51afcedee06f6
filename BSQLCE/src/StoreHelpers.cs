using System;
using System.Collections;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Text;
using System.Xml;

namespace BSQLCE
{
    /// <summary>Small text, number and XML helpers the store's methods call (LicenseDatabase*.cs).</summary>
    internal static class BCoreCommon
    {
        /// <summary>The delimiter of id lists built into statements (… IN (1,2,3)).</summary>
        internal const string kColDelim = ",";
    }

    internal static class StringHelper
    {
        /// <summary>True when the list holds the item; an item written as [x] is the whole item x.</summary>
        internal static bool IsStringPresent(string list, string item)
        {
            if (item.StartsWith("[") && item.EndsWith("]"))
                item = item.Substring(1, item.Length - 2);
            return Array.IndexOf((list ?? "").Split(new[] { BCoreCommon.kColDelim }, StringSplitOptions.None), item) >= 0;
        }

        /// <summary>Takes the delimiter left after the last item off the text.</summary>
        internal static void TrimDelimiter(ref string text, string delimiter, bool ignoreCase)
        {
            BDataManager.Utils.RemoveLastSeparator(ref text, delimiter, ignoreCase);
        }
    }

    internal static class StringExt
    {
        /// <summary>The nodes of a job's data XML: its levels, and the reports of a level.</summary>
        internal const string NODE_ROOT = "job/levels";
        internal const string NODE_LEVELS = "job/levels";
        internal const string NODE_REPORTS = "reports";

        internal static StringBuilder GetStringBuilder()
        {
            return new StringBuilder();
        }

        internal static bool IsEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        internal static string CheckNull(this string text, string defaultValue)
        {
            return text ?? defaultValue;
        }

        internal static string FormatWith(this string format, params object[] values)
        {
            return string.Format(format, values);
        }
    }

    internal static class MathHelper
    {
        internal static int Parse_Int(string text, int defaultValue)
        {
            int value;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        internal static bool TryParse(object value, ref DateTime result, DateTime defaultValue)
        {
            return ZalriLor.Functions.ToDate(value, out result, defaultValue);
        }
    }

    internal static class DataFormatHelper
    {
        internal static string GetXmlNodeValue(XmlNode node)
        {
            return node == null ? "" : node.InnerText;
        }

        internal static string GetXmlAttributeValue(XmlNode node, string name)
        {
            return ZalriLor.XMLHelper.GetAttributeValue(node, name, "");
        }
    }

    internal static class XmlExt
    {
        internal static string GetAttributeValue(XmlNode node, string name, string defaultValue)
        {
            return ZalriLor.XMLHelper.GetAttributeValue(node, name, defaultValue);
        }

        internal static int GetIntAttributeValue(XmlNode node, string name, int defaultValue)
        {
            return ZalriLor.XMLHelper.GetAttributeValue(node, name, defaultValue);
        }

        internal static string GetStringAttributeValue(XmlNode node, string name, string defaultValue)
        {
            return ZalriLor.XMLHelper.GetAttributeValue(node, name, defaultValue);
        }
    }

    internal static class UT
    {
        internal static int GetListCount(ArrayList list)
        {
            return list == null ? 0 : list.Count;
        }

        internal static object GetListItem(ArrayList list, int index)
        {
            return list[index];
        }
    }

    internal static class DateHelper
    {
        /// <summary>The date that stands for "none".</summary>
        internal static DateTime GetNullDate()
        {
            return DateTime.MinValue;
        }
    }

    internal static class ListExt
    {
        internal static int GetIntSafe(this ArrayList list, int index, int defaultValue)
        {
            return BDataManager.Utils.GetIntFromObject(list, index, defaultValue);
        }

        internal static string GetStringSafe(this ArrayList list, int index, string defaultValue)
        {
            return BDataManager.Utils.GetStringFromObject(list, index, defaultValue);
        }

        internal static DateTime GetDateSafe(this ArrayList list, int index, DateTime defaultValue)
        {
            return list != null && index < list.Count && list[index] != null && list[index] != DBNull.Value ? Convert.ToDateTime(list[index]) : defaultValue;
        }
    }
}

namespace BSQLCE
{
    /// <summary>Reading of job data XML and the text and number forms JobDataSave and its neighbours use.</summary>
    internal static class XMLExt
    {
        /// <summary>A document that fetches no external DTDs or entities, as the store's other documents.</summary>
        internal static XmlDocument New()
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            return document;
        }
    }

    internal static class StoreXmlExtensions
    {
        internal static void LoadSafe(this XmlDocument document, string xml)
        {
            document.LoadXml(xml ?? "");
        }

        internal static int GetAttributeIntSafe(this XmlNode node, string name, int defaultValue)
        {
            return ZalriLor.XMLHelper.GetAttributeValue(node, name, defaultValue);
        }

        internal static string GetAttributeStringSafe(this XmlNode node, string name, string defaultValue)
        {
            return ZalriLor.XMLHelper.GetAttributeValue(node, name, defaultValue);
        }

        /// <summary>The list built, without the separator left after its last item.</summary>
        internal static string ToStringFinalSafe(this StringBuilder builder)
        {
            string text = builder.ToString();
            return BDataManager.Utils.RemoveLastSeparator(ref text, BCoreCommon.kColDelim, false);
        }

        /// <summary>The text the Base64 value holds; null when it is not Base64.</summary>
        internal static string SafeStringFromBase64(this string value)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(value));
            }
            catch (FormatException)
            {
                return null;
            }
        }

        internal static int CompareToSafe(this int value, int other)
        {
            return value.CompareTo(other);
        }

        /// <summary>The date in the column; DateTime.MinValue when it is empty.</summary>
        internal static DateTime GetDateSafe(this System.Data.IDataRecord record, int index)
        {
            return record.IsDBNull(index) ? DateTime.MinValue : record.GetDateTime(index);
        }
    }

    internal static class ScriptsSQL
    {
        /// <summary>A statement kept in the program's resources, ready to run: without the blank space around it.</summary>
        internal static string Prepare(string script)
        {
            return (script ?? "").Trim();
        }
    }

    /// <summary>The last used values of parameters, as LastJournalRecordParametersGet returns them.</summary>
    internal static class ParametersHelper
    {
        /// <summary>The key a parameter's value is kept under in the returned list.</summary>
        internal static string GetParameterMapKey(int elementID)
        {
            return elementID.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The stored value in the form of its parameter type.</summary>
        internal static object GetElementValue(object value, FilterComponents.ParameterTypes type)
        {
            if (value == null || value == DBNull.Value)
                return null;
            switch (type)
            {
                case FilterComponents.ParameterTypes.RIntOnly: return Convert.ToInt32(value);
                case FilterComponents.ParameterTypes.RDouble: return Convert.ToDouble(value);
                case FilterComponents.ParameterTypes.RBool: return ZalriLor.Functions.ToBool(value);
                case FilterComponents.ParameterTypes.RDate: return ZalriLor.Functions.ToDate(value);
                default: return Convert.ToString(value);
            }
        }
    }
}

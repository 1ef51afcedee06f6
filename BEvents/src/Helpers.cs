using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ZalriLor;

namespace BEvents
{
    public static class StrUtils
    {
        public const string EmptyString = "";

        public static bool IsEmptyString(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }

    public static class EnumUtils
    {
        /// <summary>
        /// The Description text of an enum value; defaultValue when it has none.
        /// </summary>
        public static string GetStringValueOf(Enum value, string defaultValue)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = field == null ? new DescriptionAttribute[0]
                : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : defaultValue;
        }

        public static string GetNameOf(Enum value)
        {
            return value.ToString();
        }
    }

    /// <summary>
    /// XML names of an Event.
    /// </summary>
    public static class XMLConsts
    {
        public const string BEventNameType = "Name";
        public const string BEventParentType = "Parent";
        public const string BEventMethodNameType = "MethodName";
        public const string BEventDefaultMethodNameType = "DefaultMethodName";
        public const string BEventFormatType = "Format";
        public const string BEventEnabledType = "Enabled";
    }

    public static class BConsts
    {
        public const string BEventNodeName = "Event";
    }

    public static class UConvert
    {
        public static XmlElement ToXmlElement(XmlDocument xmlDoc, string name)
        {
            return xmlDoc.CreateElement(name);
        }
    }

    public static class XMLUtils
    {
        public static bool XMLWrite(XmlDocument xmlDoc, ref XmlElement element, string name, object value)
        {
            if (element == null)
                return false;
            element.SetAttribute(name, value == null ? "" : value.ToString());
            return true;
        }

        public static string XMLReadString(this XmlNode node, string name, string defaultValue)
        {
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[name];
            return attribute == null ? defaultValue : attribute.Value;
        }

        public static bool XMLReadBoolean(this XmlNode node, string name, bool defaultValue)
        {
            bool value;
            return bool.TryParse(XMLReadString(node, name, null), out value) ? value : defaultValue;
        }
    }

    /// <summary>
    /// What went wrong in the events layer (passed with the error).
    /// </summary>
    public enum ErrorIDs
    {
        UnableToSyncEvents = 1,
        UnableToStripEventsCollection = 2,
        UnableToCheckEventActivity = 3,
        UnableToCreateEvent = 4,
        UnableToExtractEventsFromXML = 5,
        XML_ParseError = 6,
    }

    public static class ErrorUtils
    {
        public static void PopulateError(Exception ex, ErrorTypes type, ErrorIDs id, bool silenceMode, bool bubble)
        {
            Errors.Handle(ex, type, id.ToString(), silenceMode, bubble);
        }
    }
}

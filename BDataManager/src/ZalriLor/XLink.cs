using System;
using System.Xml;

namespace ZalriLor
{
    /// <summary>
    /// XML helpers of BDataManager's value sources and discrete-values tables.
    /// </summary>
    public static class XLink
    {
        public const string IdentificationAttribute = "IMID";

        public static string GetXMLText(XmlNode node)
        {
            return node == null ? "" : node.InnerText;
        }

        public static bool IsEmptyString(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool StringContains(string text, string value)
        {
            return text != null && value != null && text.Contains(value);
        }

        public static string GetEnumName(Enum value)
        {
            return value.ToString();
        }

        public static void SetXMLAttribute(XmlDocument xmlDoc, ref XmlElement element, string name, string value)
        {
            element.SetAttribute(name, value ?? "");
        }

        public static string GetXMLAttributeString(XmlNode node, string name, string defaultValue)
        {
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[name];
            return attribute == null ? defaultValue : attribute.Value;
        }

        public static int GetXMLAttributeInt(XmlNode node, string name, int defaultValue)
        {
            int value;
            return int.TryParse(GetXMLAttributeString(node, name, null), out value) ? value : defaultValue;
        }

        public static bool GetXMLAttributeBool(XmlNode node, string name, bool defaultValue)
        {
            bool value;
            return bool.TryParse(GetXMLAttributeString(node, name, null), out value) ? value : defaultValue;
        }

        /// <summary>
        /// Writes the attribute only when the value is set (true).
        /// </summary>
        public static bool GetXMLOptionalAttributeNode(XmlDocument xmlDoc, ref XmlElement element, string name, bool value)
        {
            if (!value)
                return false;
            element.SetAttribute(name, value.ToString());
            return true;
        }

        /// <summary>
        /// Appends a child element named name holding value (as CDATA when asCData).
        /// </summary>
        public static XmlElement GetXMLAttributeNode(XmlDocument xmlDoc, ref XmlElement parent, string name, string value, bool asCData)
        {
            XmlElement child = xmlDoc.CreateElement(name);
            if (asCData)
                child.AppendChild(xmlDoc.CreateCDataSection(value ?? ""));
            else
                child.InnerText = value ?? "";
            parent.AppendChild(child);
            return child;
        }

        public static void SetXMLCDataSection(XmlElement element, object data)
        {
            element.AppendChild(element.OwnerDocument.CreateCDataSection(data == null ? "" : data.ToString()));
        }

        public static void SetXMLIdentification(XmlDocument xmlDoc, ref XmlElement element, Guid imid)
        {
            element.SetAttribute(IdentificationAttribute, imid.ToString());
        }

        public static Guid GetIdentificationStructure(XmlNode node)
        {
            Guid value;
            return Guid.TryParse(GetXMLAttributeString(node, IdentificationAttribute, ""), out value) ? value : Guid.Empty;
        }
    }

    public static class Validation
    {
        public static bool IsEmptyString(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotNull(object value)
        {
            return value != null;
        }
    }
}

using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using ZalriLor.Interfaces;

namespace ZalriLor
{
    /// <summary>
    /// Writes the public properties of an object to an XML element and reads them back. Simple
    /// values (text, numbers, enums, Guid, dates) become &lt;Value Name="..."&gt; children, objects
    /// that support IXMLSupport (or have a parameterless constructor) become &lt;Object Name="..."&gt;
    /// children. A delivery entry (ElleNex.IDelivery) also stores its type as "Type".
    /// </summary>
    public static class XmlSerialization
    {
        private const string ValueTag = "Value";
        private const string ObjectTag = "Object";
        private const string NameAttribute = "Name";
        private const string ClassAttribute = "Class";

        public static XmlNode SaveToXML(object item, XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            if (item == null)
                return element;
            if (item is ElleNex.IDelivery)
                SaveValueToXML(element, "Type", ((int)((ElleNex.IDelivery)item).FileType).ToString(CultureInfo.InvariantCulture));
            foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0)
                    continue;
                object value = property.GetValue(item, null);
                if (value == null)
                    continue;
                if (IsSimple(property.PropertyType))
                {
                    SaveValueToXML(element, property.Name, ToText(value));
                }
                else if (value is IXMLSupport)
                {
                    XmlElement child = ((IXMLSupport)value).XMLNodeGet(xmlDoc, ObjectTag, password, options);
                    if (child != null)
                    {
                        child.SetAttribute(NameAttribute, property.Name);
                        element.AppendChild(child);
                    }
                }
                else if (property.PropertyType.IsClass && property.PropertyType.GetConstructor(Type.EmptyTypes) != null)
                {
                    XmlElement child = (XmlElement)SaveToXML(value, xmlDoc, ObjectTag, password, options);
                    child.SetAttribute(NameAttribute, property.Name);
                    element.AppendChild(child);
                }
            }
            return element;
        }

        public static bool LoadFromXML(object item, XmlNode node, string password, int options)
        {
            if (item == null || node == null)
                return false;
            foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0)
                    continue;
                if (IsSimple(property.PropertyType))
                {
                    XmlNode valueNode = FindChild(node, ValueTag, property.Name);
                    if (valueNode != null)
                        property.SetValue(item, FromText(valueNode.InnerText, property.PropertyType), null);
                    continue;
                }
                XmlNode objectNode = FindChild(node, ObjectTag, property.Name);
                if (objectNode == null)
                    continue;
                object value = property.GetValue(item, null);
                if (value == null && property.PropertyType.GetConstructor(Type.EmptyTypes) != null)
                    value = Activator.CreateInstance(property.PropertyType);
                if (value == null)
                    continue;
                if (value is IXMLSupport)
                    ((IXMLSupport)value).XMLNodeSet(objectNode, password, options);
                else
                    LoadFromXML(value, objectNode, password, options);
                property.SetValue(item, value, null);
            }
            return true;
        }

        /// <summary>
        /// Stores one value under the node.
        /// </summary>
        public static void SaveValueToXML(XmlNode node, string name, string value)
        {
            XmlElement element = node.OwnerDocument.CreateElement(ValueTag);
            element.SetAttribute(NameAttribute, name);
            element.InnerText = value ?? "";
            node.AppendChild(element);
        }

        public static string LoadValueFromXML(XmlNode node, string name, string defaultValue)
        {
            XmlNode valueNode = FindChild(node, ValueTag, name);
            return valueNode == null ? defaultValue : valueNode.InnerText;
        }

        public static int LoadValueFromXML(XmlNode node, string name, int defaultValue)
        {
            int value;
            string text = LoadValueFromXML(node, name, null);
            return text != null && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>
        /// An object that supports IXMLSupport as a self-describing XML text (its class is kept).
        /// </summary>
        public static string SaveValueToDoc(IXMLSupport value, string password, int options)
        {
            if (value == null)
                return null;
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement element = value.XMLNodeGet(xmlDoc, ObjectTag, password, options);
            element.SetAttribute(ClassAttribute, value.GetType().FullName);
            return element.OuterXml;
        }

        /// <summary>
        /// Rebuilds the object that SaveValueToDoc wrote; null when there is no text or the class
        /// is unknown.
        /// </summary>
        public static object LoadValueFromDoc(string xml, string password, int options)
        {
            if (string.IsNullOrEmpty(xml))
                return null;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            XmlElement element = xmlDoc.DocumentElement;
            Type type = FindType(element.GetAttribute(ClassAttribute));
            if (type == null || type.GetConstructor(Type.EmptyTypes) == null)
                return null;
            object value = Activator.CreateInstance(type);
            if (value is IXMLSupport)
                ((IXMLSupport)value).XMLNodeSet(element, password, options);
            else
                LoadFromXML(value, element, password, options);
            return value;
        }

        private static Type FindType(string fullName)
        {
            if (string.IsNullOrEmpty(fullName))
                return null;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(fullName, false);
                if (type != null)
                    return type;
            }
            return null;
        }

        private static XmlNode FindChild(XmlNode node, string tag, string name)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                XmlElement element = child as XmlElement;
                if (element != null && element.Name == tag && element.GetAttribute(NameAttribute) == name)
                    return element;
            }
            return null;
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(Guid) || type == typeof(DateTime);
        }

        private static string ToText(object value)
        {
            if (value is Enum)
                return Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
            if (value is DateTime)
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromText(string text, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.ToObject(type, long.Parse(text, CultureInfo.InvariantCulture));
            if (type == typeof(Guid))
                return new Guid(text);
            if (type == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}

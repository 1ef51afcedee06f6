using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Xml;
using ZalriLor;
using ZalriLor.Interfaces;

namespace BDataManager
{
    /// <summary>
    /// Connection-string builder helpers of ConnectionData.
    /// </summary>
    public static class DataControl
    {
        public static DbConnectionStringBuilder GetConnectionStringBuilder()
        {
            return new DbConnectionStringBuilder();
        }

        public static void SetConnectionString(DbConnectionStringBuilder builder, string connectionString)
        {
            builder.ConnectionString = connectionString ?? "";
        }

        public static string GetConnectionString(DbConnectionStringBuilder builder)
        {
            return builder.ConnectionString;
        }

        public static void SetDataBuilder(DbConnectionStringBuilder builder, string key, string value)
        {
            builder[key] = value;
        }

        public static string GetDataString(DbConnectionStringBuilder builder, string key)
        {
            object value;
            return builder.TryGetValue(key, out value) && value != null ? value.ToString() : null;
        }

        public static bool ContainsKey(DbConnectionStringBuilder builder, string key)
        {
            return builder.ContainsKey(key);
        }

        public static bool RemovedKey(DbConnectionStringBuilder builder, string key)
        {
            return builder.Remove(key);
        }

        /// <summary>
        /// A copy made through the XML form of the connection (which keeps all its settings).
        /// </summary>
        public static object Clone(ConnectionData connection)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement element = connection.XMLNodeGet(xmlDoc, "Connection", "", 0);
            ConnectionData copy = new ConnectionData();
            copy.XMLNodeSet(element, "", 0);
            return copy;
        }

        /// <summary>
        /// The folder "|DataDirectory|" in a file name stands for: the AppDomain's DataDirectory,
        /// else the program's folder.
        /// </summary>
        public static string GetDataDirectory()
        {
            string directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
            return string.IsNullOrEmpty(directory) ? AppDomain.CurrentDomain.BaseDirectory : directory;
        }

        /// <summary>
        /// The data source shown for a database file: its file name.
        /// </summary>
        public static string GetDataSource(string fileName)
        {
            return Path.GetFileName(fileName);
        }

        /// <summary>
        /// The handler the program registered (Statics.ConnectionDataEvent) to look up saved
        /// connections.
        /// </summary>
        public static Statics.SavedConnectionData GetDataFromConnectionID(string applicationID)
        {
            return Statics.GetInstance().ConnectionDataEvent;
        }

        public static void GetReferenceDataFromConnectionID(Statics.SavedConnectionData handler, ConnectionData connection, int connectionID, ref string connectionString, ref string displayString, ref bool found)
        {
            handler(connection, connectionID, ref connectionString, ref displayString, ref found);
        }

        public static Type GetType(object instance)
        {
            return instance == null ? null : instance.GetType();
        }
    }

    public static class StringRelations
    {
        public static string SafeString(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        public static string SafeString(object value, string defaultValue)
        {
            return value == null || value == DBNull.Value ? defaultValue : value.ToString();
        }

        public static int Compare(string a, string b)
        {
            return string.Compare(a, b);
        }

        public static int Compare(string a, string b, bool ignoreCase)
        {
            return string.Compare(a, b, ignoreCase);
        }

        public static new bool Equals(object a, object b)
        {
            return string.Equals(SafeString(a), SafeString(b));
        }

        public static T EnumParse<T>(string value, T defaultValue) where T : struct
        {
            T result;
            return Enum.TryParse(value, true, out result) ? result : defaultValue;
        }
    }

    public static class GlobalBoolString
    {
        public const string TrueString = "True";
        public const string FalseString = "False";

        public static string GetGlobalBoolString(bool value)
        {
            return value ? TrueString : FalseString;
        }
    }

    /// <summary>
    /// Walks the chain of ParentObject of IParent objects.
    /// </summary>
    public static class InstanceData
    {
        public static object GetTopParent(IParent item)
        {
            object current = item;
            while (current is IParent && ((IParent)current).ParentObject != null)
                current = ((IParent)current).ParentObject;
            return current;
        }

        public static object GetFirstTypeParent(IParent item, string typeName)
        {
            object current = item.ParentObject;
            while (current != null)
            {
                if (current.GetType().Name == typeName || current.GetType().FullName == typeName)
                    return current;
                current = current is IParent ? ((IParent)current).ParentObject : null;
            }
            return null;
        }

        public static object GetFirstTypeParent(IParent item, Type type)
        {
            object current = item.ParentObject;
            while (current != null)
            {
                if (type.IsInstanceOfType(current))
                    return current;
                current = current is IParent ? ((IParent)current).ParentObject : null;
            }
            return null;
        }
    }

    /// <summary>
    /// Attribute and child-text helpers of ConnectionData's XML.
    /// </summary>
    public static class XMLHandler
    {
        public const string IMIDAttribute = "IMID";

        public static bool AddAttribute(XmlDocument xmlDoc, ref XmlElement element, string name, object value)
        {
            element.SetAttribute(name, value == null ? "" : value.ToString());
            return true;
        }

        public static int GetAttributeInt(XmlNode node, string name, int defaultValue)
        {
            int value;
            return int.TryParse(GetAttributeString(node, name, null), out value) ? value : defaultValue;
        }

        public static string GetAttributeString(XmlNode node, string name, string defaultValue)
        {
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[name];
            return attribute == null ? defaultValue : attribute.Value;
        }

        public static string GetChildText(XmlNode node, string name, string defaultValue)
        {
            XmlNode child = node[name];
            return child == null ? defaultValue : child.InnerText;
        }

        public static Guid GetIMID(XmlNode node)
        {
            Guid value;
            return Guid.TryParse(GetAttributeString(node, IMIDAttribute, ""), out value) ? value : Guid.Empty;
        }

        public static bool SetIMID(XmlDocument xmlDoc, ref XmlElement element, Guid imid)
        {
            return AddAttribute(xmlDoc, ref element, IMIDAttribute, imid.ToString());
        }
    }

    /// <summary>
    /// Attribute helpers of ColumnData, ColumnsCollection and Parameter (the values are written
    /// as attributes of the element and read back from them).
    /// </summary>
    public static class BXMLFunctions
    {
        public static bool AddTextChildElement(XmlDocument xmlDoc, ref XmlElement element, string name, object value)
        {
            element.SetAttribute(name, value == null ? "" : value.ToString());
            return true;
        }

        /// <summary>
        /// Writes the value only when it differs from defaultValue.
        /// </summary>
        public static bool AddTextChildElement(XmlDocument xmlDoc, ref XmlElement element, string name, object value, object defaultValue)
        {
            if (object.Equals(value, defaultValue) || (value != null && defaultValue != null && value.ToString() == defaultValue.ToString()))
                return false;
            return AddTextChildElement(xmlDoc, ref element, name, value);
        }

        public static string GetAttribute(XmlNode node, string name, string defaultValue, ref bool isNull)
        {
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[name];
            isNull = attribute == null;
            return attribute == null ? defaultValue : attribute.Value;
        }

        public static string GetStringAttribute(XmlNode node, string name, string defaultValue)
        {
            bool isNull = false;
            return GetAttribute(node, name, defaultValue, ref isNull);
        }

        public static int GetIntAttribute(XmlNode node, string name, int defaultValue)
        {
            int value;
            return int.TryParse(GetStringAttribute(node, name, null), out value) ? value : defaultValue;
        }

        public static bool GetBoolAttribute(XmlNode node, string name, bool defaultValue)
        {
            bool value;
            return bool.TryParse(GetStringAttribute(node, name, null), out value) ? value : defaultValue;
        }

        public static Guid GetGuidAttribute(XmlNode node, string name, Guid defaultValue)
        {
            Guid value;
            return Guid.TryParse(GetStringAttribute(node, name, null), out value) ? value : defaultValue;
        }

        /// <summary>
        /// The text converted to the CLR type of the DbType (DBNull for empty text of a non-text type).
        /// </summary>
        public static object GetValue(string text, DbType type)
        {
            return FilterComponents.Extension.GetXMLValue(text, type);
        }
    }

    public static class BUtility
    {
        /// <summary>
        /// value, or defaultValue when value is null or DBNull.
        /// </summary>
        public static object GetObjectValue(object value, object defaultValue)
        {
            return value == null || value == DBNull.Value ? defaultValue : value;
        }

        public static string GetObjectValue(object value, string defaultValue)
        {
            return value == null || value == DBNull.Value ? defaultValue : value.ToString();
        }

        public static bool IsNothing(object value)
        {
            return value == null || value == DBNull.Value || (value is string && ((string)value).Length == 0);
        }

        /// <summary>
        /// The number of an enum value as text; defaultValue for null.
        /// </summary>
        public static string EnumToString(Enum value, string defaultValue)
        {
            return value == null ? defaultValue : Convert.ToInt64(value).ToString();
        }

        public static string SafeString(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static void NewGuidIfEmpty(ref Guid guid)
        {
            if (guid == Guid.Empty)
                guid = Guid.NewGuid();
        }

        public static Type GetType(string typeName)
        {
            return Type.GetType(typeName);
        }

        /// <summary>
        /// The type named; System.String when the name is unknown.
        /// </summary>
        public static Type StringToType(string typeName)
        {
            return (string.IsNullOrEmpty(typeName) ? null : Type.GetType(typeName)) ?? typeof(string);
        }

        public static Type DbTypeToType(DbType type)
        {
            switch (type)
            {
                case DbType.AnsiString:
                case DbType.AnsiStringFixedLength:
                case DbType.String:
                case DbType.StringFixedLength:
                case DbType.Xml:
                    return typeof(string);
                case DbType.Currency:
                case DbType.VarNumeric:
                    return typeof(decimal);
                case DbType.Date:
                case DbType.DateTime2:
                case DbType.Time:
                    return typeof(DateTime);
                case DbType.Binary:
                case DbType.Object:
                    return typeof(string);
                default:
                    return Type.GetType("System." + type.ToString()) ?? typeof(string);
            }
        }

        public static FilterComponents.ParameterTypes TypeToParameterType(Type type)
        {
            if (type == null)
                return FilterComponents.ParameterTypes.Unknown;
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return FilterComponents.ParameterTypes.NumberInt;
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return FilterComponents.ParameterTypes.NumberDbl;
                case TypeCode.Boolean:
                    return FilterComponents.ParameterTypes.Boolean;
                case TypeCode.DateTime:
                    return FilterComponents.ParameterTypes.DateTime;
                case TypeCode.String:
                case TypeCode.Char:
                    return FilterComponents.ParameterTypes.Text;
                default:
                    return FilterComponents.ParameterTypes.Unknown;
            }
        }
    }

    /// <summary>
    /// XML helpers of Command.
    /// </summary>
    public static class XMLProcessing
    {
        public static XmlDocument CreateEmpty()
        {
            return new XmlDocument();
        }

        public static XmlElement BuildNode(XmlDocument xmlDoc, string name)
        {
            return xmlDoc.CreateElement(name);
        }

        public static bool AddOrUpdateAttribute(XmlDocument xmlDoc, ref XmlElement node, string name, string value)
        {
            bool changed = node.GetAttribute(name) != (value ?? "");
            node.SetAttribute(name, value ?? "");
            return changed;
        }

        public static bool AddOrUpdateAttribute(XmlDocument xmlDoc, ref XmlElement node, Guid imid)
        {
            return AddOrUpdateAttribute(xmlDoc, ref node, XLink.IdentificationAttribute, imid.ToString());
        }

        public static XmlElement AddOrUpdateChildNode(XmlDocument xmlDoc, ref XmlElement node, string name, string value, bool asCData)
        {
            XmlElement child = node[name];
            if (child == null)
                child = (XmlElement)node.AppendChild(xmlDoc.CreateElement(name));
            child.RemoveAll();
            if (asCData)
                child.AppendChild(xmlDoc.CreateCDataSection(value ?? ""));
            else
                child.InnerText = value ?? "";
            return child;
        }

        public static int GetAttributeText(XmlNode node, string name, int defaultValue)
        {
            int value;
            return int.TryParse(GetAttributeText(node, name, false), out value) ? value : defaultValue;
        }

        /// <summary>
        /// The attribute's text; "" when it is missing (or an error when mandatory).
        /// </summary>
        public static string GetAttributeText(XmlNode node, string name, bool mandatory)
        {
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[name];
            if (attribute == null && mandatory)
                throw new XmlException(name);
            return attribute == null ? "" : attribute.Value;
        }

        public static XmlNode GetChildNode(XmlNode node, string name)
        {
            return node[name];
        }

        public static string GetNodeText(XmlNode node)
        {
            return node.InnerText;
        }

        public static Dictionary<string, string> GetXMLAttributes(XmlNode node)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            if (node.Attributes != null)
                foreach (XmlAttribute attribute in node.Attributes)
                    attributes[attribute.Name] = attribute.Value;
            return attributes;
        }

        /// <summary>
        /// Sets the writable string properties of target named like the attributes.
        /// </summary>
        public static void SetXMLAttributes(object target, Dictionary<string, string> attributes)
        {
            foreach (KeyValuePair<string, string> attribute in attributes)
            {
                PropertyInfo property = target.GetType().GetProperty(attribute.Key, BindingFlags.Public | BindingFlags.Instance);
                if (property != null && property.CanWrite && property.PropertyType == typeof(string))
                    property.SetValue(target, attribute.Value, null);
            }
        }
    }

    public static class EnumProcessing
    {
        public static string GetXMLString(Enum value)
        {
            return Convert.ToInt32(value).ToString();
        }
    }

    public static partial class Utils
    {
        private static readonly Random _random = new Random();

        public static string CStrSafe(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>
        /// Eight random letters and digits (used to make unique parameter names).
        /// </summary>
        public static string GenerateRandomString()
        {
            const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
            char[] text = new char[8];
            lock (_random)
                for (int i = 0; i < text.Length; i++)
                    text[i] = chars[_random.Next(chars.Length)];
            return new string(text);
        }

        /// <summary>
        /// Removes term from the start of text (in place) and returns the result.
        /// </summary>
        public static string RemoveTermFromStart(ref string text, string term, bool ignoreCase)
        {
            if (text != null && term != null && text.StartsWith(term, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                text = text.Substring(term.Length);
            return text;
        }
    }

    public static class Miscellaneous
    {
        public static void DisposeIfPossible(object item)
        {
            IDisposable disposable = item as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }

        public static void BlankIMID(ref Guid imid)
        {
            imid = Guid.Empty;
        }
    }

    public static class ReplaceHelper
    {
        /// <summary>
        /// Replaces length characters at index of text with prefix + value (suffix is appended
        /// when it differs from prefix).
        /// </summary>
        public static void ReplaceAt(ref string text, int index, int length, string value, string prefix, string suffix)
        {
            string replacement = value.StartsWith(prefix) ? value : prefix + value;
            if (suffix != prefix && !replacement.EndsWith(suffix))
                replacement += suffix;
            text = text.Substring(0, index) + replacement + text.Substring(index + length);
        }
    }

    public static class GenericColumn
    {
        public static ColumnData Factory(string name, Type type, string parent)
        {
            return new ColumnData(name, type, parent);
        }
    }

    public static class ErrorModule
    {
        public static void ReportOperationalError(Exception ex, ErrorTypes type, string message, bool show, bool rethrow)
        {
            BSource.ErrorManager.AddMessage(ex, type);
            if (rethrow)
                throw ex;
        }
    }

    public static class Reflect
    {
        public static Type CreateType(string typeName)
        {
            return Type.GetType(typeName, true);
        }

        public static object CreateObjectInstance(Type type)
        {
            return Activator.CreateInstance(type);
        }

        public static object InvokeMember(Type type, string name, BindingFlags flags, Binder binder, object target, object[] args)
        {
            return type.InvokeMember(name, flags, binder, target, args);
        }
    }

    public static class AClone
    {
        /// <summary>
        /// A copy made through the object's XML form.
        /// </summary>
        public static object Clone<T>(T item) where T : IXMLSupport, new()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement element = item.XMLNodeGet(xmlDoc, "Item", "", 8);
            T copy = new T();
            copy.XMLNodeSet(element, "", 8);
            return copy;
        }
    }
}

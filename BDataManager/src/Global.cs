using System;
using System.Globalization;
using System.Xml;
using ZalriLor;
using ZalriLor.Interfaces;

/// <summary>
/// Helpers of the data layer (FilterComponents, BDataManager).
/// </summary>
public static partial class Global
{
    /// <summary>
    /// value converted to T (invariant culture); default(T) for null and DBNull.
    /// </summary>
    public static T ConvertValue<T>(object value)
    {
        if (value == null || value == DBNull.Value)
            return default(T);
        if (value is T)
            return (T)value;
        return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
    }

    public static void ShowException(Exception ex, ErrorTypes type)
    {
        Errors.Handle(ex, type, "", false, false);
    }

    public static Col.BListCollection BuildBListCollection()
    {
        return new Col.BListCollection();
    }

    public static object GetTopParent(IParent item)
    {
        return BDataManager.InstanceData.GetTopParent(item);
    }

    public static object GetParentByTypeName(IParent item, string typeName)
    {
        return BDataManager.InstanceData.GetFirstTypeParent(item, typeName);
    }

    public static object GetParentByType(IParent item, Type type)
    {
        return BDataManager.InstanceData.GetFirstTypeParent(item, type);
    }

    public static string Trim(string text, params char[] characters)
    {
        return text == null ? null : text.Trim(characters);
    }

    /// <summary>
    /// Appends a child element holding value as text; creates the element first when it is
    /// null (named "InputConditions", the one caller).
    /// </summary>
    public static bool AppendTextNode(XmlDocument xmlDoc, ref XmlElement element, string name, object value)
    {
        if (element == null)
            element = xmlDoc.CreateElement("InputConditions");
        XmlElement child = xmlDoc.CreateElement(name);
        child.InnerText = value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        element.AppendChild(child);
        return true;
    }

    public static string GetTextNodeValue(XmlNode node, string name, string defaultValue)
    {
        XmlNode child = node[name];
        return child == null ? defaultValue : child.InnerText;
    }

    public static int GetTextNodeValue(XmlNode node, string name, int defaultValue)
    {
        int value;
        return int.TryParse(GetTextNodeValue(node, name, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
    }
}

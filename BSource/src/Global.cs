using System.IO;
using System.Text;
using System.Xml;

/// <summary>
/// Shared helpers for XML tokens, paths and text.
/// </summary>
public static partial class Global
{
    public static XmlElement CreateElementToken(XmlDocument xmlDoc, string name)
    {
        return xmlDoc.CreateElement(name);
    }

    /// <summary>
    /// Appends a child element to parent; with asText the value becomes its inner text.
    /// </summary>
    public static XmlElement CreateElementToken(XmlDocument xmlDoc, ref XmlElement parent, string name, string value, bool asText)
    {
        XmlElement element = xmlDoc.CreateElement(name);
        if (asText)
            element.InnerText = value ?? "";
        parent.AppendChild(element);
        return element;
    }

    public static bool CreateAttributeToken(XmlDocument xmlDoc, ref XmlElement node, string name, object value)
    {
        if (node == null)
            return false;
        node.SetAttribute(name, value == null ? "" : value.ToString());
        return true;
    }

    public static string GetAttributeTokenString(XmlNode node, string name, string defaultValue)
    {
        return ZalriLor.XMLHelper.GetAttributeValue(node, name, defaultValue);
    }

    public static int GetAttributeTokenInt(XmlNode node, string name, int defaultValue)
    {
        return ZalriLor.XMLHelper.GetAttributeValue(node, name, defaultValue);
    }

    /// <summary>
    /// The folder of an assembly path.
    /// </summary>
    public static string AssemblyDirectory(string path)
    {
        return Path.GetDirectoryName(Path.GetFullPath(path));
    }

    public static StringBuilder Cat(string first, string second)
    {
        return new StringBuilder(first).Append(second);
    }
}

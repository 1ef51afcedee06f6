using System.Xml;

/// <summary>
/// Reading of child elements and values of the job and list-source XML (node, nodeValue).
/// </summary>
internal static class XmlNodeExtensions
{
    /// <summary>
    /// The first child element with this name, or null.
    /// </summary>
    public static XmlNode node(this XmlNode parent, string name)
    {
        if (parent == null)
            return null;
        foreach (XmlNode child in parent.ChildNodes)
            if (child.NodeType == XmlNodeType.Element && child.Name == name)
                return child;
        return null;
    }

    /// <summary>
    /// The value of the attribute, or else of the child element, with this name; defaultValue
    /// when there is neither. trim trims the value.
    /// </summary>
    public static string nodeValue(this XmlNode parent, string name, string defaultValue, bool trim)
    {
        string value = null;
        XmlElement element = parent as XmlElement;
        if (element != null && element.HasAttribute(name))
            value = element.GetAttribute(name);
        else
        {
            XmlNode child = parent.node(name);
            if (child != null)
                value = child.InnerText;
        }
        if (value == null)
            return defaultValue;
        return trim ? value.Trim() : value;
    }

    public static int nodeValue(this XmlNode parent, string name, int defaultValue)
    {
        int value;
        return int.TryParse(parent.nodeValue(name, null, true), out value) ? value : defaultValue;
    }
}

using System;
using System.Xml;
using ZalriLor.Interfaces;

namespace BList
{
    /// <summary>
    /// The kind of items a List holds.
    /// </summary>
    public enum ItemType
    {
    }

    /// <summary>
    /// One named item of a List, ordered by its Index.
    /// </summary>
    public class ListItem : IXMLSupport, IComparable<ListItem>
    {
        public string Name { get; set; }

        public int Index { get; set; }

        public ItemType ItemType { get; set; }

        public ItemType DataSource { get; set; }

        public int CompareTo(ListItem other)
        {
            return other == null ? 1 : Index.CompareTo(other.Index);
        }

        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            return ZalriLor.XmlSerialization.SaveToXML(this, xmlDoc, name, password, options) as XmlElement;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            return ZalriLor.XmlSerialization.LoadFromXML(this, node, password, options);
        }
    }

    /// <summary>
    /// Marks a member that is used only through reflection (the XML loader's parameterless constructor).
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}

using System;
using System.Collections.ObjectModel;
using System.Xml;

namespace BDocumentsUI
{
    /// <summary>
    /// A property a document type asks for when a document is filed: the parameter that edits
    /// it, its default value and where its choices come from.
    /// </summary>
    public partial class BDocumentProperty : IDocumentProperty
    {
        private string _key = "";
        private Guid _imid = Guid.NewGuid();

        public string Key
        {
            get { return _key; }
            set { _key = value ?? ""; }
        }

        public int ID { get; set; }

        public string Caption { get; set; }

        public string Description
        {
            get { return Caption; }
            set { Caption = value; }
        }

        public string Comments { get; set; }

        public string DefaultValue { get; set; }

        public string Source { get; set; }

        public FilterComponents.Parameter Parameter { get; set; } = new FilterComponents.Parameter();

        /// <summary>
        /// The document column the property is stored in.
        /// </summary>
        public FilterComponents.Parameter Column { get; set; }

        /// <summary>
        /// Where the property's choices come from (a command or a table of values).
        /// </summary>
        public BDocumentPropertyValue Value { get; set; }

        public string DataSourceAlias { get; set; }

        public FilterComponents.Parameter.DataSourceTypes DataSourceType
        {
            get { return Value != null ? Value.DataSourceType : FilterComponents.Parameter.DataSourceTypes.None; }
        }

        public FilterComponents.Parameter.DataSourceTypes DataSource
        {
            get { return DataSourceType; }
        }

        public PropertyType Type { get; set; }

        public object AdditionalData { get; set; }

        public string ParentID { get; set; }

        public bool Required { get; set; }

        public int OrderIndex { get; set; }

        public Guid IMID
        {
            get { return _imid; }
            set { _imid = value; }
        }

        public bool CopyFrom(IDocumentProperty item)
        {
            if (item == null)
                return false;
            Key = item.Key;
            DefaultValue = item.DefaultValue;
            Source = item.Source;
            Caption = item.Caption;
            Type = item.Type;
            AdditionalData = item.AdditionalData;
            ParentID = item.ParentID;
            Required = item.Required;
            return true;
        }

        public int CompareTo(object obj)
        {
            IDocumentProperty other = obj as IDocumentProperty;
            return other == null ? 1 : OrderIndex.CompareTo(other.OrderIndex);
        }

        public object Clone()
        {
            BDocumentProperty copy = (BDocumentProperty)MemberwiseClone();
            copy._imid = Guid.NewGuid();
            return copy;
        }

        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            element.SetAttribute("Key", Key);
            element.SetAttribute("ID", ID.ToString());
            element.SetAttribute("Caption", Caption ?? "");
            element.SetAttribute("DefaultValue", DefaultValue ?? "");
            element.SetAttribute("Source", Source ?? "");
            element.SetAttribute("Comments", Comments ?? "");
            element.SetAttribute("DataSourceAlias", DataSourceAlias ?? "");
            element.SetAttribute("Type", ((int)Type).ToString());
            element.SetAttribute("ParentID", ParentID ?? "");
            element.SetAttribute("Required", Required.ToString());
            element.SetAttribute("OrderIndex", OrderIndex.ToString());
            if (Parameter != null)
                element.SetAttribute("ParameterType", ((int)Parameter.ParameterType).ToString());
            return element;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
                return false;
            int number;
            bool flag;
            Key = element.GetAttribute("Key");
            ID = int.TryParse(element.GetAttribute("ID"), out number) ? number : 0;
            Caption = element.GetAttribute("Caption");
            DefaultValue = element.GetAttribute("DefaultValue");
            Source = element.GetAttribute("Source");
            Comments = element.GetAttribute("Comments");
            DataSourceAlias = element.GetAttribute("DataSourceAlias");
            Type = int.TryParse(element.GetAttribute("Type"), out number) ? (PropertyType)number : PropertyType.Unknown;
            ParentID = element.GetAttribute("ParentID");
            Required = bool.TryParse(element.GetAttribute("Required"), out flag) && flag;
            OrderIndex = int.TryParse(element.GetAttribute("OrderIndex"), out number) ? number : 0;
            if (int.TryParse(element.GetAttribute("ParameterType"), out number))
                Parameter = new FilterComponents.Parameter { Name = Key, ParameterType = (FilterComponents.ParameterTypes)number };
            return true;
        }
    }

    /// <summary>
    /// Where a document property's choices come from.
    /// </summary>
    public class BDocumentPropertyValue
    {
        public FilterComponents.Parameter.DataSourceTypes DataSourceType { get; set; }

        /// <summary>
        /// The command or the table of values.
        /// </summary>
        public object DataSourceValue { get; set; }
    }

    /// <summary>
    /// The properties of a document type by key, and the name attachments are filed under.
    /// </summary>
    public partial class BDocumentProperties : KeyedCollection<string, BDocumentProperty>
    {
        public string AttachmentName { get; set; }

        protected override string GetKeyForItem(BDocumentProperty item)
        {
            return item.Key;
        }

        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            element.SetAttribute("AttachmentName", AttachmentName ?? "");
            foreach (BDocumentProperty property in this)
                element.AppendChild(property.XMLNodeGet(xmlDoc, "Property", password, options));
            return element;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
                return false;
            Clear();
            AttachmentName = element.GetAttribute("AttachmentName");
            foreach (XmlNode child in element.ChildNodes)
            {
                BDocumentProperty property = new BDocumentProperty();
                if (property.XMLNodeSet(child, password, options))
                    Add(property);
            }
            return true;
        }
    }
}

namespace BDocumentsUI
{
    using System.Xml;

    public partial class Tag
    {
        /// <summary>
        /// The tag in the form XMLNodeSet reads: parent ID, name and value type as attributes.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            element.SetAttribute("ParentID", this.ParentID.ToString());
            element.SetAttribute("Name", this.Name ?? "");
            element.SetAttribute("Type", this.Type != null ? this.Type.FullName : "System.String");
            return element;
        }
    }
}

using System.Xml;

namespace BDataManager
{
    public partial class Command
    {
        /// <summary>
        /// The command's definition as XML text (XMLNodeGet with the given password and options).
        /// </summary>
        public string Serialize(string password, int options)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(XMLNodeGet(doc, "Command", password, options));
            return doc.OuterXml;
        }
    }
}

using System;
using System.Xml;

namespace BEvents
{
    public partial class Events
    {
        /// <summary>
        /// A copy of the collection (same kind, same events with their methods), through its XML.
        /// </summary>
        public Events Clone()
        {
            Events copy = (Events)Activator.CreateInstance(GetType());
            copy.Clear();
            XmlDocument doc = new XmlDocument();
            copy.XMLNodeSet(XMLNodeGet(doc, "Events", "", 0), "", 0);
            return copy;
        }
    }
}

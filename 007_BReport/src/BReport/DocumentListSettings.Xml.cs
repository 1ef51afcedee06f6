using System.Xml;

namespace BReport
{
    public partial class DocumentListSettings
    {
        /// <summary>
        /// The settings in the form XMLNodeSet reads: flags as attributes, the notes settings as
        /// a child element.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            element.SetAttribute(EditorFolderAttribute, EditorFolder ?? "");
            element.SetAttribute(TagsAttribute, ShowTags.ToString());
            element.SetAttribute(VersionsAttribute, ShowVersions.ToString());
            element.SetAttribute(PropertiesAttribute, ShowProperties.ToString());
            element.SetAttribute(NotesAttribute, ShowNotes.ToString());
            element.SetAttribute(ViewerAttribute, ShowViewer.ToString());
            element.SetAttribute(ShowOnAttribute, ((int)ShowAdditionalDataOn).ToString());
            if (NoteSettings != null)
                element.AppendChild(NoteSettings.XMLNodeGet(xmlDoc, NotesSettingsNode, password, options));
            return element;
        }

        public partial class NotesSettings
        {
            public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
            {
                XmlElement element = xmlDoc.CreateElement(name);
                element.SetAttribute(ChangesAttribute, ((int)AllowedChanges).ToString());
                element.SetAttribute(OldPeriodAttribute, NotOlderThanPeriod.ToString());
                element.SetAttribute(HtmlAttribute, DefaultHTML.ToString());
                return element;
            }
        }
    }
}

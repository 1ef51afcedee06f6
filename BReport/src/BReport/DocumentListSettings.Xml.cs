using System.Xml;

namespace BReport
{
    public partial class DocumentListSettings
    {
        /// <summary>
        /// The settings in the form XMLNodeSet reads: flags as attributes (1 or 0, the way XMLHelper reads them), the notes settings as
        /// a child element.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            element.SetAttribute(EditorFolderAttribute, EditorFolder ?? "");
            element.SetAttribute(TagsAttribute, (ShowTags ? 1 : 0).ToString());
            element.SetAttribute(VersionsAttribute, (ShowVersions ? 1 : 0).ToString());
            element.SetAttribute(PropertiesAttribute, (ShowProperties ? 1 : 0).ToString());
            element.SetAttribute(NotesAttribute, (ShowNotes ? 1 : 0).ToString());
            element.SetAttribute(ViewerAttribute, (ShowViewer ? 1 : 0).ToString());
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
                element.SetAttribute(HtmlAttribute, (DefaultHTML ? 1 : 0).ToString());
                return element;
            }
        }
    }
}

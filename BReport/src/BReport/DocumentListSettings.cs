/*
 * Holds display options for a document list, plus a nested NotesSettings, read from an XML element
 * whose attributes name each option. The string constructor parses the XML and passes its first
 * child node to XMLNodeSet. XMLNodeSet reads each option attribute with a default value. Only when
 * an ntsett child element exists does it build a NotesSettings and let that read the element in
 * the same way. EditorFolder falls back to a local Temp folder, which is created on first read.
 */
using System;
using System.IO;
using System.Xml;
using ZalriLor;
using ZalriLor.Interfaces;
using RTShared;
using ElleNex;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace BReport
{
    public partial class DocumentListSettings : IXMLSupport, ICloneable
    {
        /// <summary>
        /// These are the attribute and child element names XMLNodeSet looks up on the settings
        /// node. Renaming one stops XML written with the old name from being read.
        /// </summary>
        private const string EditorFolderAttribute = "EditorFolder";
        private const string TagsAttribute = "tags";
        private const string VersionsAttribute = "versions";
        private const string NotesAttribute = "notes";
        private const string PropertiesAttribute = "properties";
        private const string ViewerAttribute = "viewer";
        private const string ShowOnAttribute = "showon";
        private const string NotesSettingsNode = "ntsett";

        private bool _showTags;
        private bool _showVersions;
        private bool _showProperties;
        private bool _showViewer;
        private bool _showNotes;
        /// <summary>
        /// Cast straight from the integer 'showon' attribute, so a missing attribute gives the enum
        /// member with value 0.
        /// </summary>
        private BDocumentsUI.AdditionalDataTriggers _showAdditionalDataOn;
        /// <summary>
        /// Stays null unless XMLNodeSet finds an ntsett child element or a caller assigns it.
        /// </summary>
        private NotesSettings _noteSettings;
        /// <summary>
        /// An empty value means the EditorFolder getter picks the default folder lazily.
        /// </summary>
        private string _editorFolder = "";

        public DocumentListSettings()
        {

        }
        public DocumentListSettings(string xml, string password, int options)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, the parser does not fetch external resources such as DTDs or
                // entities that the XML refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xml);
                // The first child of the parsed document is taken as the settings element.
                XmlNode node = xmlDoc.ChildNodes[0];
                bool ret = XMLNodeSet(node, password, options);

            }
            catch (Exception)
            {
                // Parse errors from LoadXml reach the caller unchanged.
                throw;
            }
        }
        public bool ShowTags
        {
            get
            {
                return _showTags;
            }
            set
            {
                _showTags = value;
            }
        }
        public bool ShowVersions
        {
            get
            {
                return _showVersions;
            }
            set
            {
                _showVersions = value;
            }
        }
        public bool ShowProperties
        {
            get
            {
                return _showProperties;
            }
            set
            {
                _showProperties = value;
            }
        }
        public bool ShowViewer
        {
            get
            {
                return _showViewer;
            }
            set
            {
                _showViewer = value;
            }
        }
        public bool ShowNotes
        {
            get
            {
                return _showNotes;
            }
            set
            {
                _showNotes = value;
            }
        }

        public BDocumentsUI.AdditionalDataTriggers ShowAdditionalDataOn
        {
            get
            {
                return _showAdditionalDataOn;
            }
            set
            {
                _showAdditionalDataOn = value;
            }
        }

        /// <summary>
        /// Contains configuration data for the DocumentNotesUI component
        /// </summary>
        public NotesSettings NoteSettings
        {
            get
            {
                return _noteSettings;
            }
            set
            {
                _noteSettings = value;
            }
        }

        /// <summary>
        /// The folder where documents should be opened in the editor.
        /// </summary>
        public string EditorFolder
        {
            get
            {
                // Null and empty both count as unset. Assigning "" (as XMLNodeSet does when the
                // attribute is missing) makes the next read pick the default.
                if (string.IsNullOrEmpty(_editorFolder))
                {
                    // The default is the Temp subfolder of the current user's local application
                    // data folder. It is stored in the field, so later reads return it without
                    // touching the disk.
                    _editorFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Temp");
                    if (!Directory.Exists(_editorFolder))
                    {
                        // The folder is created here, so a returned default path already exists on
                        // disk.
                        Directory.CreateDirectory(_editorFolder);
                    }
                }
                return _editorFolder;
            }
            set
            {
                _editorFolder = value;
            }
        }

        #region IXMLSupport Members

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            // Stays false if any read throws. Properties assigned before the failure keep their
            // new values.
            bool ret = false;
            try
            {
                //EditorFolder:
                EditorFolder = XMLHelper.GetAttributeValue(node, EditorFolderAttribute, "");
                // Each boolean option defaults to false when its attribute is missing.
                ShowTags = XMLHelper.GetAttributeValue(node, TagsAttribute, false);
                ShowVersions = XMLHelper.GetAttributeValue(node, VersionsAttribute, false);
                ShowProperties = XMLHelper.GetAttributeValue(node, PropertiesAttribute, false);
                ShowNotes = XMLHelper.GetAttributeValue(node, NotesAttribute, false);
                ShowViewer = XMLHelper.GetAttributeValue(node, ViewerAttribute, false);

                // Example: showon="2" yields the trigger member whose value is 2, and a missing
                // attribute yields 0.
                ShowAdditionalDataOn = (BDocumentsUI.AdditionalDataTriggers)XMLHelper.GetAttributeValue(node, ShowOnAttribute, 0);

                //notes:
                XmlNode notesNode = node.SelectSingleNode(NotesSettingsNode);
                // Without this child element, the existing NoteSettings (possibly null) is left as
                // it is.
                if (notesNode != null)
                {
                    NoteSettings = new NotesSettings();
                    // The nested result is not checked, so this method can still return true when
                    // the notes element could not be read.
                    NoteSettings.XMLNodeSet(notesNode, password, options);
                }

                ret = true;
            }
            catch (Exception)
            {
                //on error, false is returned
            }
            return ret;
        }

        public object Clone()
        {
            // Delegates the copy of the whole object, NoteSettings included, to
            // DeepCopyUtils.Copy.
            return DeepCopyUtils.Copy(this);
        }

        public partial class NotesSettings : IXMLSupport, ICloneable
        {
            private const string ChangesAttribute = "changes";
            private const string HtmlAttribute = "html";
            private const string OldPeriodAttribute = "oldperiod";

            private AllowedChangesTypes _allowedChanges;
            /// <summary>
            /// Read from the 'oldperiod' attribute, with default 0.
            /// </summary>
            private int _notOlderThanPeriod;
            private bool _defaultHtml;

            /// <summary>
            /// Read from the integer 'changes' attribute. 0, which is also the value when the
            /// attribute is missing, means NoChanges.
            /// </summary>
            public enum AllowedChangesTypes
            {
                NoChanges = 0,
                LastNote = 1,
                LastNoteNotOlderThan = 2,
                NoteNotOlderThan = 3
            }

            public NotesSettings()
            {

            }
            public AllowedChangesTypes AllowedChanges
            {
                get
                {
                    return _allowedChanges;
                }
                set
                {
                    _allowedChanges = value;
                }
            }

            public int NotOlderThanPeriod
            {
                get
                {
                    return _notOlderThanPeriod;
                }
                set
                {
                    _notOlderThanPeriod = value;
                }
            }

            public bool DefaultHTML
            {
                get
                {
                    return _defaultHtml;
                }
                set
                {
                    _defaultHtml = value;
                }
            }

            #region IXMLSupport Members

            public bool XMLNodeSet(XmlNode node, string password, int options)
            {
                bool ret = false;
                try
                {
                    // Follows the same pattern as the outer XMLNodeSet: missing attributes give
                    // NoChanges, 0 and false.
                    AllowedChanges = (AllowedChangesTypes)XMLHelper.GetAttributeValue(node, ChangesAttribute, 0);
                    NotOlderThanPeriod = XMLHelper.GetAttributeValue(node, OldPeriodAttribute, 0);
                    DefaultHTML = XMLHelper.GetAttributeValue(node, HtmlAttribute, false);

                    ret = true;
                }
                catch (Exception)
                {
                    //on error, false is returned
                }
                // False only when reading an attribute threw.
                return ret;
            }

            public object Clone()
            {
                return DeepCopyUtils.Copy(this);
            }

            #endregion
        }
        #endregion

    }
}

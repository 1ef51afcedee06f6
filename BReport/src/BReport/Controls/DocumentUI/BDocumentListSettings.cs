using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;

namespace BReport.Controls.DocumentUI
{
    /// <summary>
    /// Edits the settings of the program's document list (DocumentListSettings): which panels it
    /// shows beside the documents and the folder documents are opened for editing in. The settings
    /// are kept as a list of settings texts, one per document list; the program has one (entry 0).
    /// </summary>
    public class BDocumentListSettings : UserControl
    {
        private const string SettingsNode = "DocumentList";

        private CheckEdit chkViewer = new CheckEdit { Text = "Show the document's viewer" };
        private CheckEdit chkTags = new CheckEdit { Text = "Show tags" };
        private CheckEdit chkVersions = new CheckEdit { Text = "Show versions" };
        private CheckEdit chkNotes = new CheckEdit { Text = "Show notes" };
        private CheckEdit chkProperties = new CheckEdit { Text = "Show properties" };
        private TextEdit txtEditorFolder = new TextEdit();
        private DocumentListSettings _settings = new DocumentListSettings();

        public BDocumentListSettings()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            foreach (Control control in new Control[] { chkViewer, chkTags, chkVersions, chkNotes, chkProperties })
            {
                control.AutoSize = true;
                panel.Controls.Add(control);
            }
            panel.Controls.Add(new Label { Text = "Editor folder", AutoSize = true });
            txtEditorFolder.Width = 300;
            panel.Controls.Add(txtEditorFolder);
            Controls.Add(panel);
        }

        /// <summary>
        /// Shows the settings the list holds (none: the defaults).
        /// </summary>
        public bool LoadDocumentList(List<string> documentList)
        {
            _settings = documentList != null && documentList.Count > 0 && !string.IsNullOrEmpty(documentList[0])
                ? new DocumentListSettings(documentList[0], "", 0) : new DocumentListSettings();
            chkViewer.Checked = _settings.ShowViewer;
            chkTags.Checked = _settings.ShowTags;
            chkVersions.Checked = _settings.ShowVersions;
            chkNotes.Checked = _settings.ShowNotes;
            chkProperties.Checked = _settings.ShowProperties;
            txtEditorFolder.Text = _settings.EditorFolder;
            return true;
        }

        /// <summary>
        /// The settings as shown, as the list keeps them.
        /// </summary>
        public List<string> DocumentList
        {
            get
            {
                _settings.ShowViewer = chkViewer.Checked;
                _settings.ShowTags = chkTags.Checked;
                _settings.ShowVersions = chkVersions.Checked;
                _settings.ShowNotes = chkNotes.Checked;
                _settings.ShowProperties = chkProperties.Checked;
                _settings.EditorFolder = txtEditorFolder.Text;
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(_settings.XMLNodeGet(doc, SettingsNode, "", 0));
                return new List<string> { doc.OuterXml };
            }
        }
    }
}

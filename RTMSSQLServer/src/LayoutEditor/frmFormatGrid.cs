using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Forms;
using BReport;
using Core;

namespace LayoutEditor
{
    /// <summary>What the layout dialog edits: the viewer's items and the layout made of them.</summary>
    public class LayoutEditorData
    {
        public DataSet[] DataSets { get; set; }

        /// <summary>The viewer's shown items (caption: the control's name, value: the control).</summary>
        public Col.BListCollection ReportItems { get; set; }

        public frmViewer Viewer { get; set; }

        public ReportLayout ReportLayout { get; set; }
    }

    /// <summary>
    /// Lets the user choose which of the viewer's items (grid, pivot, chart) the layout keeps;
    /// OK gives the viewer's layout of the items checked.
    /// </summary>
    public class frmFormatGrid : DevExpress.XtraEditors.XtraForm
    {
        private readonly CheckedListBox lstItems = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };

        public frmFormatGrid()
        {
            Text = "Layout";
            ClientSize = new System.Drawing.Size(300, 260);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(lstItems);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            Load += (s, e) =>
            {
                if (LayoutEditor.ReportItems != null)
                    foreach (Col.BListItem item in LayoutEditor.ReportItems)
                        lstItems.Items.Add(item.Text, true);
            };
            FormClosing += (s, e) =>
            {
                if (DialogResult != DialogResult.OK || LayoutEditor.Viewer == null)
                    return;
                ReportLayout layout = LayoutEditor.Viewer.GetReportLayout();
                Collection<object> kept = new Collection<object>();
                foreach (object item in layout.ReportLayoutItems)
                    if (lstItems.CheckedItems.Contains(((ItemLayout)item).ItemName))
                        kept.Add(item);
                layout.ReportLayoutItems = kept;
                if (LayoutEditor.ReportLayout != null)
                    layout.Name = LayoutEditor.ReportLayout.Name;
                LayoutEditor.ReportLayout = layout;
            };
        }

        public LayoutEditorData LayoutEditor { get; } = new LayoutEditorData();
    }
}

using System;
using System.Windows.Forms;

namespace ZenveTro
{
    /// <summary>
    /// The main window's document list: an MDI child that holds the documents of the folder
    /// focused in the documents tree.
    /// </summary>
    public class frmDocuments : DevExpress.XtraEditors.XtraForm
    {
        public BDocumentsUI.BDocumentList bDocumentList1;

        public frmDocuments()
        {
            bDocumentList1 = new BDocumentsUI.BDocumentList();
            bDocumentList1.Dock = DockStyle.Fill;
            Controls.Add(bDocumentList1);
            Text = "Documents";
        }

        /// <summary>Whether the focused document is previewed beside the list.</summary>
        public bool PreviewEnabled
        {
            get { return bDocumentList1.PreviewEnabled; }
            set { bDocumentList1.PreviewEnabled = value; }
        }
    }

    /// <summary>
    /// The program's viewer windows (BDocument.FileViewerForm).
    /// </summary>
    internal static class FileViewers
    {
        /// <summary>
        /// Opens a viewer window with the caption under the key, owned by owner, and shows the file
        /// in it (none: an empty window). When the window is not shown and useProcessIfNoViewer is
        /// set, the file goes to the program the system opens it with. True when it was shown.
        /// </summary>
        public static bool Open(string caption, string fileName, Form owner, Guid key, bool useProcessIfNoViewer)
        {
            BDocument.FileViewerForm viewer = new BDocument.FileViewerForm();
            viewer.Init(key);
            bool result = viewer.View(fileName, owner, caption);
            if (!result && useProcessIfNoViewer && !string.IsNullOrEmpty(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
                result = true;
            }
            return result;
        }
    }

    /// <summary>
    /// The files of the document store by the ids the journal gives.
    /// </summary>
    internal static class StorageLow
    {
        /// <summary>
        /// The file of the document's last version (what the viewer or the shell opens); false
        /// when the store has no such document or its file is gone.
        /// </summary>
        public static bool CreateEIDString(int documentID, out string eid)
        {
            eid = null;
            BDocuments.Document document = new BDocuments.Document();
            if (!document.Load(documentID, 0) || !System.IO.File.Exists(document.Pointer))
                return false;
            eid = document.Pointer;
            return true;
        }
    }

    /// <summary>
    /// The tree items dragged between the main window's trees.
    /// </summary>
    internal class DragPayload
    {
    }

    /// <summary>
    /// An MDI child of the main window that shows a grid (the journal's cross-tab views).
    /// </summary>
    public class frmInternalViewer : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraGrid.GridControl _gridControl;

        public frmInternalViewer()
        {
            _gridControl = new DevExpress.XtraGrid.GridControl();
            _gridControl.Dock = DockStyle.Fill;
            Controls.Add(_gridControl);
        }

        public DevExpress.XtraGrid.GridControl GridControl
        {
            get { return _gridControl; }
        }
    }
}

using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using BDocuments;

namespace BDocumentsUI
{
    /// <summary>
    /// The documents of one folder of the documents tree, with a preview of the focused one. Files
    /// dropped on the list are added to the store in that folder.
    /// </summary>
    public class BDocumentList : UserControl
    {
        private GridControl _grid;
        private GridView _view;
        private SplitContainer _split;
        private BDragDropHelper _dropHelper = new BDragDropHelper();
        private int _folderID = -1;
        private bool _previewEnabled;

        /// <summary>
        /// Asked for the control of a document that is a report of the program (its object code is
        /// the document's file, the report's definition).
        /// </summary>
        public event BDocument.RequestExternalViewerControlDelegate OnRequestExternalViewer;

        public BDocumentList()
        {
            _split = new SplitContainer { Dock = DockStyle.Fill };
            _grid = new GridControl { Dock = DockStyle.Fill, AllowDrop = true };
            _view = new GridView(_grid);
            _split.Panel1.Controls.Add(_grid);
            _split.Panel2Collapsed = true;
            Controls.Add(_split);
            _view.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(OnFocusedRowChanged);
            _grid.DragEnter += new DragEventHandler(OnDragEnter);
            _grid.DragDrop += new DragEventHandler(OnDragDrop);
            _dropHelper.Processed += new EventHandler(OnFilesDropped);
        }

        public GridControl BDocumentGridControl
        {
            get { return _grid; }
        }

        /// <summary>The folder whose documents are shown; -1 for none.</summary>
        public int FolderID
        {
            get { return _folderID; }
        }

        public bool PreviewEnabled
        {
            get { return _previewEnabled; }
            set
            {
                _previewEnabled = value;
                _split.Panel2Collapsed = !value;
                ShowPreview();
            }
        }

        /// <summary>
        /// Shows the documents of the folder focused in the documents tree (the sender).
        /// </summary>
        public void SetDocumentFolder(object sender, DocumentFolderEventArgs e)
        {
            BDocumentsTree tree = sender as BDocumentsTree;
            LoadFolder(tree == null ? -1 : tree.GetSelectedFolderId(null, -1));
        }

        public void LoadFolder(int folderID)
        {
            _folderID = folderID;
            _grid.DataSource = folderID < 0 ? null : BReport.DB.DocumentTransactions.FolderDocumentsGet(folderID);
            _view.PopulateColumns();
            // The key, file and source of a document are for the list itself, not shown.
            foreach (string field in new string[] { "Key", "File", "SourceType", "SourceID" })
                if (_view.Columns[field] != null)
                    _view.Columns[field].Visible = false;
            ShowPreview();
        }

        private void OnFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ShowPreview();
        }

        /// <summary>
        /// Puts the focused document in the preview: the host's control for a report, else the file.
        /// </summary>
        private void ShowPreview()
        {
            _split.Panel2.Controls.Clear();
            DataRow row = _view.GetFocusedDataRow();
            if (!_previewEnabled || row == null)
                return;
            Control viewer = null;
            if (OnRequestExternalViewer != null && (int)row["SourceType"] == (int)BReport.DB.DocumentSources.Report)
                if (!OnRequestExternalViewer(ref viewer, (string)row["File"]))
                    viewer = null;
            if (viewer == null)
                viewer = BDocument.FileViewerControls.Create((string)row["File"]);
            viewer.Dock = DockStyle.Fill;
            _split.Panel2.Controls.Add(viewer);
        }

        private void OnDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = _folderID >= 0 && e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            if (_folderID >= 0)
                _dropHelper.Process(sender, e);
        }

        /// <summary>
        /// Raised by the drop helper on a timer thread: the files are added on the list's thread.
        /// </summary>
        private void OnFilesDropped(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(AddDroppedFiles));
        }

        private void AddDroppedFiles()
        {
            foreach (BDragDropHelper.DragedFile file in _dropHelper.Files)
            {
                int id = Document.Add(file.FileName, Path.GetFileName(file.FileName), BReport.DB.DocumentSources.ImportedFile, "");
                if (id > 0)
                    BReport.DB.DocumentTransactions.SetFolder(id, _folderID);
            }
            _dropHelper.Clear();
            LoadFolder(_folderID);
        }
    }
}

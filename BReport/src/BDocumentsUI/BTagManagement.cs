/*
 * Shows a document's tags in a vertical property grid and lets the user edit them, open a tag
 * dialog, mark a tag, and save new tags. Each grid row's FieldName holds a numeric field ID. BTag
 * and the static BTagCache turn that ID into the key used to look up the tag in the DocumentTags
 * source. The host sets DocumentID and DataSource, which reset the toolbar buttons. Edits raise
 * TagsChanged and enable the save buttons. Save Tags stores tags that have no positive ID through
 * DBTraffic, and Update Selection only raises TagsRefreshRequested for the host to handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using ZalriLor;
using BSource;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using BDataManager;
using App.Holders;


namespace BDocumentsUI
{
    public partial class BTagManagement : DevExpress.XtraEditors.XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Backing delegate for TagsChanged; RaiseTagsChanged invokes it after grid edits, dialog
        /// edits and marking a tag.
        /// </summary>
        event EventHandler mTagsChanged;
        /// <summary>
        /// Occurs when tags change, prompting the document to be saved.
        /// </summary>
        public event EventHandler TagsChanged
        {
            add { mTagsChanged += value; }
            remove { mTagsChanged -= value; }
        }

        /// <summary>
        /// Backing delegate for TagsRefreshRequested, invoked only from the Update Selection
        /// button.
        /// </summary>
        event EventHandler mTagsRefreshRequested;
        /// <summary>
        /// Occurs when the user requests that global tags be updated with respect to the current document.
        /// </summary>
        public event EventHandler TagsRefreshRequested
        {
            add { mTagsRefreshRequested += value; }
            remove { mTagsRefreshRequested -= value; }
        }

        /// <summary>
        /// Stored for the host through Changing; nothing here reads it.
        /// </summary>
        bool mChanging;
        /// <summary>
        /// A positive value enables the Tags button; zero or negative leaves the tag dialog
        /// unreachable.
        /// </summary>
        int mDocumentID;
        DocumentTags mDataSource;
        int mDocumentVersionID;

        #endregion

        #region Constructor

        public BTagManagement()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        void OnGridFocusedRowChanged(object sender, DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventArgs e)
        {
            UpdateButtonUI();
        }

        /// <summary>
        /// The edited row is resolved as row, FieldName, field ID, cache key, then tag; the new
        /// value is written to that tag before listeners are told of the change.
        /// </summary>
        void OnGridCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            DocumentTag tag = mDataSource.GetTag(BTag.ExtractValueKey(BTagManagement.GetFieldID((EditorRow)e.Row)));
            tag.SetValue(e.Value);
            RaiseTagsChanged();
        }

        void OnDeleteTagClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // FocusedRow may be a CategoryRow or null; the as-cast then gives null and the
                // click does nothing.
                EditorRow r = mGrid.FocusedRow as EditorRow;
                if (r != null)
                {
                    int fieldID = BTagManagement.GetFieldID(r);
                    string key = BTag.ExtractValueKey(fieldID);
                    // Only tags whose key appears in ReferencedFieldNames are affected; any other
                    // focused row is ignored without a message.
                    if (mDataSource.ReferencedFieldNames.Contains(key))
                    {
                        DocumentTag tag = mDataSource.GetTag(key);
                        // The tag is kept and flagged AlwaysEdit; reassigning the grid source
                        // makes the grid rebind and show the changed item.
                        tag.Item.AlwaysEdit = true;
                        mGrid.DataSource = mDataSource;

                        RaiseTagsChanged();
                    }
                }

            }
            catch (Exception exc)
            {
                ZalriLor.Errors.Handle(exc, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        void OnEditTagClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                frmTagItem dlg = new frmTagItem();
                dlg.SetDataSource(mDataSource);
                // Cancel or close leaves the source, the grid and the cache untouched.
                if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    // With a null DataItem the grid still rebinds and TagsChanged is still raised.
                    if (dlg.DataItem != null)
                        mDataSource.UpdateItem(dlg.DataItem);

                    mGrid.DataSource = mDataSource;
                    RaiseTagsChanged();

                    // replace is true, so the shared cache is cleared and rebuilt from this form's
                    // source, letting rows the dialog added resolve to keys.
                    BTagCache.UpdateCacheFromForm(this, true);
                }

            }
            catch (Exception exc)
            {
                ZalriLor.Errors.Handle(exc, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        void RaiseTagsChanged()
        {
            try
            {
                if (mTagsChanged != null)
                {
                    System.EventArgs args = new System.EventArgs();
                    mTagsChanged(this, args);
                }

                // Runs after the listeners, so the save buttons become usable even when no handler
                // is attached.
                btnSaveTags.Enabled = true;
                btnUpdateWithSelection.Enabled = true;
            }
            catch (Exception exc)
            {
                ZalriLor.Errors.Handle(exc, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        void OnBtnUpdateWithSelectionClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (mTagsRefreshRequested != null)
                {
                    System.EventArgs args = new System.EventArgs();
                    mTagsRefreshRequested(this, args);
                }
            }
            catch (Exception exc)
            {
                ZalriLor.Errors.Handle(exc, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Update the buttons after the current document changes.
        /// </summary>
        void UpdateButtonsWithDocument()
        {
            try
            {
                // Only btnTags depends on the document; the others start disabled until a change
                // or a focused row enables them.
                btnTags.Enabled = (mDocumentID > 0);
                btnSaveTags.Enabled = false;
                btnUpdateWithSelection.Enabled = false;
                btnDeleteTag.Enabled = false;
                // Must follow the resets above, because it sets btnDeleteTag again from the
                // focused row.
                UpdateButtonUI();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Update the UI to based upon the selected row
        /// </summary>
        void UpdateButtonUI()
        {
            try
            {
                // Stays false for a category row, an unknown row or no focused row, disabling
                // Delete and Edit.
                bool bEnableButtons = false;

                BaseRow theRow = mGrid.FocusedRow;

                if (theRow is CategoryRow)
                {
                    lblActiveTag.Caption = "";
                }
                else if (theRow is EditorRow)
                {
                    EditorRow row = theRow as EditorRow;
                    if (row != null)
                    {
                        // A row whose field ID is missing from the cache shows a status message
                        // and cannot be edited or marked.
                        if (BTagManagement.IsUnknownRow(row))
                        {
                            lblActiveTag.Caption = "Unknown tag selected";
                        }
                        else
                        {
                            lblActiveTag.Caption = "";
                            bEnableButtons = true;

                        }
                    }
                }


                btnDeleteTag.Enabled = bEnableButtons;
                btnEditTag.Enabled = bEnableButtons;
            }
            catch (Exception exc)
            {
                ZalriLor.Errors.Handle(exc, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Disable the save buttons.
        /// </summary>
        void UpdateSaveButtonUI()
        {
            try
            {
                btnSaveTags.Enabled = false;
                btnUpdateWithSelection.Enabled = false;
            }
            catch (Exception exc)
            {
                ZalriLor.Errors.Handle(exc, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        void btnDocumentTags_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The success flag of DoItemSelect is discarded here; on failure the save buttons
            // simply stay enabled.
            DoItemSelect();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Determine whether the document is currently changing / in the process of loading; to determine if changes
        /// are real or due to binding.
        /// </summary>
        public bool Changing
        {
            get { return mChanging; }
            set { mChanging = value; }
        }

        /// <summary>
        /// The ID of the current document.
        /// </summary>
        public int DocumentID
        {
            get { return mDocumentID; }
            set 
            { 
                mDocumentID = value;
                // Every new document ID resets all four buttons.
                UpdateButtonsWithDocument();
            }
        }

        /// <summary>
        /// The version ID of the current document.
        /// </summary>
        public int DocumentVersionID
        {
            get { return mDocumentVersionID; }
            set { mDocumentVersionID = value; }
        }

        /// <summary>
        /// The data source for the grid.
        /// </summary>
        public DocumentTags DataSource
        {
            get { return mDataSource; }
            set 
            { 
                mDataSource = value;

                // The grid's own DataSource setter also enables the grid when the source is set
                // and disables it when null.
                mGrid.DataSource = mDataSource;

                // A freshly set source starts with save and update disabled until the next change.
                UpdateSaveButtonUI();
            }
        }


        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private TagGridControl mGrid;
        private BarManager barManager;
        private Bar barTools;
        private BarButtonItem btnTags;
        private BarButtonItem btnEdit;
        private Bar barStatus;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem btnDeleteTag;
        private DevExpress.Utils.ImageCollection imageCollection;
        private BarStaticItem lblActiveTag;
        private BarStaticItem lblInfo;
        private BarStaticItem lblDetail;
        private BarButtonItem btnEditTag;
        private BarButtonItem btnSaveTags;
        private BarButtonItem btnUpdateWithSelection;
        private BarSubItem mnuTags;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar and status bar: Save Tags calls DoItemSelect, Update Selection raises
        /// the refresh event, Tags opens the tag dialog, Delete Tag marks the focused tag, and
        /// lblActiveTag is the status text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BTagManagement));
            this.mGrid = new TagGridControl();
            this.barManager = new BarManager(this.components);
            this.barTools = new Bar();
            this.btnSaveTags = new BarButtonItem();
            this.btnUpdateWithSelection = new BarButtonItem();
            this.btnTags = new BarButtonItem();
            this.btnDeleteTag = new BarButtonItem();
            this.barStatus = new Bar();
            this.lblActiveTag = new BarStaticItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.btnEdit = new BarButtonItem();
            this.lblInfo = new BarStaticItem();
            this.lblDetail = new BarStaticItem();
            this.btnEditTag = new BarButtonItem();
            this.mnuTags = new BarSubItem();
            ((System.ComponentModel.ISupportInitialize)(this.mGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // mGrid
            // 
            this.mGrid.Dock = DockStyle.Fill;
            this.mGrid.Location = new System.Drawing.Point(0, 26);
            this.mGrid.Name = "mGrid";
            this.mGrid.Size = new System.Drawing.Size(370, 196);
            this.mGrid.TabIndex = 0;
            this.mGrid.DataSource = null;
            this.mGrid.FocusedRowChanged += new FocusedRowChangedEventHandler(this.OnGridFocusedRowChanged);
            this.mGrid.CellValueChanged += new CellValueChangedEventHandler(this.OnGridCellValueChanged);
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new Bar[] {
            this.barTools,
            this.barStatus});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new BarItem[] {
            this.btnTags,
            this.btnEdit,
            this.btnDeleteTag,
            this.lblInfo,
            this.lblDetail,
            this.lblActiveTag,
            this.btnEditTag,
            this.btnSaveTags,
            this.btnUpdateWithSelection,
            this.mnuTags});
            this.barManager.MainMenu = this.barTools;
            this.barManager.MaxItemId = 10;
            this.barManager.StatusBar = this.barStatus;
            // 
            // barTools
            // 
            this.barTools.BarName = "Tools";
            this.barTools.DockCol = 0;
            this.barTools.DockRow = 0;
            this.barTools.DockStyle = BarDockStyle.Top;
            this.barTools.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.btnSaveTags),
            new LinkPersistInfo(this.btnUpdateWithSelection),
            new LinkPersistInfo(this.btnTags, true),
            new LinkPersistInfo(this.btnDeleteTag)});
            this.barTools.OptionsBar.AllowQuickCustomization = false;
            this.barTools.OptionsBar.DrawDragBorder = false;
            this.barTools.OptionsBar.UseWholeRow = true;
            this.barTools.Text = "Tools";
            // 
            // btnSaveTags
            // 
            this.btnSaveTags.Caption = "Save Tags";
            this.btnSaveTags.Enabled = false;
            this.btnSaveTags.Id = 7;
            this.btnSaveTags.ImageIndex = 6;
            this.btnSaveTags.Name = "btnSaveTags";
            this.btnSaveTags.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnSaveTags.ItemClick += new ItemClickEventHandler(this.btnDocumentTags_ItemClick);
            // 
            // btnUpdateWithSelection
            // 
            this.btnUpdateWithSelection.Caption = "Update Selection";
            this.btnUpdateWithSelection.Enabled = false;
            this.btnUpdateWithSelection.Id = 8;
            this.btnUpdateWithSelection.ImageIndex = 7;
            this.btnUpdateWithSelection.Name = "btnUpdateWithSelection";
            this.btnUpdateWithSelection.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnUpdateWithSelection.ItemClick += new ItemClickEventHandler(this.OnBtnUpdateWithSelectionClick);
            // 
            // btnTags
            // 
            this.btnTags.Caption = "Tags";
            this.btnTags.Id = 0;
            this.btnTags.ImageIndex = 0;
            this.btnTags.Name = "btnTags";
            this.btnTags.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnTags.ItemClick += new ItemClickEventHandler(this.OnEditTagClick);
            // 
            // btnDeleteTag
            // 
            this.btnDeleteTag.Alignment = BarItemLinkAlignment.Right;
            this.btnDeleteTag.Caption = "Delete Tag";
            this.btnDeleteTag.Id = 2;
            this.btnDeleteTag.ImageIndex = 3;
            this.btnDeleteTag.Name = "btnDeleteTag";
            this.btnDeleteTag.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnDeleteTag.ItemClick += new ItemClickEventHandler(this.OnDeleteTagClick);
            // 
            // barStatus
            // 
            this.barStatus.BarName = "Status bar";
            this.barStatus.CanDockStyle = BarCanDockStyle.Bottom;
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = BarDockStyle.Bottom;
            this.barStatus.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.lblActiveTag)});
            this.barStatus.OptionsBar.AllowQuickCustomization = false;
            this.barStatus.OptionsBar.DrawDragBorder = false;
            this.barStatus.OptionsBar.UseWholeRow = true;
            this.barStatus.Text = "Status bar";
            // 
            // lblActiveTag
            // 
            this.lblActiveTag.Id = 5;
            this.lblActiveTag.Name = "lblActiveTag";
            this.lblActiveTag.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(370, 26);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 222);
            this.barDockControlBottom.Size = new System.Drawing.Size(370, 28);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 26);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 196);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(370, 26);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 196);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "image0");
            this.imageCollection.Images.SetKeyName(1, "image1");
            this.imageCollection.Images.SetKeyName(2, "image2");
            this.imageCollection.Images.SetKeyName(3, "image3");
            this.imageCollection.Images.SetKeyName(4, "image4");
            this.imageCollection.Images.SetKeyName(5, "image5");
            this.imageCollection.Images.SetKeyName(6, "image1");
            this.imageCollection.Images.SetKeyName(7, "image7");
            // 
            // btnEdit
            // 
            this.btnEdit.Caption = "Edit Tag";
            this.btnEdit.Id = 1;
            this.btnEdit.ImageIndex = 2;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            // 
            // lblInfo
            // 
            this.lblInfo.Caption = "Info";
            this.lblInfo.Id = 3;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // lblDetail
            // 
            this.lblDetail.Caption = "Details";
            this.lblDetail.Id = 4;
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // btnEditTag
            // 
            this.btnEditTag.Caption = "Edit Tag";
            this.btnEditTag.Id = 6;
            this.btnEditTag.ImageIndex = 2;
            this.btnEditTag.Name = "btnEditTag";
            this.btnEditTag.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            // 
            // mnuTags
            // 
            this.mnuTags.Caption = "Tags";
            this.mnuTags.Id = 9;
            this.mnuTags.ImageIndex = 0;
            this.mnuTags.Name = "mnuTags";
            this.mnuTags.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            // 
            // BTagManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mGrid);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "BTagManagement";
            this.Size = new System.Drawing.Size(370, 250);
            ((System.ComponentModel.ISupportInitialize)(this.mGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

namespace App.Holders
{
    /// <summary>
    /// A VGrid that can be high-light selected.
    /// </summary>
    internal class TagGridControl : DevExpress.XtraVerticalGrid.VGridControl
    {
        /// <summary>
        /// Held alongside base.DataSource so the typed DocumentTags can be read back.
        /// </summary>
        BDocumentsUI.DocumentTags mDataSource;

        public BDocumentsUI.DocumentTags DataSource
        {
            get { return mDataSource; }
            set 
            { 
                mDataSource = value;
                base.DataSource = value;
                // A null source disables the whole grid, so no row can be focused or edited.
                if (mDataSource != null)
                    this.Enabled = true;
                else
                    this.Enabled = false;
            }
        }

    }
}

namespace BDocumentsUI
{
    using DevExpress.XtraVerticalGrid.Rows;
    using BReport;

    public partial class BTagManagement
    {
        /// <summary>
        /// The field ID a tag row stands for: its FieldName holds the number.
        /// </summary>
        public static int GetFieldID(EditorRow row)
        {
            int fieldID;
            // A null row or a FieldName that is not an integer gives -1; for example "42" gives 42
            // and "Name" gives -1.
            return (row != null && int.TryParse(row.Properties.FieldName, out fieldID)) ? fieldID : -1;
        }

        /// <summary>
        /// A row whose field ID the tag cache does not know.
        /// </summary>
        public static bool IsUnknownRow(EditorRow row)
        {
            // Unknown means the cache holds no key for the parsed ID, including rows whose
            // FieldName parsed to -1.
            return BTag.ExtractValueKey(GetFieldID(row)) == null;
        }

        /// <summary>
        /// Saves the tags of the document not yet in the store (ID 0) under their name and type,
        /// then disables the save buttons. False when a tag could not be saved.
        /// </summary>
        bool DoItemSelect()
        {
            bool ok = true;
            try
            {
                // With no source there is nothing to save, and the buttons are left as they are.
                if (mDataSource == null)
                    return false;
                foreach (DocumentTag tag in mDataSource)
                {
                    // Tags already holding a positive ID, and deleted tags, are skipped, so
                    // clicking Save twice does not save them twice.
                    if (tag.Deleted || tag.ID > 0)
                        continue;
                    int id = 0;
                    string error = "";
                    // On success the new store ID is written back to the tag. On failure the tag
                    // keeps its ID and the loop goes on with the remaining tags.
                    if (DBTraffic.TagSave(tag.Name, (int)tag.ParameterType, ref id, ref error))
                        tag.ID = id;
                    else
                        ok = false;
                }
                // For tags with IDs 5, 0 and 0 where the middle save fails, the first is skipped,
                // the third gets its new ID, ok ends false and the buttons stay enabled so a retry
                // is possible.
                if (ok)
                    UpdateSaveButtonUI();
            }
            catch (Exception exc)
            {
                ZalriLor.Errors.Handle(exc, ZalriLor.ErrorTypes.Error, "", false, false);
                // An exception during the loop also reports failure, so the buttons keep their
                // state.
                ok = false;
            }
            return ok;
        }
    }

    /// <summary>
    /// Tag field IDs (the tag's ID, shown as a grid row) and the keys of the tags in the form's data source.
    /// </summary>
    public static class BTagCache
    {
        /// <summary>
        /// One static map shared by every BTagManagement instance; the last form to refresh it
        /// decides which IDs resolve.
        /// </summary>
        static readonly Dictionary<int, string> mKeys = new Dictionary<int, string>();

        internal static string GetKey(int fieldID)
        {
            string key;
            return mKeys.TryGetValue(fieldID, out key) ? key : null;
        }

        /// <summary>
        /// Takes the tags of the form's data source into the cache; with replace the cache is emptied first.
        /// </summary>
        public static void UpdateCacheFromForm(BTagManagement form, bool replace)
        {
            // With replace, keys from earlier forms or sources are dropped; a null source then
            // leaves the cache empty.
            if (replace)
                mKeys.Clear();
            if (form.DataSource == null)
                return;
            // Tags with the same ID overwrite each other, so of two unsaved tags both with ID 0
            // only the later key is kept.
            foreach (DocumentTag tag in form.DataSource)
                mKeys[tag.ID] = tag.Key;
        }
    }

    public static class BTag
    {
        /// <summary>
        /// The key in DocumentTags of the tag with this field ID; null when the cache does not know it.
        /// </summary>
        public static string ExtractValueKey(int fieldID)
        {
            // Returns null for any ID not cached, which callers treat as an unknown row.
            return BTagCache.GetKey(fieldID);
        }
    }
}

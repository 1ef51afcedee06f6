/*
 * Shows a modal dialog with a folder tree that the assigned SharePointFileData object fills when
 * the form loads. Each focus change enables the confirm button only for nodes below the top level.
 * On confirm, the node's path column goes through SelectedFolderFullPath, which splits it into a
 * list name and a backslash-joined sub-folder. When a FieldsContainer is assigned, the list found
 * in the Tag of the node or an ancestor is then turned into filter inputs by ShowParameters.
 * SharePoint must be set before the form is shown; SelectedList, SelectedFolder and the container
 * hold the outcome afterwards.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ZalriLor;
using BFilter;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DalviRex
{
    /// <summary>
    /// Dialog that lets the user pick a folder below the top level of the tree, then records the
    /// list and sub-path and can fill FieldsContainer with filter inputs.
    /// </summary>
    public class frmSharepointFolder : XtraForm
    {
        /// <summary>
        /// Only the SelectedFolderFullPath setter writes these three path fields, so the read-only
        /// SelectedList and SelectedFolder always match the last full path set.
        /// </summary>
        private string _fullPath;
        private string _selectedList;
        private string _selectedFolder;
        private System.ComponentModel.IContainer components = null;
        private TreeList tvwSelect;
        private TreeListColumn colFolderName;
        private TreeListColumn colFullPath;
        private TreeListColumn colKey;
        private SimpleButton btnConfirm;
        private SimpleButton btnCancel;
        /// <summary>
        /// Supplies the tree contents; the Load handler dereferences it without a check, so it must
        /// be assigned before the dialog is shown.
        /// </summary>
        private SharePointFileData _sharePointData;
        /// <summary>
        /// Optional target for filter inputs. Confirming skips ShowParameters while it is null, but
        /// ShowParameters itself uses it without a null check.
        /// </summary>
        private BFilter.BContainer _fieldsContainer;

        public frmSharepointFolder()
        {
            InitializeComponent();
        }

        public SharePointFileData SharePoint
        {
            get { return this._sharePointData; }
            set { this._sharePointData = value; }
        }

        /// <summary>
        /// Setting this also rebuilds SelectedList and SelectedFolder from the slash-separated
        /// path.
        /// </summary>
        public string SelectedFolderFullPath
        {
            get { return this._fullPath; }
            set
            {
                this._fullPath = value;

                this._selectedFolder = "";
                this._selectedList = "";
                 string[] vFolders;

                // Element 0, the text before the first slash, is ignored. For "/Docs/A/B" the list
                // is "Docs", and "A" and "B" are passed to ConcatenateString with a backslash
                // separator. A path with no slash leaves both parts empty. A null value throws
                // here, after both parts have already been cleared.
                vFolders = _fullPath.Split('/');
                if (vFolders != null)
                {
                    if (vFolders.Length > 1)
                    {
                        // For a path without a leading slash, such as "Docs/A", element 1 is "A",
                        // so the list becomes "A" and the folder stays empty. For "/Docs" the list
                        // is "Docs" and the folder is empty.
                        this._selectedList = vFolders[1];
                        if (vFolders.Length > 2)
                        {
                            for (int i = 2; i < vFolders.Length; i++)
                            {
                                _selectedFolder = BusinessRule.ConcatenateString(_selectedFolder, vFolders[i], "\\");
                            }
                        }
                    }
                }
            }
        }

        public string SelectedFolder
        {
            get { return this._selectedFolder; }
        }

        public string SelectedList
        {
            get { return this._selectedList; }
        }

        public BFilter.BContainer FieldsContainer
        {
            get { return this._fieldsContainer; }
            set { this._fieldsContainer = value; }
        }

// Event handler methods 
        private void frmSharepointFolder_Load(object sender, EventArgs e)
        {
            // Colors are applied through RebuildColor before FillFolderTree populates the tree.
            ControlGeneralSetting.RebuildColor(this, tvwSelect);
            this.SharePoint.FillFolderTree(tvwSelect);
        }

        private void tvwSelect_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Any exception from the helper calls is swallowed, leaving btnConfirm in whatever
            // enabled state it already had.
            try
            {
                TreeListNode node;
                node = treeListViewControl.GetTreeViewNode(tvwSelect);
                if (node != null)
                {
                    // Only nodes below level 0 can be confirmed, so a top-level node is never
                    // accepted as a folder.
                    btnConfirm.Enabled = treeListViewControl.GetTreeViewNodeLevel(node) > 0;
                }
                else
                {
                    // With no node focused, confirming is disabled as well.
                    btnConfirm.Enabled = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// btnConfirm carries DialogResult.OK, so the dialog closes after this handler unless a
        /// branch resets the result to None.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Exceptions here are swallowed. If one occurs before a branch resets DialogResult,
            // the button's OK result still applies and the dialog closes.
            try
            {
                TreeListNode node;
                node = treeListViewControl.GetTreeViewNode(tvwSelect);
                if (node != null)
                {
                    if (treeListViewControl.GetTreeViewNodeLevel(node) > 0)
                    {
                        // The list object is held in the Tag of the nearest tagged ancestor. If no
                        // ancestor has a Tag, list stays null and the filter panel is left empty.
                        TreeListNode moveup = node;
                        // The walk starts at the selected node itself, so a tagged node supplies
                        // its own list. With no Tag anywhere, the walk runs past the root to null.
                        while ((moveup != null) && (moveup.Tag == null))
                        {
                            moveup = moveup.ParentNode;
                        }
                        // The "as" cast yields null when the Tag is not a List, which is handled
                        // the same as a missing Tag.
                        Microsoft.SharePoint.Client.List list = null;
                        if (moveup != null)
                            list = moveup.Tag as Microsoft.SharePoint.Client.List;

                        // Index 1 matches colFullPath in the column order set in
                        // InitializeComponent.
                        this.SelectedFolderFullPath =
                            Convert.ToString(
                                treeListViewControl.GetTreeViewNodeFirstUnboundColumnValue(node, 1));
                        // The path is stored before ShowParameters runs, so SelectedList and
                        // SelectedFolder are set even when building the panel fails.
                        if (this.FieldsContainer != null)
                            ShowParameters(list);
                    }
                    else
                    {
                        // Resetting the result to None keeps the dialog open so the user can pick
                        // again.
                        this.DialogResult = DialogResult.None;
                        DialogResult vbkResult =
                            MessageBox.Show("请选择一个文件夹！", "错误",
                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Same reset and message as for a top-level node, here for the case where no
                    // node is focused at all.
                    this.DialogResult = DialogResult.None;
                    DialogResult vbkResult =
                        MessageBox.Show("请选择一个文件夹！", "错误",
                                         MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds the filter panel from the list's visible, writable fields. Returns false only
        /// when an exception was caught.
        /// </summary>
        public bool ShowParameters(Microsoft.SharePoint.Client.List list)
        {
            bool bReturn = false;
            try
            {
                // The container is cleared first, then sized against this form by SetFilterSize,
                // and only then are items added.
                this.FieldsContainer.Reset();
                bool FixedFilterSize = this.FieldsContainer.FixedFilterSize;
                this.FieldsContainer.SetFilterSize(this);

                if (list != null)
                {
                    if (list.Fields != null)
                    {
                        int j;
                        // Example: a list with three fields, one hidden, one read-only and one
                        // neither, yields a single input for the third field.
                        for (j = 0; j < list.Fields.Count; j++)
                        {
                            Microsoft.SharePoint.Client.Field field = list.Fields[j];
                            if (!field.Hidden)
                            {
                                if (!field.ReadOnlyField)
                                {
                                    // Each input gets a fresh parameter named after the field's
                                    // display Title.
                                    FilterComponents.Parameter parameter = FilterComponents.Parameter.NewParameter();
                                    parameter.Name = field.Title;
                                    // The SQL type is derived from the field's SharePoint type
                                    // name.
                                    parameter.SqlType = DatabaseType.ToSqlType(SharePointFileData.SharePointToSystemType(field.TypeAsString));
                                    
                                    BFilter.Item item = this.FieldsContainer.EnsureItem(parameter, false, false, this.FieldsContainer.ItemHeight);
                                    // When EnsureItem returns null, the parameter is dropped and
                                    // no value is assigned.
                                    if (item != null)
                                    {
                                        item.Parameter = parameter;
                                        // The item's value comes from the newly created parameter,
                                        // not from any data stored in the list.
                                        item.Value = parameter.Value;
                                    }
                                }
                            }
                        }
                    }
                }
                // Also reached when list or its Fields is null, so an empty panel still returns
                // true.
                bReturn = true;
            }
            catch (Exception ex)
            {
                // The error is passed to Errors.Handle, and bReturn stays false.
                Errors.Handle(ex, ErrorTypes.Exception, "", false, false);
            }
            finally
            {
                // CompleteFilter runs even after an error, so the panel is always finished after
                // the Clear above.
                this.FieldsContainer.CompleteFilter();
            }
            return bReturn;
        }

        /// <summary>
        /// Disposes the designer components container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls in designer style, with layout suspended until all are added. Only
        /// colFolderName is visible. colFullPath is the second column, read at index 1 on confirm.
        /// ParentFieldName "Key" names the field the tree uses for its parent links. btnCancel has
        /// no Click handler and closes the dialog through its Cancel result alone. Both button
        /// handlers and the Load handler are wired here, so the form has no behavior until this
        /// runs in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tvwSelect = new TreeList();
            this.colFolderName = new TreeListColumn();
            this.colFullPath = new TreeListColumn();
            this.colKey = new TreeListColumn();
            this.btnConfirm = new SimpleButton();
            this.btnCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tvwSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // tvwSelect
            // 
            this.tvwSelect.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.tvwSelect.Columns.AddRange(new TreeListColumn[] {
            this.colFolderName,
            this.colFullPath,
            this.colKey});
            this.tvwSelect.Location = new Point(12, 12);
            this.tvwSelect.Name = "tvwSelect";
            this.tvwSelect.OptionsBehavior.Editable = false;
            this.tvwSelect.OptionsView.AutoWidth = true;
            this.tvwSelect.OptionsView.ShowColumns = false;
            this.tvwSelect.OptionsView.ShowIndicator = false;
            this.tvwSelect.OptionsView.ShowVertLines = true;
            this.tvwSelect.ParentFieldName = "Key";
            this.tvwSelect.Size = new Size(393, 313);
            this.tvwSelect.TabIndex = 0;
            this.tvwSelect.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.tvwSelect_FocusedNodeChanged);
            // 
            // colFolderName
            // 
            this.colFolderName.Caption = "Folder";
            this.colFolderName.FieldName = "Folder";
            this.colFolderName.Name = "colFolderName";
            this.colFolderName.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.colFolderName.Visible = true;
            this.colFolderName.VisibleIndex = 0;
            // 
            // colFullPath
            // 
            this.colFullPath.Caption = "Path";
            this.colFullPath.FieldName = "colFullPath";
            this.colFullPath.Name = "colFullPath";
            this.colFullPath.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            // 
            // colKey
            // 
            this.colKey.Caption = "Key";
            this.colKey.FieldName = "Key";
            this.colKey.Name = "colKey";
            this.colKey.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnConfirm.DialogResult = DialogResult.OK;
            this.btnConfirm.Location = new Point(237, 331);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(81, 23);
            this.btnConfirm.TabIndex = 9;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(324, 331);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(81, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            // 
            // frmSharepointFolder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(417, 366);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.tvwSelect);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSharepointFolder";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择文件夹";
            this.Load += new EventHandler(this.frmSharepointFolder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tvwSelect)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

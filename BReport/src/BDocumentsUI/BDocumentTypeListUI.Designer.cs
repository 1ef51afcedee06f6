namespace BDocumentsUI
{
    partial class BDocumentTypeListUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDocumentTypeListUI));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.ilImages = new DevExpress.Utils.ImageCollection(this.components);
            this.bmDocTypeList = new DevExpress.XtraBars.BarManager(this.components);
            this.mnuDiscriptions = new DevExpress.XtraBars.Bar();
            this.btnNew = new DevExpress.XtraBars.BarButtonItem();
            this.btnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnOK = new DevExpress.XtraBars.BarButtonItem();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_CommandBarDelete = new DevExpress.XtraBars.BarButtonItem();
            this.gridContainer = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_CommandBarPrint = new DevExpress.XtraBars.BarSubItem();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colTypeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFormula = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnNewTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.colTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFormulaAvailable = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ilImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmDocTypeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ilImages
            // 
            this.ilImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ilImages.ImageStream")));
            this.ilImages.Images.SetKeyName(0, "ModelDef.bmp");
            this.ilImages.Images.SetKeyName(1, "ModelNew.bmp");
            this.ilImages.Images.SetKeyName(2, "ModelOpen.bmp");
            this.ilImages.Images.SetKeyName(3, "ModelOK.bmp");
            this.ilImages.Images.SetKeyName(4, "ModelDelete.bmp");
            // 
            // bmDocTypeList
            // 
            this.bmDocTypeList.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mnuDiscriptions});
            this.bmDocTypeList.DockControls.Add(this.barDockControlTop);
            this.bmDocTypeList.DockControls.Add(this.barDockControlBottom);
            this.bmDocTypeList.DockControls.Add(this.barDockControlLeft);
            this.bmDocTypeList.DockControls.Add(this.barDockControlRight);
            this.bmDocTypeList.DockControls.Add(this.barDockControl1);
            this.bmDocTypeList.Form = this;
            this.bmDocTypeList.Images = this.ilImages;
            this.bmDocTypeList.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnNew,
            this.btnClose,
            this.m_CommandBarDelete,
            this.btnEdit,
            this.btnOK,
            this.m_CommandBarPrint,
            this.btnNewTemplate});
            this.bmDocTypeList.MaxItemId = 25;
            // 
            // mnuDiscriptions
            // 
            this.mnuDiscriptions.BarName = "Custom 4";
            this.mnuDiscriptions.DockCol = 0;
            this.mnuDiscriptions.DockRow = 0;
            this.mnuDiscriptions.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mnuDiscriptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNewTemplate),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEdit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOK),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnClose, true)});
            this.mnuDiscriptions.OptionsBar.AllowQuickCustomization = false;
            this.mnuDiscriptions.OptionsBar.DisableClose = true;
            this.mnuDiscriptions.OptionsBar.DisableCustomization = true;
            this.mnuDiscriptions.OptionsBar.DrawDragBorder = false;
            this.mnuDiscriptions.OptionsBar.UseWholeRow = true;
            this.mnuDiscriptions.Text = "ModelDiscriptions";
            // 
            // btnNew
            // 
            this.btnNew.Caption = "&New";
            this.btnNew.Id = 1;
            this.btnNew.ImageIndex = 2;
            this.btnNew.Name = "btnNew";
            this.btnNew.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNew_ItemClick);
            // 
            // btnEdit
            // 
            this.btnEdit.Caption = "Delete";
            this.btnEdit.Id = 5;
            this.btnEdit.ImageIndex = 4;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.ItemVisibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // btnOK
            // 
            this.btnOK.Caption = "&OK";
            this.btnOK.Id = 6;
            this.btnOK.ImageIndex = 3;
            this.btnOK.Name = "btnOK";
            this.btnOK.ItemVisibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // btnClose
            // 
            this.btnClose.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btnClose.Caption = "Close";
            this.btnClose.Id = 2;
            this.btnClose.ImageIndex = 1;
            this.btnClose.Name = "btnClose";
            this.btnClose.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // 
            // barDockControl1
            // 
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Name = "barDockControl1";
            this.barDockControl1.Size = new System.Drawing.Size(569, 23);
            this.barDockControl1.Text = "barDockControl1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(510, 26);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 343);
            this.barDockControlBottom.Size = new System.Drawing.Size(510, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 26);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 317);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(510, 26);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 317);
            // 
            // m_CommandBarDelete
            // 
            this.m_CommandBarDelete.Caption = "Delete";
            this.m_CommandBarDelete.Id = 3;
            this.m_CommandBarDelete.Name = "m_CommandBarDelete";
            // 
            // gridContainer
            // 
            gridLevelNode1.RelationName = "Level1";
            this.gridContainer.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridContainer.Location = new System.Drawing.Point(0, 26);
            this.gridContainer.MainView = this.gridView1;
            this.gridContainer.Name = "gridContainer";
            this.gridContainer.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.gridContainer.Size = new System.Drawing.Size(462, 282);
            this.gridContainer.TabIndex = 4;
            this.gridContainer.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFormulaAvailable,
            this.colTypeID,
            this.colTypeDescription,
            this.colFormula});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.Default;
            this.gridView1.GridControl = this.gridContainer;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AlignGroupSummaryInGroupRow = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorzLines = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowPreview = true;
            this.gridView1.OptionsView.ShowVertLines = false;
            this.gridView1.PreviewFieldName = "Model";
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            // 
            // m_CommandBarPrint
            // 
            this.m_CommandBarPrint.Caption = "New";
            this.m_CommandBarPrint.Id = 17;
            this.m_CommandBarPrint.ImageIndex = 0;
            this.m_CommandBarPrint.Name = "m_CommandBarPrint";
            this.m_CommandBarPrint.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 16, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 32, 4)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // colTypeDescription
            // 
            this.colTypeDescription.Caption = "Description";
            this.colTypeDescription.FieldName = "Description";
            this.colTypeDescription.Name = "colTypeDescription";
            this.colTypeDescription.OptionsColumn.AllowEdit = false;
            this.colTypeDescription.Visible = true;
            this.colTypeDescription.VisibleIndex = 0;
            this.colTypeDescription.Width = 412;
            // 
            // colFormula
            // 
            this.colFormula.Caption = "Model";
            this.colFormula.FieldName = "Model";
            this.colFormula.Name = "colFormula";
            this.colFormula.OptionsColumn.AllowEdit = false;
            this.colFormula.Width = 179;
            // 
            // btnNewTemplate
            // 
            this.btnNewTemplate.Caption = "New";
            this.btnNewTemplate.Id = 24;
            this.btnNewTemplate.ImageIndex = 0;
            this.btnNewTemplate.Name = "btnNewTemplate";
            this.btnNewTemplate.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnNewTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewTemplate_ItemClick);
            // 
            // colTypeID
            // 
            this.colTypeID.Caption = "TypeID";
            this.colTypeID.FieldName = "TypeID";
            this.colTypeID.Name = "colTypeID";
            // 
            // colFormulaAvailable
            // 
            this.colFormulaAvailable.Caption = "Formula available";
            this.colFormulaAvailable.FieldName = "FormulaAvailable";
            this.colFormulaAvailable.Name = "colFormulaAvailable";
            this.colFormulaAvailable.Width = 55;
            // 
            // BDocumentTypeListUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "BDocumentTypeListUI";
            this.Size = new System.Drawing.Size(510, 343);
            this.Load += new System.EventHandler(this.BDocumentTypeListUI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ilImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmDocTypeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.ImageCollection ilImages;
        private DevExpress.XtraBars.BarManager bmDocTypeList;
        private DevExpress.XtraBars.Bar mnuDiscriptions;
        private DevExpress.XtraBars.BarButtonItem btnNew;
        private DevExpress.XtraBars.BarButtonItem btnEdit;
        private DevExpress.XtraBars.BarButtonItem btnOK;
        private DevExpress.XtraBars.BarButtonItem btnClose;
        private DevExpress.XtraBars.StandaloneBarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem m_CommandBarDelete;
        private DevExpress.XtraGrid.GridControl gridContainer;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraBars.BarSubItem m_CommandBarPrint;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn colTypeDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colFormula;
        private DevExpress.XtraBars.BarButtonItem btnNewTemplate;
        private DevExpress.XtraGrid.Columns.GridColumn colTypeID;
        private DevExpress.XtraGrid.Columns.GridColumn colFormulaAvailable;
    }
}

using App.Singletons;

namespace ElleNex
{
    partial class BDiscreteValueTableControl
    {
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDiscreteValueTableControl));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.imageCollection = new DevExpress.Utils.ImageCollection();
            this.barManager = new DevExpress.XtraBars.BarManager();
            this.barToolbarsListItem = new DevExpress.XtraBars.Bar();
            this.barSubItemColumns = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemAddColumn = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemColumnOption = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEditColumn = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeleteColumn = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItemProperties = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeleteRows = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemRows = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemAddRow = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRowOption = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeleteRow = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.standaloneBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.grdValues = new DevExpress.XtraGrid.GridControl();
            this.gvValues = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.grdReadOnly = new DevExpress.XtraGrid.GridControl();
            this.gvReadOnly = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnFieldName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFieldValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFieldType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.propertyGridValues = new BPropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelContainer)).BeginInit();
            this.panelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdReadOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReadOnly)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(ResourceStrings.Get(2355))));
            this.imageCollection.Images.SetKeyName(0, ResourceStrings.Get(4430));
            this.imageCollection.Images.SetKeyName(1, ResourceStrings.Get(4451));
            this.imageCollection.Images.SetKeyName(2, ResourceStrings.Get(2388));
            this.imageCollection.Images.SetKeyName(3, ResourceStrings.Get(2403));
            this.imageCollection.Images.SetKeyName(4, ResourceStrings.Get(4466));
            this.imageCollection.Images.SetKeyName(5, ResourceStrings.Get(4499));
            this.imageCollection.Images.SetKeyName(6, ResourceStrings.Get(2441));
            this.imageCollection.Images.SetKeyName(7, ResourceStrings.Get(2466));
            this.imageCollection.Images.SetKeyName(8, ResourceStrings.Get(4526));
            this.imageCollection.Images.SetKeyName(9, ResourceStrings.Get(4539));
            this.imageCollection.Images.SetKeyName(10, ResourceStrings.Get(4568));
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barToolbarsListItem});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockControls.Add(this.standaloneBarDockControl);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItemMoveUp,
            this.barButtonItemMoveDown,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barSubItemColumns,
            this.barButtonItemAddColumn,
            this.barButtonItemDeleteColumn,
            this.barButtonItem6,
            this.barButtonItemAddRow,
            this.barButtonItemDeleteRow,
            this.barSubItemRows,
            this.barButtonItemColumnOption,
            this.barButtonItemRowOption,
            this.barCheckItemProperties,
            this.barButtonItemDeleteRows,
            this.barButtonItemEditColumn});
            this.barManager.MaxItemId = 29;
            // 
            // barToolbarsListItem
            // 
            this.barToolbarsListItem.BarName = ResourceStrings.Get(4585);
            this.barToolbarsListItem.DockCol = 0;
            this.barToolbarsListItem.DockRow = 0;
            this.barToolbarsListItem.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barToolbarsListItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemColumns),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteRows, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemRows),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMoveUp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMoveDown)});
            this.barToolbarsListItem.OptionsBar.AllowQuickCustomization = false;
            this.barToolbarsListItem.OptionsBar.DisableClose = true;
            this.barToolbarsListItem.OptionsBar.DisableCustomization = true;
            this.barToolbarsListItem.OptionsBar.DrawDragBorder = false;
            this.barToolbarsListItem.OptionsBar.UseWholeRow = true;
            this.barToolbarsListItem.Text = ResourceStrings.Get(4594);
            // 
            // barSubItemColumns
            // 
            this.barSubItemColumns.Caption = ResourceStrings.Get(4609);
            this.barSubItemColumns.Id = 17;
            this.barSubItemColumns.ImageIndex = 0;
            this.barSubItemColumns.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddColumn),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemColumnOption),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEditColumn, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteColumn)});
            this.barSubItemColumns.Name = ResourceStrings.Get(4624);
            this.barSubItemColumns.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barButtonItemAddColumn
            // 
            this.barButtonItemAddColumn.Caption = ResourceStrings.Get(2516);
            this.barButtonItemAddColumn.Id = 18;
            this.barButtonItemAddColumn.ImageIndex = 2;
            this.barButtonItemAddColumn.Name = ResourceStrings.Get(4643);
            this.barButtonItemAddColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddColumn_ItemClick);
            // 
            // barButtonItemColumnOption
            // 
            this.barButtonItemColumnOption.Caption = ResourceStrings.Get(4670);
            this.barButtonItemColumnOption.Id = 24;
            this.barButtonItemColumnOption.ImageIndex = 4;
            this.barButtonItemColumnOption.Name = ResourceStrings.Get(4683);
            this.barButtonItemColumnOption.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemEditColumn
            // 
            this.barButtonItemEditColumn.Caption = ResourceStrings.Get(2978);
            this.barButtonItemEditColumn.Id = 28;
            this.barButtonItemEditColumn.ImageIndex = 10;
            this.barButtonItemEditColumn.Name = ResourceStrings.Get(4716);
            this.barButtonItemEditColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEditColumn_ItemClick);
            // 
            // barButtonItemDeleteColumn
            // 
            this.barButtonItemDeleteColumn.Caption = ResourceStrings.Get(3084);
            this.barButtonItemDeleteColumn.Id = 19;
            this.barButtonItemDeleteColumn.ImageIndex = 3;
            this.barButtonItemDeleteColumn.Name = ResourceStrings.Get(4745);
            this.barButtonItemDeleteColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDeleteColumn_ItemClick);
            // 
            // barCheckItemProperties
            // 
            this.barCheckItemProperties.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barCheckItemProperties.Caption = ResourceStrings.Get(4778);
            this.barCheckItemProperties.Id = 26;
            this.barCheckItemProperties.ImageIndex = 8;
            this.barCheckItemProperties.Name = ResourceStrings.Get(4799);
            this.barCheckItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemProperties_ItemClick);
            // 
            // barButtonItemDeleteRows
            // 
            this.barButtonItemDeleteRows.Caption = ResourceStrings.Get(4828);
            this.barButtonItemDeleteRows.Id = 27;
            this.barButtonItemDeleteRows.ImageIndex = 9;
            this.barButtonItemDeleteRows.Name = ResourceStrings.Get(4847);
            this.barButtonItemDeleteRows.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemDeleteRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDeleteRows_ItemClick);
            // 
            // barSubItemRows
            // 
            this.barSubItemRows.Caption = ResourceStrings.Get(4876);
            this.barSubItemRows.Id = 23;
            this.barSubItemRows.ImageIndex = 1;
            this.barSubItemRows.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRowOption),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteRow)});
            this.barSubItemRows.Name = ResourceStrings.Get(4885);
            this.barSubItemRows.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barButtonItemAddRow
            // 
            this.barButtonItemAddRow.Caption = ResourceStrings.Get(2516);
            this.barButtonItemAddRow.Id = 21;
            this.barButtonItemAddRow.ImageIndex = 2;
            this.barButtonItemAddRow.Name = ResourceStrings.Get(4898);
            this.barButtonItemAddRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddRow_ItemClick);
            // 
            // barButtonItemRowOption
            // 
            this.barButtonItemRowOption.Caption = ResourceStrings.Get(4670);
            this.barButtonItemRowOption.Id = 25;
            this.barButtonItemRowOption.ImageIndex = 5;
            this.barButtonItemRowOption.Name = ResourceStrings.Get(4919);
            this.barButtonItemRowOption.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemDeleteRow
            // 
            this.barButtonItemDeleteRow.Caption = ResourceStrings.Get(3084);
            this.barButtonItemDeleteRow.Id = 22;
            this.barButtonItemDeleteRow.ImageIndex = 3;
            this.barButtonItemDeleteRow.Name = ResourceStrings.Get(4946);
            this.barButtonItemDeleteRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDeleteRow_ItemClick);
            // 
            // barButtonItemMoveUp
            // 
            this.barButtonItemMoveUp.Caption = ResourceStrings.Get(3004);
            this.barButtonItemMoveUp.Id = 5;
            this.barButtonItemMoveUp.ImageIndex = 7;
            this.barButtonItemMoveUp.Name = ResourceStrings.Get(3019);
            this.barButtonItemMoveUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMoveUp_ItemClick);
            // 
            // barButtonItemMoveDown
            // 
            this.barButtonItemMoveDown.Caption = ResourceStrings.Get(3040);
            this.barButtonItemMoveDown.Id = 6;
            this.barButtonItemMoveDown.ImageIndex = 6;
            this.barButtonItemMoveDown.Name = ResourceStrings.Get(3059);
            this.barButtonItemMoveDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMoveDown_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(501, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 260);
            this.barDockControlBottom.Size = new System.Drawing.Size(501, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 229);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(501, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 229);
            // 
            // standaloneBarDockControl
            // 
            this.standaloneBarDockControl.CausesValidation = false;
            this.standaloneBarDockControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.standaloneBarDockControl.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl.Name = ResourceStrings.Get(3126);
            this.standaloneBarDockControl.Size = new System.Drawing.Size(569, 23);
            this.standaloneBarDockControl.Text = ResourceStrings.Get(3126);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = ResourceStrings.Get(3004);
            this.barButtonItem1.Id = 3;
            this.barButtonItem1.Name = ResourceStrings.Get(3177);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.AllowAllUp = true;
            this.barButtonItem2.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barButtonItem2.Caption = ResourceStrings.Get(4973);
            this.barButtonItem2.Id = 11;
            this.barButtonItem2.ImageIndex = 0;
            this.barButtonItem2.Name = ResourceStrings.Get(4982);
            this.barButtonItem2.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = ResourceStrings.Get(5011);
            this.barButtonItem3.Id = 12;
            this.barButtonItem3.ImageIndex = 0;
            this.barButtonItem3.Name = ResourceStrings.Get(5042);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = ResourceStrings.Get(5071);
            this.barButtonItem4.Id = 13;
            this.barButtonItem4.ImageIndex = 2;
            this.barButtonItem4.Name = ResourceStrings.Get(5120);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = ResourceStrings.Get(5149);
            this.barButtonItem5.Id = 14;
            this.barButtonItem5.ImageIndex = 1;
            this.barButtonItem5.Name = ResourceStrings.Get(5198);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = ResourceStrings.Get(5227);
            this.barButtonItem6.Id = 20;
            this.barButtonItem6.Name = ResourceStrings.Get(5227);
            // 
            // grdValues
            // 
            this.grdValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdValues.Location = new System.Drawing.Point(0, 0);
            this.grdValues.MainView = this.gvValues;
            this.grdValues.Name = ResourceStrings.Get(5256);
            this.grdValues.Size = new System.Drawing.Size(501, 229);
            this.grdValues.TabIndex = 18;
            this.grdValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvValues});
            // 
            // gvValues
            // 
            this.gvValues.GridControl = this.grdValues;
            this.gvValues.Name = ResourceStrings.Get(5275);
            this.gvValues.OptionsCustomization.AllowGroup = false;
            this.gvValues.OptionsView.ColumnAutoWidth = false;
            this.gvValues.OptionsView.ShowGroupPanel = false;
            this.gvValues.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gv_ColumnWidthChanged);
            this.gvValues.ColumnPositionChanged += new System.EventHandler(this.gv_ColumnPositionChanged);
            this.gvValues.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gv_FocusedColumnChanged);
            this.gvValues.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gv_InvalidRowException);
            this.gvValues.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gv_ValidateRow);
            this.gvValues.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gv_KeyDown);
            this.gvValues.Click += new System.EventHandler(this.gv_Click);
            // 
            // panelContainer
            // 
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.panelContainer.Location = new System.Drawing.Point(0, 31);
            this.panelContainer.Name = ResourceStrings.Get(5292);
            this.panelContainer.Panel1.Controls.Add(this.grdReadOnly);
            this.panelContainer.Panel1.Controls.Add(this.grdValues);
            this.panelContainer.Panel1.Text = ResourceStrings.Get(5337);
            this.panelContainer.Panel2.Controls.Add(this.propertyGridValues);
            this.panelContainer.Panel2.Text = ResourceStrings.Get(5350);
            this.panelContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            this.panelContainer.Size = new System.Drawing.Size(501, 229);
            this.panelContainer.SplitterPosition = 186;
            this.panelContainer.TabIndex = 20;
            this.panelContainer.Text = ResourceStrings.Get(5292);
            // 
            // grdReadOnly
            // 
            this.grdReadOnly.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = ResourceStrings.Get(3206);
            this.grdReadOnly.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grdReadOnly.Location = new System.Drawing.Point(0, 0);
            this.grdReadOnly.MainView = this.gvReadOnly;
            this.grdReadOnly.Name = ResourceStrings.Get(5363);
            this.grdReadOnly.Size = new System.Drawing.Size(501, 229);
            this.grdReadOnly.TabIndex = 19;
            this.grdReadOnly.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReadOnly});
            this.grdReadOnly.Visible = false;
            // 
            // gvReadOnly
            // 
            this.gvReadOnly.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnFieldName,
            this.gridColumnFieldValue,
            this.gridColumnFieldType});
            this.gvReadOnly.GridControl = this.grdReadOnly;
            this.gvReadOnly.Name = ResourceStrings.Get(5386);
            this.gvReadOnly.OptionsBehavior.Editable = false;
            this.gvReadOnly.OptionsCustomization.AllowGroup = false;
            this.gvReadOnly.OptionsView.ColumnAutoWidth = false;
            this.gvReadOnly.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnFieldName
            // 
            this.gridColumnFieldName.Caption = "FieldName";
            this.gridColumnFieldName.FieldName = "FieldName";
            this.gridColumnFieldName.Name = ResourceStrings.Get(3499);
            this.gridColumnFieldName.Visible = true;
            this.gridColumnFieldName.VisibleIndex = 2;
            this.gridColumnFieldName.Width = 181;
            // 
            // gridColumnFieldValue
            // 
            this.gridColumnFieldValue.Caption = "FieldValue";
            this.gridColumnFieldValue.FieldName = "FieldValue";
            this.gridColumnFieldValue.Name = ResourceStrings.Get(3355);
            this.gridColumnFieldValue.Visible = true;
            this.gridColumnFieldValue.VisibleIndex = 0;
            this.gridColumnFieldValue.Width = 86;
            // 
            // gridColumnFieldType
            // 
            this.gridColumnFieldType.Caption = "FieldType";
            this.gridColumnFieldType.FieldName = "FieldType";
            this.gridColumnFieldType.Name = ResourceStrings.Get(5407);
            this.gridColumnFieldType.Visible = true;
            this.gridColumnFieldType.VisibleIndex = 1;
            this.gridColumnFieldType.Width = 54;
            // 
            // propertyGridValues
            // 
            this.propertyGridValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridValues.Location = new System.Drawing.Point(0, 0);
            this.propertyGridValues.Name = ResourceStrings.Get(5428);
            this.propertyGridValues.ShowCategories = false;
            this.propertyGridValues.ShowDescription = false;
            this.propertyGridValues.ShowButtons = false;
            this.propertyGridValues.Size = new System.Drawing.Size(0, 0);
            this.propertyGridValues.TabIndex = 0;
            this.propertyGridValues.PropertyChanged += new BPropertyGrid.PropertyChangedHandler(this.propertyGridValues_PropertyChanged);
            // 
            // BDiscreteValueTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = ResourceStrings.Get(5449);
            this.Size = new System.Drawing.Size(501, 260);
            this.Load += new System.EventHandler(this.BDiscreteValueTableControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelContainer)).EndInit();
            this.panelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdReadOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReadOnly)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barToolbarsListItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMoveUp;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMoveDown;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarSubItem barSubItemColumns;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddColumn;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDeleteColumn;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddRow;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDeleteRow;
        private DevExpress.XtraBars.BarSubItem barSubItemRows;
        private DevExpress.XtraBars.BarButtonItem barButtonItemColumnOption;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRowOption;
        private DevExpress.XtraBars.BarButtonItem barCheckItemProperties;
        private DevExpress.XtraEditors.SplitContainerControl panelContainer;
        private BPropertyGrid propertyGridValues;
        public DevExpress.XtraGrid.GridControl grdValues;
        public DevExpress.XtraGrid.Views.Grid.GridView gvValues;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDeleteRows;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEditColumn;
        public DevExpress.XtraGrid.GridControl grdReadOnly;
        public DevExpress.XtraGrid.Views.Grid.GridView gvReadOnly;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFieldName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFieldValue;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFieldType;
    }
}

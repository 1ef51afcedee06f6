namespace LantaRio
{
    partial class frmFormulaEditor
    {
        private System.ComponentModel.IContainer components;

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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ActiproSoftware.SyntaxEditor.Document document1 = new ActiproSoftware.SyntaxEditor.Document();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormulaEditor));
            this.editor = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.cboTypeMembers = new ActiproSoftware.SyntaxEditor.Addons.DotNet.Dom.TypeMemberDropDownList();
            this.barManager = new DevExpress.XtraBars.BarManager();
            this.barMainMenu = new DevExpress.XtraBars.Bar();
            this.bbiSave = new DevExpress.XtraBars.BarButtonItem();
            this.bbiClose = new DevExpress.XtraBars.BarButtonItem();
            this.bbiListMembers = new DevExpress.XtraBars.BarButtonItem();
            this.bbiQuickInfo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCompleteWord = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barToolbar = new DevExpress.XtraBars.Bar();
            this.bmiFile = new DevExpress.XtraBars.BarSubItem();
            this.barStatusBar = new DevExpress.XtraBars.Bar();
            this.bsiPosition = new DevExpress.XtraBars.BarStaticItem();
            this.bsiLanguage = new DevExpress.XtraBars.BarStaticItem();
            this.bsiState = new DevExpress.XtraBars.BarStaticItem();
            this.bsiToken = new DevExpress.XtraBars.BarStaticItem();
            this.bsiHierarchy = new DevExpress.XtraBars.BarStaticItem();
            this.bsiMessage = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.docManager = new DevExpress.XtraBars.Docking.DockManager();
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dpErrors = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.grdErrors = new DevExpress.XtraGrid.GridControl();
            this.grdvErrors = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLine = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dtDocuments = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.trvDocument = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.bbiParameterInfo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiPositionPanel = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLanguagePanel = new DevExpress.XtraBars.BarButtonItem();
            this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiFile = new DevExpress.XtraBars.BarButtonItem();
            this.bmoFile = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.tcData = new DevExpress.XtraTab.XtraTabControl();
            this.tpEditor = new DevExpress.XtraTab.XtraTabPage();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docManager)).BeginInit();
            this.dockPanel1.SuspendLayout();
            this.dpErrors.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvErrors)).BeginInit();
            this.dtDocuments.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcData)).BeginInit();
            this.tcData.SuspendLayout();
            this.tpEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // editor
            // 
            this.editor.AllowDrop = true;
            this.editor.BracketHighlightingVisible = true;
            this.editor.Dock = System.Windows.Forms.DockStyle.Fill;
            document1.Filename = "";
            document1.LineModificationMarkingEnabled = true;
            document1.Outlining.Mode = ActiproSoftware.SyntaxEditor.OutliningMode.Automatic;
            this.editor.Document = document1;
            this.editor.IntelliPrompt.DropShadowEnabled = true;
            this.editor.IntelliPrompt.SmartTag.ClearOnDocumentModification = true;
            this.editor.IntelliPrompt.SmartTag.MultipleSmartTagsEnabled = false;
            this.editor.LineNumberMarginVisible = true;
            this.editor.Location = new System.Drawing.Point(0, 26);
            this.editor.Name = "editor";
            this.editor.Size = new System.Drawing.Size(545, 228);
            this.editor.TabIndex = 18;
            this.editor.DocumentSyntaxLanguageLoaded += new ActiproSoftware.SyntaxEditor.SyntaxLanguageEventHandler(this.editor_DocumentSyntaxLanguageLoaded);
            this.editor.SelectionChanged += new ActiproSoftware.SyntaxEditor.SelectionEventHandler(this.editor_SelectionChanged);
            this.editor.UserInterfaceUpdate += new System.EventHandler(this.editor_UserInterfaceUpdate);
            // 
            // cboTypeMembers
            // 
            this.cboTypeMembers.BackColor = System.Drawing.SystemColors.Control;
            this.cboTypeMembers.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboTypeMembers.Location = new System.Drawing.Point(0, 0);
            this.cboTypeMembers.Name = "cboTypeMembers";
            this.cboTypeMembers.Size = new System.Drawing.Size(545, 26);
            this.cboTypeMembers.TabIndex = 17;
            this.cboTypeMembers.Tag = "";
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMainMenu,
            this.barToolbar,
            this.barStatusBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockManager = this.docManager;
            this.barManager.Form = this;
            this.barManager.Images = this.imageList1;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiSave,
            this.bbiClose,
            this.bbiListMembers,
            this.bbiParameterInfo,
            this.bbiQuickInfo,
            this.bbiCompleteWord,
            this.bbiSettings,
            this.bbiPositionPanel,
            this.bbiLanguagePanel,
            this.bsiPosition,
            this.bsiLanguage,
            this.bsiState,
            this.bsiToken,
            this.bsiHierarchy,
            this.barLargeButtonItem2,
            this.bsiMessage,
            this.bbiFile,
            this.bmoFile,
            this.barButtonItem1,
            this.bmiFile,
            this.barButtonItem2});
            this.barManager.MainMenu = this.barToolbar;
            this.barManager.MaxItemId = 28;
            this.barManager.ShowCloseButton = true;
            this.barManager.ShowFullMenus = true;
            this.barManager.StatusBar = this.barStatusBar;
            // 
            // barMainMenu
            // 
            this.barMainMenu.BarName = "Main Menu";
            this.barMainMenu.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.barMainMenu.DockCol = 0;
            this.barMainMenu.DockRow = 1;
            this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiClose),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiListMembers, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiQuickInfo, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCompleteWord),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSettings, true)});
            this.barMainMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMainMenu.OptionsBar.DrawDragBorder = false;
            this.barMainMenu.OptionsBar.MultiLine = true;
            this.barMainMenu.OptionsBar.UseWholeRow = true;
            this.barMainMenu.Text = "Main Menu";
            // 
            // bbiSave
            // 
            this.bbiSave.Caption = "Save";
            this.bbiSave.Id = 1;
            this.bbiSave.ImageIndex = 0;
            this.bbiSave.Name = "bbiSave";
            this.bbiSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSave_ItemClick);
            // 
            // bbiClose
            // 
            this.bbiClose.Caption = "Close";
            this.bbiClose.Id = 2;
            this.bbiClose.ImageIndex = 1;
            this.bbiClose.Name = "bbiClose";
            this.bbiClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiClose_ItemClick);
            // 
            // bbiListMembers
            // 
            this.bbiListMembers.Caption = "List Members";
            this.bbiListMembers.Id = 3;
            this.bbiListMembers.ImageIndex = 3;
            this.bbiListMembers.Name = "bbiListMembers";
            this.bbiListMembers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiListMembers_ItemClick);
            // 
            // bbiQuickInfo
            // 
            this.bbiQuickInfo.Caption = "Quick Info";
            this.bbiQuickInfo.Id = 6;
            this.bbiQuickInfo.ImageIndex = 5;
            this.bbiQuickInfo.Name = "bbiQuickInfo";
            this.bbiQuickInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiQuickInfo_ItemClick);
            // 
            // bbiCompleteWord
            // 
            this.bbiCompleteWord.Caption = "Complete Word";
            this.bbiCompleteWord.Id = 7;
            this.bbiCompleteWord.ImageIndex = 2;
            this.bbiCompleteWord.Name = "bbiCompleteWord";
            this.bbiCompleteWord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCompleteWord_ItemClick);
            // 
            // bbiSettings
            // 
            this.bbiSettings.Caption = "Settings";
            this.bbiSettings.Id = 8;
            this.bbiSettings.ImageIndex = 6;
            this.bbiSettings.Name = "bbiSettings";
            this.bbiSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSettings_ItemClick);
            // 
            // barToolbar
            // 
            this.barToolbar.BarName = "Tools";
            this.barToolbar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.barToolbar.DockCol = 0;
            this.barToolbar.DockRow = 0;
            this.barToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiFile)});
            this.barToolbar.OptionsBar.AllowQuickCustomization = false;
            this.barToolbar.OptionsBar.DrawDragBorder = false;
            this.barToolbar.OptionsBar.MultiLine = true;
            this.barToolbar.OptionsBar.UseWholeRow = true;
            this.barToolbar.Text = "Tools";
            // 
            // bmiFile
            // 
            this.bmiFile.Caption = "File";
            this.bmiFile.Id = 26;
            this.bmiFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiClose),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiListMembers),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiQuickInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCompleteWord),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSettings)});
            this.bmiFile.Name = "bmiFile";
            // 
            // barStatusBar
            // 
            this.barStatusBar.BarName = "Status Bar";
            this.barStatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatusBar.DockCol = 0;
            this.barStatusBar.DockRow = 0;
            this.barStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiPosition),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiLanguage),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiState),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiToken),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiHierarchy),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiMessage)});
            this.barStatusBar.OptionsBar.AllowQuickCustomization = false;
            this.barStatusBar.OptionsBar.AllowRename = true;
            this.barStatusBar.OptionsBar.DrawDragBorder = false;
            this.barStatusBar.OptionsBar.DrawSizeGrip = true;
            this.barStatusBar.OptionsBar.UseWholeRow = true;
            this.barStatusBar.Text = "Status Bar";
            // 
            // bsiPosition
            // 
            this.bsiPosition.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.bsiPosition.Id = 13;
            this.bsiPosition.Name = "bsiPosition";
            this.bsiPosition.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiPosition.Width = 150;
            // 
            // bsiLanguage
            // 
            this.bsiLanguage.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.bsiLanguage.Id = 14;
            this.bsiLanguage.Name = "bsiLanguage";
            this.bsiLanguage.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiLanguage.Width = 50;
            // 
            // bsiState
            // 
            this.bsiState.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.bsiState.Id = 15;
            this.bsiState.Name = "bsiState";
            this.bsiState.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiState.Width = 150;
            // 
            // bsiToken
            // 
            this.bsiToken.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.bsiToken.Id = 16;
            this.bsiToken.Name = "bsiToken";
            this.bsiToken.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiToken.Width = 32;
            // 
            // bsiHierarchy
            // 
            this.bsiHierarchy.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.bsiHierarchy.Id = 17;
            this.bsiHierarchy.Name = "bsiHierarchy";
            this.bsiHierarchy.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiHierarchy.Width = 25;
            // 
            // bsiMessage
            // 
            this.bsiMessage.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.bsiMessage.Id = 19;
            this.bsiMessage.Name = "bsiMessage";
            this.bsiMessage.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiMessage.Width = 35;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(751, 53);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 513);
            this.barDockControlBottom.Size = new System.Drawing.Size(751, 26);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 53);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 460);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(751, 53);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 460);
            // 
            // docManager
            // 
            this.docManager.Form = this;
            this.docManager.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1});
            this.docManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dpErrors,
            this.dtDocuments});
            this.docManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.controlContainer1);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel1.ID = new System.Guid("3f1c2a4e-6b7d-4e8f-9a01-2b3c4d5e6f70");
            this.dockPanel1.Location = new System.Drawing.Point(551, 51);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.OriginalSize = new System.Drawing.Size(0, 0);
            this.dockPanel1.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel1.SavedIndex = 0;
            this.dockPanel1.Size = new System.Drawing.Size(200, 465);
            this.dockPanel1.Text = "dockPanel1";
            this.dockPanel1.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer1
            // 
            this.controlContainer1.Location = new System.Drawing.Point(3, 25);
            this.controlContainer1.Name = "controlContainer1";
            this.controlContainer1.Size = new System.Drawing.Size(194, 437);
            this.controlContainer1.TabIndex = 0;
            // 
            // dpErrors
            // 
            this.dpErrors.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.dpErrors.Appearance.Options.UseBackColor = true;
            this.dpErrors.Controls.Add(this.dockPanel2_Container);
            this.dpErrors.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dpErrors.ID = new System.Guid("8a2b4c6d-1e3f-4a5b-8c7d-9e0f1a2b3c4d");
            this.dpErrors.Location = new System.Drawing.Point(0, 313);
            this.dpErrors.Name = "dpErrors";
            this.dpErrors.OriginalSize = new System.Drawing.Size(200, 200);
            this.dpErrors.Size = new System.Drawing.Size(751, 200);
            this.dpErrors.Text = "Errors";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.grdErrors);
            this.dockPanel2_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(743, 173);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // grdErrors
            // 
            this.grdErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.grdErrors.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grdErrors.Location = new System.Drawing.Point(0, 0);
            this.grdErrors.MainView = this.grdvErrors;
            this.grdErrors.MenuManager = this.barManager;
            this.grdErrors.Name = "grdErrors";
            this.grdErrors.Size = new System.Drawing.Size(743, 173);
            this.grdErrors.TabIndex = 0;
            this.grdErrors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdvErrors});
            // 
            // grdvErrors
            // 
            this.grdvErrors.Appearance.Row.Options.UseTextOptions = true;
            this.grdvErrors.Appearance.Row.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.grdvErrors.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.grdvErrors.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colImage,
            this.colNumber,
            this.colDescription,
            this.colLine,
            this.colColumn,
            this.colFile,
            this.colProject});
            this.grdvErrors.GridControl = this.grdErrors;
            this.grdvErrors.Name = "grdvErrors";
            this.grdvErrors.OptionsBehavior.Editable = false;
            this.grdvErrors.OptionsView.ColumnAutoWidth = false;
            this.grdvErrors.OptionsView.EnableAppearanceOddRow = true;
            this.grdvErrors.OptionsView.RowAutoHeight = true;
            this.grdvErrors.OptionsView.ShowGroupPanel = false;
            // 
            // colImage
            // 
            this.colImage.FieldName = ZalriLor.FieldNames.ImageIndex;
            this.colImage.Name = "colImage";
            this.colImage.Visible = true;
            this.colImage.VisibleIndex = 0;
            this.colImage.Width = 23;
            // 
            // colNumber
            // 
            this.colNumber.FieldName = "Row";
            this.colNumber.Name = "colNumber";
            this.colNumber.Visible = true;
            this.colNumber.VisibleIndex = 1;
            this.colNumber.Width = 22;
            // 
            // colDescription
            // 
            this.colDescription.Caption = ZalriLor.FieldNames.Description;
            this.colDescription.FieldName = ZalriLor.FieldNames.Description;
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            this.colDescription.Width = 463;
            // 
            // colLine
            // 
            this.colLine.Caption = "Line";
            this.colLine.FieldName = "Line";
            this.colLine.Name = "colLine";
            this.colLine.Visible = true;
            this.colLine.VisibleIndex = 3;
            this.colLine.Width = 40;
            // 
            // colColumn
            // 
            this.colColumn.Caption = "Column";
            this.colColumn.FieldName = "Column";
            this.colColumn.Name = "colColumn";
            this.colColumn.Visible = true;
            this.colColumn.VisibleIndex = 4;
            this.colColumn.Width = 41;
            // 
            // colFile
            // 
            this.colFile.Caption = "File";
            this.colFile.FieldName = "File";
            this.colFile.Name = "colFile";
            this.colFile.Visible = true;
            this.colFile.VisibleIndex = 5;
            this.colFile.Width = 68;
            // 
            // colProject
            // 
            this.colProject.Caption = "Project";
            this.colProject.FieldName = "Project";
            this.colProject.Name = "colProject";
            this.colProject.Visible = true;
            this.colProject.VisibleIndex = 6;
            this.colProject.Width = 84;
            // 
            // dtDocuments
            // 
            this.dtDocuments.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.dtDocuments.Appearance.Options.UseBackColor = true;
            this.dtDocuments.Controls.Add(this.dockPanel1_Container);
            this.dtDocuments.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dtDocuments.ID = new System.Guid("c5d6e7f8-0a1b-4c2d-9e3f-4a5b6c7d8e9f");
            this.dtDocuments.Location = new System.Drawing.Point(0, 53);
            this.dtDocuments.Name = "dtDocuments";
            this.dtDocuments.OriginalSize = new System.Drawing.Size(200, 200);
            this.dtDocuments.Size = new System.Drawing.Size(200, 260);
            this.dtDocuments.Text = "Documents";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.trvDocument);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(192, 233);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // trvDocument
            // 
            this.trvDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvDocument.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.trvDocument.HideSelection = false;
            this.trvDocument.Location = new System.Drawing.Point(0, 0);
            this.trvDocument.Name = "trvDocument";
            this.trvDocument.Size = new System.Drawing.Size(192, 233);
            this.trvDocument.TabIndex = 2;
            this.trvDocument.DoubleClick += new System.EventHandler(this.trvDocument_DoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "save.png");
            this.imageList1.Images.SetKeyName(1, "close.png");
            this.imageList1.Images.SetKeyName(2, "complete_word.png");
            this.imageList1.Images.SetKeyName(3, "list_members.png");
            this.imageList1.Images.SetKeyName(4, "parameter_info.png");
            this.imageList1.Images.SetKeyName(5, "quick_info.png");
            this.imageList1.Images.SetKeyName(6, "settings.png");
            // 
            // bbiParameterInfo
            // 
            this.bbiParameterInfo.Caption = "Parameter Info";
            this.bbiParameterInfo.Id = 4;
            this.bbiParameterInfo.Name = "bbiParameterInfo";
            // 
            // bbiPositionPanel
            // 
            this.bbiPositionPanel.Id = 11;
            this.bbiPositionPanel.Name = "bbiPositionPanel";
            // 
            // bbiLanguagePanel
            // 
            this.bbiLanguagePanel.Caption = "Language";
            this.bbiLanguagePanel.Id = 12;
            this.bbiLanguagePanel.Name = "bbiLanguagePanel";
            // 
            // barLargeButtonItem2
            // 
            this.barLargeButtonItem2.Caption = "barLargeButtonItem2";
            this.barLargeButtonItem2.Id = 18;
            this.barLargeButtonItem2.Name = "barLargeButtonItem2";
            // 
            // bbiFile
            // 
            this.bbiFile.Caption = "File";
            this.bbiFile.Id = 20;
            this.bbiFile.Name = "bbiFile";
            // 
            // bmoFile
            // 
            this.bmoFile.Caption = "barButtonItem1";
            this.bmoFile.Id = 23;
            this.bmoFile.Name = "bmoFile";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 25;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "barButtonItem2";
            this.barButtonItem2.Id = 27;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Parameter Info";
            this.barButtonItem4.Id = 5;
            this.barButtonItem4.ImageIndex = 4;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // tcData
            // 
            this.tcData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcData.Location = new System.Drawing.Point(200, 53);
            this.tcData.Name = "tcData";
            this.tcData.SelectedTabPage = this.tpEditor;
            this.tcData.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tcData.Size = new System.Drawing.Size(551, 260);
            this.tcData.TabIndex = 6;
            this.tcData.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpEditor});
            // 
            // tpEditor
            // 
            this.tpEditor.Controls.Add(this.editor);
            this.tpEditor.Controls.Add(this.cboTypeMembers);
            this.tpEditor.Name = "tpEditor";
            this.tpEditor.Size = new System.Drawing.Size(545, 254);
            this.tpEditor.Text = "Formula";
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "barButtonItem9";
            this.barButtonItem9.Id = 10;
            this.barButtonItem9.Name = "barButtonItem9";
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "barButtonItem8";
            this.barButtonItem8.Id = 9;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // frmFormulaEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 539);
            this.Controls.Add(this.tcData);
            this.Controls.Add(this.dtDocuments);
            this.Controls.Add(this.dpErrors);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimizeBox = false;
            this.Name = "frmFormulaEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Formula Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFormulaEditor_FormClosing);
            this.Load += new System.EventHandler(this.frmEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docManager)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            this.dpErrors.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvErrors)).EndInit();
            this.dtDocuments.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcData)).EndInit();
            this.tcData.ResumeLayout(false);
            this.tpEditor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ActiproSoftware.SyntaxEditor.Addons.DotNet.Dom.TypeMemberDropDownList cboTypeMembers;
        public ActiproSoftware.SyntaxEditor.SyntaxEditor editor;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMainMenu;
        private DevExpress.XtraBars.BarButtonItem bbiSave;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem bbiClose;
        private DevExpress.XtraBars.BarButtonItem bbiListMembers;
        private DevExpress.XtraBars.BarButtonItem bbiQuickInfo;
        private DevExpress.XtraBars.BarButtonItem bbiCompleteWord;
        private DevExpress.XtraBars.BarButtonItem bbiSettings;
        private DevExpress.XtraBars.Docking.DockManager docManager;
        private DevExpress.XtraBars.Docking.DockPanel dtDocuments;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private System.Windows.Forms.TreeView trvDocument;
        private DevExpress.XtraBars.Docking.DockPanel dpErrors;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.XtraBars.BarLargeButtonItem bbiParameterInfo;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private DevExpress.XtraTab.XtraTabControl tcData;
        private DevExpress.XtraTab.XtraTabPage tpEditor;
        private DevExpress.XtraBars.Bar barToolbar;
        private DevExpress.XtraBars.Bar barStatusBar;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarButtonItem bbiPositionPanel;
        private DevExpress.XtraBars.BarButtonItem bbiLanguagePanel;
        private DevExpress.XtraBars.BarStaticItem bsiPosition;
        private DevExpress.XtraBars.BarStaticItem bsiLanguage;
        private DevExpress.XtraBars.BarStaticItem bsiState;
        private DevExpress.XtraBars.BarStaticItem bsiToken;
        private DevExpress.XtraBars.BarStaticItem bsiHierarchy;
        private DevExpress.XtraBars.BarStaticItem bsiMessage;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem bbiFile;
        private DevExpress.XtraBars.BarButtonItem bmoFile;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarSubItem bmiFile;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraGrid.GridControl grdErrors;
        private DevExpress.XtraGrid.Views.Grid.GridView grdvErrors;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraGrid.Columns.GridColumn colNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colLine;
        private DevExpress.XtraGrid.Columns.GridColumn colColumn;
        private DevExpress.XtraGrid.Columns.GridColumn colFile;
        private DevExpress.XtraGrid.Columns.GridColumn colProject;
    }
}

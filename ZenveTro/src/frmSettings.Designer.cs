namespace ZenveTro {
    partial class frmSettings {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeMenu = new DevExpress.XtraTreeList.TreeList();
            this.treeMenuNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollectionTreeMenu = new DevExpress.Utils.ImageCollection(this.components);
            this.layoutControlSystem = new DevExpress.XtraLayout.LayoutControl();
            this.popupDatabaseLocation = new DevExpress.XtraEditors.ButtonEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barStandalone = new DevExpress.XtraBars.Bar();
            this.barBtnAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnOk = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonOptions = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.memoLicense = new DevExpress.XtraEditors.MemoEdit();
            this.btnDemoRequest = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportLicense = new DevExpress.XtraEditors.SimpleButton();
            this.cboUserAccessLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.popupLayoutSchedule = new DevExpress.XtraEditors.PanelControl();
            this.chkAutoLogin = new DevExpress.XtraEditors.CheckEdit();
            this.cboAutoTimeout = new DevExpress.XtraEditors.TimeEdit();
            this.chkDisableUser = new DevExpress.XtraEditors.CheckEdit();
            this.btnBrowseDatabase = new DevExpress.XtraEditors.SimpleButton();
            this.btnDatabaseCreate = new DevExpress.XtraEditors.SimpleButton();
            this.popupDatabaseName = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.popupPowerUser = new DevExpress.XtraEditors.PanelControl();
            this.btnTestPowerUser = new DevExpress.XtraEditors.SimpleButton();
            this.popupMessageChange = new DevExpress.XtraEditors.TextEdit();
            this.popupMessageIndicator = new DevExpress.XtraEditors.TextEdit();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.popupLayoutEmail = new DevExpress.XtraEditors.PanelControl();
            this.popupDisplayname = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.popupTestEmail = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.popupPortno = new DevExpress.XtraEditors.SpinEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.label18 = new System.Windows.Forms.Label();
            this.popupUsername = new DevExpress.XtraEditors.TextEdit();
            this.popupPassword = new DevExpress.XtraEditors.TextEdit();
            this.popupPasswordConfirm = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.popupEncryption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.popupSMTPname = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.popupLayoutSettings = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SettingsDocument = new DevExpress.XtraEditors.PanelControl();
            this.documentListSettings1 = new BReport.Controls.DocumentUI.BDocumentListSettings();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlSystem)).BeginInit();
            this.layoutControlSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupDatabaseLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserAccessLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupLayoutSchedule)).BeginInit();
            this.popupLayoutSchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAutoTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupPowerUser)).BeginInit();
            this.popupPowerUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMessageChange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMessageIndicator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupLayoutEmail)).BeginInit();
            this.popupLayoutEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupDisplayname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupPortno.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupPasswordConfirm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupEncryption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupSMTPname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupLayoutSettings)).BeginInit();
            this.popupLayoutSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsDocument)).BeginInit();
            this.SettingsDocument.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.treeMenu);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.layoutControlSystem);
            this.splitContainerControl1.Panel2.Controls.Add(this.popupLayoutSchedule);
            this.splitContainerControl1.Panel2.Controls.Add(this.popupPowerUser);
            this.splitContainerControl1.Panel2.Controls.Add(this.popupLayoutEmail);
            this.splitContainerControl1.Panel2.Controls.Add(this.popupLayoutSettings);
            this.splitContainerControl1.Panel2.Controls.Add(this.SettingsDocument);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1007, 602);
            this.splitContainerControl1.SplitterPosition = 228;
            this.splitContainerControl1.TabIndex = 17;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // treeMenu
            // 
            this.treeMenu.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeMenuNameColumn});
            this.treeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMenu.KeyFieldName = "";
            this.treeMenu.Location = new System.Drawing.Point(0, 0);
            this.treeMenu.Name = "treeMenu";
            this.treeMenu.OptionsBehavior.Editable = false;
            this.treeMenu.OptionsMenu.EnableColumnMenu = false;
            this.treeMenu.OptionsView.ShowColumns = false;
            this.treeMenu.OptionsView.ShowHorzLines = false;
            this.treeMenu.OptionsView.ShowIndicator = false;
            this.treeMenu.OptionsView.ShowVertLines = false;
            this.treeMenu.ParentFieldName = "";
            this.treeMenu.PreviewFieldName = "Name";
            this.treeMenu.SelectImageList = this.imageCollectionTreeMenu;
            this.treeMenu.Size = new System.Drawing.Size(228, 602);
            this.treeMenu.TabIndex = 0;
            this.treeMenu.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeMenu_FocusedNodeChanged);
            // 
            // treeMenuNameColumn
            // 
            this.treeMenuNameColumn.Caption = "Name";
            this.treeMenuNameColumn.FieldName = "Name";
            this.treeMenuNameColumn.MinWidth = 87;
            this.treeMenuNameColumn.Name = "treeMenuNameColumn";
            this.treeMenuNameColumn.Visible = true;
            this.treeMenuNameColumn.VisibleIndex = 0;
            this.treeMenuNameColumn.Width = 147;
            // 
            // imageCollectionTreeMenu
            // 
            this.imageCollectionTreeMenu.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeMenu.ImageStream")));
            this.imageCollectionTreeMenu.Images.SetKeyName(3, "OK.ico");
            this.imageCollectionTreeMenu.Images.SetKeyName(4, "Add.ico");
            this.imageCollectionTreeMenu.Images.SetKeyName(5, "Edit.ico");
            this.imageCollectionTreeMenu.Images.SetKeyName(6, "Delete.ico");
            this.imageCollectionTreeMenu.Images.SetKeyName(7, "User Settings.ico");
            this.imageCollectionTreeMenu.Images.SetKeyName(8, "Groups.ico");
            this.imageCollectionTreeMenu.Images.SetKeyName(9, "Client Settings.ico");
            // 
            // layoutControlSystem
            // 
            this.layoutControlSystem.Controls.Add(this.popupDatabaseLocation);
            this.layoutControlSystem.Controls.Add(this.memoLicense);
            this.layoutControlSystem.Controls.Add(this.btnDemoRequest);
            this.layoutControlSystem.Controls.Add(this.btnImportLicense);
            this.layoutControlSystem.Controls.Add(this.cboUserAccessLevel);
            this.layoutControlSystem.Location = new System.Drawing.Point(12, 12);
            this.layoutControlSystem.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.layoutControlSystem.Name = "layoutControlSystem";
            this.layoutControlSystem.Root = this.layoutControlGroup1;
            this.layoutControlSystem.Size = new System.Drawing.Size(502, 340);
            this.layoutControlSystem.TabIndex = 40;
            this.layoutControlSystem.Text = "layoutControl1";
            // 
            // popupDatabaseLocation
            // 
            this.popupDatabaseLocation.Location = new System.Drawing.Point(62, 12);
            this.popupDatabaseLocation.MenuManager = this.barManager1;
            this.popupDatabaseLocation.Name = "popupDatabaseLocation";
            this.popupDatabaseLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.popupDatabaseLocation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.popupDatabaseLocation.Size = new System.Drawing.Size(250, 20);
            this.popupDatabaseLocation.StyleController = this.layoutControlSystem;
            this.popupDatabaseLocation.TabIndex = 45;
            this.popupDatabaseLocation.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.popupDatabaseLocation_ButtonClick);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barStandalone});
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollectionTreeMenu;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnAdd,
            this.barBtnEdit,
            this.barButtonOptions,
            this.barBtnOk,
            this.barBtnCancel});
            this.barManager1.MainMenu = this.barStandalone;
            this.barManager1.MaxItemId = 5;
            // 
            // barStandalone
            // 
            this.barStandalone.BarName = "Custom 3";
            this.barStandalone.DockCol = 0;
            this.barStandalone.DockRow = 0;
            this.barStandalone.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barStandalone.FloatLocation = new System.Drawing.Point(726, 424);
            this.barStandalone.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnOk, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCancel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonOptions)});
            this.barStandalone.OptionsBar.AllowQuickCustomization = false;
            this.barStandalone.OptionsBar.DisableClose = true;
            this.barStandalone.OptionsBar.DisableCustomization = true;
            this.barStandalone.OptionsBar.DrawDragBorder = false;
            this.barStandalone.OptionsBar.UseWholeRow = true;
            this.barStandalone.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.barStandalone.Text = "Settings";
            // 
            // barBtnAdd
            // 
            this.barBtnAdd.Caption = "Add";
            this.barBtnAdd.Id = 0;
            this.barBtnAdd.ImageIndex = 0;
            this.barBtnAdd.Name = "barBtnAdd";
            this.barBtnAdd.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barBtnAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAdd_ItemClick);
            // 
            // barBtnEdit
            // 
            this.barBtnEdit.Caption = "Edit";
            this.barBtnEdit.Id = 1;
            this.barBtnEdit.ImageIndex = 1;
            this.barBtnEdit.Name = "barBtnEdit";
            this.barBtnEdit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnEdit_ItemClick);
            // 
            // barBtnOk
            // 
            this.barBtnOk.Caption = "OK";
            this.barBtnOk.Id = 3;
            this.barBtnOk.ImageIndex = 3;
            this.barBtnOk.Name = "barBtnOk";
            // 
            // barBtnCancel
            // 
            this.barBtnCancel.Caption = "Cancel";
            this.barBtnCancel.Id = 4;
            this.barBtnCancel.ImageIndex = 4;
            this.barBtnCancel.Name = "barBtnCancel";
            // 
            // barButtonOptions
            // 
            this.barButtonOptions.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonOptions.Caption = "buttonOptions";
            this.barButtonOptions.Id = 2;
            this.barButtonOptions.ImageIndex = 2;
            this.barButtonOptions.Name = "barButtonOptions";
            this.barButtonOptions.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOptions_ItemClick);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.AutoSize = false;
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(344, 28);
            this.standaloneBarDockControl1.Text = "Settings";
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl2.Location = new System.Drawing.Point(0, 0);
            this.barDockControl2.Size = new System.Drawing.Size(1005, 0);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl1.Location = new System.Drawing.Point(0, 649);
            this.barDockControl1.Size = new System.Drawing.Size(1005, 0);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl4.Location = new System.Drawing.Point(0, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 649);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl3.Location = new System.Drawing.Point(1005, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 649);
            // 
            // memoLicense
            // 
            this.memoLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoLicense.Location = new System.Drawing.Point(24, 101);
            this.memoLicense.Name = "memoLicense";
            this.memoLicense.Size = new System.Drawing.Size(454, 181);
            this.memoLicense.StyleController = this.layoutControlSystem;
            this.memoLicense.TabIndex = 35;
            // 
            // btnDemoRequest
            // 
            this.btnDemoRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDemoRequest.Location = new System.Drawing.Point(24, 286);
            this.btnDemoRequest.Name = "btnDemoRequest";
            this.btnDemoRequest.Size = new System.Drawing.Size(116, 40);
            this.btnDemoRequest.StyleController = this.layoutControlSystem;
            this.btnDemoRequest.TabIndex = 39;
            this.btnDemoRequest.Text = "Ask for a Demo Licence";
            this.btnDemoRequest.Click += new System.EventHandler(this.btnDemoRequest_Click);
            // 
            // btnImportLicense
            // 
            this.btnImportLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportLicense.Location = new System.Drawing.Point(362, 286);
            this.btnImportLicense.Name = "btnImportLicense";
            this.btnImportLicense.Size = new System.Drawing.Size(116, 40);
            this.btnImportLicense.StyleController = this.layoutControlSystem;
            this.btnImportLicense.TabIndex = 38;
            this.btnImportLicense.Text = "Import License";
            this.btnImportLicense.Click += new System.EventHandler(this.btnImportLicense_Click);
            // 
            // cboUserAccessLevel
            // 
            this.cboUserAccessLevel.Location = new System.Drawing.Point(62, 36);
            this.cboUserAccessLevel.Name = "cboUserAccessLevel";
            this.cboUserAccessLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboUserAccessLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboUserAccessLevel.Size = new System.Drawing.Size(250, 20);
            this.cboUserAccessLevel.StyleController = this.layoutControlSystem;
            this.cboUserAccessLevel.TabIndex = 33;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "System Settings";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem16,
            this.layoutControlGroup3,
            this.emptySpaceItem2,
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(502, 340);
            this.layoutControlGroup1.Text = "System Settings";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.cboUserAccessLevel;
            this.layoutControlItem16.CustomizationFormText = "User Settings";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem16.MaxSize = new System.Drawing.Size(304, 24);
            this.layoutControlItem16.MinSize = new System.Drawing.Size(304, 24);
            this.layoutControlItem16.Name = "LayoutItemUsername";
            this.layoutControlItem16.Size = new System.Drawing.Size(482, 24);
            this.layoutControlItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem16.Text = "User Settings";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(46, 13);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "Backup options";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.emptySpaceItem1});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 58);
            this.layoutControlGroup3.Name = "layGroupBackup";
            this.layoutControlGroup3.Size = new System.Drawing.Size(482, 272);
            this.layoutControlGroup3.Text = "Backup options";
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.btnDemoRequest;
            this.layoutControlItem5.CustomizationFormText = "Backup";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 185);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(120, 44);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(120, 44);
            this.layoutControlItem5.Name = "layItemBackup";
            this.layoutControlItem5.Size = new System.Drawing.Size(120, 44);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "Backup";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.btnImportLicense;
            this.layoutControlItem6.CustomizationFormText = "Restore";
            this.layoutControlItem6.Location = new System.Drawing.Point(338, 185);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(120, 44);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(120, 44);
            this.layoutControlItem6.Name = "layItemRestore";
            this.layoutControlItem6.Size = new System.Drawing.Size(120, 44);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.Text = "Restore";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.memoLicense;
            this.layoutControlItem7.CustomizationFormText = "Information";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layItemInfo";
            this.layoutControlItem7.Size = new System.Drawing.Size(458, 185);
            this.layoutControlItem7.Text = "Information";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(120, 185);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(218, 44);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 48);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(482, 10);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.popupDatabaseLocation;
            this.layoutControlItem1.CustomizationFormText = "Location";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(304, 24);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(304, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(482, 24);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "Location";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(46, 13);
            // 
            // popupLayoutSchedule
            // 
            this.popupLayoutSchedule.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupLayoutSchedule.Controls.Add(this.chkAutoLogin);
            this.popupLayoutSchedule.Controls.Add(this.cboAutoTimeout);
            this.popupLayoutSchedule.Controls.Add(this.chkDisableUser);
            this.popupLayoutSchedule.Controls.Add(this.btnBrowseDatabase);
            this.popupLayoutSchedule.Controls.Add(this.btnDatabaseCreate);
            this.popupLayoutSchedule.Controls.Add(this.popupDatabaseName);
            this.popupLayoutSchedule.Controls.Add(this.label10);
            this.popupLayoutSchedule.Location = new System.Drawing.Point(508, 248);
            this.popupLayoutSchedule.Margin = new System.Windows.Forms.Padding(0);
            this.popupLayoutSchedule.Name = "popupLayoutSchedule";
            this.popupLayoutSchedule.Size = new System.Drawing.Size(369, 259);
            this.popupLayoutSchedule.TabIndex = 39;
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.Location = new System.Drawing.Point(15, 94);
            this.chkAutoLogin.MenuManager = this.barManager1;
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Properties.Caption = "";
            this.chkAutoLogin.Size = new System.Drawing.Size(214, 19);
            this.chkAutoLogin.TabIndex = 44;
            this.chkAutoLogin.CheckedChanged += new System.EventHandler(this.chkAutoLogin_CheckedChanged);
            // 
            // cboAutoTimeout
            // 
            this.cboAutoTimeout.EditValue = new System.DateTime(1900, 1, 1, 0, 10, 0, 0);
            this.cboAutoTimeout.Enabled = false;
            this.cboAutoTimeout.Location = new System.Drawing.Point(235, 94);
            this.cboAutoTimeout.MenuManager = this.barManager1;
            this.cboAutoTimeout.Name = "cboAutoTimeout";
            this.cboAutoTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cboAutoTimeout.Properties.Mask.EditMask = "t";
            this.cboAutoTimeout.Size = new System.Drawing.Size(88, 20);
            this.cboAutoTimeout.TabIndex = 43;
            // 
            // chkDisableUser
            // 
            this.chkDisableUser.Location = new System.Drawing.Point(16, 69);
            this.chkDisableUser.MenuManager = this.barManager1;
            this.chkDisableUser.Name = "chkDisableUser";
            this.chkDisableUser.Properties.Caption = "";
            this.chkDisableUser.Size = new System.Drawing.Size(307, 19);
            this.chkDisableUser.TabIndex = 39;
            this.chkDisableUser.CheckedChanged += new System.EventHandler(this.chkDisableUser_CheckedChanged);
            // 
            // btnBrowseDatabase
            // 
            this.btnBrowseDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseDatabase.Location = new System.Drawing.Point(307, 31);
            this.btnBrowseDatabase.Name = "btnBrowseDatabase";
            this.btnBrowseDatabase.Size = new System.Drawing.Size(49, 22);
            this.btnBrowseDatabase.TabIndex = 38;
            this.btnBrowseDatabase.Text = "...";
            this.btnBrowseDatabase.Click += new System.EventHandler(this.btnBrowseDatabase_Click);
            // 
            // btnDatabaseCreate
            // 
            this.btnDatabaseCreate.Location = new System.Drawing.Point(17, 177);
            this.btnDatabaseCreate.Name = "btnDatabaseCreate";
            this.btnDatabaseCreate.Size = new System.Drawing.Size(212, 29);
            this.btnDatabaseCreate.TabIndex = 37;
            this.btnDatabaseCreate.Text = "+";
            this.btnDatabaseCreate.Click += new System.EventHandler(this.btnDatabaseCreate_Click);
            // 
            // popupDatabaseName
            // 
            this.popupDatabaseName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.popupDatabaseName.Location = new System.Drawing.Point(17, 33);
            this.popupDatabaseName.Name = "popupDatabaseName";
            this.popupDatabaseName.Properties.MaxLength = 50;
            this.popupDatabaseName.Properties.ReadOnly = true;
            this.popupDatabaseName.Size = new System.Drawing.Size(284, 20);
            this.popupDatabaseName.TabIndex = 35;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(15, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(214, 13);
            this.label10.TabIndex = 26;
            this.label10.Text = "SQL Server database name";
            // 
            // popupPowerUser
            // 
            this.popupPowerUser.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupPowerUser.Controls.Add(this.btnTestPowerUser);
            this.popupPowerUser.Controls.Add(this.popupMessageChange);
            this.popupPowerUser.Controls.Add(this.popupMessageIndicator);
            this.popupPowerUser.Controls.Add(this.label20);
            this.popupPowerUser.Controls.Add(this.label21);
            this.popupPowerUser.Location = new System.Drawing.Point(488, 9);
            this.popupPowerUser.Margin = new System.Windows.Forms.Padding(0);
            this.popupPowerUser.Name = "popupPowerUser";
            this.popupPowerUser.Size = new System.Drawing.Size(369, 128);
            this.popupPowerUser.TabIndex = 38;
            // 
            // btnTestPowerUser
            // 
            this.btnTestPowerUser.Location = new System.Drawing.Point(257, 35);
            this.btnTestPowerUser.Name = "btnTestPowerUser";
            this.btnTestPowerUser.Size = new System.Drawing.Size(93, 29);
            this.btnTestPowerUser.TabIndex = 37;
            this.btnTestPowerUser.Text = "Test Power User";
            this.btnTestPowerUser.Click += new System.EventHandler(this.btnTestPowerUser_Click);
            // 
            // popupMessageChange
            // 
            this.popupMessageChange.Location = new System.Drawing.Point(89, 36);
            this.popupMessageChange.Name = "popupMessageChange";
            this.popupMessageChange.Properties.MaxLength = 50;
            this.popupMessageChange.Properties.ReadOnly = true;
            this.popupMessageChange.Size = new System.Drawing.Size(163, 20);
            this.popupMessageChange.TabIndex = 35;
            // 
            // popupMessageIndicator
            // 
            this.popupMessageIndicator.Location = new System.Drawing.Point(89, 62);
            this.popupMessageIndicator.Name = "popupMessageIndicator";
            this.popupMessageIndicator.Properties.MaxLength = 50;
            this.popupMessageIndicator.Properties.ReadOnly = true;
            this.popupMessageIndicator.Size = new System.Drawing.Size(163, 20);
            this.popupMessageIndicator.TabIndex = 34;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(15, 65);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(42, 13);
            this.label20.TabIndex = 25;
            this.label20.Text = "Indicator:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(15, 39);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(58, 13);
            this.label21.TabIndex = 26;
            this.label21.Text = "File Change:";
            // 
            // popupLayoutEmail
            // 
            this.popupLayoutEmail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupLayoutEmail.Controls.Add(this.popupDisplayname);
            this.popupLayoutEmail.Controls.Add(this.label2);
            this.popupLayoutEmail.Controls.Add(this.popupTestEmail);
            this.popupLayoutEmail.Controls.Add(this.label4);
            this.popupLayoutEmail.Controls.Add(this.popupPortno);
            this.popupLayoutEmail.Controls.Add(this.groupControl2);
            this.popupLayoutEmail.Controls.Add(this.popupEncryption);
            this.popupLayoutEmail.Controls.Add(this.label6);
            this.popupLayoutEmail.Controls.Add(this.popupSMTPname);
            this.popupLayoutEmail.Controls.Add(this.label5);
            this.popupLayoutEmail.Location = new System.Drawing.Point(511, 219);
            this.popupLayoutEmail.Margin = new System.Windows.Forms.Padding(0);
            this.popupLayoutEmail.Name = "popupLayoutEmail";
            this.popupLayoutEmail.Size = new System.Drawing.Size(430, 284);
            this.popupLayoutEmail.TabIndex = 36;
            // 
            // popupDisplayname
            // 
            this.popupDisplayname.Location = new System.Drawing.Point(129, 114);
            this.popupDisplayname.Name = "popupDisplayname";
            this.popupDisplayname.Properties.MaxLength = 50;
            this.popupDisplayname.Size = new System.Drawing.Size(199, 20);
            this.popupDisplayname.TabIndex = 80;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(15, 117);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 79;
            this.label2.Text = "Display Name";
            // 
            // popupTestEmail
            // 
            this.popupTestEmail.Location = new System.Drawing.Point(339, 34);
            this.popupTestEmail.Name = "popupTestEmail";
            this.popupTestEmail.Size = new System.Drawing.Size(77, 22);
            this.popupTestEmail.TabIndex = 78;
            this.popupTestEmail.Text = "Test Email Settings";
            this.popupTestEmail.Click += new System.EventHandler(this.btnTestEmail_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(15, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 77;
            this.label4.Text = "Encryption";
            // 
            // popupPortno
            // 
            this.popupPortno.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.popupPortno.Location = new System.Drawing.Point(129, 88);
            this.popupPortno.Name = "popupPortno";
            this.popupPortno.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.popupPortno.Size = new System.Drawing.Size(92, 20);
            this.popupPortno.TabIndex = 76;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.label18);
            this.groupControl2.Controls.Add(this.popupUsername);
            this.groupControl2.Controls.Add(this.popupPassword);
            this.groupControl2.Controls.Add(this.popupPasswordConfirm);
            this.groupControl2.Controls.Add(this.label1);
            this.groupControl2.Controls.Add(this.label17);
            this.groupControl2.Location = new System.Drawing.Point(18, 140);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(332, 109);
            this.groupControl2.TabIndex = 42;
            this.groupControl2.Text = "Email settings";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(12, 30);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(59, 13);
            this.label18.TabIndex = 27;
            this.label18.Text = "Username:";
            // 
            // popupUsername
            // 
            this.popupUsername.Location = new System.Drawing.Point(111, 27);
            this.popupUsername.Name = "popupUsername";
            this.popupUsername.Properties.MaxLength = 50;
            this.popupUsername.Size = new System.Drawing.Size(199, 20);
            this.popupUsername.TabIndex = 35;
            // 
            // popupPassword
            // 
            this.popupPassword.Location = new System.Drawing.Point(111, 53);
            this.popupPassword.Name = "popupPassword";
            this.popupPassword.Properties.MaxLength = 50;
            this.popupPassword.Properties.PasswordChar = '*';
            this.popupPassword.Size = new System.Drawing.Size(199, 20);
            this.popupPassword.TabIndex = 36;
            // 
            // popupPasswordConfirm
            // 
            this.popupPasswordConfirm.Location = new System.Drawing.Point(111, 79);
            this.popupPasswordConfirm.Name = "popupPasswordConfirm";
            this.popupPasswordConfirm.Properties.MaxLength = 50;
            this.popupPasswordConfirm.Properties.PasswordChar = '*';
            this.popupPasswordConfirm.Size = new System.Drawing.Size(199, 20);
            this.popupPasswordConfirm.TabIndex = 38;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(12, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "Confirm password";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(12, 56);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 13);
            this.label17.TabIndex = 25;
            this.label17.Text = "Password:";
            // 
            // popupEncryption
            // 
            this.popupEncryption.Location = new System.Drawing.Point(129, 62);
            this.popupEncryption.Name = "popupEncryption";
            this.popupEncryption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupEncryption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.popupEncryption.Size = new System.Drawing.Size(92, 20);
            this.popupEncryption.TabIndex = 75;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(15, 91);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 13);
            this.label6.TabIndex = 39;
            this.label6.Text = "Port number";
            // 
            // popupSMTPname
            // 
            this.popupSMTPname.Location = new System.Drawing.Point(129, 36);
            this.popupSMTPname.Name = "popupSMTPname";
            this.popupSMTPname.Properties.MaxLength = 50;
            this.popupSMTPname.Size = new System.Drawing.Size(199, 20);
            this.popupSMTPname.TabIndex = 34;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(15, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 26;
            this.label5.Text = "SMTP name";
            // 
            // popupLayoutSettings
            // 
            this.popupLayoutSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupLayoutSettings.Controls.Add(this.gridControl1);
            this.popupLayoutSettings.Controls.Add(this.standaloneBarDockControl1);
            this.popupLayoutSettings.Location = new System.Drawing.Point(956, 12);
            this.popupLayoutSettings.Margin = new System.Windows.Forms.Padding(0);
            this.popupLayoutSettings.Name = "popupLayoutSettings";
            this.popupLayoutSettings.Size = new System.Drawing.Size(344, 190);
            this.popupLayoutSettings.TabIndex = 35;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 28);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(344, 162);
            this.gridControl1.TabIndex = 37;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnId,
            this.gridColumnColor,
            this.gridColumnName});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsLayout.Columns.AddNewColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            // 
            // gridColumnId
            // 
            this.gridColumnId.FieldName = "ID";
            this.gridColumnId.Name = "gridColumnId";
            this.gridColumnId.Width = 110;
            // 
            // gridColumnColor
            // 
            this.gridColumnColor.FieldName = "Color";
            this.gridColumnColor.MaxWidth = 30;
            this.gridColumnColor.Name = "gridColumnColor";
            this.gridColumnColor.OptionsColumn.FixedWidth = true;
            this.gridColumnColor.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnColor.OptionsFilter.AllowFilter = false;
            this.gridColumnColor.Visible = true;
            this.gridColumnColor.VisibleIndex = 0;
            this.gridColumnColor.Width = 30;
            // 
            // gridColumnName
            // 
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 1;
            this.gridColumnName.Width = 549;
            // 
            // SettingsDocument
            // 
            this.SettingsDocument.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SettingsDocument.Controls.Add(this.documentListSettings1);
            this.SettingsDocument.Location = new System.Drawing.Point(465, 181);
            this.SettingsDocument.Margin = new System.Windows.Forms.Padding(0);
            this.SettingsDocument.Name = "SettingsDocument";
            this.SettingsDocument.Size = new System.Drawing.Size(488, 345);
            this.SettingsDocument.TabIndex = 37;
            // 
            // documentListSettings1
            // 
            this.documentListSettings1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.documentListSettings1.Location = new System.Drawing.Point(18, 9);
            this.documentListSettings1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.documentListSettings1.Name = "documentListSettings1";
            this.documentListSettings1.Size = new System.Drawing.Size(457, 326);
            this.documentListSettings1.TabIndex = 83;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(914, 608);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 29);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(829, 608);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(79, 29);
            this.btnOk.TabIndex = 19;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1005, 649);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.barDockControl2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 430);
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlSystem)).EndInit();
            this.layoutControlSystem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupDatabaseLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoLicense.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserAccessLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupLayoutSchedule)).EndInit();
            this.popupLayoutSchedule.ResumeLayout(false);
            this.popupLayoutSchedule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAutoTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupPowerUser)).EndInit();
            this.popupPowerUser.ResumeLayout(false);
            this.popupPowerUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMessageChange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMessageIndicator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupLayoutEmail)).EndInit();
            this.popupLayoutEmail.ResumeLayout(false);
            this.popupLayoutEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupDisplayname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupPortno.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupPasswordConfirm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupEncryption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupSMTPname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupLayoutSettings)).EndInit();
            this.popupLayoutSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsDocument)).EndInit();
            this.SettingsDocument.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTreeList.TreeList treeMenu;
        private DevExpress.XtraEditors.ComboBoxEdit cboUserAccessLevel;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.PanelControl popupLayoutSettings;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barStandalone;
        private DevExpress.XtraBars.BarButtonItem barBtnAdd;
        private DevExpress.XtraBars.BarButtonItem barBtnEdit;
        private DevExpress.XtraBars.BarButtonItem barButtonOptions;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.Utils.ImageCollection imageCollectionTreeMenu;
        private DevExpress.XtraBars.BarButtonItem barBtnOk;
        private DevExpress.XtraBars.BarButtonItem barBtnCancel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeMenuNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnId;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnColor;
        private DevExpress.XtraEditors.PanelControl popupLayoutEmail;
        private DevExpress.XtraEditors.TextEdit popupSMTPname;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label18;
        private DevExpress.XtraEditors.TextEdit popupPasswordConfirm;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit popupPassword;
        private DevExpress.XtraEditors.TextEdit popupUsername;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SpinEdit popupPortno;
        private DevExpress.XtraEditors.ComboBoxEdit popupEncryption;
        private DevExpress.XtraEditors.SimpleButton popupTestEmail;
        private DevExpress.XtraEditors.TextEdit popupDisplayname;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.PanelControl SettingsDocument;
        private BReport.Controls.DocumentUI.BDocumentListSettings documentListSettings1;
        private DevExpress.XtraEditors.MemoEdit memoLicense;
        private DevExpress.XtraEditors.SimpleButton btnImportLicense;
        private DevExpress.XtraEditors.SimpleButton btnDemoRequest;
        private DevExpress.XtraEditors.PanelControl popupLayoutSchedule;
        private DevExpress.XtraEditors.SimpleButton btnBrowseDatabase;
        private DevExpress.XtraEditors.SimpleButton btnDatabaseCreate;
        private DevExpress.XtraEditors.TextEdit popupDatabaseName;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.CheckEdit chkDisableUser;
        private DevExpress.XtraEditors.CheckEdit chkAutoLogin;
        private DevExpress.XtraEditors.TimeEdit cboAutoTimeout;
        private DevExpress.XtraLayout.LayoutControl layoutControlSystem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.PanelControl popupPowerUser;
        private DevExpress.XtraEditors.SimpleButton btnTestPowerUser;
        private DevExpress.XtraEditors.TextEdit popupMessageChange;
        private DevExpress.XtraEditors.TextEdit popupMessageIndicator;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.ButtonEdit popupDatabaseLocation;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}

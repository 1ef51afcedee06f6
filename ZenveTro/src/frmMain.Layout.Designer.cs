using App.Singletons;

namespace ZenveTro
{
    public sealed partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void BuildLayout()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
            DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
            DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition3 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
            documentSelectedColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            documentSizeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            documentDateColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            selectedCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            titleEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            descriptionEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            statusComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            appMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(components);
            searchPopupContainer = new DevExpress.XtraBars.PopupControlContainer(components);
            searchButton = new DevExpress.XtraEditors.SimpleButton();
            configureItem = new DevExpress.XtraBars.BarButtonItem();
            helpSubItem = new DevExpress.XtraBars.BarSubItem();
            aboutItem = new DevExpress.XtraBars.BarButtonItem();
            supportItem = new DevExpress.XtraBars.BarButtonItem();
            toggleNavigatorItem = new DevExpress.XtraBars.BarButtonItem();
            smallImages = new DevExpress.Utils.ImageCollection(components);
            reportsItem = new DevExpress.XtraBars.BarButtonItem();
            editItem = new DevExpress.XtraBars.BarButtonItem();
            hideDetailsItem = new DevExpress.XtraBars.BarButtonItem();
            addTaskItem = new DevExpress.XtraBars.BarButtonItem();
            activityMenu = new DevExpress.XtraBars.PopupMenu(components);
            addReportItem = new DevExpress.XtraBars.BarButtonItem();
            searchEditItem = new DevExpress.XtraBars.BarEditItem();
            themeComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            filterEditItem = new DevExpress.XtraBars.BarEditItem();
            zoomButtonGroup = new DevExpress.XtraBars.BarButtonGroup();
            refreshItem = new DevExpress.XtraBars.BarButtonItem();
            helpItem = new DevExpress.XtraBars.BarButtonItem();
            alignButtonGroup = new DevExpress.XtraBars.BarButtonGroup();
            showPanelCheckItem = new DevExpress.XtraBars.BarCheckItem();
            viewButtonGroup = new DevExpress.XtraBars.BarButtonGroup();
            newItem = new DevExpress.XtraBars.BarButtonItem();
            openItem = new DevExpress.XtraBars.BarButtonItem();
            deleteItem = new DevExpress.XtraBars.BarButtonItem();
            copyItem = new DevExpress.XtraBars.BarButtonItem();
            gridRefreshItem = new DevExpress.XtraBars.BarButtonItem();
            pasteItem = new DevExpress.XtraBars.BarButtonItem();
            columnsSubItem = new DevExpress.XtraBars.BarSubItem();
            addItem = new DevExpress.XtraBars.BarButtonItem();
            statusLabelItem = new DevExpress.XtraBars.BarStaticItem();
            closeItem = new DevExpress.XtraBars.BarButtonItem();
            printPreviewItem = new DevExpress.XtraBars.BarButtonItem();
            exitItem = new DevExpress.XtraBars.BarButtonItem();
            settingsItem = new DevExpress.XtraBars.BarButtonItem();
            logoutItem = new DevExpress.XtraBars.BarButtonItem();
            userStatusItem = new DevExpress.XtraBars.BarStaticItem();
            executionModeEdit = new DevExpress.XtraBars.BarEditItem();
            zoomComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            layoutEditItem = new DevExpress.XtraBars.BarEditItem();
            layoutComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            resetLayoutItem = new DevExpress.XtraBars.BarButtonItem();
            gridCopyItem = new DevExpress.XtraBars.BarButtonItem();
            gridDeleteItem = new DevExpress.XtraBars.BarButtonItem();
            gridEditItem = new DevExpress.XtraBars.BarButtonItem();
            gridExportItem = new DevExpress.XtraBars.BarButtonItem();
            documentOpenItem = new DevExpress.XtraBars.BarButtonItem();
            documentsSearchItem = new DevExpress.XtraBars.BarButtonItem();
            createItem = new DevExpress.XtraBars.BarButtonItem();
            placeholderItemOne = new DevExpress.XtraBars.BarButtonItem();
            placeholderItemTwo = new DevExpress.XtraBars.BarButtonItem();
            userNameItem = new DevExpress.XtraBars.BarStaticItem();
            serverTimeItem = new DevExpress.XtraBars.BarStaticItem();
            licenseInfoItem = new DevExpress.XtraBars.BarStaticItem();
            copyPermissionItem = new DevExpress.XtraBars.BarButtonItem();
            reportExportItem = new DevExpress.XtraBars.BarButtonItem();
            placeholderItemThree = new DevExpress.XtraBars.BarButtonItem();
            placeholderItemFour = new DevExpress.XtraBars.BarButtonItem();
            editPermissionItem = new DevExpress.XtraBars.BarButtonItem();
            duplicateItem = new DevExpress.XtraBars.BarButtonItem();
            folderButton = new DevExpress.XtraBars.BarButtonItem();
            exportAllItem = new DevExpress.XtraBars.BarButtonItem();
            primaryToggle = new DevExpress.XtraBars.BarButtonItem();
            placeholderItemFive = new DevExpress.XtraBars.BarButtonItem();
            placeholderItemSix = new DevExpress.XtraBars.BarButtonItem();
            toolsSubItem = new DevExpress.XtraBars.BarSubItem();
            refreshAllItem = new DevExpress.XtraBars.BarButtonItem();
            exitAppItem = new DevExpress.XtraBars.BarButtonItem();
            optionsItem = new DevExpress.XtraBars.BarButtonItem();
            favoriteItem = new DevExpress.XtraBars.BarButtonItem();
            addItem2 = new DevExpress.XtraBars.BarButtonItem();
            notificationItem = new DevExpress.XtraBars.BarButtonItem();
            alertItem = new DevExpress.XtraBars.BarButtonItem();
            largeImages = new DevExpress.Utils.ImageCollection(components);
            homePage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            viewGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            toolsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            homeGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            fileGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            appMenuRecentGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            reportsPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            viewOptionsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            reportsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            appMenuGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            adminPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            adminGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            adminToolsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            navigatorGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            documentsPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            documentsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            documentsViewGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            statusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            dockManager = new DevExpress.XtraBars.Docking.DockManager(components);
            rightDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            rightContainer = new DevExpress.XtraBars.Docking.ControlContainer();
            statusLabel = new DevExpress.XtraEditors.LabelControl();
            calendarNav = new DevExpress.XtraScheduler.DateNavigator();
            leftSplitter = new DevExpress.XtraEditors.SplitContainerControl();
            reportTree = new DevExpress.XtraTreeList.TreeList();
            nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            activityTitleColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            documentFilterContainer = new BFilter.FilterControl();
            topParameterBar = new BFilter.ParameterBar();
            documentsTree = new BDocumentsUI.BDocumentsTree();
            documentNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            reportColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            progressColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            detailSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            activityTree = new DevExpress.XtraTreeList.TreeList();
            descriptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            activityCodeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            filterContainer = new BFilter.FilterControl();
            bottomParameterBar = new BFilter.ParameterBar();
            leftDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            leftContainer = new DevExpress.XtraBars.Docking.ControlContainer();
            activityGrid = new DevExpress.XtraGrid.GridControl();
            activityGrid2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            activityIdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            pictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            activityPriorityColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            progressBarEdit = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            activityNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            activityDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            activityStatusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            activityOwnerColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            activityNotesColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            activityTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            activityCostColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            activityDurationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            gridImages = new DevExpress.Utils.ImageCollection(components);
            miscDataSet = new System.Data.DataSet();
            tabbedMdiManager = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(components);
            lookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(components);
            contextMenu = new DevExpress.XtraBars.PopupMenu(components);
            contextMenu2 = new DevExpress.XtraBars.PopupMenu(components);
            archiveItem = new DevExpress.XtraBars.BarButtonItem();
            restoreItem = new DevExpress.XtraBars.BarButtonItem();
            approveItem = new DevExpress.XtraBars.BarButtonItem();
            alertControl = new DevExpress.XtraBars.Alerter.AlertControl(components);
            ((System.ComponentModel.ISupportInitialize)(selectedCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(titleEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(descriptionEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(statusComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(appMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(searchPopupContainer)).BeginInit();
            searchPopupContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(smallImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(activityMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(themeComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(zoomComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(largeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dockManager)).BeginInit();
            rightDockPanel.SuspendLayout();
            rightContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(calendarNav)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(leftSplitter)).BeginInit();
            leftSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(reportTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(documentsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(detailSplitContainer)).BeginInit();
            detailSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(activityTree)).BeginInit();
            leftDockPanel.SuspendLayout();
            leftContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(activityGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(activityGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(progressBarEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(miscDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabbedMdiManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(contextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(contextMenu2)).BeginInit();
            SuspendLayout();
            // 
            // documentSelectedColumn
            // 
            documentSelectedColumn.Caption = EmbeddedResources.GetString(21476);
            documentSelectedColumn.FieldName = EmbeddedResources.GetString(21476);
            documentSelectedColumn.Name = EmbeddedResources.GetString(21493);
            // 
            // documentSizeColumn
            // 
            documentSizeColumn.Caption = EmbeddedResources.GetString(21476);
            documentSizeColumn.FieldName = EmbeddedResources.GetString(21476);
            documentSizeColumn.Name = EmbeddedResources.GetString(21522);
            documentSizeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
            // 
            // documentDateColumn
            // 
            documentDateColumn.AllowIncrementalSearch = false;
            documentDateColumn.Caption = EmbeddedResources.GetString(21476);
            documentDateColumn.ColumnEdit = selectedCheckEdit;
            documentDateColumn.FieldName = EmbeddedResources.GetString(21476);
            documentDateColumn.Name = EmbeddedResources.GetString(21561);
            documentDateColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
            // 
            // selectedCheckEdit
            // 
            selectedCheckEdit.AutoHeight = false;
            selectedCheckEdit.Name = EmbeddedResources.GetString(21596);
            // 
            // titleEdit
            // 
            titleEdit.AutoHeight = false;
            titleEdit.Name = EmbeddedResources.GetString(21645);
            // 
            // descriptionEdit
            // 
            descriptionEdit.AutoHeight = false;
            descriptionEdit.Name = EmbeddedResources.GetString(21692);
            // 
            // statusComboEdit
            // 
            statusComboEdit.Name = EmbeddedResources.GetString(21739);
            // 
            // ribbonControl
            // 
            ribbonControl.ApplicationButtonKeyTip = EmbeddedResources.GetString(21786);
            ribbonControl.ApplicationButtonDropDownControl = appMenu;
            ribbonControl.ApplicationButtonText = EmbeddedResources.GetString(21807);
            ribbonControl.ApplicationCaption = EmbeddedResources.GetString(21824);
            ribbonControl.ApplicationIcon = global::ZenveTro.Properties.Resources.AppIcon;
            ribbonControl.ExpandCollapseItem.Id = 0;
            ribbonControl.ExpandCollapseItem.Name = "";
            ribbonControl.Images = smallImages;
            ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            ribbonControl.ExpandCollapseItem,
            reportsItem,
            editItem,
            hideDetailsItem,
            addTaskItem,
            addReportItem,
            searchEditItem,
            filterEditItem,
            zoomButtonGroup,
            alignButtonGroup,
            refreshItem,
            helpItem,
            showPanelCheckItem,
            viewButtonGroup,
            newItem,
            openItem,
            deleteItem,
            copyItem,
            pasteItem,
            columnsSubItem,
            addItem,
            statusLabelItem,
            closeItem,
            printPreviewItem,
            exitItem,
            settingsItem,
            logoutItem,
            userStatusItem,
            executionModeEdit,
            layoutEditItem,
            resetLayoutItem,
            gridRefreshItem,
            gridCopyItem,
            gridDeleteItem,
            gridEditItem,
            gridExportItem,
            documentOpenItem,
            documentsSearchItem,
            createItem,
            placeholderItemOne,
            placeholderItemTwo,
            userNameItem,
            serverTimeItem,
            licenseInfoItem,
            copyPermissionItem,
            reportExportItem,
            placeholderItemThree,
            placeholderItemFour,
            editPermissionItem,
            duplicateItem,
            folderButton,
            exportAllItem,
            primaryToggle,
            placeholderItemFive,
            placeholderItemSix,
            toolsSubItem,
            refreshAllItem,
            configureItem,
            helpSubItem,
            aboutItem,
            supportItem,
            exitAppItem,
            optionsItem,
            toggleNavigatorItem,
            favoriteItem,
            addItem2,
            notificationItem,
            alertItem});
            ribbonControl.LargeImages = largeImages;
            ribbonControl.Location = new System.Drawing.Point(0, 0);
            ribbonControl.MaxItemId = 94;
            ribbonControl.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            ribbonControl.Name = EmbeddedResources.GetString(21853);
            ribbonControl.PageHeaderMinWidth = 20;
            ribbonControl.PageCategoryAlignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
            ribbonControl.PageHeaderItemLinks.Add(resetLayoutItem);
            ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            homePage,
            reportsPage,
            adminPage,
            documentsPage});
            ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            zoomComboEdit,
            layoutComboEdit,
            themeComboEdit});
            ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            ribbonControl.ShowCategoryInCaption = false;
            ribbonControl.Size = new System.Drawing.Size(1262, 146);
            ribbonControl.StatusBar = statusBar;
            ribbonControl.Toolbar.ItemLinks.Add(showPanelCheckItem);
            ribbonControl.Toolbar.ItemLinks.Add(columnsSubItem);
            ribbonControl.Toolbar.ItemLinks.Add(settingsItem);
            ribbonControl.Toolbar.ItemLinks.Add(toolsSubItem);
            ribbonControl.Toolbar.ShowCustomizeItem = false;
            ribbonControl.SelectedPageChanged += new System.EventHandler(OpenRibbonSelection);
            // 
            // appMenu
            // 
            appMenu.AllowRibbonQATMenu = false;
            appMenu.BottomPaneControlContainer = searchPopupContainer;
            appMenu.ItemLinks.Add(configureItem);
            appMenu.ItemLinks.Add(helpSubItem);
            appMenu.ItemLinks.Add(toggleNavigatorItem);
            appMenu.Name = EmbeddedResources.GetString(21866);
            appMenu.Ribbon = ribbonControl;
            // 
            // searchPopupContainer
            // 
            searchPopupContainer.Appearance.BackColor = System.Drawing.Color.Transparent;
            searchPopupContainer.Appearance.Options.UseBackColor = true;
            searchPopupContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            searchPopupContainer.Controls.Add(searchButton);
            searchPopupContainer.Location = new System.Drawing.Point(577, 298);
            searchPopupContainer.Name = EmbeddedResources.GetString(21885);
            searchPopupContainer.Size = new System.Drawing.Size(115, 28);
            searchPopupContainer.TabIndex = 7;
            searchPopupContainer.Visible = false;
            // 
            // searchButton
            // 
            searchButton.AllowFocus = false;
            searchButton.ImageIndex = 13;
            searchButton.Location = new System.Drawing.Point(3, 3);
            searchButton.Name = EmbeddedResources.GetString(21904);
            searchButton.Size = new System.Drawing.Size(108, 21);
            searchButton.TabIndex = 0;
            searchButton.Text = EmbeddedResources.GetString(21919);
            searchButton.Click += new System.EventHandler(ClearCachedState);
            // 
            // configureItem
            // 
            configureItem.Caption = EmbeddedResources.GetString(21954);
            configureItem.Id = 83;
            configureItem.LargeImageIndex = 6;
            configureItem.Name = EmbeddedResources.GetString(21971);
            configureItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnConfigureItemClick);
            // 
            // helpSubItem
            // 
            helpSubItem.Caption = EmbeddedResources.GetString(6091);
            helpSubItem.Id = 84;
            helpSubItem.LargeImageIndex = 7;
            helpSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(aboutItem),
            new DevExpress.XtraBars.LinkPersistInfo(supportItem)});
            helpSubItem.Name = EmbeddedResources.GetString(22006);
            helpSubItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // aboutItem
            // 
            aboutItem.Caption = EmbeddedResources.GetString(22041);
            aboutItem.Id = 85;
            aboutItem.LargeImageIndex = 9;
            aboutItem.Name = EmbeddedResources.GetString(22054);
            // 
            // supportItem
            // 
            supportItem.Caption = EmbeddedResources.GetString(22089);
            supportItem.Id = 86;
            supportItem.LargeImageIndex = 8;
            supportItem.Name = EmbeddedResources.GetString(22102);
            // 
            // toggleNavigatorItem
            // 
            toggleNavigatorItem.Caption = EmbeddedResources.GetString(22137);
            toggleNavigatorItem.Id = 89;
            toggleNavigatorItem.Name = EmbeddedResources.GetString(22148);
            toggleNavigatorItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnVersionInfoClick);
            // 
            // smallImages
            // 
            smallImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(EmbeddedResources.GetString(22177))));
            smallImages.Images.SetKeyName(16, EmbeddedResources.GetString(22230));
            smallImages.Images.SetKeyName(17, EmbeddedResources.GetString(22251));
            smallImages.Images.SetKeyName(18, EmbeddedResources.GetString(22268));
            smallImages.Images.SetKeyName(19, EmbeddedResources.GetString(22287));
            smallImages.Images.SetKeyName(20, EmbeddedResources.GetString(22306));
            smallImages.Images.SetKeyName(21, EmbeddedResources.GetString(22329));
            smallImages.Images.SetKeyName(22, EmbeddedResources.GetString(22358));
            smallImages.Images.SetKeyName(23, EmbeddedResources.GetString(22387));
            smallImages.Images.SetKeyName(24, EmbeddedResources.GetString(22416));
            smallImages.Images.SetKeyName(25, EmbeddedResources.GetString(22439));
            smallImages.Images.SetKeyName(26, EmbeddedResources.GetString(22456));
            smallImages.Images.SetKeyName(27, EmbeddedResources.GetString(22477));
            smallImages.Images.SetKeyName(28, EmbeddedResources.GetString(22498));
            // 
            // reportsItem
            // 
            reportsItem.Caption = EmbeddedResources.GetString(8669);
            reportsItem.Id = 4;
            reportsItem.ImageIndex = 2;
            reportsItem.Name = EmbeddedResources.GetString(22519);
            reportsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnRefreshItemClick);
            // 
            // editItem
            // 
            editItem.Caption = EmbeddedResources.GetString(22546);
            editItem.Id = 5;
            editItem.ImageIndex = 1;
            editItem.Name = EmbeddedResources.GetString(22559);
            editItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnTreeActionClick);
            // 
            // hideDetailsItem
            // 
            hideDetailsItem.Caption = EmbeddedResources.GetString(22590);
            hideDetailsItem.Id = 7;
            hideDetailsItem.ImageIndex = 22;
            hideDetailsItem.Name = EmbeddedResources.GetString(22617);
            hideDetailsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnOpenItemClick);
            // 
            // addTaskItem
            // 
            addTaskItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            addTaskItem.Caption = EmbeddedResources.GetString(22640);
            addTaskItem.DropDownControl = activityMenu;
            addTaskItem.Id = 13;
            addTaskItem.ImageIndex = 21;
            addTaskItem.Name = EmbeddedResources.GetString(22661);
            addTaskItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OpenSelectedNode);
            // 
            // activityMenu
            // 
            activityMenu.ItemLinks.Add(hideDetailsItem);
            activityMenu.MenuCaption = EmbeddedResources.GetString(8293);
            activityMenu.Name = EmbeddedResources.GetString(22686);
            activityMenu.Ribbon = ribbonControl;
            // 
            // addReportItem
            // 
            addReportItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            addReportItem.Caption = EmbeddedResources.GetString(22697);
            addReportItem.DropDownControl = activityMenu;
            addReportItem.Id = 14;
            addReportItem.ImageIndex = 23;
            addReportItem.Name = EmbeddedResources.GetString(22712);
            addReportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OpenSelectedActivity);
            // 
            // searchEditItem
            // 
            searchEditItem.Caption = EmbeddedResources.GetString(7949);
            searchEditItem.Edit = themeComboEdit;
            searchEditItem.Id = 16;
            searchEditItem.Name = EmbeddedResources.GetString(22731);
            searchEditItem.Width = 150;
            searchEditItem.EditValueChanged += new System.EventHandler(OnEditNodeEvent);
            // 
            // themeComboEdit
            // 
            themeComboEdit.AutoHeight = false;
            themeComboEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
            themeComboEdit.Name = EmbeddedResources.GetString(22744);
            themeComboEdit.EditValueChanged += new System.EventHandler(OnSelectionChanged);
            themeComboEdit.Popup += new System.EventHandler(OnSelectionCleared);
            // 
            // filterEditItem
            // 
            filterEditItem.Caption = EmbeddedResources.GetString(22785);
            filterEditItem.Edit = descriptionEdit;
            filterEditItem.Id = 17;
            filterEditItem.Name = EmbeddedResources.GetString(22798);
            filterEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            filterEditItem.Width = 150;
            // 
            // zoomButtonGroup
            // 
            zoomButtonGroup.Id = 18;
            zoomButtonGroup.ItemLinks.Add(refreshItem);
            zoomButtonGroup.ItemLinks.Add(helpItem);
            zoomButtonGroup.Name = EmbeddedResources.GetString(22809);
            // 
            // refreshItem
            // 
            refreshItem.Id = 20;
            refreshItem.ImageIndex = 12;
            refreshItem.Name = EmbeddedResources.GetString(22836);
            refreshItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnClearItemClick);
            // 
            // helpItem
            // 
            helpItem.Id = 21;
            helpItem.ImageIndex = 11;
            helpItem.Name = EmbeddedResources.GetString(22865);
            helpItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            helpItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnOpenNodeItemClick);
            // 
            // alignButtonGroup
            // 
            alignButtonGroup.Id = 19;
            alignButtonGroup.ItemLinks.Add(refreshItem);
            alignButtonGroup.ItemLinks.Add(helpItem);
            alignButtonGroup.Name = EmbeddedResources.GetString(22896);
            alignButtonGroup.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // showPanelCheckItem
            // 
            showPanelCheckItem.Caption = EmbeddedResources.GetString(22921);
            showPanelCheckItem.Checked = true;
            showPanelCheckItem.Id = 22;
            showPanelCheckItem.ImageIndex = 3;
            showPanelCheckItem.LargeImageIndex = 0;
            showPanelCheckItem.Name = EmbeddedResources.GetString(22938);
            showPanelCheckItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            showPanelCheckItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            showPanelCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(OpenScheduleItem);
            // 
            // viewButtonGroup
            // 
            viewButtonGroup.Caption = EmbeddedResources.GetString(22969);
            viewButtonGroup.Id = 23;
            viewButtonGroup.ItemLinks.Add(newItem);
            viewButtonGroup.ItemLinks.Add(openItem);
            viewButtonGroup.ItemLinks.Add(deleteItem);
            viewButtonGroup.ItemLinks.Add(copyItem);
            viewButtonGroup.ItemLinks.Add(gridRefreshItem);
            viewButtonGroup.Name = EmbeddedResources.GetString(22996);
            // 
            // newItem
            // 
            newItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            newItem.Down = true;
            newItem.GroupIndex = 1;
            newItem.Id = 24;
            newItem.ImageIndex = 4;
            newItem.Name = EmbeddedResources.GetString(23027);
            toolTipTitleItem1.Text = EmbeddedResources.GetString(23056);
            superToolTip1.Items.Add(toolTipTitleItem1);
            newItem.SuperTip = superToolTip1;
            newItem.Tag = 0;
            newItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnSchedulerViewClick);
            // 
            // openItem
            // 
            openItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            openItem.GroupIndex = 1;
            openItem.Id = 25;
            openItem.ImageIndex = 5;
            openItem.Name = EmbeddedResources.GetString(23063);
            toolTipTitleItem2.Text = EmbeddedResources.GetString(23102);
            superToolTip2.Items.Add(toolTipTitleItem2);
            openItem.SuperTip = superToolTip2;
            openItem.Tag = 3;
            openItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnSchedulerViewClick);
            // 
            // deleteItem
            // 
            deleteItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            deleteItem.GroupIndex = 1;
            deleteItem.Id = 26;
            deleteItem.ImageIndex = 6;
            deleteItem.Name = EmbeddedResources.GetString(23121);
            toolTipTitleItem3.Text = EmbeddedResources.GetString(23152);
            superToolTip3.Items.Add(toolTipTitleItem3);
            deleteItem.SuperTip = superToolTip3;
            deleteItem.Tag = 1;
            deleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnSchedulerViewClick);
            // 
            // copyItem
            // 
            copyItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            copyItem.GroupIndex = 1;
            copyItem.Id = 27;
            copyItem.ImageIndex = 7;
            copyItem.Name = EmbeddedResources.GetString(23161);
            toolTipTitleItem4.Text = EmbeddedResources.GetString(23194);
            superToolTip4.Items.Add(toolTipTitleItem4);
            copyItem.SuperTip = superToolTip4;
            copyItem.Tag = 2;
            copyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnSchedulerViewClick);
            // 
            // gridRefreshItem
            // 
            gridRefreshItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            gridRefreshItem.GroupIndex = 1;
            gridRefreshItem.Id = 51;
            gridRefreshItem.ImageIndex = 19;
            gridRefreshItem.Name = EmbeddedResources.GetString(23205);
            toolTipTitleItem5.Text = EmbeddedResources.GetString(23244);
            superToolTip5.Items.Add(toolTipTitleItem5);
            gridRefreshItem.SuperTip = superToolTip5;
            gridRefreshItem.Tag = 4;
            gridRefreshItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnSchedulerViewClick);
            // 
            // pasteItem
            // 
            pasteItem.Caption = EmbeddedResources.GetString(23263);
            pasteItem.Id = 28;
            pasteItem.ImageIndex = 8;
            pasteItem.Name = EmbeddedResources.GetString(23274);
            toolTipTitleItem6.Text = EmbeddedResources.GetString(23307);
            superToolTip6.Items.Add(toolTipTitleItem6);
            pasteItem.SuperTip = superToolTip6;
            pasteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnSchedulerRefresh);
            // 
            // columnsSubItem
            // 
            columnsSubItem.Caption = EmbeddedResources.GetString(23330);
            columnsSubItem.Id = 30;
            columnsSubItem.ImageIndex = 9;
            columnsSubItem.Name = EmbeddedResources.GetString(23353);
            columnsSubItem.Popup += new System.EventHandler(SyncColumnVisibility);
            // 
            // addItem
            // 
            addItem.Caption = EmbeddedResources.GetString(23380);
            addItem.Id = 31;
            addItem.LargeImageIndex = 2;
            addItem.Name = EmbeddedResources.GetString(23387);
            addItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnCurrentActivityClick);
            // 
            // statusLabelItem
            // 
            statusLabelItem.Caption = EmbeddedResources.GetString(23412);
            statusLabelItem.Id = 32;
            statusLabelItem.Name = EmbeddedResources.GetString(23439);
            statusLabelItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // closeItem
            // 
            closeItem.Caption = EmbeddedResources.GetString(8669);
            closeItem.Id = 34;
            closeItem.ImageIndex = 13;
            closeItem.Name = EmbeddedResources.GetString(23470);
            closeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnCloseItemClick);
            // 
            // printPreviewItem
            // 
            printPreviewItem.Caption = EmbeddedResources.GetString(23501);
            printPreviewItem.Id = 35;
            printPreviewItem.ImageIndex = 15;
            printPreviewItem.Name = EmbeddedResources.GetString(23510);
            printPreviewItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnPrintPreviewItemClick);
            // 
            // exitItem
            // 
            exitItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            exitItem.Caption = EmbeddedResources.GetString(23541);
            exitItem.Id = 36;
            exitItem.ImageIndex = 14;
            exitItem.Name = EmbeddedResources.GetString(23550);
            // 
            // settingsItem
            // 
            settingsItem.Caption = EmbeddedResources.GetString(21954);
            settingsItem.Id = 37;
            settingsItem.ImageIndex = 17;
            settingsItem.Name = EmbeddedResources.GetString(23581);
            settingsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnSettingsItemClick);
            // 
            // logoutItem
            // 
            logoutItem.Caption = EmbeddedResources.GetString(23604);
            logoutItem.Id = 38;
            logoutItem.LargeImageIndex = 1;
            logoutItem.Name = EmbeddedResources.GetString(23619);
            logoutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ShowActivities);
            // 
            // userStatusItem
            // 
            userStatusItem.Caption = EmbeddedResources.GetString(23640);
            userStatusItem.Id = 39;
            userStatusItem.Name = EmbeddedResources.GetString(23649);
            userStatusItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // executionModeEdit
            // 
            executionModeEdit.Edit = zoomComboEdit;
            executionModeEdit.EditValue = EmbeddedResources.GetString(19387);
            executionModeEdit.Id = 41;
            executionModeEdit.Name = EmbeddedResources.GetString(23664);
            executionModeEdit.Width = 80;
            executionModeEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnExecutionModeEditClick);
            // 
            // zoomComboEdit
            // 
            zoomComboEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            zoomComboEdit.Items.AddRange(new object[] {
            EmbeddedResources.GetString(19387),
            EmbeddedResources.GetString(23681)});
            zoomComboEdit.Name = EmbeddedResources.GetString(23690);
            zoomComboEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // layoutEditItem
            // 
            layoutEditItem.Edit = layoutComboEdit;
            layoutEditItem.Id = 42;
            layoutEditItem.Name = EmbeddedResources.GetString(23707);
            layoutEditItem.Width = 100;
            // 
            // layoutComboEdit
            // 
            layoutComboEdit.AutoHeight = false;
            layoutComboEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            layoutComboEdit.Name = EmbeddedResources.GetString(23742);
            layoutComboEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // resetLayoutItem
            // 
            resetLayoutItem.Caption = EmbeddedResources.GetString(21954);
            resetLayoutItem.Id = 43;
            resetLayoutItem.ImageIndex = 17;
            resetLayoutItem.Name = EmbeddedResources.GetString(23777);
            resetLayoutItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            resetLayoutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnResetLayoutItemClick);
            // 
            // gridCopyItem
            // 
            gridCopyItem.Caption = EmbeddedResources.GetString(23800);
            gridCopyItem.Id = 53;
            gridCopyItem.ImageIndex = 20;
            gridCopyItem.Name = EmbeddedResources.GetString(23835);
            gridCopyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(RunJournalReport);
            // 
            // gridDeleteItem
            // 
            gridDeleteItem.Caption = EmbeddedResources.GetString(22640);
            gridDeleteItem.Id = 54;
            gridDeleteItem.ImageIndex = 21;
            gridDeleteItem.Name = EmbeddedResources.GetString(23870);
            gridDeleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OpenSelectedNode);
            // 
            // gridEditItem
            // 
            gridEditItem.Caption = EmbeddedResources.GetString(22697);
            gridEditItem.Id = 56;
            gridEditItem.ImageIndex = 23;
            gridEditItem.Name = EmbeddedResources.GetString(23893);
            gridEditItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OpenSelectedActivity);
            // 
            // gridExportItem
            // 
            gridExportItem.Caption = EmbeddedResources.GetString(23604);
            gridExportItem.Id = 57;
            gridExportItem.ImageIndex = 24;
            gridExportItem.Name = EmbeddedResources.GetString(23910);
            // 
            // documentOpenItem
            // 
            documentOpenItem.Caption = EmbeddedResources.GetString(23939);
            documentOpenItem.Id = 58;
            documentOpenItem.ImageIndex = 11;
            documentOpenItem.Name = EmbeddedResources.GetString(23952);
            documentOpenItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ShowFilterDialog);
            // 
            // documentsSearchItem
            // 
            documentsSearchItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            documentsSearchItem.Caption = EmbeddedResources.GetString(23979);
            documentsSearchItem.Id = 60;
            documentsSearchItem.LargeImageIndex = 5;
            documentsSearchItem.Name = EmbeddedResources.GetString(24000);
            documentsSearchItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnHideEmptyClick);
            // 
            // createItem
            // 
            createItem.Caption = EmbeddedResources.GetString(19300);
            createItem.Id = 61;
            createItem.ImageIndex = 0;
            createItem.Name = EmbeddedResources.GetString(24037);
            createItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnGenerateClick);
            // 
            // placeholderItemOne
            // 
            placeholderItemOne.Caption = EmbeddedResources.GetString(24076);
            placeholderItemOne.Id = 62;
            placeholderItemOne.ImageIndex = 25;
            placeholderItemOne.Name = EmbeddedResources.GetString(24091);
            placeholderItemOne.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            placeholderItemOne.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnTreeSelectionForced);
            // 
            // placeholderItemTwo
            // 
            placeholderItemTwo.Caption = EmbeddedResources.GetString(8845);
            placeholderItemTwo.Id = 63;
            placeholderItemTwo.ImageIndex = 1;
            placeholderItemTwo.Name = EmbeddedResources.GetString(24124);
            placeholderItemTwo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            placeholderItemTwo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnRowSelectionClick);
            // 
            // userNameItem
            // 
            userNameItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            userNameItem.Id = 64;
            userNameItem.Name = EmbeddedResources.GetString(24155);
            userNameItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // serverTimeItem
            // 
            serverTimeItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            serverTimeItem.Id = 66;
            serverTimeItem.Name = EmbeddedResources.GetString(24186);
            serverTimeItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // licenseInfoItem
            // 
            licenseInfoItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            licenseInfoItem.Id = 67;
            licenseInfoItem.Name = EmbeddedResources.GetString(24217);
            licenseInfoItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // copyPermissionItem
            // 
            copyPermissionItem.Caption = EmbeddedResources.GetString(8669);
            copyPermissionItem.Id = 68;
            copyPermissionItem.ImageIndex = 2;
            copyPermissionItem.Name = EmbeddedResources.GetString(24246);
            copyPermissionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnRefreshClick);
            // 
            // reportExportItem
            // 
            reportExportItem.Caption = EmbeddedResources.GetString(22546);
            reportExportItem.Id = 69;
            reportExportItem.ImageIndex = 1;
            reportExportItem.Name = EmbeddedResources.GetString(24267);
            reportExportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnTreeActionStandard);
            // 
            // placeholderItemThree
            // 
            placeholderItemThree.Caption = EmbeddedResources.GetString(24076);
            placeholderItemThree.Id = 70;
            placeholderItemThree.ImageIndex = 25;
            placeholderItemThree.Name = EmbeddedResources.GetString(24292);
            placeholderItemThree.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnTreeSelectionTrue);
            // 
            // placeholderItemFour
            // 
            placeholderItemFour.Caption = EmbeddedResources.GetString(8845);
            placeholderItemFour.Id = 71;
            placeholderItemFour.ImageIndex = 1;
            placeholderItemFour.Name = EmbeddedResources.GetString(24319);
            placeholderItemFour.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnRowSelectionAlt);
            // 
            // editPermissionItem
            // 
            editPermissionItem.Caption = EmbeddedResources.GetString(23380);
            editPermissionItem.Id = 72;
            editPermissionItem.LargeImageIndex = 2;
            editPermissionItem.Name = EmbeddedResources.GetString(24344);
            editPermissionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnFolderActivityClick);
            // 
            // duplicateItem
            // 
            duplicateItem.Caption = EmbeddedResources.GetString(8669);
            duplicateItem.Id = 73;
            duplicateItem.ImageIndex = 2;
            duplicateItem.Name = EmbeddedResources.GetString(24363);
            duplicateItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnRefreshAltClick);
            // 
            // folderButton
            // 
            folderButton.Caption = EmbeddedResources.GetString(22546);
            folderButton.Id = 74;
            folderButton.ImageIndex = 1;
            folderButton.Name = EmbeddedResources.GetString(24406);
            folderButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnMenuActionStandard);
            // 
            // exportAllItem
            // 
            exportAllItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            exportAllItem.Caption = EmbeddedResources.GetString(23979);
            exportAllItem.Id = 75;
            exportAllItem.LargeImageIndex = 5;
            exportAllItem.Name = EmbeddedResources.GetString(24453);
            exportAllItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnSecondaryToggleClick);
            // 
            // primaryToggle
            // 
            primaryToggle.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            primaryToggle.Caption = EmbeddedResources.GetString(23979);
            primaryToggle.Id = 76;
            primaryToggle.LargeImageIndex = 5;
            primaryToggle.Name = EmbeddedResources.GetString(24484);
            primaryToggle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnPrimaryToggleClick);
            // 
            // placeholderItemFive
            // 
            placeholderItemFive.Caption = EmbeddedResources.GetString(24076);
            placeholderItemFive.Id = 77;
            placeholderItemFive.ImageIndex = 25;
            placeholderItemFive.Name = EmbeddedResources.GetString(24525);
            placeholderItemFive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnMenuSelectionTrue);
            // 
            // placeholderItemSix
            // 
            placeholderItemSix.Caption = EmbeddedResources.GetString(8845);
            placeholderItemSix.Id = 80;
            placeholderItemSix.ImageIndex = 1;
            placeholderItemSix.Name = EmbeddedResources.GetString(24574);
            placeholderItemSix.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnMenuDefaultClick);
            // 
            // toolsSubItem
            // 
            toolsSubItem.Caption = EmbeddedResources.GetString(24621);
            toolsSubItem.Id = 81;
            toolsSubItem.ImageIndex = 26;
            toolsSubItem.Name = EmbeddedResources.GetString(24630);
            // 
            // refreshAllItem
            // 
            refreshAllItem.Caption = EmbeddedResources.GetString(24645);
            refreshAllItem.Id = 82;
            refreshAllItem.Name = EmbeddedResources.GetString(24656);
            refreshAllItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ExportActivities);
            // 
            // exitAppItem
            // 
            exitAppItem.Caption = EmbeddedResources.GetString(24681);
            exitAppItem.Id = 87;
            exitAppItem.LargeImageIndex = 10;
            exitAppItem.Name = EmbeddedResources.GetString(24702);
            toolTipTitleItem7.Text = EmbeddedResources.GetString(24739);
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = EmbeddedResources.GetString(24770);
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem1);
            exitAppItem.SuperTip = superToolTip7;
            exitAppItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnScheduleClick);
            // 
            // optionsItem
            // 
            optionsItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            optionsItem.Caption = EmbeddedResources.GetString(24932);
            optionsItem.Id = 88;
            optionsItem.LargeImageIndex = 11;
            optionsItem.Name = EmbeddedResources.GetString(24941);
            toolTipItem2.Text = EmbeddedResources.GetString(24960);
            superToolTip8.Items.Add(toolTipItem2);
            optionsItem.SuperTip = superToolTip8;
            // 
            // favoriteItem
            // 
            favoriteItem.Caption = EmbeddedResources.GetString(25043);
            favoriteItem.Enabled = false;
            favoriteItem.Id = 90;
            favoriteItem.Name = EmbeddedResources.GetString(25064);
            // 
            // addItem2
            // 
            addItem2.Caption = EmbeddedResources.GetString(25081);
            addItem2.Id = 91;
            addItem2.ImageIndex = 27;
            addItem2.Name = EmbeddedResources.GetString(25102);
            addItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnFirstModeClick);
            // 
            // notificationItem
            // 
            notificationItem.Caption = EmbeddedResources.GetString(25119);
            notificationItem.Id = 92;
            notificationItem.ImageIndex = 28;
            notificationItem.Name = EmbeddedResources.GetString(25140);
            notificationItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnSecondModeClick);
            // 
            // alertItem
            // 
            alertItem.Caption = EmbeddedResources.GetString(25157);
            alertItem.Id = 93;
            alertItem.Name = EmbeddedResources.GetString(25168);
            alertItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(HandleItemClick);
            // 
            // largeImages
            // 
            largeImages.ImageSize = new System.Drawing.Size(32, 32);
            largeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(EmbeddedResources.GetString(25183))));
            largeImages.Images.SetKeyName(3, EmbeddedResources.GetString(9557));
            largeImages.Images.SetKeyName(4, EmbeddedResources.GetString(25232));
            largeImages.Images.SetKeyName(5, EmbeddedResources.GetString(25241));
            largeImages.Images.SetKeyName(6, EmbeddedResources.GetString(25270));
            largeImages.Images.SetKeyName(7, EmbeddedResources.GetString(25289));
            largeImages.Images.SetKeyName(8, EmbeddedResources.GetString(25306));
            largeImages.Images.SetKeyName(9, EmbeddedResources.GetString(25333));
            largeImages.Images.SetKeyName(10, EmbeddedResources.GetString(25364));
            largeImages.Images.SetKeyName(11, EmbeddedResources.GetString(25395));
            // 
            // homePage
            // 
            homePage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            viewGroup,
            toolsGroup,
            homeGroup,
            fileGroup,
            appMenuRecentGroup});
            homePage.ImageIndex = 16;
            homePage.Name = EmbeddedResources.GetString(25428);
            homePage.KeyTip = EmbeddedResources.GetString(3637);
            homePage.Text = EmbeddedResources.GetString(15956);
            // 
            // viewGroup
            // 
            viewGroup.ItemLinks.Add(addItem, true);
            viewGroup.ItemLinks.Add(statusLabelItem);
            viewGroup.ItemLinks.Add(layoutEditItem);
            viewGroup.Name = EmbeddedResources.GetString(25445);
            viewGroup.ShowCaptionButton = false;
            viewGroup.Text = EmbeddedResources.GetString(23380);
            // 
            // toolsGroup
            // 
            toolsGroup.AllowTextClipping = false;
            toolsGroup.ItemLinks.Add(closeItem);
            toolsGroup.ItemLinks.Add(printPreviewItem);
            toolsGroup.ItemLinks.Add(exitItem);
            toolsGroup.Name = EmbeddedResources.GetString(25458);
            toolsGroup.ShowCaptionButton = false;
            toolsGroup.Text = EmbeddedResources.GetString(25483);
            toolsGroup.Visible = false;
            // 
            // homeGroup
            // 
            homeGroup.ItemLinks.Add(addTaskItem);
            homeGroup.ItemLinks.Add(reportsItem);
            homeGroup.ItemLinks.Add(editItem);
            homeGroup.ItemLinks.Add(placeholderItemOne);
            homeGroup.ItemLinks.Add(placeholderItemTwo);
            homeGroup.ItemLinks.Add(logoutItem, true);
            homeGroup.ItemLinks.Add(documentsSearchItem, true);
            homeGroup.Name = EmbeddedResources.GetString(25502);
            homeGroup.ShowCaptionButton = false;
            homeGroup.Text = EmbeddedResources.GetString(25535);
            // 
            // fileGroup
            // 
            fileGroup.ItemLinks.Add(searchEditItem);
            fileGroup.ItemLinks.Add(filterEditItem);
            fileGroup.ItemLinks.Add(zoomButtonGroup);
            fileGroup.ItemLinks.Add(alignButtonGroup);
            fileGroup.Name = EmbeddedResources.GetString(25564);
            fileGroup.ShowCaptionButton = false;
            fileGroup.Text = EmbeddedResources.GetString(23939);
            // 
            // appMenuRecentGroup
            // 
            appMenuRecentGroup.ItemLinks.Add(userStatusItem);
            appMenuRecentGroup.ItemLinks.Add(executionModeEdit);
            appMenuRecentGroup.Name = EmbeddedResources.GetString(25597);
            appMenuRecentGroup.ShowCaptionButton = false;
            appMenuRecentGroup.Text = EmbeddedResources.GetString(23640);
            // 
            // reportsPage
            // 
            reportsPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            viewOptionsGroup,
            reportsGroup,
            appMenuGroup});
            reportsPage.ImageIndex = 18;
            reportsPage.Name = EmbeddedResources.GetString(25624);
            reportsPage.KeyTip = EmbeddedResources.GetString(3634);
            reportsPage.Text = EmbeddedResources.GetString(8284);
            // 
            // viewOptionsGroup
            // 
            viewOptionsGroup.ItemLinks.Add(editPermissionItem);
            viewOptionsGroup.Name = EmbeddedResources.GetString(25637);
            viewOptionsGroup.ShowCaptionButton = false;
            viewOptionsGroup.Text = EmbeddedResources.GetString(23380);
            // 
            // reportsGroup
            // 
            reportsGroup.ItemLinks.Add(addReportItem);
            reportsGroup.ItemLinks.Add(copyPermissionItem);
            reportsGroup.ItemLinks.Add(reportExportItem);
            reportsGroup.ItemLinks.Add(placeholderItemThree);
            reportsGroup.ItemLinks.Add(placeholderItemFour);
            reportsGroup.ItemLinks.Add(logoutItem, true);
            reportsGroup.ItemLinks.Add(exportAllItem, true);
            reportsGroup.Name = EmbeddedResources.GetString(25670);
            reportsGroup.ShowCaptionButton = false;
            reportsGroup.Text = EmbeddedResources.GetString(25697);
            // 
            // appMenuGroup
            // 
            appMenuGroup.ItemLinks.Add(userStatusItem);
            appMenuGroup.ItemLinks.Add(executionModeEdit);
            appMenuGroup.Name = EmbeddedResources.GetString(25720);
            appMenuGroup.ShowCaptionButton = false;
            appMenuGroup.Text = EmbeddedResources.GetString(23640);
            // 
            // adminPage
            // 
            adminPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            adminGroup,
            adminToolsGroup,
            navigatorGroup});
            adminPage.ImageIndex = 3;
            adminPage.Name = EmbeddedResources.GetString(25741);
            adminPage.KeyTip = EmbeddedResources.GetString(13264);
            adminPage.Text = EmbeddedResources.GetString(22921);
            // 
            // adminGroup
            // 
            adminGroup.ItemLinks.Add(showPanelCheckItem);
            adminGroup.ItemLinks.Add(viewButtonGroup, true);
            adminGroup.ItemLinks.Add(pasteItem, false, "", "", true);
            adminGroup.Name = EmbeddedResources.GetString(25762);
            adminGroup.ShowCaptionButton = false;
            adminGroup.Text = EmbeddedResources.GetString(22921);
            // 
            // adminToolsGroup
            // 
            adminToolsGroup.ItemLinks.Add(exitAppItem);
            adminToolsGroup.Name = EmbeddedResources.GetString(25785);
            adminToolsGroup.Text = EmbeddedResources.GetString(25814);
            adminToolsGroup.Visible = false;
            // 
            // navigatorGroup
            // 
            navigatorGroup.ItemLinks.Add(optionsItem);
            navigatorGroup.Name = EmbeddedResources.GetString(25837);
            navigatorGroup.Text = EmbeddedResources.GetString(24932);
            navigatorGroup.Visible = false;
            // 
            // documentsPage
            // 
            documentsPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            documentsGroup,
            documentsViewGroup});
            documentsPage.Name = EmbeddedResources.GetString(25852);
            documentsPage.KeyTip = EmbeddedResources.GetString(13282);
            documentsPage.Text = EmbeddedResources.GetString(25875);
            // 
            // documentsGroup
            // 
            documentsGroup.ItemLinks.Add(createItem);
            documentsGroup.ItemLinks.Add(duplicateItem);
            documentsGroup.ItemLinks.Add(folderButton);
            documentsGroup.ItemLinks.Add(placeholderItemFive);
            documentsGroup.ItemLinks.Add(placeholderItemSix);
            documentsGroup.ItemLinks.Add(logoutItem, true);
            documentsGroup.ItemLinks.Add(primaryToggle, true);
            documentsGroup.Name = EmbeddedResources.GetString(25894);
            documentsGroup.ShowCaptionButton = false;
            documentsGroup.Text = EmbeddedResources.GetString(25931);
            // 
            // documentsViewGroup
            // 
            documentsViewGroup.ItemLinks.Add(searchEditItem);
            documentsViewGroup.ItemLinks.Add(zoomButtonGroup);
            documentsViewGroup.Name = EmbeddedResources.GetString(25964);
            documentsViewGroup.ShowCaptionButton = false;
            documentsViewGroup.Text = EmbeddedResources.GetString(23939);
            // 
            // statusBar
            // 
            statusBar.ItemLinks.Add(userNameItem);
            statusBar.ItemLinks.Add(serverTimeItem);
            statusBar.ItemLinks.Add(licenseInfoItem, true);
            statusBar.Location = new System.Drawing.Point(0, 678);
            statusBar.Name = EmbeddedResources.GetString(26001);
            statusBar.Ribbon = ribbonControl;
            statusBar.Size = new System.Drawing.Size(1262, 31);
            // 
            // dockManager
            // 
            dockManager.DockingOptions.ShowCaptionImage = true;
            dockManager.Form = this;
            dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            rightDockPanel,
            leftDockPanel});
            dockManager.TopZIndexControls.AddRange(new string[] {
            EmbeddedResources.GetString(26032),
            EmbeddedResources.GetString(26101),
            EmbeddedResources.GetString(26162),
            EmbeddedResources.GetString(26247)});
            // 
            // rightDockPanel
            // 
            rightDockPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
            rightDockPanel.Appearance.Options.UseBackColor = true;
            rightDockPanel.Controls.Add(rightContainer);
            rightDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            rightDockPanel.FloatSize = new System.Drawing.Size(396, 636);
            rightDockPanel.FloatVertical = true;
            rightDockPanel.ID = new System.Guid(EmbeddedResources.GetString(26328));
            rightDockPanel.Location = new System.Drawing.Point(0, 146);
            rightDockPanel.Margin = new System.Windows.Forms.Padding(0);
            rightDockPanel.Name = EmbeddedResources.GetString(26401);
            rightDockPanel.Options.AllowFloating = false;
            rightDockPanel.Options.ShowAutoHideButton = false;
            rightDockPanel.Options.ShowCloseButton = false;
            rightDockPanel.Options.ShowMaximizeButton = false;
            rightDockPanel.OriginalSize = new System.Drawing.Size(482, 200);
            rightDockPanel.Size = new System.Drawing.Size(482, 532);
            rightDockPanel.TabText = EmbeddedResources.GetString(19262);
            rightDockPanel.Text = EmbeddedResources.GetString(19262);
            rightDockPanel.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(OnDockPanelActivated);
            // 
            // rightContainer
            // 
            rightContainer.Controls.Add(statusLabel);
            rightContainer.Controls.Add(calendarNav);
            rightContainer.Controls.Add(leftSplitter);
            rightContainer.Controls.Add(documentsTree);
            rightContainer.Controls.Add(detailSplitContainer);
            rightContainer.Location = new System.Drawing.Point(4, 23);
            rightContainer.Name = EmbeddedResources.GetString(26426);
            rightContainer.Size = new System.Drawing.Size(474, 505);
            rightContainer.TabIndex = 0;
            // 
            // statusLabel
            // 
            statusLabel.AllowHtmlString = true;
            statusLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            statusLabel.Appearance.Font = new System.Drawing.Font(EmbeddedResources.GetString(9771), 9F, System.Drawing.FontStyle.Bold);
            statusLabel.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            statusLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            statusLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            statusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            statusLabel.Location = new System.Drawing.Point(347, 59);
            statusLabel.Name = EmbeddedResources.GetString(26461);
            statusLabel.Size = new System.Drawing.Size(88, 163);
            statusLabel.TabIndex = 5;
            statusLabel.Text = EmbeddedResources.GetString(26482);
            statusLabel.Visible = false;
            // 
            // calendarNav
            // 
            calendarNav.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            calendarNav.DateTime = new System.DateTime(2009, 7, 16, 0, 0, 0, 0);
            calendarNav.HotDate = null;
            calendarNav.Location = new System.Drawing.Point(308, 283);
            calendarNav.Name = EmbeddedResources.GetString(26603);
            calendarNav.ShowWeekNumbers = false;
            calendarNav.Size = new System.Drawing.Size(144, 157);
            calendarNav.TabIndex = 2;
            calendarNav.Visible = false;
            // 
            // leftSplitter
            // 
            leftSplitter.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            leftSplitter.Horizontal = false;
            leftSplitter.Location = new System.Drawing.Point(28, 12);
            leftSplitter.Name = EmbeddedResources.GetString(26636);
            // 
            // leftSplitter.Panel1
            // 
            leftSplitter.Panel1.Controls.Add(reportTree);
            leftSplitter.Panel1.Text = EmbeddedResources.GetString(26651);
            // 
            // leftSplitter.Panel2
            // 
            leftSplitter.Panel2.Controls.Add(documentFilterContainer);
            leftSplitter.Panel2.Controls.Add(topParameterBar);
            leftSplitter.Panel2.Text = EmbeddedResources.GetString(26664);
            leftSplitter.Size = new System.Drawing.Size(289, 241);
            leftSplitter.SplitterPosition = 130;
            leftSplitter.TabIndex = 2;
            leftSplitter.Text = EmbeddedResources.GetString(26677);
            leftSplitter.Visible = false;
            leftSplitter.SplitterPositionChanged += new System.EventHandler(OnLeftSplitterPositionChanged);
            // 
            // reportTree
            // 
            reportTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            reportTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            nameColumn,
            documentSelectedColumn,
            activityTitleColumn});
            reportTree.Dock = System.Windows.Forms.DockStyle.Fill;
            styleFormatCondition1.Appearance.Font = new System.Drawing.Font(EmbeddedResources.GetString(9771), 8.25F, System.Drawing.FontStyle.Italic);
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = documentSelectedColumn;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = false;
            reportTree.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] {
            styleFormatCondition1});
            reportTree.KeyFieldName = EmbeddedResources.GetString(21211);
            reportTree.Location = new System.Drawing.Point(0, 0);
            reportTree.Name = EmbeddedResources.GetString(21224);
            reportTree.OptionsBehavior.Editable = false;
            reportTree.OptionsBehavior.EnableFiltering = true;
            reportTree.OptionsView.ShowColumns = false;
            reportTree.OptionsView.ShowHorzLines = false;
            reportTree.OptionsView.ShowIndicator = false;
            reportTree.OptionsView.ShowVertLines = false;
            reportTree.ParentFieldName = EmbeddedResources.GetString(19283);
            reportTree.Size = new System.Drawing.Size(289, 106);
            reportTree.TabIndex = 0;
            reportTree.AfterDragNode += new DevExpress.XtraTreeList.NodeEventHandler(ValidateNodeDrop);
            reportTree.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(OnTreeNodeLoaded);
            reportTree.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(OnCalcDragImage);
            reportTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(OnCustomDrawNodeCell);
            reportTree.DragOver += new System.Windows.Forms.DragEventHandler(OnTreeDragOver);
            reportTree.DoubleClick += new System.EventHandler(OnCloseRefresh);
            reportTree.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(OnGiveFeedback);
            reportTree.Enter += new System.EventHandler(OnActivatedRefresh);
            reportTree.MouseDown += new System.Windows.Forms.MouseEventHandler(OnReportTreeMouseDown);
            // 
            // nameColumn
            // 
            nameColumn.Caption = EmbeddedResources.GetString(19283);
            nameColumn.FieldName = EmbeddedResources.GetString(19283);
            nameColumn.Name = EmbeddedResources.GetString(26722);
            nameColumn.Visible = true;
            nameColumn.VisibleIndex = 0;
            nameColumn.Width = 25;
            // 
            // activityTitleColumn
            // 
            activityTitleColumn.Caption = EmbeddedResources.GetString(7617);
            activityTitleColumn.FieldName = EmbeddedResources.GetString(26743);
            activityTitleColumn.Name = EmbeddedResources.GetString(26760);
            // 
            // documentFilterContainer
            // 
            documentFilterContainer.AutoScroll = true;
            documentFilterContainer.BackColor = System.Drawing.Color.Transparent;
            documentFilterContainer.BottomMargin = 6;
            documentFilterContainer.ButtonWidth = 120;
            documentFilterContainer.DataSource = null;
            documentFilterContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            documentFilterContainer.HorizontalLayout = false;
            documentFilterContainer.HorizontalSpacing = 6;
            documentFilterContainer.IsReadOnly = false;
            documentFilterContainer.ItemHeight = 20;
            documentFilterContainer.LeftMargin = 6;
            documentFilterContainer.Location = new System.Drawing.Point(0, 34);
            documentFilterContainer.Name = EmbeddedResources.GetString(26789);
            documentFilterContainer.RightMargin = 6;
            documentFilterContainer.Size = new System.Drawing.Size(289, 96);
            documentFilterContainer.TabIndex = 9;
            documentFilterContainer.TopMargin = 6;
            documentFilterContainer.FormulaButtonType = ElleNex.FormulaButonType.None;
            documentFilterContainer.VerticalSpacing = 6;
            // 
            // topParameterBar
            // 
            topParameterBar.AutoSize = false;
            topParameterBar.Dock = System.Windows.Forms.DockStyle.Top;
            topParameterBar.Location = new System.Drawing.Point(0, 0);
            topParameterBar.Name = EmbeddedResources.GetString(26814);
            topParameterBar.Parameters = null;
            topParameterBar.Size = new System.Drawing.Size(289, 34);
            topParameterBar.TabIndex = 1;
            topParameterBar.Visible = false;
            // 
            // documentsTree
            // 
            documentsTree.BackgroundImage = null;
            documentsTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            documentsTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            documentNameColumn,
            documentSizeColumn,
            reportColumn,
            progressColumn});
            styleFormatCondition2.Appearance.Font = new System.Drawing.Font(EmbeddedResources.GetString(9771), 8.25F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Strikeout);
            styleFormatCondition2.Appearance.Options.UseFont = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = documentSizeColumn;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = false;
            documentsTree.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] {
            styleFormatCondition2});
            documentsTree.HideSelection = false;
            documentsTree.KeyFieldName = EmbeddedResources.GetString(26825);
            documentsTree.Location = new System.Drawing.Point(172, 12);
            documentsTree.MaxLevel = 0;
            documentsTree.Name = EmbeddedResources.GetString(26832);
            documentsTree.OptionsBehavior.AllowExpandOnDblClick = false;
            documentsTree.OptionsBehavior.Editable = false;
            documentsTree.OptionsBehavior.EnableFiltering = true;
            documentsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            documentsTree.OptionsView.ShowColumns = false;
            documentsTree.OptionsView.ShowHorzLines = false;
            documentsTree.OptionsView.ShowIndicator = false;
            documentsTree.OptionsView.ShowVertLines = false;
            documentsTree.PreviewFieldName = EmbeddedResources.GetString(26855);
            documentsTree.ParentFieldName = EmbeddedResources.GetString(19283);
            documentsTree.Size = new System.Drawing.Size(145, 52);
            documentsTree.TabIndex = 1;
            documentsTree.Visible = false;
            documentsTree.DocumentFolderChanged += new BDocumentsUI.BDocumentsTree.DocumentFolderEventHandler(UpdateFolderButton);
            documentsTree.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(OnNodeChanged);
            documentsTree.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(FilterTreeNode);
            // 
            // documentNameColumn
            // 
            documentNameColumn.Caption = EmbeddedResources.GetString(19283);
            documentNameColumn.FieldName = EmbeddedResources.GetString(19283);
            documentNameColumn.Name = EmbeddedResources.GetString(26874);
            documentNameColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            documentNameColumn.Visible = true;
            documentNameColumn.VisibleIndex = 0;
            documentNameColumn.Width = 25;
            // 
            // reportColumn
            // 
            reportColumn.Caption = EmbeddedResources.GetString(1786);
            reportColumn.FieldName = EmbeddedResources.GetString(1786);
            reportColumn.Name = EmbeddedResources.GetString(26905);
            reportColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
            // 
            // progressColumn
            // 
            progressColumn.Caption = EmbeddedResources.GetString(26825);
            progressColumn.FieldName = EmbeddedResources.GetString(26825);
            progressColumn.Name = EmbeddedResources.GetString(26916);
            // 
            // detailSplitContainer
            // 
            detailSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            detailSplitContainer.Horizontal = false;
            detailSplitContainer.Location = new System.Drawing.Point(28, 283);
            detailSplitContainer.Name = EmbeddedResources.GetString(26929);
            // 
            // detailSplitContainer.Panel1
            // 
            detailSplitContainer.Panel1.Controls.Add(activityTree);
            detailSplitContainer.Panel1.Text = EmbeddedResources.GetString(26651);
            // 
            // detailSplitContainer.Panel2
            // 
            detailSplitContainer.Panel2.Controls.Add(filterContainer);
            detailSplitContainer.Panel2.Controls.Add(bottomParameterBar);
            detailSplitContainer.Panel2.Text = EmbeddedResources.GetString(26664);
            detailSplitContainer.Size = new System.Drawing.Size(189, 189);
            detailSplitContainer.SplitterPosition = 107;
            detailSplitContainer.TabIndex = 1;
            detailSplitContainer.Visible = false;
            detailSplitContainer.SplitterPositionChanged += new System.EventHandler(OnDetailSplitterPositionChanged);
            // 
            // activityTree
            // 
            activityTree.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            activityTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            activityTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            descriptionColumn,
            documentDateColumn,
            activityCodeColumn});
            activityTree.Dock = System.Windows.Forms.DockStyle.Fill;
            styleFormatCondition3.Appearance.Font = new System.Drawing.Font(EmbeddedResources.GetString(9771), 8.25F, System.Drawing.FontStyle.Italic);
            styleFormatCondition3.Appearance.Options.UseFont = true;
            styleFormatCondition3.ApplyToRow = true;
            styleFormatCondition3.Column = documentDateColumn;
            styleFormatCondition3.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition3.Value1 = false;
            activityTree.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] {
            styleFormatCondition3});
            activityTree.Location = new System.Drawing.Point(0, 0);
            activityTree.Name = EmbeddedResources.GetString(26950);
            activityTree.OptionsBehavior.Editable = false;
            activityTree.OptionsBehavior.EnableFiltering = true;
            activityTree.OptionsView.ShowColumns = false;
            activityTree.OptionsView.ShowHorzLines = false;
            activityTree.OptionsView.ShowIndicator = false;
            activityTree.OptionsView.ShowVertLines = false;
            activityTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            selectedCheckEdit});
            activityTree.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            activityTree.Size = new System.Drawing.Size(189, 77);
            activityTree.TabIndex = 5;
            activityTree.AfterDragNode += new DevExpress.XtraTreeList.NodeEventHandler(ValidateNodeDrop);
            activityTree.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(OnTreeNodeChanged);
            activityTree.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(OnCalcDragImage);
            activityTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(OnCustomDrawNodeCell);
            activityTree.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(FilterTreeNode);
            activityTree.DragOver += new System.Windows.Forms.DragEventHandler(OnTreeDragOver);
            activityTree.DoubleClick += new System.EventHandler(OnCloseRefresh);
            activityTree.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(OnGiveFeedback);
            activityTree.Enter += new System.EventHandler(OnShownRefresh);
            activityTree.MouseDown += new System.Windows.Forms.MouseEventHandler(OnTaskTreeMouseDown);
            // 
            // descriptionColumn
            // 
            descriptionColumn.Caption = EmbeddedResources.GetString(26969);
            descriptionColumn.FieldName = EmbeddedResources.GetString(19283);
            descriptionColumn.MinWidth = 38;
            descriptionColumn.Name = EmbeddedResources.GetString(26990);
            descriptionColumn.Visible = true;
            descriptionColumn.VisibleIndex = 0;
            // 
            // activityCodeColumn
            // 
            activityCodeColumn.Caption = EmbeddedResources.GetString(7617);
            activityCodeColumn.FieldName = EmbeddedResources.GetString(26743);
            activityCodeColumn.Name = EmbeddedResources.GetString(27017);
            // 
            // filterContainer
            // 
            filterContainer.AutoScroll = true;
            filterContainer.BackColor = System.Drawing.Color.Transparent;
            filterContainer.BottomMargin = 6;
            filterContainer.ButtonWidth = 120;
            filterContainer.DataSource = null;
            filterContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            filterContainer.HorizontalLayout = false;
            filterContainer.HorizontalSpacing = 6;
            filterContainer.IsReadOnly = false;
            filterContainer.ItemHeight = 20;
            filterContainer.LeftMargin = 6;
            filterContainer.Location = new System.Drawing.Point(0, 34);
            filterContainer.Name = EmbeddedResources.GetString(27052);
            filterContainer.RightMargin = 6;
            filterContainer.Size = new System.Drawing.Size(189, 73);
            filterContainer.TabIndex = 7;
            filterContainer.TopMargin = 6;
            filterContainer.FormulaButtonType = ElleNex.FormulaButonType.None;
            filterContainer.VerticalSpacing = 6;
            filterContainer.FilterChanged += new System.EventHandler(RefreshReportView);
            // 
            // bottomParameterBar
            // 
            bottomParameterBar.AutoSize = false;
            bottomParameterBar.Dock = System.Windows.Forms.DockStyle.Top;
            bottomParameterBar.Location = new System.Drawing.Point(0, 0);
            bottomParameterBar.Name = EmbeddedResources.GetString(27083);
            bottomParameterBar.Parameters = null;
            bottomParameterBar.Size = new System.Drawing.Size(189, 34);
            bottomParameterBar.TabIndex = 5;
            // 
            // leftDockPanel
            // 
            leftDockPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
            leftDockPanel.Appearance.Options.UseBackColor = true;
            leftDockPanel.Controls.Add(leftContainer);
            leftDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            leftDockPanel.ID = new System.Guid(EmbeddedResources.GetString(27100));
            leftDockPanel.Location = new System.Drawing.Point(482, 445);
            leftDockPanel.Name = EmbeddedResources.GetString(27173);
            leftDockPanel.OriginalSize = new System.Drawing.Size(799, 233);
            leftDockPanel.Size = new System.Drawing.Size(780, 233);
            leftDockPanel.TabText = EmbeddedResources.GetString(19245);
            leftDockPanel.Text = EmbeddedResources.GetString(19245);
            leftDockPanel.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(OnDockPanelActivated);
            // 
            // leftContainer
            // 
            leftContainer.Controls.Add(activityGrid);
            leftContainer.Location = new System.Drawing.Point(4, 23);
            leftContainer.Name = EmbeddedResources.GetString(27194);
            leftContainer.Size = new System.Drawing.Size(772, 206);
            leftContainer.TabIndex = 0;
            // 
            // activityGrid
            // 
            activityGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            activityGrid.Location = new System.Drawing.Point(0, 0);
            activityGrid.MainView = activityGrid2;
            activityGrid.MenuManager = ribbonControl;
            activityGrid.Name = EmbeddedResources.GetString(27229);
            activityGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            pictureEdit,
            progressBarEdit});
            activityGrid.Size = new System.Drawing.Size(772, 206);
            activityGrid.TabIndex = 0;
            activityGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            activityGrid2});
            // 
            // activityGrid2
            // 
            activityGrid2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            activityIdColumn,
            activityPriorityColumn,
            activityNameColumn,
            activityDateColumn,
            activityStatusColumn,
            activityOwnerColumn,
            activityNotesColumn,
            activityTypeColumn,
            activityCostColumn,
            activityDurationColumn});
            activityGrid2.GridControl = activityGrid;
            activityGrid2.Name = EmbeddedResources.GetString(27252);
            activityGrid2.OptionsBehavior.Editable = false;
            activityGrid2.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            activityGrid2.OptionsView.ShowGroupPanel = false;
            activityGrid2.OptionsView.ShowIndicator = false;
            activityGrid2.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(ApplyStatusImage);
            activityGrid2.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(FormatColumnText);
            activityGrid2.MouseUp += new System.Windows.Forms.MouseEventHandler(ShowGridContextMenu);
            activityGrid2.DoubleClick += new System.EventHandler(HandleActivityChanged);
            // 
            // activityIdColumn
            // 
            activityIdColumn.Caption = EmbeddedResources.GetString(27273);
            activityIdColumn.ColumnEdit = pictureEdit;
            activityIdColumn.FieldName = EmbeddedResources.GetString(27282);
            activityIdColumn.ImageAlignment = System.Drawing.StringAlignment.Center;
            activityIdColumn.Name = EmbeddedResources.GetString(27282);
            activityIdColumn.OptionsColumn.AllowFocus = false;
            activityIdColumn.OptionsColumn.AllowMove = false;
            activityIdColumn.OptionsColumn.AllowSize = false;
            activityIdColumn.OptionsColumn.FixedWidth = true;
            activityIdColumn.OptionsColumn.ReadOnly = true;
            activityIdColumn.OptionsFilter.AllowFilter = false;
            activityIdColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            activityIdColumn.Visible = true;
            activityIdColumn.VisibleIndex = 0;
            activityIdColumn.Width = 30;
            // 
            // pictureEdit
            // 
            pictureEdit.Name = EmbeddedResources.GetString(27305);
            // 
            // activityPriorityColumn
            // 
            activityPriorityColumn.ColumnEdit = progressBarEdit;
            activityPriorityColumn.FieldName = EmbeddedResources.GetString(13348);
            activityPriorityColumn.Name = EmbeddedResources.GetString(27324);
            activityPriorityColumn.OptionsColumn.AllowEdit = false;
            activityPriorityColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            activityPriorityColumn.OptionsColumn.AllowMove = false;
            activityPriorityColumn.OptionsColumn.AllowShowHide = false;
            activityPriorityColumn.OptionsColumn.FixedWidth = true;
            activityPriorityColumn.OptionsColumn.ReadOnly = true;
            activityPriorityColumn.OptionsColumn.ShowCaption = false;
            activityPriorityColumn.OptionsColumn.ShowInCustomizationForm = false;
            activityPriorityColumn.OptionsFilter.AllowFilter = false;
            activityPriorityColumn.Visible = true;
            activityPriorityColumn.VisibleIndex = 1;
            activityPriorityColumn.Width = 81;
            // 
            // progressBarEdit
            // 
            progressBarEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            progressBarEdit.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            progressBarEdit.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
            progressBarEdit.Name = EmbeddedResources.GetString(27343);
            progressBarEdit.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            progressBarEdit.PercentView = true;
            progressBarEdit.ShowTitle = true;
            // 
            // activityNameColumn
            // 
            activityNameColumn.FieldName = EmbeddedResources.GetString(27364);
            activityNameColumn.Name = EmbeddedResources.GetString(27381);
            activityNameColumn.OptionsFilter.AllowFilter = false;
            // 
            // activityDateColumn
            // 
            activityDateColumn.FieldName = EmbeddedResources.GetString(7949);
            activityDateColumn.Name = EmbeddedResources.GetString(7958);
            activityDateColumn.OptionsFilter.AllowFilter = false;
            activityDateColumn.Visible = true;
            activityDateColumn.VisibleIndex = 2;
            activityDateColumn.Width = 20;
            // 
            // activityStatusColumn
            // 
            activityStatusColumn.Caption = EmbeddedResources.GetString(27404);
            activityStatusColumn.DisplayFormat.FormatString = EmbeddedResources.GetString(13309);
            activityStatusColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            activityStatusColumn.FieldName = EmbeddedResources.GetString(13476);
            activityStatusColumn.Name = EmbeddedResources.GetString(27415);
            activityStatusColumn.OptionsColumn.FixedWidth = true;
            activityStatusColumn.OptionsFilter.AllowFilter = false;
            activityStatusColumn.Visible = true;
            activityStatusColumn.VisibleIndex = 3;
            activityStatusColumn.Width = 145;
            // 
            // activityOwnerColumn
            // 
            activityOwnerColumn.Caption = EmbeddedResources.GetString(11559);
            activityOwnerColumn.DisplayFormat.FormatString = EmbeddedResources.GetString(13309);
            activityOwnerColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            activityOwnerColumn.FieldName = EmbeddedResources.GetString(13245);
            activityOwnerColumn.Name = EmbeddedResources.GetString(27436);
            activityOwnerColumn.OptionsColumn.FixedWidth = true;
            activityOwnerColumn.OptionsFilter.AllowFilter = false;
            activityOwnerColumn.Visible = true;
            activityOwnerColumn.VisibleIndex = 4;
            activityOwnerColumn.Width = 144;
            // 
            // activityNotesColumn
            // 
            activityNotesColumn.Caption = EmbeddedResources.GetString(6466);
            activityNotesColumn.FieldName = EmbeddedResources.GetString(20581);
            activityNotesColumn.Name = EmbeddedResources.GetString(27461);
            activityNotesColumn.OptionsColumn.ReadOnly = true;
            activityNotesColumn.OptionsFilter.AllowFilter = false;
            activityNotesColumn.Visible = true;
            activityNotesColumn.VisibleIndex = 5;
            activityNotesColumn.Width = 20;
            // 
            // activityTypeColumn
            // 
            activityTypeColumn.FieldName = EmbeddedResources.GetString(20524);
            activityTypeColumn.Name = EmbeddedResources.GetString(27484);
            activityTypeColumn.OptionsColumn.ReadOnly = true;
            activityTypeColumn.OptionsFilter.AllowFilter = false;
            // 
            // activityCostColumn
            // 
            activityCostColumn.FieldName = EmbeddedResources.GetString(13285);
            activityCostColumn.Name = EmbeddedResources.GetString(27507);
            activityCostColumn.OptionsFilter.AllowFilter = false;
            // 
            // activityDurationColumn
            // 
            activityDurationColumn.FieldName = EmbeddedResources.GetString(20901);
            activityDurationColumn.Name = EmbeddedResources.GetString(27524);
            activityDurationColumn.OptionsFilter.AllowFilter = false;
            // 
            // gridImages
            // 
            gridImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(EmbeddedResources.GetString(27565))));
            gridImages.Images.SetKeyName(0, EmbeddedResources.GetString(21032));
            gridImages.Images.SetKeyName(1, EmbeddedResources.GetString(21043));
            gridImages.Images.SetKeyName(2, EmbeddedResources.GetString(10682));
            // 
            // miscDataSet
            // 
            miscDataSet.DataSetName = EmbeddedResources.GetString(27614);
            miscDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tabbedMdiManager
            // 
            tabbedMdiManager.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPagesAndTabControlHeader;
            tabbedMdiManager.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            tabbedMdiManager.MdiParent = this;
            // 
            // contextMenu
            // 
            contextMenu.ItemLinks.Add(hideDetailsItem);
            contextMenu.ItemLinks.Add(gridEditItem);
            contextMenu.ItemLinks.Add(gridDeleteItem);
            contextMenu.ItemLinks.Add(addItem2, true);
            contextMenu.ItemLinks.Add(notificationItem);
            contextMenu.ItemLinks.Add(reportsItem, true);
            contextMenu.ItemLinks.Add(editItem);
            contextMenu.ItemLinks.Add(gridCopyItem, true);
            contextMenu.Name = EmbeddedResources.GetString(27635);
            contextMenu.Ribbon = ribbonControl;
            // 
            // contextMenu2
            // 
            contextMenu2.ItemLinks.Add(gridExportItem);
            contextMenu2.ItemLinks.Add(documentOpenItem);
            contextMenu2.ItemLinks.Add(refreshAllItem, true);
            contextMenu2.ItemLinks.Add(favoriteItem, true);
            contextMenu2.ItemLinks.Add(alertItem);
            contextMenu2.Name = EmbeddedResources.GetString(27656);
            contextMenu2.Ribbon = ribbonControl;
            // 
            // archiveItem
            // 
            archiveItem.Caption = EmbeddedResources.GetString(8669);
            archiveItem.Id = 4;
            archiveItem.ImageIndex = 2;
            archiveItem.Name = EmbeddedResources.GetString(9312);
            // 
            // restoreItem
            // 
            restoreItem.Caption = EmbeddedResources.GetString(8669);
            restoreItem.Id = 4;
            restoreItem.ImageIndex = 2;
            restoreItem.Name = EmbeddedResources.GetString(9372);
            // 
            // approveItem
            // 
            approveItem.Caption = EmbeddedResources.GetString(8669);
            approveItem.Id = 4;
            approveItem.ImageIndex = 2;
            approveItem.Name = EmbeddedResources.GetString(9450);
            // 
            // alertControl
            // 
            alertControl.AlertClick += new DevExpress.XtraBars.Alerter.AlertClickEventHandler(OnAlertClicked);
            // 
            // frmMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1262, 709);
            Controls.Add(searchPopupContainer);
            Controls.Add(leftDockPanel);
            Controls.Add(rightDockPanel);
            Controls.Add(statusBar);
            Controls.Add(ribbonControl);
            DoubleBuffered = false;
            Icon = ((System.Drawing.Icon)(resources.GetObject(EmbeddedResources.GetString(6136))));
            IsMdiContainer = true;
            Name = EmbeddedResources.GetString(27671);
            Ribbon = ribbonControl;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            StatusBar = statusBar;
            Text = EmbeddedResources.GetString(21824);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(OnMainFormClosed);
            Load += new System.EventHandler(LoadMainForm);
            ((System.ComponentModel.ISupportInitialize)(selectedCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(titleEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(descriptionEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(statusComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(appMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(searchPopupContainer)).EndInit();
            searchPopupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(smallImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(activityMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(themeComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(zoomComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(largeImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dockManager)).EndInit();
            rightDockPanel.ResumeLayout(false);
            rightContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(calendarNav)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(leftSplitter)).EndInit();
            leftSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(reportTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(documentsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(detailSplitContainer)).EndInit();
            detailSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(activityTree)).EndInit();
            leftDockPanel.ResumeLayout(false);
            leftContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(activityGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(activityGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(progressBarEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(miscDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tabbedMdiManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(contextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(contextMenu2)).EndInit();
            ResumeLayout(false);
        }
    }
}

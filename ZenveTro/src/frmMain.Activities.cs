/*
 * Switches the main form between its activity views (Processes, Jobs, Diagnostics, Documents) and
 * runs the edit actions and permission-driven button states for the view that is active.
 * SwitchActivity hides the outgoing view's panel, selects the incoming ribbon page and shows its
 * panel. It loads each tree the first time it is needed, and the result flags isSessionActive,
 * isScheduleOpen and isRefreshing mark that the load is done. It saves the chosen view to user
 * settings, or falls back to RestoreActivity when the target page is hidden. isFirstLoad is shared
 * with SetPanelVisibility and makes SwitchActivity ignore calls while a switch or panel change is
 * under way. Edit methods open modal dialogs and, on OK, reload the tree of the same activity;
 * most failures are passed to Errors.Handle rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using App.Singletons;
using ZalriLor;

namespace ZenveTro
{
    public sealed partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region "General"
        /// <summary>
        /// Runs the main action of the given activity: a report run for Processes, the selected job
        /// for Jobs, and nothing for any other view. addItem stays disabled while the action runs,
        /// and errors are reported through Errors.Handle, not rethrown.
        /// </summary>
        private void SetActivity(RTShared.Activities e)
        {
            try
            {
                // The finally block sets addItem back to true whatever its state was before the
                // call, so an enabled state that RefreshReportList derived from report permissions
                // is not kept after this method.
                addItem.Enabled = false;
                // Blocks the calling UI thread for 100 ms before dispatching.
                Thread.Sleep(100);
                switch (e)
                {
                    case RTShared.Activities.Processes:
                        StartReportRun();
                        break;

                    case RTShared.Activities.Jobs:
                        RunSelectedJob();
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            finally
            {
                addItem.Enabled = true;
            }
        }
        /// <summary>
        /// Forces a reload of one activity's tree (first argument true) and stores the tree's
        /// return value in the same flag SwitchActivity checks, so a later switch does not load it
        /// again. Diagnostics and Class have no tree and are ignored.
        /// </summary>
        private void LoadActivityData(RTShared.Activities e)
        {
            try
            {
                switch (e)
                {
                    case RTShared.Activities.Processes:
                        isSessionActive = activityTree.LoadData(true, isLoadingActivities, true, LicenseManager.Current.ReportsEnabled);
                        break;
                    case RTShared.Activities.Jobs:
                        isScheduleOpen = reportTree.LoadData(true, isFiltering, true, LicenseManager.Current.JobsEnabled);
                        break;
                    case RTShared.Activities.Documents:
                        // The read-only state follows isSaving and is applied before the data is
                        // loaded.
                        documentsTree.SetReadOnly(isSaving);
                        isRefreshing = documentsTree.LoadData(0, true, true);
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }
        /// <summary>
        /// Makes e the active view. isGlobal marks a user-level switch: a global switch to the view
        /// already shown returns at once, and only a global switch that succeeds is saved as
        /// LastActivity. A non-global call for the current view runs the hide and show steps again.
        /// </summary>
        private void SwitchActivity(RTShared.Activities e, bool isGlobal)
        {
            // isFirstLoad is true while a switch or SetPanelVisibility is in progress, so any call
            // made during that time is dropped without effect.
            if (isFirstLoad)
                return;

            // Becomes true only when the target's ribbon page is visible and the view was shown;
            // when it stays false, RestoreActivity picks another view.
            bool isSet = false;

            try
            {
                if (activeView == e)
                    if (isGlobal)
                        return;

                // Hides the panel of the outgoing view, keyed on activeView before it is
                // overwritten below. Class has no panel of its own.
                switch (activeView)
                {
                    case RTShared.Activities.Processes:
                        detailSplitContainer.Visible = false;
                        break;
                    case RTShared.Activities.Jobs:
                        leftSplitter.Visible = false;
                        break;
                    case RTShared.Activities.Diagnostics:
                        calendarNav.Visible = false;
                        break;
                    case RTShared.Activities.Documents:
                        documentsTree.Visible = false;
                        break;
                    case RTShared.Activities.Class:
                        break;
                    default:
                        break;
                }

                // activeView is updated even when the target page turns out to be hidden, so
                // RestoreActivity relies on it being replaced by the next switch.
                activeView = e;
                isFirstLoad = true;

                // Dock and layout updates are batched until ResumeLayout and EndUpdate at the end
                // of the try block.
                dockManager.BeginUpdate();
                this.SuspendLayout();

                // The schedule and document list windows are only hidden, not closed, when leaving
                // their views, so switching back can show the same instances again.
                if (activeView != RTShared.Activities.Diagnostics && scheduleForm != null)
                    if (scheduleForm.Visible)
                        scheduleForm.Visible = false;

                if (activeView != RTShared.Activities.Documents && documentListForm != null)
                    if (documentListForm.Visible)
                        documentListForm.Visible = false;

                switch (activeView)
                {
                    case RTShared.Activities.Processes:
                        if (homePage.Visible)
                        {
                            // Lazy first load: the tree is loaded only while its flag is still
                            // false. Processes passes false as the first argument here, while
                            // LoadActivityData passes true.
                            if (isSessionActive == false)
                                isSessionActive = activityTree.LoadData(false, isLoadingActivities, true, LicenseManager.Current.ReportsEnabled);

                            ribbonControl.SelectedPage = homePage;
                            detailSplitContainer.Visible = true;
                            isSet = true;
                        }
                        break;
                    case RTShared.Activities.Jobs:
                        if (reportsPage.Visible)
                        {
                            if (isScheduleOpen == false)
                                isScheduleOpen = reportTree.LoadData(true, isFiltering, true, LicenseManager.Current.JobsEnabled);

                            ribbonControl.SelectedPage = reportsPage;
                            leftSplitter.Visible = true;
                            isSet = true;
                        }
                        break;
                    case RTShared.Activities.Diagnostics:
                        if (adminPage.Visible)
                        {
                            ribbonControl.SelectedPage = adminPage;
                            calendarNav.Visible = true;
                            // When OpenScheduleForm returns false, the existing scheduleForm is
                            // shown and activated instead.
                            if (!OpenScheduleForm())
                            {
                                scheduleForm.Visible = true;
                                scheduleForm.Activate();
                            }

                            isSet = true;
                        }
                        break;
                    case RTShared.Activities.Documents:
                        if (documentsPage.Visible)
                        {
                            if (isRefreshing == false)
                                isRefreshing = documentsTree.LoadData(0, false, true);

                            ribbonControl.SelectedPage = documentsPage;
                            documentsTree.Visible = true;
                            ShowDocumentsPanel();
                            isSet = true;
                        }
                        break;
                    case RTShared.Activities.Class:
                        break;
                    default:
                        break;
                }

                this.ResumeLayout();
                dockManager.EndUpdate();
            }
            catch (System.Exception)
            {
                // The exception is rethrown unchanged; the finally block still clears isFirstLoad
                // so later switches are not blocked.
                throw;
            }
            finally
            {
                isFirstLoad = false;
            }

            // A successful global switch saves the view as its integer value and returns. A
            // successful non-global switch is neither saved nor restored.
            if (isGlobal == true)
                if (isSet == true)
                {
                    Properties.Settings.Default.LastActivity = (int)activeView;
                    Properties.Settings.Default.Save();
                    return;
                }

            // Example: switching to Jobs while reportsPage is hidden leaves isSet false, and
            // RestoreActivity moves to the first visible page among Processes, Jobs, Diagnostics
            // and Documents.
            if (isSet == false)
                RestoreActivity();
        }
        /// <summary>
        /// Hides or restores a dock panel and keeps its previous visibility in panel.Tag. Example:
        /// an AutoHide panel hidden here gets Tag = AutoHide and Visibility = Hidden; showing it
        /// sets AutoHide again, collapses it with HideImmediately and clears Tag. Showing a panel
        /// whose Tag is null does nothing.
        /// </summary>
        private void SetPanelVisibility(DevExpress.XtraBars.Docking.DockPanel panel, bool visible)
        {
            isFirstLoad = true;
            if (!visible)
            {
                // Only the first hide stores the state, so a second hide does not overwrite the
                // saved state with Hidden.
                if (panel.Tag == null)
                    panel.Tag = panel.Visibility;

                panel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            }
            else if (panel.Tag != null)
            {
                DevExpress.XtraBars.Docking.DockVisibility visibility = (DevExpress.XtraBars.Docking.DockVisibility)panel.Tag;
                // A panel that was already hidden when it was first hidden through this method
                // comes back as Visible, not Hidden.
                if (visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden)
                    visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;

                panel.Visibility = visibility;
                panel.Tag = null;
                if (visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide)
                    panel.HideImmediately();
            }
            isFirstLoad = false;
        }
        /// <summary>
        /// Checks the pages in a fixed order and switches globally to the first visible one. The
        /// chosen page is visible, so the nested SwitchActivity finds it visible, sets isSet and
        /// does not call back here. With no visible page, nothing changes.
        /// </summary>
        private void RestoreActivity()
        {
            if (homePage.Visible)
            {
                SwitchActivity(RTShared.Activities.Processes, true);
                return;
            }
            if (reportsPage.Visible)
            {
                SwitchActivity(RTShared.Activities.Jobs, true);
                return;
            }
            if (adminPage.Visible)
            {
                SwitchActivity(RTShared.Activities.Diagnostics, true);
                return;
            }
            if (documentsPage.Visible)
                SwitchActivity(RTShared.Activities.Documents, true);
        }
        /// <summary>
        /// Creates the document list MDI child when there is none or it has no MDI parent, and
        /// otherwise shows and activates the existing one.
        /// </summary>
        private void ShowDocumentsPanel()
        {
            // Each time a new form is built here, it is wired to the documents tree: the tree gets
            // the form's grid control, tree data changes go to the list's SetDocumentFolder, and
            // external viewer requests go to LoadReportControl.
            if (documentListForm == null || documentListForm.MdiParent == null)
            {
                documentListForm = new frmDocuments();

                documentListForm.KeyPreview = true;
                documentListForm.MdiParent = this;
                documentsTree.GridControl = documentListForm.bDocumentList1.BDocumentGridControl;
                documentsTree.DocumentDataChanged += new BDocumentsUI.BDocumentsTree.DocumentDataChangedEventHandler(documentListForm.bDocumentList1.SetDocumentFolder);
                documentListForm.bDocumentList1.OnRequestExternalViewer += new BDocument.RequestExternalViewerControlDelegate(LoadReportControl);
                documentListForm.Show();
                // PreviewEnabled is applied after Show, taken from the current document options;
                // OpenSettings pushes the same value again after settings change.
                documentListForm.PreviewEnabled = DocumentOptions.Current.PreviewEnabled;
                return;
            }

            documentListForm.Visible = true;
            documentListForm.Activate();
        }
        /// <summary>
        /// Serves the document list's external viewer request. It reads the report file for
        /// objectCode, builds a report from its content and returns its viewer control through e.
        /// The result is true only when a control came back; if no report data was read or an error
        /// occurs, e is left as passed in and the result is false.
        /// </summary>
        private bool LoadReportControl(ref Control e, string objectCode)
        {
            bool functionReturnValue = false;
            try
            {
                // Read the Report from the File
                BReport.Interfaces.IRtReportData sinfo = RTDataManager.ReadReport(AppGlobal.GetReportFileName(objectCode));

                if (sinfo != null)
                {
                    BReport.Interfaces.IRtReport rn = BReport.Report.Create(sinfo.ReportContent, "");

                    // Generate Output
                    e = rn.GetViewerControl(objectCode);
                    functionReturnValue = e != null;

                    // The report object is disposed right after its viewer control is obtained;
                    // the control itself is handed to the caller.
                    rn.Dispose();
                }

            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return functionReturnValue;
        }
        #endregion
        #region "Menu Handlers"
        private void OnTreeNodeChanged(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            RefreshTaskTree(false);
        }
        /// <summary>
        /// The refresh item, the form's Shown event and its Activated event all call
        /// RunActivityAction, which edits the focused report or job or opens the selected document.
        /// </summary>
        private void OnRefreshItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RunActivityAction();
        }

        /// <summary>
        /// Opens a new schedule MDI child only when the clicked item is a check item that is
        /// checked after the click. Unchecking does nothing, and each checked click creates another
        /// frmSchedule.
        /// </summary>
        private void OpenScheduleItem(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraBars.BarCheckItem ss = new DevExpress.XtraBars.BarCheckItem();

            if (e.Item is DevExpress.XtraBars.BarCheckItem)
            {
                ss = (DevExpress.XtraBars.BarCheckItem)e.Item;
                if (ss.Checked)
                {
                    // Open the Form
                    frmSchedule es = new frmSchedule();
                    es.MdiParent = this;
                    es.Show();
                }
            }
        }

        private void OnSettingsItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenSettings();
        }
        private void OnCloseItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }
        private void OnPrintPreviewItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }
        private void OnShownRefresh(object sender, System.EventArgs e)
        {
            RunActivityAction();
        }
        private void OnActivatedRefresh(object sender, System.EventArgs e)
        {
            RunActivityAction();
        }
        private void OnResetLayoutItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }
        private void OnOpenNodeItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Appending "" turns a null EditValue into an empty string before the text is
            // uppercased and handed to ApplySearch.
            ApplySearch(Convert.ToString(searchEditItem.EditValue + "").ToUpper());
        }
        private void OnClearItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            searchEditItem.EditValue = "";
        }
        /// <summary>
        /// Enables the first button of the theme combo only when the combo has at least one item;
        /// errors go to Errors.Handle.
        /// </summary>
        private void OnSelectionChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (themeComboEdit.Items.Count > 0)
                    themeComboEdit.Buttons[0].Enabled = true;
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }
        private void OnSelectionCleared(object sender, System.EventArgs e)
        {
            // Disables the first button with no item count check.
            themeComboEdit.Buttons[0].Enabled = false;
        }
        private void OnEditNodeEvent(object sender, System.EventArgs e)
        {
            ApplySearch(Convert.ToString(searchEditItem.EditValue + "").ToUpper());
        }
        /// <summary>
        /// Runs the action of the current view again through SetActivity.
        /// </summary>
        private void OnCurrentActivityClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetActivity(activeView);
        }
        #endregion
        #region "Menu Generate"
        /// <summary>
        /// Builds one check item per installed skin, sorted by name, and appends it to
        /// columnsSubItem. Each item's Tag holds the skin name for the SwitchProfile click handler.
        /// Each call appends another full set of items.
        /// </summary>
        private void BuildSkinMenu()
        {
            try
            {
                // Create the Skins List
                ribbonControl.ForceInitialize();

                // Fill with available skins
                List<string> stt = new List<string>();

                // List Skins
                foreach (DevExpress.Skins.SkinContainer dr in DevExpress.Skins.SkinManager.Default.Skins)
                {
                    stt.Add(dr.SkinName);
                }

                // List<string>.Sort uses the default culture-sensitive string comparison.
                stt.Sort();
                foreach (string skinName in stt)
                {
                    DevExpress.Skins.SkinContainer cs = DevExpress.Skins.SkinManager.Default.Skins[skinName];
                    DevExpress.XtraBars.BarCheckItem obj = ribbonControl.Items.CreateCheckItem(cs.SkinName, false);
                    obj.Tag = cs.SkinName;
                    obj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SwitchProfile);
                    columnsSubItem.ItemLinks.Add(obj);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Adds two check items, for the left and the right dock panel, to toolsSubItem. Both share
        /// the ToggleDockPanelItem handler, and each Tag is its uppercased caption.
        /// </summary>
        private void BuildViewMenu()
        {
            try
            {
                ribbonControl.ForceInitialize();

                DevExpress.XtraBars.BarCheckItem rm = ribbonControl.Items.CreateCheckItem(EmbeddedResources.GetString(19245), false);
                rm.Tag = EmbeddedResources.GetString(19245).ToUpper();
                // Checked means not Hidden, so a panel in AutoHide counts as shown.
                rm.Checked = !(leftDockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden);
                rm.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToggleDockPanelItem);
                toolsSubItem.ItemLinks.Add(rm);

                rm = ribbonControl.Items.CreateCheckItem(EmbeddedResources.GetString(19262), false);
                rm.Tag = EmbeddedResources.GetString(19262).ToUpper();
                rm.Checked = !(rightDockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden);
                rm.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToggleDockPanelItem);
                toolsSubItem.ItemLinks.Add(rm);
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        #endregion
        #region "Actions"
        /// <summary>
        /// Searches the nodes depth first and returns true at the first node whose uppercased
        /// column value contains the currentFilter field. The filter parameter is only passed down
        /// to the nested calls, and the children of a node are searched only when the node itself
        /// does not match.
        /// </summary>
        private bool FindNodeRecursive(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes, string filter)
        {
            bool functionReturnValue = false;
            try
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
                {
                    // Example: with currentFilter "SALES", a value "Monthly Sales" becomes
                    // "MONTHLY SALES" and matches. A null or DBNull value converts to "" and
                    // matches only an empty filter.
                    if (Convert.ToString(node.GetValue(EmbeddedResources.GetString(19283))).ToUpper().Contains(currentFilter))
                        functionReturnValue = true;
                    else if (node.HasChildren)
                        functionReturnValue = FindNodeRecursive(node.Nodes, filter);

                    if (functionReturnValue)
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return functionReturnValue;
        }
        /// <summary>
        /// With isGroup true, asks for a new folder name under item; otherwise edits item's name,
        /// description and value. On OK it saves through DatabaseContext.SaveTreeItem and, on
        /// success, reloads the tree of activeView. Exceptions are discarded and give false.
        /// </summary>
        private bool EditTreeItem(DevExpress.XtraTreeList.TreeList e, BReport.TreeItem item, bool isGroup)
        {
            bool functionReturnValue = false;
            try
            {
                // Show Dialog for Folder Name
                using (BReport.frmItem frmItem = new BReport.frmItem())
                {
                    // A new group starts with ItemValue 0 and the add title; editing pre-fills the
                    // dialog from item and uses the edit title.
                    if (isGroup)
                    {
                        frmItem.ItemValue = 0;
                        frmItem.Text = EmbeddedResources.GetString(19300);
                    }
                    else
                    {
                        frmItem.ItemName = item.Name;
                        frmItem.ItemDescription = item.Desc;
                        frmItem.ItemValue = item.Value;
                        frmItem.Text = EmbeddedResources.GetString(19321);
                    }

                    if (frmItem.ShowDialog() == DialogResult.OK)
                    {
                        int newid = 0;
                        if (isGroup)
                        {
                            // For a new group, item.Id is the parent and newid starts at 0.
                            functionReturnValue = DatabaseContext.SaveTreeItem(item.Id, ref newid, frmItem.ItemName, Convert.ToString(frmItem.ItemDescription), activeView);
                        }
                        else
                        {
                            newid = item.Id;
                            // For an edit, newid carries item.Id and the item stays under its own
                            // parent.
                            functionReturnValue = DatabaseContext.SaveTreeItem(item.ParentId, ref newid, frmItem.ItemName, Convert.ToString(frmItem.ItemDescription), activeView);
                        }

                        if (functionReturnValue == true)
                            LoadActivityData(activeView);
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Opens the new-job dialog inside folderId and reloads the jobs tree when it closes with
        /// OK.
        /// </summary>
        private void EditJob(int folderId)
        {
            try
            {
                // Any folderId of 0 or more is accepted. A negative id, e.g. -1, throws an
                // exception with a resource message, which reaches the caller unhandled here.
                if (folderId > -1)
                {
                    using (frmJobData form = new frmJobData())
                    {
                        form.ParentID = folderId;
                        form.ShowDialog();
                        if (form.DialogResult == DialogResult.OK)
                            isScheduleOpen = reportTree.LoadData(true, isFiltering, true, LicenseManager.Current.JobsEnabled);
                    }
                    return;
                }
                throw new System.Exception(EmbeddedResources.GetString(19344));
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Opens the report dialog inside folderId with reportName as its Data and reloads the
        /// report tree on OK. A negative folderId throws like EditJob.
        /// </summary>
        private void EditReport(int folderId, string reportName)
        {
            try
            {
                if (folderId > -1)
                {
                    using (frmReportData form = new frmReportData())
                    {
                        form.ParentID = folderId;
                        form.Data = reportName;
                        form.ShowDialog();
                        if (form.DialogResult == DialogResult.OK)
                            isSessionActive = activityTree.LoadData(true, isLoadingActivities, true, LicenseManager.Current.ReportsEnabled);
                    }
                    return;
                }
                throw new System.Exception(EmbeddedResources.GetString(19344));
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Loads report reportId in View mode into currentReport, passing filterContainer along. It
        /// fills the layout combo with the report's output formats and enables the add and reports
        /// buttons from the report's permissions. Returns the Load result.
        /// </summary>
        private bool RefreshReportList(int reportId)
        {
            bool functionReturnValue = false;
            try
            {
                int count = 0;
                functionReturnValue = BReport.Report.Load(reportId, ref count, ref currentReport, BReport.Modes.View, false, new object[] { filterContainer });

                // BeginUpdate runs for both the editor and its item list, and EndUpdate for both
                // once the list is filled, or in the catch after an error. When Load returns false,
                // the list is left cleared.
                layoutComboEdit.BeginUpdate();
                layoutComboEdit.Items.BeginUpdate();
                layoutComboEdit.Items.Clear();
                if (functionReturnValue)
                {
                    Col.BListItem selected = null;
                    // The default format is picked by key. When no key matches, EditValue becomes
                    // null; when several match, the last one wins.
                    foreach (ZalriLor.OutputFormat format in currentReport.AvailableOutputFormats)
                    {
                        Col.BListItem listItem = new Col.BListItem(format.Name, format.Key);
                        if (format.Key == currentReport.DefaultOutputFormat)
                            selected = listItem;

                        layoutComboEdit.Items.Add(listItem);
                    }

                    // layoutEditItem is only ever enabled here, never disabled, even when Load
                    // fails.
                    if (!layoutEditItem.Enabled)
                        layoutEditItem.Enabled = true;

                    layoutEditItem.EditValue = selected;
                }
                layoutComboEdit.Items.EndUpdate();
                layoutComboEdit.EndUpdate();

                // Permissions is a bit set. Bit 1 enables addItem and bit 2 enables reportsItem,
                // and both stay disabled while isLoadingActivities is set. For example, rights 3
                // enable both, and rights 2 enable only reportsItem.
                if (currentReport != null)
                {
                    addItem.Enabled = !isLoadingActivities && (currentReport.Permissions & 1) == 1;
                    reportsItem.Enabled = !isLoadingActivities && (currentReport.Permissions & 2) == 2;
                }
                else
                {
                    addItem.Enabled = false;
                    reportsItem.Enabled = false;
                }
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
                layoutComboEdit.Items.EndUpdate();
                layoutComboEdit.EndUpdate();
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Sets the report ribbon buttons for a focused report tree row and returns whether it
        /// counts as an item. The placeholder, reportsItem and editItem visibilities come from the
        /// logged-on user's Report permissions. Exceptions are discarded and return false.
        /// </summary>
        private bool ApplyReportPermissions(DevExpress.XtraTreeList.TreeList e, bool isItem)
        {
            bool functionReturnValue = false;
            try
            {
                BReport.User ss = AppGlobal.LoggedOnUser;

                // With isLoadingActivities set, folders and items differ. Example: for a folder
                // row (isItem false), the placeholders follow Report_Add and Report_Delete,
                // reportsItem and editItem are hidden, and the result is false. With the flag
                // clear, every row gets the item layout and the result is true.
                if (isLoadingActivities)
                {
                    functionReturnValue = isItem;
                    if (isItem)
                    {
                        placeholderItemTwo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        placeholderItemOne.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        reportsItem.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Report_Edit);
                        editItem.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Report_Delete);
                    }
                    else
                    {
                        placeholderItemTwo.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Report_Add);
                        placeholderItemOne.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Report_Delete);
                        reportsItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        editItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    }
                }
                else
                {
                    placeholderItemTwo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    placeholderItemOne.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    reportsItem.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Report_Edit);
                    editItem.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Report_Delete);
                    functionReturnValue = true;
                }
            }
            catch (System.Exception)
            {
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Same rule as ApplyReportPermissions for the jobs tree: isFiltering selects the
        /// folder/item split, the Job permissions drive the placeholder, copyPermissionItem and
        /// reportExportItem visibilities, and the result is isItem, or true when isFiltering is
        /// clear.
        /// </summary>
        private bool ApplyJobPermissions(DevExpress.XtraTreeList.TreeList e, bool isItem)
        {
            bool functionReturnValue = false;
            try
            {
                BReport.User ss = AppGlobal.LoggedOnUser;

                if (isFiltering)
                {
                    functionReturnValue = isItem;
                    if (isItem)
                    {
                        placeholderItemFour.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        placeholderItemThree.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        copyPermissionItem.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Job_Edit);
                        reportExportItem.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Job_Delete);
                    }
                    else
                    {
                        placeholderItemFour.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Job_Add);
                        placeholderItemThree.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Job_Delete);
                        copyPermissionItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        reportExportItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    }
                }
                else
                {
                    placeholderItemFour.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    placeholderItemThree.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    copyPermissionItem.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Job_Edit);
                    reportExportItem.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Job_Delete);
                    functionReturnValue = true;
                }
            }
            catch (System.Exception)
            {
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Same rule for documents: isSaving selects the folder/item split, the Document
        /// permissions drive the placeholder, duplicateItem and folderButton visibilities, and the
        /// result is isItem, or true when isSaving is clear.
        /// </summary>
        private bool ApplyDataPermissions(DevExpress.XtraTreeList.TreeList e, bool isItem)
        {
            bool functionReturnValue = false;
            try
            {
                BReport.User ss = AppGlobal.LoggedOnUser;

                if (isSaving)
                {
                    functionReturnValue = isItem;
                    if (isItem)
                    {
                        placeholderItemSix.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        placeholderItemFive.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        duplicateItem.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Document_Edit);
                        folderButton.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Document_Delete);
                    }
                    else
                    {
                        placeholderItemSix.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Document_Add);
                        placeholderItemFive.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Document_Delete);
                        duplicateItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        folderButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    }
                }
                else
                {
                    placeholderItemSix.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    placeholderItemFive.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    duplicateItem.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Document_Edit);
                    folderButton.Visibility = ss.Permissions.GetVisibility(BReport.FixedPermissions.Document_Delete);
                    functionReturnValue = true;
                }
            }
            catch (System.Exception)
            {
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Reads the focused row of tree e, converts the column named by filter to a bool and hands
        /// it as isItem to the permission method for Processes or Jobs. Any other activity returns
        /// false. A DBNull cell makes Convert.ToBoolean throw, which is discarded and gives false.
        /// </summary>
        private bool ResolveActivityItem(RTShared.Activities eActivity, DevExpress.XtraTreeList.TreeList e, string filter)
        {
            bool functionReturnValue = false;
            try
            {
                // Get Node Data
                System.Data.DataRow drow = null;
                switch (eActivity)
                {
                    case RTShared.Activities.Processes:

                        // Get Node Data
                        drow = TreeListHelper.GetFocusedRow(e);
                        functionReturnValue = ApplyReportPermissions(e, Convert.ToBoolean(drow[filter]));

                        break;
                    case RTShared.Activities.Jobs:

                        // Get Node Data
                        drow = TreeListHelper.GetFocusedRow(e);
                        functionReturnValue = ApplyJobPermissions(e, Convert.ToBoolean(drow[filter]));

                        break;
                }

            }
            catch (System.Exception)
            {
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Loads report childid through RefreshReportList, then sets up the parameter bar and
        /// raises the report's OnSelected event. Returns the RefreshReportList result.
        /// </summary>
        private bool OpenReportItem(int childid)
        {
            bool functionReturnValue = false;
            try
            {
                functionReturnValue = RefreshReportList(childid);

                if (currentReport != null)
                {
                    // The bar is driven by currentReport being non-null, not by the load result.
                    // It is shown only when the report has at least one parameter, and SetReport
                    // is called before RefreshParameters.
                    if (currentReport.Parameters != null && currentReport.Parameters.Count > 0)
                    {
                        bottomParameterBar.SetReport(currentReport);
                        bottomParameterBar.AllowEdit = AppGlobal.LoggedOnUser.Permissions.Has(BReport.FixedPermissions.Report_Edit);
                        bottomParameterBar.Visible = true;
                        bottomParameterBar.RefreshParameters();
                    }
                    else
                    {
                        bottomParameterBar.SetReport(null);
                        bottomParameterBar.Visible = false;
                    }

                    // The OnSelected event is raised for every non-null currentReport, with or
                    // without parameters.
                    currentReport.RaiseObjectEvent(BEvents.ObjectEvents.OnSelected, null);
                }
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Returns false in every case.
        /// </summary>
        private bool CanUnloadActivity()
        {
            return false;
        }

        /// <summary>
        /// Loads job jobId into currentJob, loads its filter into documentFilterContainer and
        /// enables the edit and copy buttons from the job's AccessRights. The result is never set,
        /// so it is always false.
        /// </summary>
        private bool SetButtonStates(int jobId)
        {
            bool functionReturnValue = false;
            try
            {
                currentJob = BReport.Jobs.Job.Load(jobId);
                currentJob.LoadFilter(documentFilterContainer, true);

                // AccessRights is a bit set: bit 1 enables editPermissionItem and bit 2 enables
                // copyPermissionItem, and both stay disabled while isFiltering is set. Example:
                // rights 1 enable only the edit button. If loading throws, both buttons keep their
                // previous state.
                editPermissionItem.Enabled = !isFiltering && (currentJob.AccessRights & 1) == 1;
                copyPermissionItem.Enabled = !isFiltering && (currentJob.AccessRights & 2) == 2;
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Opens the selected document in the document editor and reloads the documents tree when
        /// EditDocument returns true. Always returns false; failures are reported as warnings.
        /// </summary>
        private bool OpenDocumentFromSelection()
        {
            bool functionReturnValue = false;
            try
            {
                Guid documentId = documentsTree.GetSelectedDocumentId(null);
                // Guid.Empty means no document is selected, and then nothing happens.
                if (!documentId.Equals(Guid.Empty))
                {
                    BDocumentsUI.Support support = new BDocumentsUI.Support(DatabaseContext.GetDatabase(), Functions.GetUserName());
                    if (support.EditDocument(documentId, this))
                        isRefreshing = documentsTree.LoadData(0, true, true);
                }
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Edits the focused job-tree item. The result is never set to true.
        /// </summary>
        private bool EditSelectedJob()
        {
            bool functionReturnValue = false;
            try
            {
                BReport.TreeItem item = TreeListHelper.GetFocusedItem(reportTree);
                if (item != null)
                {
                    // Non-folder items open the job dialog with their parent and id, and the tree
                    // reloads on OK. Folders are renamed through EditTreeItem as existing items
                    // (isGroup false).
                    if (item.Type != BReport.TreeItem.Types.Folder)
                    {
                        using (frmJobData form = new frmJobData())
                        {
                            form.ParentID = item.ParentId;
                            form.JobID = item.Id;
                            form.ShowDialog();
                            if (form.DialogResult == DialogResult.OK)
                                isScheduleOpen = reportTree.LoadData(true, isFiltering, true, LicenseManager.Current.JobsEnabled);
                        }
                    }
                    else
                        EditTreeItem(reportTree, item, false);
                }
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Edits the focused report-tree item. The result is never set to true.
        /// </summary>
        private bool EditSelectedReport()
        {
            bool functionReturnValue = false;
            try
            {
                BReport.TreeItem item = TreeListHelper.GetFocusedItem(activityTree);
                if (item != null)
                {
                    // Folders go to EditTreeItem; report items open frmReportData with only
                    // ReportID set, and the tree reloads on OK.
                    if (item.Type == BReport.TreeItem.Types.Folder)
                    {
                        EditTreeItem(activityTree, item, false);
                    }
                    else
                    {
                        using (frmReportData form = new frmReportData())
                        {
                            form.ReportID = item.Id;
                            form.ShowDialog();
                            if (form.DialogResult == DialogResult.OK)
                                isSessionActive = activityTree.LoadData(true, isLoadingActivities, true, LicenseManager.Current.ReportsEnabled);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Shows the settings dialog and acts only when it closes with OK. A non-empty
        /// SettingsMessage is shown first, with a resource caption.
        /// </summary>
        private void OpenSettings()
        {
            try
            {
                frmSettings form = new frmSettings();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(form.SettingsMessage))
                        MessageBox.Show(form.SettingsMessage, EmbeddedResources.GetString(5323), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    // A result of NeedRestart closes the main form and skips the preview update
                    // below.
                    if (form.SettingsResult == frmSettings.SettingsResults.NeedRestart)
                    {
                        this.Close();
                        return;
                    }

                    // Otherwise the current preview option is copied to the document list, if that
                    // form exists.
                    if (documentListForm != null)
                        documentListForm.PreviewEnabled = DocumentOptions.Current.PreviewEnabled;
                }
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }
        /// <summary>
        /// Default action for the active view. Reports and jobs are edited only when the user holds
        /// the matching Edit permission, documents are opened without a permission check, and other
        /// views do nothing.
        /// </summary>
        private void RunActivityAction()
        {
            try
            {
                BReport.User ss = AppGlobal.LoggedOnUser;
                switch (activeView)
                {
                    case RTShared.Activities.Processes:
                        if (ss.Permissions.Has(BReport.FixedPermissions.Report_Edit))
                            EditSelectedReport();
                        break;
                    case RTShared.Activities.Jobs:
                        if (ss.Permissions.Has(BReport.FixedPermissions.Job_Edit))
                            EditSelectedJob();
                        break;
                    case RTShared.Activities.Documents:
                        OpenDocumentFromSelection();
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }
        #endregion
        #region "Controls"
        /// <summary>
        /// Maps activeView to its tree: Processes to activityTree, Jobs to reportTree and Documents
        /// to documentsTree. Diagnostics and Class return null, so callers must handle a null tree.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList GetActiveTreeList()
        {
            DevExpress.XtraTreeList.TreeList e = null;
            try
            {
                switch (activeView)
                {
                    case RTShared.Activities.Processes:
                        e = activityTree;
                        break;
                    case RTShared.Activities.Jobs:
                        e = reportTree;
                        break;
                    case RTShared.Activities.Documents:
                        e = documentsTree;
                        break;
                }

            }
            catch (System.Exception)
            {
                throw;
            }
            return e;
        }
        #endregion
    }
}

using System;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace ZenveTro
{
    /// <summary>
    /// The handlers BuildLayout wires (frmMain.Layout.Designer.cs), joined to the routines that do the work.
    /// </summary>
    public sealed partial class frmMain
    {
        /// <summary>
        /// Load: the start-up routine, after the names the older code reads are pointed at the
        /// controls BuildLayout creates.
        /// </summary>
        private void LoadMainForm(object sender, EventArgs e)
        {
            JoinLayoutNames();
            formMain_FormRender(sender, e);
        }

        private void JoinLayoutNames()
        {
            treeReports = activityTree;
            treeJobs = reportTree;
            bsiSkins = columnsSubItem;
            defaultLookAndFeel = lookAndFeel;
            dkJournals = leftDockPanel;
            dkReports = rightDockPanel;
            activityTree.Tag = RTShared.Activities.Reports;
            reportTree.Tag = RTShared.Activities.Jobs;
            customRibbonPageReports = homePage;
            customRibbonPageScheduler = reportsPage;
            customRibbonPageSettings = adminPage;
            customRibbonPageDocuments = documentsPage;
            splitContainerMain = leftSplitter;
            splitContainerActivities = detailSplitContainer;
            treeDocuments = documentsTree;
            dateNavigator = calendarNav;
            lblStatusLabel = statusLabel;
            bsiStatusInfo = statusLabelItem;
            bsiStatusUser = userNameItem;
            bsiStatusServer = serverTimeItem;
            bsiStatusDatabase = userStatusItem;
            // The buttons loadUserRights shows or hides by permission belong to the earlier ribbon:
            // BuildLayout's ribbon has none of them, so they stand outside it.
            btbReport_Print = new BarButtonItem(); btbReportsParams_Print = new BarButtonItem(); btbReport_PrintPreview = new BarButtonItem();
            btbReport_PrintSchedule = new BarButtonItem(); btbReport_PrintOptions = new BarButtonItem(); btbReport_Regedit = new BarButtonItem();
            btbReportsParams_PrintPreview = new BarButtonItem(); btbReportsParams_PrintSchedule = new BarButtonItem(); btbReportsParams_Regedit = new BarButtonItem();
            btbDocument_AddNew = new BarButtonItem(); btbDocument_Edit = new BarButtonItem(); btbDocument_Delete = new BarButtonItem();
            btbDocument_DocumentOptions = new BarButtonItem(); btbDocument_Print = new BarButtonItem(); btbDocument_New = new BarButtonItem();
            btbDocumentParams_Print = new BarButtonItem(); btbSettings_Users = new BarButtonItem(); btbSettings_Groups = new BarButtonItem();
            btbSettings_Journal = new BarButtonItem(); btbSettingsParams_Users = new BarButtonItem(); btbSettingsParams_Groups = new BarButtonItem();
            btbSettingsParams_Journal = new BarButtonItem();
        }

        private delegate void ShowFormDelegate(Form form);

        /// <summary>
        /// A finished viewer form and the window that shows it (doOnReportSchedule_Finish): the
        /// journal id of the activity is set from the form's handle once it is shown.
        /// </summary>
        private sealed class FormTimeContext
        {
            public frmMain owner;
            public Form form;
            public long startTicks;

            public void ApplyJournalId()
            {
                owner.SetActivityJournalId(startTicks, form.Handle.ToInt64());
            }
        }

        /// <summary>New report in the selected folder of the report tree (homePage).</summary>
        private void OpenSelectedNode(object sender, ItemClickEventArgs e)
        {
            treeReports_EditItemClick(sender, e);
        }

        /// <summary>New job in the selected folder of the job tree (reportsPage).</summary>
        private void OpenSelectedActivity(object sender, ItemClickEventArgs e)
        {
            treeJobs_EditItemClick(sender, e);
        }

        /// <summary>The skin menu's check marks follow the active skin each time it opens.</summary>
        private void SyncColumnVisibility(object sender, EventArgs e)
        {
            bsiSkins_Popup(sender, e);
        }

        /// <summary>Shows the panel of the running activities.</summary>
        private void ShowActivities(object sender, ItemClickEventArgs e)
        {
            dockShowHide(dkJournals, true);
        }

        /// <summary>The trees' cells are drawn as the tree draws them.</summary>
        private void OnCustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            e.Handled = false;
        }

        private void OpenRibbonSelection(object sender, EventArgs e)
        {
            ribbonControl_SelectedPageChanged(sender, e);
        }

        private void SwitchProfile(object sender, ItemClickEventArgs e)
        {
            barButtonSkin_ItemClick(sender, e);
        }

        private void ToggleDockPanelItem(object sender, ItemClickEventArgs e)
        {
            barButtonButtonShowHide_CheckedChanged(sender, e);
        }
    }
}

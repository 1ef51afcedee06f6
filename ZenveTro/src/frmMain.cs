/*
 * Runs the application's main ribbon window and the start-up sequence that fills it. When the form
 * is shown, formMain_FormRender checks the command line and the signed-in user, may show a login
 * dialog, then loads rights and licences, the document tree, the status captions, the skin, the
 * splitters, the last activity and the dock layout. loadUserRights and checkLicenses both switch
 * ribbon pages and buttons. The licence pass only ever disables pages, so a page stays enabled
 * only if both passes allow it. Background work goes through a shared worker collection. Its
 * completed event can hand back a Form, which is attached to this window and shown on its own
 * thread. The skin, dock and edit handlers act on the controls and fields that this start-up
 * fills.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using App.Singletons;
using ZalriLor;
using BReport;
using BReport.Controls.Parameters;
using BReport.Interfaces;
using BReport.Jobs;
using BDocumentsUI;
using BFilter;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using Activities = RTShared.Activities;
using LicenseManager = App.Singletons.LicenseManager;

namespace ZenveTro {

    public sealed partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm {

        /// <summary>
        /// Starts true and is set to false inside formMain_FormRender, only after the user checks,
        /// rights, licences, document tree and skin have been applied.
        /// </summary>
        private bool bStartup = true;
        private string sDefaultDocumentFullPath = "";

        #region Constructor

        /// <summary>
        /// Only builds the control layout. Login, rights, licences and data loading are done later
        /// in formMain_FormRender, once the window is shown.
        /// </summary>
        public frmMain() {
            BuildLayout();
        }

        #endregion

        #region Constants

        const string cTaskName = "JournalData";
        const string cParameterTaskName = "ParameterData";
        const string cDocumentsTaskName = "DocumentData";
        const string cActivityGroupName = "Activity";
        const string cNavigationGroupName = "Navigation";

        const string cReport = "report";
        const string cJob = "job";

        #endregion

        #region User Types

        Hashtable htSelectedTables_DocumentTypes = new Hashtable();

        Hashtable htSelectedTables_Language = new Hashtable();

        private const int cReadOnlyIndex = 0;

        #endregion

        private IRtReport currentReportItem;
        private Job currentJobItem;
        private bool rdoOpenMode_ReportOpen = false;
        private bool showReportHyperLinks = false;

        private RTShared.RTDataSets.dsMiscData.ActivityDataDataTable dtActivities;

        private bool bNavigationRefreshRequired;
        private frmSchedule frmSchedule1;
        private frmDocuments frmDocList;
        private BWorkersCollection backgroundWorkerCollection;

        /// <summary>
        /// The activity whose data btbActivity_Refresh_ItemClick reloads. It is passed as it stands
        /// to LoadActivityData.
        /// </summary>
        private Activities currentActivity;
        private bool isBlockedObjectBrowserMode = false;
        private bool isBlockedRowCheckChanged = false;
        private bool isBlockedRowFocusChanged = false;

        private object syncLock = new object();

        /// <summary>
        /// Static, so every instance of this window shares one logger, created when the type is
        /// first used.
        /// </summary>
        private static NLog.Logger _log = LogFactory.CreateLogger();

        #region Designer Controls

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage customRibbonPageReports;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupReports;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.Docking.DockPanel dkJournals;
        private DevExpress.XtraBars.Docking.ControlContainer dkJournalsContainer;
        private DevExpress.XtraBars.Docking.DockPanel dkReports;
        private DevExpress.XtraBars.Docking.ControlContainer dkReportsContainer;
        private DevExpress.XtraBars.Ribbon.RibbonPage customRibbonPageDocuments;
        private DevExpress.XtraBars.BarButtonItem btbReport_PrintOptions;
        private DevExpress.XtraBars.BarButtonItem btbReport_Regedit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupDocuments;
        private DevExpress.XtraBars.BarButtonItem btbReport_Refresh;
        private DevExpress.XtraBars.BarButtonItem btbReport_PrintSchedule;
        private DevExpress.XtraBars.BarButtonItem btbDocument_Edit;
        private DevExpress.XtraBars.BarEditItem beiReportsFilter;
        private DevExpress.XtraBars.BarEditItem beiDocumentsFilter;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupView;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSkins;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupNavigation;
        private DevExpress.XtraBars.BarButtonGroup bbgNavigation;
        private DevExpress.XtraBars.BarButtonGroup bbgFilter;
        private DevExpress.XtraBars.BarButtonItem btbFilter_Prev;
        private DevExpress.XtraBars.BarButtonItem btbFilter_Next;
        private DevExpress.XtraBars.BarCheckItem bciShowHide;
        private DevExpress.XtraBars.BarButtonGroup bbgView;
        private DevExpress.XtraBars.BarButtonItem btbJobs_Refresh;
        private DevExpress.XtraBars.BarButtonItem btbJobs_Run;
        private DevExpress.XtraBars.BarButtonItem btbJobs_Stop;
        private DevExpress.XtraBars.BarButtonItem btbJobs_History;
        private DevExpress.XtraBars.BarButtonItem btbJobs_Clear;
        private DevExpress.Utils.ImageCollection imageCollectionSmall;
        private DevExpress.XtraBars.BarSubItem bsiSkins;
        private DevExpress.Utils.ImageCollection imageCollectionLarge;
        private DevExpress.XtraBars.BarButtonItem btbReport_PrintPreview;
        private DevExpress.XtraBars.BarStaticItem bsiStatusInfo;
        private DevExpress.XtraBars.BarButtonItem btbHelp;
        private DevExpress.XtraBars.BarButtonItem btbExit;
        private DevExpress.XtraBars.BarButtonItem btbOptions;
        private DevExpress.XtraTreeList.TreeList treeReports;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager tabbedMdiManager;
        private DevExpress.XtraTreeList.TreeList treeJobs;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colJobName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colJobStatus;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private DevExpress.XtraBars.BarButtonItem btbReport_Print;
        private DevExpress.XtraBars.Ribbon.RibbonPage customRibbonPageScheduler;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupScheduler;
        private DevExpress.XtraScheduler.DateNavigator dateNavigator;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarButtonItem btbScheduler_Refresh;
        private DevExpress.XtraBars.BarStaticItem bsiSchedulerInfo;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupFilter;
        private DevExpress.XtraBars.BarEditItem beiPeriod;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxPeriod;
        private DevExpress.XtraBars.BarEditItem beiStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxStatus;
        private DevExpress.XtraBars.BarButtonItem btbScheduler_Apply;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxUser;
        private BFilter.BContainer containerReports;
        private DevExpress.XtraBars.PopupMenu popupMenuReports;
        private DevExpress.XtraGrid.GridControl gridActivities;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewActivities;
        private DevExpress.Utils.ImageCollection imageCollectionStatus;
        private RTShared.RTDataSets.dsMiscData dsMiscData;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colStart;
        private DevExpress.XtraGrid.Columns.GridColumn colEnd;
        private DevExpress.XtraGrid.Columns.GridColumn colDuration;
        private DevExpress.XtraGrid.Columns.GridColumn colUser;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colProgress;
        private DevExpress.XtraBars.BarButtonItem btbActivity_Open;
        private DevExpress.XtraBars.PopupMenu popupMenuJobs;
        private DevExpress.XtraBars.BarButtonItem btbJob_Open;
        private DevExpress.XtraBars.BarButtonItem btbJob_Run;
        private DevExpress.XtraBars.BarButtonItem btbJob_Stop;
        private DevExpress.XtraBars.BarButtonItem btbJob_Delete;
        private DevExpress.XtraBars.PopupMenu popupMenuActivities;
        private DevExpress.XtraBars.BarButtonItem btbActivity_Clear;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit;
        private BDocumentsUI.BDocumentsTree treeDocuments;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDocumentName;
        private DevExpress.XtraBars.Ribbon.RibbonPage customRibbonPageSettings;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupUsers;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSettings;
        private DevExpress.XtraBars.BarButtonItem btbReportsParams_Regedit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colJobType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colJobLastRun;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colJobEnabled;
        private BFilter.BContainer containerJobs;
        private DevExpress.XtraBars.BarButtonItem btbSettings_Users;
        private DevExpress.XtraBars.BarButtonItem btbReportsParams_PrintPreview;
        private DevExpress.XtraBars.BarButtonItem btbReportsParams_PrintSchedule;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colJobProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colJobNextRun;
        private DevExpress.XtraBars.BarStaticItem bsiStatusUser;
        private DevExpress.XtraBars.BarStaticItem bsiStatusServer;
        private DevExpress.XtraBars.BarStaticItem bsiStatusDatabase;
        private DevExpress.XtraBars.BarButtonItem btbDocument_Delete;
        private DevExpress.XtraBars.BarButtonItem btbDocument_Refresh;
        private DevExpress.XtraBars.BarButtonItem btbDocument_Import;
        private DevExpress.XtraBars.BarButtonItem btbDocument_Export;
        private DevExpress.XtraBars.BarButtonItem btbDocument_DocumentOptions;
        private DevExpress.XtraBars.BarButtonItem btbDocument_Print;
        private DevExpress.XtraBars.BarButtonItem btbDocument_New;
        private DevExpress.XtraBars.BarButtonItem btbDocument_AddNew;
        private DevExpress.XtraBars.BarButtonItem btbSettings_Groups;
        private DevExpress.XtraBars.BarButtonItem btbSettings_Journal;
        private DevExpress.XtraBars.BarButtonItem btbDocumentParams_Print;
        private DevExpress.XtraBars.BarButtonItem btbSettingsParams_Journal;
        private DevExpress.XtraBars.BarButtonItem btbSettingsParams_Users;
        private DevExpress.XtraBars.BarButtonItem btbSettingsParams_Groups;
        private DevExpress.XtraBars.BarSubItem bsiView;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerMain;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerActivities;
        private DevExpress.XtraBars.BarButtonItem btbWindows;
        private DevExpress.XtraEditors.LabelControl lblStatusLabel;
        private BFilter.ParameterBar parameterTemplateBarReports;
        private BFilter.ParameterBar parameterTemplateBarJobs;
        private DevExpress.XtraBars.BarButtonItem btbReportsParams_Print;
        private DevExpress.XtraBars.BarSubItem bsiWindows;
        private DevExpress.XtraBars.BarButtonItem btbWindows_Cascade;
        private DevExpress.XtraBars.BarButtonItem btbWindows_CloseAll;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer;
        private DevExpress.XtraEditors.SimpleButton btnPopupClose;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupJobs;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupHistory;
        private DevExpress.XtraBars.BarButtonItem btbJob_New;
        private DevExpress.XtraBars.BarButtonItem btbJob_Edit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupActivities;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupTools;
        private DevExpress.XtraBars.BarButtonItem btbJob_History;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colReportName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colReportType;
        private DevExpress.XtraBars.BarButtonItem btbTools_Options;
        private DevExpress.XtraBars.BarButtonItem btbTools_Log;
        private DevExpress.XtraBars.BarButtonItem btbTools_About;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl;
        private DevExpress.XtraBars.BarButtonItem btbActivity_Refresh;

        #endregion

        #region Report & Job Loader

        /// <summary>
        /// Completed handler for the worker collection, subscribed in formMain_FormRender. It shows
        /// a result form only when the worker's argument equals the looked-up string, the run was
        /// not cancelled and e.Result is a Form. In every case it then removes the worker by name.
        /// </summary>
        private void doOnReportSchedule_Finish(string name, String arg, BackgroundWorker worker, RunWorkerCompletedEventArgs e, bool workerCanceled) {
            try {
                if (arg != null && string.Equals(arg, EmbeddedResources.LookupString(17889))) {
                    if (!e.Cancelled) {
                        if (e.Result is Form) {
                            // Bundles this window as owner, the result form and a number.
                            // ApplyJournalId can then run later with everything it needs.
                            FormTimeContext wrkcrform = new FormTimeContext();
                            wrkcrform.owner = this;
                            wrkcrform.form = (Form)e.Result;
                            // Reading Handle creates the window handle if it does not yet exist.
                            // The form.Invoke below needs a handle, so this read must come before
                            // it.
                            IntPtr hWnd = wrkcrform.form.Handle;
                            // startTicks holds the form's window handle as a 64-bit number, not a
                            // time value.
                            wrkcrform.startTicks = hWnd.ToInt64();
                            MdiChildHelper.AttachToOwner(wrkcrform.form, this);
                            // Invoke runs doShowForm synchronously on the thread that owns the
                            // form's handle. The form is therefore shown before the journal id is
                            // set below.
                            wrkcrform.form.Invoke(new ShowFormDelegate(doShowForm), new object[] { wrkcrform.form });
                            // Off this window's thread, ApplyJournalId is queued with BeginInvoke
                            // and runs later. On the UI thread, SetActivityJournalId is called at
                            // once instead.
                            if (this.InvokeRequired) {
                                this.BeginInvoke(new MethodInvoker(wrkcrform.ApplyJournalId));
                            }
                            else {
                                IntPtr hWnd1 = wrkcrform.form.Handle;
                                // Both arguments come from the same form's handle, so they carry
                                // the same number. For example, a handle of 0x1A2B gives 6699 for
                                // each.
                                SetActivityJournalId(wrkcrform.startTicks, hWnd1.ToInt64());
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                // Failures while attaching or showing the form are only reported here. The worker
                // removal below still runs.
                Errors.Handle(ex, ErrorTypes.General, "", false, false);
            }
            try {
                // Kept in its own try block, so the finished worker leaves the collection even
                // when showing its form threw.
                WorkerRemovalHelper.RemoveWorker(backgroundWorkerCollection, name);
            }
            catch (Exception ex) {
                Errors.Handle(ex, ErrorTypes.General, "", false, false);
            }
        }

        /// <summary>
        /// Target of the ShowFormDelegate that doOnReportSchedule_Finish invokes on the form's
        /// thread.
        /// </summary>
        private void doShowForm(Form form) {
            ShowFormHelper.ShowForm(form);
        }

        void onReportSchedule_progressChanged(string name, String arg, BackgroundWorker worker, ProgressChangedEventArgs e) {
        }

        /// <summary>
        /// Runs when the collection is about to destroy a worker. It unhooks RunBackgroundWork from
        /// the worker's DoWork event, so the worker no longer holds a delegate to this window.
        /// Errors are reported as data-access errors and not rethrown.
        /// </summary>
        void doOnBackgroundWorkerCollection_Destroy(string name, String arg, BackgroundWorker worker) {
            try {
                DoWorkHelper.DetachDoWork(worker, new DoWorkEventHandler(RunBackgroundWork));
            }
            catch (Exception ex) {
                Errors.Handle(ex, ErrorTypes.DataAccess, "", false, false);
            }
        }

        #endregion

        #region Skins

        /// <summary>
        /// Reads the skin name from the current settings store and applies it to the default look
        /// and feel. Called at start-up after BuildSkinMenu and after every skin menu click.
        /// </summary>
        private void ApplySkin() {
            try {
                SetSkinHelper.SetSkin(DefaultLookAndFeelHelper.GetLookAndFeel(), SkinSettingHelper.GetSkinName(SettingsStore.GetCurrent()));
            }
            catch (Exception ex) {
                Errors.Handle(ex, ErrorTypes.System, "", false, false);
            }
        }

        /// <summary>
        /// The clicked item's Tag, passed through checkNull, is saved as the user setting before
        /// the settings are reloaded. ApplySkin reads the skin name back from the settings store,
        /// so it has to run after both steps.
        /// </summary>
        private void barButtonSkin_ItemClick(object sender, ItemClickEventArgs e) {
            try {
                UserSettingsHelper.SaveUserSetting(SettingsStore.GetCurrent(), CoreFunctions.checkNull(e.Item.Tag));
                UserSettingsReloadHelper.ReloadSettings(SettingsStore.GetCurrent());
                ApplySkin();
            }
            catch (Exception exc) {
                Errors.Handle(exc, ErrorTypes.System, "", false, false);
            }
        }

        /// <summary>
        /// On each popup, checks the skin entry whose caption exactly matches the current skin name
        /// and unchecks all others. The comparison is ordinal and case-sensitive. Every link under
        /// bsiSkins must be a BarCheckItem, or the cast throws, and this handler has no catch.
        /// </summary>
        private void bsiSkins_Popup(object sender, EventArgs e) {
            foreach (BarItemLink link in bsiSkins.ItemLinks) {
                ((BarCheckItem)link.Item).Checked = string.Equals(link.Item.Caption, LookAndFeelSkinHelper.GetSkinName(defaultLookAndFeel.LookAndFeel));
            }
        }

        #endregion

        #region On Form Shown

        /// <summary>
        /// The start-up sequence runs in a fixed order: command-line flag, user and connection
        /// check, login, user registration, rights, licences, documents, status bar, skin, worker
        /// events, splitters, activity and dock layout. It is wrapped in one try, and any uncaught
        /// failure reports the error and closes the window.
        /// </summary>
        void formMain_FormRender(object sender, EventArgs e) {
            try {
                // When the looked-up command-line flag is set, a warning is shown and the window
                // closes before any other set-up runs.
                if (CommandLineHelper.IsFlagSet(EmbeddedResources.LookupString(17902))) {
                    MessageBox.Show(EmbeddedResources.LookupString(17921), EmbeddedResources.LookupString(5323), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    CloseFormHelper.CloseForm(this);
                    return;
                }

                this.splitContainerMain.Dock = DockStyle.Fill;
                this.splitContainerActivities.Dock = DockStyle.Fill;
                this.treeDocuments.Dock = DockStyle.Fill;
                this.dateNavigator.Dock = DockStyle.Fill;
                this.lblStatusLabel.Dock = DockStyle.Fill;

                CurrentUserContext currUser = CurrentUserContext.GetCurrent();
                // Here && binds tighter than ||. The window closes when there is no user context
                // at all, or when the user is unauthenticated and has no connection string. An
                // authenticated user with an empty connection string passes on.
                if (currUser == null || !currUser.IsAuthenticated && string.IsNullOrEmpty(ConnectionStringHelper.GetConnectionString(currUser))) {
                    // Waits about five seconds before closing, pumping messages with DoEvents and
                    // sleeping 100 ms per pass, roughly 50 passes. The window keeps repainting
                    // while it waits.
                    DateTime startTime = DateTime.Now;
                    TimeSpan elapsed = DateTime.Now - startTime;
                    while (elapsed.TotalSeconds < 5d) {
                        Application.DoEvents();
                        Thread.Sleep(100);
                        elapsed = DateTime.Now - startTime;
                    }
                    CloseFormHelper.CloseForm(this);
                    return;
                }

                WorkstationHelper.GetWorkstationID(DatabaseContext.GetConnectionString(), Functions.GetWorkstationName(), currUser.UserId);
                AppDomainDataHelper.SetData(EmbeddedResources.LookupString(17982), (object)1);
                // The licence loaded here drives both the scheduler-licence check just below and
                // the document root passed to LoadDocumentTree later.
                LicenseManager license = LicenseManager.Load(EmbeddedResources.LookupString(3637));

                if (CurrentUserContext.GetCurrent().SecurityModel == SecurityModelTypes.Normal) {
                    // Under the Normal security model, a false SchedulerLicense() result forces a
                    // login dialog prefilled with the current login. Cancelling it closes the
                    // window.
                    if (!license.SchedulerLicense()) {
                        frmLogin frm = LoginFormHelper.CreateLoginForm();
                        frm.CurrentLogin = UserAccessHelpers.CurrentLogin;
                        if (frm.ShowDialog() != DialogResult.OK) {
                            CloseFormHelper.CloseForm(this);
                            return;
                        }
                    }
                    else if (AppSettingsHelper.IsSettingValue(EmbeddedResources.LookupString(17995), "")) {
                        MessageUtils.showWarningMessage(String.Format(EmbeddedResources.LookupString(18038), UserAccessHelpers.CurrentLogin), EmbeddedResources.LookupString(18436), MessageBoxIcon.Exclamation);
                    }
                }
                else {
                    // Other security models start from FunctionsUser.getUserName. When no current
                    // user is set, DataTableLogons may replace that name and fill in an error text
                    // for the login dialog.
                    string defLoginName = FunctionsUser.getUserName();
                    string error = String.Empty;

                    User RTMAIN_User = FunctionsUser.getUserByName(defLoginName);
                    if (SingletonHolder298.GetCurrentUser() == null) {
                        DataTableLogons(ref defLoginName, ref error);
                    }

                    // Checked again because DataTableLogons may not have produced a current user.
                    // The dialog then opens with the chosen name and any error message, and
                    // cancelling closes the window.
                    if (SingletonHolder298.GetCurrentUser() == null) {
                        frmLogin frm = LoginFormHelper.CreateLoginForm();
                        frm.CurrentLogin = defLoginName;
                        frm.login_ErrorMessage = error;
                        if (frm.ShowDialog() != DialogResult.OK) {
                            CloseFormHelper.CloseForm(this);
                            return;
                        }
                    }
                }

                // Registers the current Windows identity's name and SID only when the user list is
                // empty, so an empty store gets its first user.
                if (RowCountHelper.GetCount(CurrentUserContext.GetUsers()) == 0) {
                    CurrentUserContext.Register(IdentityNameHelper.GetName(CurrentIdentityHelper.GetIdentity()), IdentityHelper.GetUserSid(CurrentIdentityHelper.GetIdentity()));
                }

                // Rights must be loaded before licences. checkLicenses can only disable pages, so
                // it overrides any enable from loadUserRights, while a page that rights disabled
                // stays disabled.
                loadUserRights();
                checkLicenses();
                DocMethods.LoadDocumentTree(treeDocuments, license.GetDocumentRoot());
                bsiStatusUser.Caption = SingletonHolder264.GetUserName(SingletonHolder298.GetCurrentUser());
                bsiStatusServer.Caption = DataMethods.getServerName();
                bsiStatusDatabase.Caption = DataMethods.getDatabaseName(DatabaseContext.GetConnectionString());

                // The skin menu is built before the first ApplySkin, so its items exist when
                // bsiSkins_Popup later checks one of them.
                BuildSkinMenu();
                ApplySkin();

                bStartup = false;

                AppDomainDataHelper.SetData(EmbeddedResources.LookupString(18659), Functions.GetWorkstationName());

                // All three worker events are wired up only after login and rights succeed.
                // Workers that finish earlier raise no handler on this window.
                this.backgroundWorkerCollection = WorkersCollectionHelper.GetWorkersCollection();
                WorkersProgressChangedHelper.SubscribeProgressChanged(this.backgroundWorkerCollection, new BWorkersCollection.ProgressChangedEventHandler(onReportSchedule_progressChanged));
                WorkersWillBeDestroyedHelper.SubscribeWillBeDestroyed(this.backgroundWorkerCollection,
                    new BWorkersCollection.WillBeDestroyedEventHandler(doOnBackgroundWorkerCollection_Destroy));
                WorkersCompletedHelper.SubscribeCompleted(this.backgroundWorkerCollection,
                    new BWorkersCollection.CompletedEventHandler(doOnReportSchedule_Finish));

                // The splitters are enabled only around the two position calls and disabled again
                // afterwards. They end up fixed at the positions stored in the settings.
                LayoutHelper.SetSplitterEnabled(splitContainerActivities, true);
                LayoutHelper.SetSplitterEnabled(splitContainerMain, true);
                SplitterPositionHelper.SetSplitterPosition(splitContainerActivities, DetailSplitterHelper.GetDetailSplitterPosition(SettingsStore.GetCurrent()));
                SplitterPositionHelper.SetSplitterPosition(splitContainerMain, LeftSplitterHelper.GetLeftSplitterPosition(SettingsStore.GetCurrent()));
                LayoutHelper.SetSplitterEnabled(splitContainerActivities, false);
                LayoutHelper.SetSplitterEnabled(splitContainerMain, false);

                // Restores the last saved activity with false as the second argument. Ribbon page
                // changes pass true instead.
                SwitchActivity((Activities)LastActivityHelper.GetLastActivity(SettingsStore.GetCurrent()), false);
                DockLayoutHelper.LoadDockLayout(dockManager, LayoutPathHelper.GetLayoutPath(EmbeddedResources.LookupString(18680)));
                BuildViewMenu();

                // Failures in FlushPendingWork are swallowed, so they cannot reach the outer
                // catch, which would close the window.
                try {
                    BackgroundTasks.FlushPendingWork();
                }
                catch (Exception) {
                }
            }
            catch (Exception ex) {
                // Reached on any failure not caught earlier, after which the window closes.
                Errors.Handle(ex, ErrorTypes.General, "", false, false);
                CloseFormHelper.CloseForm(this);
            }
        }

        /// <summary>
        /// Fills the caller's login name and error text from the user list obtained with argument
        /// 0. With exactly one row, column 1 becomes the login name. If column 2 of that row is
        /// null or empty, getUserByName is called for it. With zero or two or more rows, the name
        /// is left unchanged and error is formatted with it. For example, three rows keep the
        /// original name and set an error message.
        /// </summary>
        private void DataTableLogons(ref string defLoginName, ref string error) {
            System.Data.DataTable dtLogons = UserListHelper.GetUserList(0);
            if (dtLogons.Rows.Count == 1) {
                defLoginName = CoreFunctions.checkNull(dtLogons.Rows[0][1]);
                if (dtLogons.Rows[0].IsNull(2) || string.IsNullOrEmpty(CoreFunctions.checkNull(dtLogons.Rows[0][2]))) {
                    FunctionsUser.getUserByName(defLoginName);
                }
            }
            else {
                error = String.Format(EmbeddedResources.LookupString(18471), defLoginName);
            }
        }

        /// <summary>
        /// Compares the number of logged-in users plus this session against the users licence. Over
        /// the limit, it warns and disables all four ribbon pages. Otherwise it checks each licence
        /// separately, collects a message for each expired one and disables the page of each
        /// unlicensed one.
        /// </summary>
        private void checkLicenses() {
            try {
                LicenseManager lCntrl = LicenseManager.GetCurrent();
                string messages = "";
                // The +1 counts this session. With four users logged in and a licence for four, 4
                // + 1 = 5 exceeds the limit and every page is switched off.
                if (DatabaseContext.GetLoggedUserCount() + 1 > lCntrl.UsersLicense()) {
                    // The licence's own message is preferred when it is non-empty. Otherwise a
                    // fixed looked-up text is shown with a different icon.
                    if (!string.IsNullOrEmpty(StaticHolder478.GetLicenseMessage(lCntrl))) {
                        MessageUtils.showWarningMessage(StaticHolder478.GetLicenseMessage(lCntrl), EmbeddedResources.LookupString(18711), MessageBoxIcon.Hand);
                    }
                    else {
                        MessageUtils.showWarningMessage(EmbeddedResources.LookupString(18746), EmbeddedResources.LookupString(18821), MessageBoxIcon.Asterisk);
                    }
                    StaticHolder474.SetItemEnabled(customRibbonPageReports, false);
                    StaticHolder474.SetItemEnabled(customRibbonPageDocuments, false);
                    StaticHolder474.SetItemEnabled(customRibbonPageScheduler, false);
                    StaticHolder474.SetItemEnabled(customRibbonPageSettings, false);
                }
                else {
                    // Each licence is checked twice, for Expired and for NotLicensed. Expired only
                    // adds a message. NotLicensed disables that licence's page: reports,
                    // documents, scheduler, and for the users licence the Settings page.
                    if (StaticHolder476.GetLicenseStatus(lCntrl.ReportsLicense()) == ZenveTro.Licenses.Statuses.Expired) {
                        messages = Functions.AddMessage(messages, EmbeddedResources.LookupString(18860));
                    }
                    if (StaticHolder476.GetLicenseStatus(lCntrl.ReportsLicense()) == ZenveTro.Licenses.Statuses.NotLicensed) {
                        StaticHolder474.SetItemEnabled(customRibbonPageReports, false);
                    }
                    if (StaticHolder476.GetLicenseStatus(lCntrl.DocumentsLicense()) == ZenveTro.Licenses.Statuses.Expired) {
                        messages = Functions.AddMessage(messages, EmbeddedResources.LookupString(18877));
                    }
                    if (StaticHolder476.GetLicenseStatus(lCntrl.DocumentsLicense()) == ZenveTro.Licenses.Statuses.NotLicensed) {
                        StaticHolder474.SetItemEnabled(customRibbonPageDocuments, false);
                    }
                    if (StaticHolder476.GetLicenseStatus(lCntrl.SchedulerLicense()) == ZenveTro.Licenses.Statuses.Expired) {
                        messages = Functions.AddMessage(messages, EmbeddedResources.LookupString(18888));
                    }
                    if (StaticHolder476.GetLicenseStatus(lCntrl.SchedulerLicense()) == ZenveTro.Licenses.Statuses.NotLicensed) {
                        StaticHolder474.SetItemEnabled(customRibbonPageScheduler, false);
                    }
                    if (StaticHolder476.GetLicenseStatus(lCntrl.UsersLicense()) == ZenveTro.Licenses.Statuses.Expired) {
                        messages = Functions.AddMessage(messages, EmbeddedResources.LookupString(18909));
                    }
                    if (StaticHolder476.GetLicenseStatus(lCntrl.UsersLicense()) == ZenveTro.Licenses.Statuses.NotLicensed) {
                        StaticHolder474.SetItemEnabled(customRibbonPageSettings, false);
                    }

                    // The warning appears only if at least one licence was expired. All messages
                    // are shown in one box, with a header inserted first.
                    if (!string.IsNullOrEmpty(messages)) {
                        InstanceHolder009.InsertHeader(ref messages, EmbeddedResources.LookupString(16004), false);
                        MessageUtils.showWarningMessage(String.Format(EmbeddedResources.LookupString(18930), messages), EmbeddedResources.LookupString(19214), MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception exc) {
                Errors.Handle(exc, ErrorTypes.General, "", false, false);
            }
        }

        #endregion

        #region Load only visible user rights

        /// <summary>
        /// Sets the visibility of report, document and settings buttons and enables each ribbon
        /// page from the current user's permission values. A page is enabled when the user has any
        /// one of its listed permissions. Everything runs in one try, so a failure partway leaves
        /// the remaining items as they were.
        /// </summary>
        private void loadUserRights() {
            try {
                #region Reports

                User User = SingletonHolder298.GetCurrentUser();
                BReport.PermissionValues permValues = PermissionValuesHelper.GetPermissionValues(User);
                DevExpress.XtraBars.BarItemVisibility visibility;
                // One visibility combined from five print and export permissions is shared by both
                // print buttons, so they always show or hide together.
                visibility = PermissionHelper.CombinePermissions(permValues, new FixedPermissions[] { FixedPermissions.ReportsPrint, FixedPermissions.ReportsCustomer, FixedPermissions.PrintTime, FixedPermissions.ReportsExport, FixedPermissions.ReportsFullOptions });
                btbReport_Print.Visibility = visibility;
                btbReportsParams_Print.Visibility = visibility;

                StaticHolder474.SetItemEnabled(customRibbonPageReports, AnyPermissionHelper.HasAnyPermission(permValues, new FixedPermissions[] { FixedPermissions.PrintForm, FixedPermissions.PrintSchedule, FixedPermissions.Print, FixedPermissions.FullOptions, FixedPermissions.Export }));

                btbReport_PrintPreview.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.PrintForm);
                btbReport_PrintSchedule.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.PrintSchedule);
                btbReport_PrintOptions.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.Print);
                btbReport_Regedit.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.FullOptions);

                // These two parameter buttons are hidden whatever the user's rights. Only the
                // parameter registry button follows the FullOptions permission.
                btbReportsParams_PrintPreview.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btbReportsParams_PrintSchedule.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btbReportsParams_Regedit.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.FullOptions);

                #endregion

                #region Documents

                StaticHolder474.SetItemEnabled(customRibbonPageDocuments, AnyPermissionHelper.HasAnyPermission(permValues, new FixedPermissions[] { FixedPermissions.DocumentsCreateNew, FixedPermissions.DocumentsEdit, FixedPermissions.DocumentsDelete, FixedPermissions.DocumentsProperties, FixedPermissions.DocumentsCustomer }));

                btbDocument_AddNew.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.DocumentsCreateNew);
                btbDocument_Edit.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.DocumentsEdit);
                btbDocument_Delete.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.DocumentsDelete);
                btbDocument_DocumentOptions.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.DocumentsProperties);
                // Print and New are hidden for every user. The document parameter print button
                // follows DocumentsProperties, not a print permission.
                btbDocument_Print.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btbDocument_New.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btbDocumentParams_Print.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.DocumentsProperties);

                #endregion

                #region Settings

                StaticHolder474.SetItemEnabled(customRibbonPageSettings, AnyPermissionHelper.HasAnyPermission(permValues, new FixedPermissions[] {
                    FixedPermissions.UsersManagement, FixedPermissions.GroupsManagement, FixedPermissions.UsersJournal,
                    FixedPermissions.UsersCreate, FixedPermissions.UsersDelete, FixedPermissions.SettingsLanguage,
                    FixedPermissions.SettingsDatabase, FixedPermissions.SettingsEmail, FixedPermissions.SettingsGeneral,
                    FixedPermissions.SettingsPlugins, FixedPermissions.SettingsLicense, FixedPermissions.SettingsBackup,
                    FixedPermissions.SettingsLog }));

                btbSettings_Users.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.UsersManagement);
                btbSettings_Groups.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.GroupsManagement);
                btbSettings_Journal.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.UsersJournal);
                // The user and group parameter buttons are always hidden. The journal parameter
                // button follows UsersJournal, like its main counterpart.
                btbSettingsParams_Users.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btbSettingsParams_Groups.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btbSettingsParams_Journal.Visibility = PermissionHelper.CheckPermission(permValues, FixedPermissions.UsersJournal);

                #endregion

                #region Scheduler

                // Only the Scheduler page's enabled state is set here. No scheduler button
                // visibility depends on rights.
                StaticHolder474.SetItemEnabled(customRibbonPageScheduler, AnyPermissionHelper.HasAnyPermission(permValues, new FixedPermissions[] { FixedPermissions.ChangePriority, FixedPermissions.ShiftAlert, FixedPermissions.SuspendTask, FixedPermissions.ChangeSchedule }));

                #endregion
            }
            catch (Exception exc) {
                Errors.Handle(exc, ErrorTypes.General, "", false, false);
            }
        }

        #endregion

        #region Check for other modules

        /// <summary>
        /// Showing acts only on a panel that is exactly Hidden, and hiding acts only on one that is
        /// not Hidden. For example, a request to show a panel in AutoHide state leaves it
        /// unchanged, because AutoHide is not Hidden.
        /// </summary>
        private void dockShowHide(DevExpress.XtraBars.Docking.DockPanel dockPanel1, bool showDock) {
            if (showDock) {
                if (dockPanel1.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden) {
                    dockPanel1.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                    return;
                }
            }
            if (!showDock) {
                if (dockPanel1.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Hidden)
                    dockPanel1.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            }
        }

        /// <summary>
        /// The item's Tag is normalised and compared with two normalised looked-up names to pick
        /// the journals or reports panel. A tag matching neither does nothing. The check state of
        /// the clicked item decides show or hide.
        /// </summary>
        void barButtonButtonShowHide_CheckedChanged(object sender, ItemClickEventArgs e) {
            try {
                DevExpress.XtraBars.BarCheckItem barButtonButtonShowHide1 = e.Item as DevExpress.XtraBars.BarCheckItem;
                string controlName = TextHelper.Normalize(CoreFunctions.checkNull(e.Item.Tag));
                if (string.Equals(controlName, TextHelper.Normalize(EmbeddedResources.LookupString(19245)))) {
                    dockShowHide(dkJournals, barButtonButtonShowHide1.Checked);
                }
                else if (string.Equals(controlName, TextHelper.Normalize(EmbeddedResources.LookupString(19262)))) {
                    dockShowHide(dkReports, barButtonButtonShowHide1.Checked);
                }
            }
            catch (Exception ex) {
                Errors.Handle(ex, ErrorTypes.System, "", false, false);
            }
        }

        #endregion

        #region Edit Items

        /// <summary>
        /// Sets a wait cursor and edits the selected job. Index -1 means no row is selected, so
        /// nothing happens. The inner catch reports errors, and the outer finally resets the cursor
        /// even after an error.
        /// </summary>
        private void treeJobs_EditItemClick(object sender, ItemClickEventArgs e) {
            try {
                try {
                    Thread.Sleep(10);
                    CursorHelper.SetWaitCursor(true, this);
                    int index = TreeHelper.GetSelectedRowIndex(treeJobs);
                    if (index > -1) {
                        EditJob(index);
                    }
                }
                catch (Exception exc) {
                    Errors.Handle(exc, ErrorTypes.General, "", false, false);
                }
            }
            finally {
                CursorHelper.SetWaitCursor(false, this);
            }
        }

        /// <summary>
        /// Mirrors treeJobs_EditItemClick for the reports tree and calls EditReport with an empty
        /// second argument. The cursor is restored in finally whatever happens.
        /// </summary>
        private void treeReports_EditItemClick(object sender, ItemClickEventArgs e) {
            try {
                try {
                    Thread.Sleep(10);
                    CursorHelper.SetWaitCursor(true, this);
                    int index = TreeHelper.GetSelectedRowIndex(treeReports);
                    if (index > -1) {
                        EditReport(index, "");
                    }
                }
                catch (Exception exc) {
                    Errors.Handle(exc, ErrorTypes.General, "", false, false);
                }
            }
            finally {
                CursorHelper.SetWaitCursor(false, this);
            }
        }

        /// <summary>
        /// Switches activity only when the ribbon has a selected activity row. The row's page tag
        /// is converted to an activity, and true is passed as the second argument.
        /// </summary>
        private void ribbonControl_SelectedPageChanged(object sender, EventArgs e) {
            try {
                if (RibbonHelper.GetSelectedActivityRow(ribbonControl) != null) {
                    SwitchActivity((Activities)ActivityConverter.ToActivities(RibbonHelper.GetPageTag(RibbonHelper.GetSelectedActivityRow(ribbonControl))), true);
                }
            }
            catch (Exception exc) {
                Errors.Handle(exc, ErrorTypes.General, "", false, false);
            }
        }

        /// <summary>
        /// Reloads the data of whatever activity currentActivity holds. There is no try here, so
        /// exceptions reach the caller.
        /// </summary>
        private void btbActivity_Refresh_ItemClick(object sender, ItemClickEventArgs e) {
            LoadActivityData(currentActivity);
        }

        #endregion
    }
}

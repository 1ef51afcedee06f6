using System.Collections.Generic;
using BReport;
using BReport.Jobs;
using ZalriLor;
using Activities = RTShared.Activities;

namespace ZenveTro
{
    /// <summary>
    /// The state the newer parts of the main window (frmMain.Activities, .Runs, .ItemHandlers) keep. Where they read a value the
    /// older part (frmMain.cs) declares under another name, the name is joined to that field.
    /// </summary>
    public sealed partial class frmMain
    {
        private Activities activeView
        {
            get { return currentActivity; }
            set { currentActivity = value; }
        }

        private Job currentJob
        {
            get { return currentJobItem; }
            set { currentJobItem = value; }
        }

        private BWorkersCollection workers
        {
            get { return backgroundWorkerCollection; }
        }

        private NLog.Logger log
        {
            get { return _log; }
        }

        private ReportBase currentReport;
        private string currentFilter = "";
        // Made and bound to the activity grid by the first run's entry (HandleJournalEntry).
        private RTShared.RTDataSets.dsMiscData.ActivityDataDataTable activityTable;
        private Dictionary<JournalStatus, object> statusImages = new Dictionary<JournalStatus, object>();
        private frmDocuments documentListForm;
        private frmSchedule scheduleForm;
        private object jobState;

        private bool isFiltering;
        private bool isFirstLoad;
        private bool isLoadingActivities;
        private bool isRefreshing;
        private bool isSaving;
        private bool isScheduleOpen;
        private bool isSessionActive;
    }
}

/*
 * Runs a multi-page wizard that creates a new report definition or edits a stored one, then saves
 * it through RepozenveTro.SaveReport together with its roles and delivery list. The Load handler
 * fills the report-type combo and shows the first page. If a report ID or serialized data was set
 * through the public properties, it also loads that report into the controls. GoNext checks the
 * current page, copies its values into the shared _fmReport and calls GoToStep, which selects the
 * tab page, sets the caption and enables the buttons; GoPrevious walks back without checking.
 * Settings pages that the report supplies are added at runtime after the fixed tabs and are walked
 * with a counter. Finish runs SaveFormData, a license check for new reports and the save itself,
 * and keeps the dialog open when any of these fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Singletons;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using RTShared.RTDataSets;
using BReport;

namespace ZenveTro
{
    /// <summary>
    /// All wizard state sits in the _fm fields, and nearly every handler catches each exception and
    /// passes it to ZalriLor.Errors.Handle. A failure inside a step therefore leaves the form open,
    /// usually on the page that was showing, instead of closing it.
    /// </summary>
    public sealed class frmReportData : XtraForm
    {
        /// <summary>
        /// Wizard positions, one per fixed tab page. DataSource stands for any of the runtime
        /// settings pages, which are told apart by _fmCustomStep. The numeric order matters:
        /// GetConnection compares a step with ReportStep.Select using the greater-than operator. No
        /// switch in this form handles Reserved.
        /// </summary>
        private enum ReportStep
        {
            Select = 0,
            General = 1,
            Parameters = 2,
            Sql = 3,
            Delivery = 4,
            Events = 5,
            Roles = 6,
            Editor = 7,
            DataSource = 8,
            Finish = 9,
            Reserved = 10
        }

        /// <summary>
        /// One logger shared by every instance of the form, created once when the type is first
        /// used.
        /// </summary>
        private static NLog.Logger _logger = LogFactory.CreateLogger();

        /// <summary>
        /// The page now shown. It is written only by GoToStep and is read by GoNext, GoPrevious and
        /// ValidateGeneral to decide what to do next.
        /// </summary>
        private ReportStep _fmStep;
        /// <summary>
        /// One-based position of the runtime settings page now shown; 0 means none has been entered
        /// yet. GoToNextSettingsPage raises it, the DataSource branch of GoPrevious lowers it, and
        /// GetCustomPageIndex turns it into a tab index.
        /// </summary>
        private int _fmCustomStep;
        /// <summary>
        /// Tab index of the first runtime settings page. It is -1 until LoadSettingsPages runs,
        /// which then sets it to the number of fixed tabs that remain.
        /// </summary>
        private int _fmStart = -1;
        /// <summary>
        /// Count of visible settings pages that LoadSettingsPages added. GoToNextSettingsPage uses
        /// it as the upper bound for _fmCustomStep.
        /// </summary>
        private int _fmNum;
        /// <summary>
        /// The report being built or edited. It is replaced when the chosen type changes, and each
        /// step mutates it. The parameter and SQL controls hold references to this same object.
        /// </summary>
        private BReport.Interfaces.IRtReport _fmReport;
        /// <summary>
        /// Re-entrancy counter. LoadFormData raises it while it sets the type combo, so that
        /// cboDatabase_EditValueChanged does not replace the loaded report with a blank one.
        /// </summary>
        private int _fmIndex;
        /// <summary>
        /// Passed by ref to RepozenveTro.GetReport when an existing report is loaded, so that call
        /// may overwrite it. It is later handed to SaveReport.
        /// </summary>
        private int _fmParentID;
        /// <summary>
        /// Zero means a new report is being created. LoadFormData and SaveReport both read it: the
        /// first loads the stored report when it is positive, the second applies the license limits
        /// only when it is zero.
        /// </summary>
        private int _fmReportID;
        /// <summary>
        /// Serialized report definition. It is loaded only when ReportID is not positive.
        /// </summary>
        private string _fmData;

        private System.ComponentModel.IContainer components;
        private ImageComboBoxEdit cboDatabase;
        private ComboBoxEdit cboOutput;
        private OpenFileDialog dlgOpenFile;
        private SimpleButton btnCancel;
        private SimpleButton btnFinish;
        private SimpleButton btnConnectionString;
        private TextEdit txtReportName;
        private TextEdit txtDescription;
        private SimpleButton btnPrevious;
        private SimpleButton btnNext;
        private CheckEdit chkConnectionString;
        private MemoEdit memConnectionString;
        private ToolTip toolTip;
        private MemoEdit memRemarks;
        /// <summary>
        /// Connection picker on the Select page. Its row is shown only for reports whose
        /// ConnectionPosition is Report.
        /// </summary>
        private BReport.BConnectionData lueExplorerConnection;
        private LabelControl lblTaskName;
        private XtraTabControl xtcSettings;
        private XtraTabPage pagSelect;
        private XtraTabPage pagGeneral;
        private GroupControl grpConnectionString;
        private XtraTabPage pagParameters;
        private XtraTabPage pagRoles;
        private XtraTabPage pagEditor;
        private ButtonEdit txtSourceFile;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private LayoutControl lcSelect;
        private LayoutControlGroup lcgSelect;
        private LayoutControlItem lciDatabase;
        private LayoutControlItem lciReportConnection;
        private DevExpress.XtraLayout.Converter.LayoutConverter layoutConverter;
        private LayoutControl lcGeneral;
        private LayoutControlGroup lcgGeneral;
        private LayoutControlItem lciSourceFile;
        private LayoutControlItem lciReportName;
        private LayoutControlItem lciDescription;
        private LayoutControlItem lciOutput;
        private LayoutControlItem lciRemarks;
        /// <summary>
        /// Connection picker on the General page. It is used for reports whose ConnectionPosition
        /// is Parent.
        /// </summary>
        private BReport.BConnectionData lueParentConnection;
        private LayoutControlItem lciParentConnection;
        private BReport.BRolesRight rolRight;
        private BReport.Controls.Parameters.BParameters brdParameters;
        private XtraTabPage pagDelivery;
        private ElleNex.BDeliveryList bdiDelivery;
        private LabelControl lblDelivery;
        private ElleNex.BRTFEditor rtfEditor;
        private XtraTabPage pagSql;
        /// <summary>
        /// Command editor on the Sql page for the optional external data source. Both its
        /// CommandChanged and ColumnsChanged events go to brdSqlCommand_CommandChanged.
        /// </summary>
        private BReport.BSQLCommand brdSqlCommand;
        private LayoutControl lcSql;
        private LayoutControlGroup lcgSql;
        private LayoutControlItem lciSqlCommand;
        /// <summary>
        /// Grid that maps the main report and each subreport to a table name taken from the
        /// command's result columns.
        /// </summary>
        private GridControl grdMappings;
        private GridView gvMappings;
        private GridColumn colReportName;
        private GridColumn colTableName;
        private LayoutControlItem lciMappings;
        private RepositoryItemImageComboBox repTables;
        private ImageCollection imgMappings;
        private CheckEdit chkSqlDataSource;
        private XtraTabPage pagFinish;
        private LabelControl lblFinish;
        /// <summary>
        /// SQL editor on the General page, shown instead of the source-file row for Sql-origin
        /// reports. CreateSqlAdditionalData reads its command.
        /// </summary>
        private BReport.BSQLCommand ucSQL;
        private LayoutControlItem lciSourceSql;
        private XtraTabPage pagEvents;
        private LabelControl lblEvents;
        private BReport.EventsPanel events1;

        /// <summary>
        /// Only builds the controls; data loading waits for the Load event. ReportID, ParentID and
        /// Data must therefore be set before the form is shown.
        /// </summary>
        public frmReportData()
        {
            InitializeComponent();
        }

        // Public
        public string Data {
            get {
                return _fmData;
            }

            set {
                _fmData = value;
            }
        }

        /// <summary>
        /// Parent passed to RepozenveTro.SaveReport. Loading a stored report through ReportID can
        /// overwrite it.
        /// </summary>
        public int ParentID {
            get {
                return _fmParentID;
            }

            set {
                _fmParentID = value;
            }
        }
        /// <summary>
        /// A positive value opens that stored report for editing; zero starts a new report and
        /// turns on the license check in SaveReport.
        /// </summary>
        public int ReportID {
            get {
                return _fmReportID;
            }

            set {
                _fmReportID = value;
            }
        }

        #region "Forms Events"

        private void frmReportData_Load(object sender, EventArgs e)
        {
            try {
                // Both pickers are initialized before any report is loaded, because LoadFormData
                // assigns their ConnectionData.
                lueParentConnection.Initialize(DatabaseContext.cos(), Functions.cpe(), null);
                lueExplorerConnection.Initialize(DatabaseContext.cos(), Functions.cpe(), null);
                // For the RT role the delivery list is limited to the SQL file type.
                if (RTControlHandler.IsRTRole) {
                    bdiDelivery.FileTypes = ElleNex.DeliveryFileTypes.SQL;
                }
                xtcSettings.BorderStyle = BorderStyles.Default;
                // Tab headers are hidden, so the Next and Previous buttons are the only way to
                // move between pages.
                xtcSettings.ShowTabHeader = DefaultBoolean.False;
                // The collection is fetched twice, once for its items and once for its image list.
                // Each item gets image index+2, and entries with an empty ReportTypeFullName are
                // skipped but still use up their index. For example, the entry at position 2 uses
                // image 4 even if the entry before it was skipped. Each item's value is
                // data.ReportType, which GetSelectedReportData matches later.
                BReport.Interfaces.IRtReportData[] reportData = RepozenveTro.GetReportDataCollection(null).ToArray();
                cboDatabase.Properties.SmallImages = RepozenveTro.GetReportDataCollection(null).Images;
                for (int index = 0; index < reportData.Length; index++) {
                    BReport.Interfaces.IRtReportData data = reportData[index];
                    if (!string.IsNullOrEmpty(data.ReportTypeFullName))
                        cboDatabase.Properties.Items.Add(new ImageComboBoxItem(data.ReportTypeFullName, data.ReportType, index + 2));
                }
                // Selecting the first item changes EditValue, which raises
                // cboDatabase_EditValueChanged; with _fmIndex still 0 that creates _fmReport for
                // the first report type.
                cboDatabase.SelectedIndex = 0;

                // The Select page is shown first so the buttons start in the First state, with
                // only Next enabled.
                GoToStep(ReportStep.Select);
                // LoadFormData returns false for a new report (no ID and no data), which leaves
                // the type combo usable. A loaded report locks the type and hands the same report
                // object to the parameter and SQL controls.
                if (LoadFormData(_fmReportID, Data)) {
                    cboDatabase.Enabled = false;
                    brdParameters.Report = _fmReport;
                    brdSqlCommand.Report = _fmReport;
                }
                // The parameter control is prepared for new and loaded reports alike.
                brdParameters.Prepare();
                // Widens the editor's toolbars beyond the Paragraph-only set that
                // InitializeComponent assigns.
                rtfEditor.Toolbars = ElleNex.BRTFEditor.ToolbarTypes.Common | ElleNex.BRTFEditor.ToolbarTypes.Clipboard | ElleNex.BRTFEditor.ToolbarTypes.Font | ElleNex.BRTFEditor.ToolbarTypes.Paragraph | ElleNex.BRTFEditor.ToolbarTypes.Additions;
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }

        }

        /// <summary>
        /// btnFinish has DialogResult OK, so a click closes the form on its own. Setting
        /// DialogResult to None when saving fails cancels that close and keeps the wizard open.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            try {
                _logger.Info(EmbeddedResources.cpc(27756));
                if (!SaveReport()) {
                    DialogResult = DialogResult.None;
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        private void btnConnectionString_Click(object sender, EventArgs e)
        {
            try {
                // Shows the connection string that GetConnection picks for the General step. For
                // Parent-position reports that is the connection from lueParentConnection.
                memConnectionString.Text = GetConnection(ReportStep.General).ConnectionString;
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            GoNext();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            GoPrevious();
        }

        private void chkConnectionString_CheckedChanged(object sender, EventArgs e)
        {
            try {
                // The memo and its button follow the check box together, so a connection string
                // can be edited only while the box is checked.
                bool isChecked = ((CheckEdit)sender).Checked;
                memConnectionString.Enabled = isChecked;
                btnConnectionString.Enabled = isChecked;
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        #endregion

        #region "Data Source"

        private void txtSourceFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            LoadSourceData();
        }

        /// <summary>
        /// Builds a temporary report of the chosen type, lets it find its source and, when the
        /// instance is created, copies the source-related values onto _fmReport. It runs from the
        /// source-file button and whenever the SQL editor on the General page changes its command.
        /// </summary>
        private void LoadSourceData()
        {
            try {
                try {
                    // Yields the thread and repaints the form before the wait cursor appears, so a
                    // long source dialog does not start over a stale screen.
                    System.Threading.Thread.Sleep(0);
                    Update();
                    CursorHelper.SetWaitCursor(true, this);
                    // A separate instance is used, so _fmReport is changed only if the new source
                    // actually loads.
                    BReport.Interfaces.IRtReport report = RepozenveTro.CreateReport(GetSelectedReportData().ReportType, "");
                    // The General step is passed so that Parent-position reports take their
                    // connection from lueParentConnection.
                    report.Connection = GetConnection(ReportStep.General);
                    BReport.AdditionalData additionalData = null;
                    bool loadFailed = false;
                    // Sql-origin reports skip ChooseReport and take their command from ucSQL. For
                    // the other origins an exception from the chooser is swallowed and only marks
                    // loadFailed.
                    if (report.ReportOrigin != BReport.ReportOrigins.Sql) {
                        try {
                            additionalData = report.ChooseReport();
                        } catch (System.Exception) {
                            loadFailed = true;
                        }
                    }
                    switch (report.ReportOrigin) {
                        case BReport.ReportOrigins.File:
                        case BReport.ReportOrigins.Url:
                            // After a failed choice, File and Url reports fall back to the
                            // report's DefaultFileName, stored under the same key that GetFormData
                            // uses for a path. With no default name, additionalData stays null and
                            // nothing is copied.
                            if (loadFailed) {
                                string fileName = report.DefaultFileName;
                                if (!string.IsNullOrEmpty(fileName)) {
                                    additionalData = new BReport.AdditionalData();
                                    additionalData.SetValue(EmbeddedResources.cpc(26969), fileName, "");
                                }
                            }
                            break;
                        // An empty SQL text leaves additionalData null, so nothing is copied and
                        // the form stays as it was.
                        case BReport.ReportOrigins.Sql:
                            additionalData = CreateSqlAdditionalData(additionalData);
                            break;
                        // Custom reports keep whatever ChooseReport returned, including null.
                        case BReport.ReportOrigins.Custom:
                            break;
                    }
                    // Both a data bag and a successful CreateInstance are needed before any
                    // control or _fmReport value changes.
                    if (additionalData != null && report.CreateInstance(additionalData)) {
                        // The parent picker takes the new connection only for Parent-position
                        // reports; in every other case it is cleared.
                        if (report.Connection != null && report.ConnectionPosition == BReport.Interfaces.ConnectionPositions.Parent) {
                            lueParentConnection.ConnectionData = report.Connection;
                        } else {
                            lueParentConnection.ConnectionData = null;
                        }
                        grpConnectionString.Visible = false;
                        txtSourceFile.Text = report.ReportPath;
                        // Name and description are filled only while they are empty, and the
                        // description then copies the name. For example, with both fields empty
                        // and a report named Sales, both become Sales; a name typed earlier is
                        // kept.
                        if (txtReportName.Text == "") {
                            txtReportName.Text = report.ReportName;
                        }
                        if (txtDescription.Text == "") {
                            txtDescription.Text = txtReportName.Text;
                        }
                        // Members are assigned onto _fmReport one by one instead of replacing the
                        // object, so the parameter and SQL controls, which hold this same
                        // instance, keep seeing it.
                        _fmReport.AdditionalData = report.AdditionalData;
                        _fmReport.DataSources = report.DataSources;
                        _fmReport.Connection = report.Connection;
                        _fmReport.ImportSubreports(report.Subreports);
                        _fmReport.ReportPath = report.ReportPath;
                        _fmReport.CopySettings(report);
                    }
                } catch (System.Exception ex) {
                    ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
                }
            } finally {
                // The wait cursor is cleared in finally, so it is reset even when the inner
                // handler has already reported an error.
                CursorHelper.SetWaitCursor(false, this);
            }
        }

        /// <summary>
        /// Returns the given bag unchanged when ucSQL holds no command text. Otherwise it returns a
        /// new bag holding the serialized, encrypted command under one resource key, and the
        /// argument is dropped. Both LoadSourceData and GetFormData use it for Sql-origin reports.
        /// </summary>
        private BReport.AdditionalData CreateSqlAdditionalData(BReport.AdditionalData additionalData)
        {
            string commandText = ucSQL.Command.CommandText;
            if (!string.IsNullOrEmpty(commandText)) {
                additionalData = new BReport.AdditionalData();
                string commandData = Cryptography.Encrypt(ucSQL.Command.Serialize("", 8));
                additionalData.SetValue(EmbeddedResources.cpc(8131), commandData, "");
            }
            return additionalData;
        }

        /// <summary>
        /// Creates a fresh report of e's type and feeds it the data that type needs. File and Url
        /// reports get e.ReportPath, Custom reports get e.AdditionalData, and Sql reports get the
        /// command now in ucSQL. It returns null when no data can be built, for example an empty
        /// path. SettingsControl_DataExchange and brdParameters_RefreshRequested use it to get a
        /// live instance.
        /// </summary>
        private BReport.Interfaces.IRtReport GetFormData(BReport.Interfaces.IRtReport e)
        {
            BReport.Interfaces.IRtReport functionReturnValue = null;

            try {
                BReport.AdditionalData additionalData = null;
                functionReturnValue = RepozenveTro.CreateReport(e.ReportType, "");
                switch (functionReturnValue.ReportOrigin) {
                    case BReport.ReportOrigins.File:
                    case BReport.ReportOrigins.Url:
                        string fileName = e.ReportPath;
                        if (!string.IsNullOrEmpty(fileName)) {
                            additionalData = new BReport.AdditionalData();
                            additionalData.SetValue(EmbeddedResources.cpc(26969), fileName, "");
                        }
                        break;
                    case BReport.ReportOrigins.Custom:
                        additionalData = e.AdditionalData;
                        break;
                    case BReport.ReportOrigins.Sql:
                        additionalData = CreateSqlAdditionalData(additionalData);
                        break;
                }
                if (additionalData != null) {
                    functionReturnValue.CreateInstance(additionalData);
                } else {
                    functionReturnValue = null;
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            return functionReturnValue;
        }

        private void cboDatabase_EditValueChanged(object sender, EventArgs e)
        {
            // While LoadFormData is running, _fmIndex is above zero and the change comes from
            // loading, so the report just loaded must not be replaced.
            if (_fmIndex > 0)
                return;
            try {
                // Any change made by the user starts a blank report of the new type, so values
                // entered for the previous type are dropped.
                _fmReport = RepozenveTro.CreateReport(GetSelectedReportData().ReportType, "");
                SwitchConnection();
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// Shows the Select-page connection row only when the report keeps its connection at the
        /// Report position; every other position hides it.
        /// </summary>
        private void SwitchConnection()
        {
            if (_fmReport.ConnectionPosition == BReport.Interfaces.ConnectionPositions.Report) {
                lciReportConnection.Visibility = LayoutVisibility.Always;
                return;
            }
            lciReportConnection.Visibility = LayoutVisibility.Never;
        }

        /// <summary>
        /// Returns "" when nothing matches. In that case GetSelectedReportData yields null, reading
        /// ReportType on it throws, and the catch reports the error and falls back to the empty
        /// string.
        /// </summary>
        private string GetSelectedDataString()
        {
            string dataString = "";
            try {
                dataString = GetSelectedReportData().ReportType;
            } catch (System.Exception ex) {
                dataString = "";
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            return dataString;
        }

        /// <summary>
        /// Searches the report-data collection in order for the entry whose ReportType equals the
        /// combo's EditValue, and returns the first match. An empty or unmatched combo gives null.
        /// </summary>
        private BReport.Interfaces.IRtReportData GetSelectedReportData()
        {
            BReport.Interfaces.IRtReportData selectedData = null;
            try {
                string selectedValue = Convert.ToString(cboDatabase.EditValue);
                BReport.Interfaces.IRtReportData[] reportData = RepozenveTro.GetReportDataCollection(null).ToArray();
                foreach (BReport.Interfaces.IRtReportData data in reportData) {
                    if (data.ReportType == selectedValue) {
                        selectedData = data;
                        break;
                    }
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            return selectedData;
        }

        /// <summary>
        /// Chooses where the connection comes from by ConnectionPosition. None uses the report's
        /// own connection, Report uses lueExplorerConnection, and Parent uses lueParentConnection,
        /// but only for steps after Select because that picker sits on the General page. For
        /// example, GetConnection(ReportStep.Select) on a Parent-position report returns null. A
        /// null _fmReport also gives null.
        /// </summary>
        private BDataManager.ConnectionData GetConnection(ReportStep step)
        {
            BDataManager.ConnectionData connection = null;
            try {
                if (_fmReport != null) {
                    switch (_fmReport.ConnectionPosition) {
                        case BReport.Interfaces.ConnectionPositions.None:
                            connection = _fmReport.Connection;
                            break;
                        case BReport.Interfaces.ConnectionPositions.Report:
                            connection = lueExplorerConnection.ConnectionData;
                            break;
                        case BReport.Interfaces.ConnectionPositions.Parent:
                            if (step > ReportStep.Select) {
                                connection = lueParentConnection.ConnectionData;
                            }
                            break;
                    }
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            return connection;
        }

        #endregion

        #region "Settings Pages"

        /// <summary>
        /// Rebuilds the runtime settings pages for the current _fmReport; GoNext calls it each time
        /// it leaves the Select page.
        /// </summary>
        private void LoadSettingsPages()
        {
            try {
                // The loop walks backwards so that removing a tab does not shift the indices still
                // to be visited. The DataExchange handler is detached first, so pages from an
                // earlier report type leave no subscription behind.
                for (int index = xtcSettings.TabPages.Count - 1; index > -1; index--) {
                    XtraTabPage page = xtcSettings.TabPages[index];
                    if (page.Controls.Count > 0 && page.Controls[0] is BReport.BReportSettingsControl) {
                        BReport.BReportSettingsControl settingsControl = page.Controls[0] as BReport.BReportSettingsControl;
                        settingsControl.DataExchange -= SettingsControl_DataExchange;
                        page.Controls.Remove(page.Controls[0]);
                        xtcSettings.TabPages.Remove(page);
                    }
                }
                _fmNum = 0;
                // After the removal only the fixed tabs remain, so their count becomes the index
                // of the first settings page. With the nine pages that InitializeComponent adds,
                // _fmStart becomes 9.
                _fmStart = xtcSettings.TabPages.Count;
                if (_fmReport.SettingsControls != null) {
                    // Only visible settings get a tab and raise _fmNum. For example, two visible
                    // entries and one hidden entry give _fmNum 2 on tabs 9 and 10.
                    foreach (BReport.BReportSettingsData settingsData in _fmReport.SettingsControls) {
                        if (settingsData.Visible) {
                            BReport.BReportSettingsControl settingsControl = settingsData.CreateControl();
                            XtraTabPage page = xtcSettings.TabPages.Add(settingsData.Title);
                            settingsControl.Size = page.Size;
                            page.Controls.Add(settingsControl);
                            page.Text = settingsData.Title;
                            settingsControl.Dock = DockStyle.Fill;
                            _fmNum++;
                            settingsControl.Report = _fmReport as BReport.ReportBase;
                            settingsControl.DataExchange += SettingsControl_DataExchange;
                        }
                    }
                }
                // A Sql-origin report cannot keep a File-origin connection in the explorer picker,
                // so such a connection is reset.
                if (lueExplorerConnection.ConnectionData != null) {
                    if (_fmReport.ReportOrigin == BReport.ReportOrigins.Sql) {
                        if (lueExplorerConnection.ConnectionData.OriginType == BDataManager.ConnectionData.enOriginType.File) {
                            lueExplorerConnection.ResetConnection();
                        }
                    }
                }
                // Only File-origin reports may pick non-database connections in the explorer
                // picker.
                lueExplorerConnection.DatabaseOnly = _fmReport.ReportOrigin != BReport.ReportOrigins.File;
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// A settings page asks for report data. If _fmReport has no ReportObject yet, the page
        /// gets a freshly loaded instance from GetFormData. Otherwise the page's settings are
        /// pointed at _fmReport itself.
        /// </summary>
        private void SettingsControl_DataExchange(object sender, object data, bool success)
        {
            try {
                if (sender is BReport.BReportSettingsControl) {
                    BReport.BReportSettingsControl settingsControl = sender as BReport.BReportSettingsControl;
                    if (_fmReport.ReportObject == null) {
                        BReport.Interfaces.IRtReport sourceReport = GetFormData(_fmReport);
                        settingsControl.Report = sourceReport as BReport.ReportBase;
                    } else {
                        settingsControl.Settings.Report = _fmReport as BReport.ReportBase;
                    }
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// Maps the one-based settings position to a tab index. For example, _fmStart 9 and
        /// _fmCustomStep 2 give tab index 10, the second settings page.
        /// </summary>
        private int GetCustomPageIndex()
        {
            return _fmStart + _fmCustomStep - 1;
        }

        #endregion

        #region "Form Data"

        /// <summary>
        /// Returns false without touching any control when neither an ID nor data is given. A
        /// positive ID takes priority over the serialized data. If the loaded report carries source
        /// code, that code is compiled before the controls are filled.
        /// </summary>
        private bool LoadFormData(int reportID, string data)
        {
            bool functionReturnValue = false;
            try {
                if (reportID <= 0 && string.IsNullOrEmpty(data))
                    return false;
                // The parameter control is cleared before the report is fetched, so parameters
                // from an earlier report do not remain.
                brdParameters.Clear();
                if (reportID > 0) {
                    RepozenveTro.GetReport(reportID, ref _fmParentID, ref _fmReport, BReport.Modes.Edit, false, null);
                } else if (!string.IsNullOrEmpty(data)) {
                    RepozenveTro.GetReport(data, ref _fmReport, null);
                }
                if (_fmReport.SourceCode != null) {
                    BSource.CodeNamespace sourceCode = _fmReport.SourceCode;
                    RepozenveTro.CompileSource(ref sourceCode);
                }
                functionReturnValue = LoadFormData(_fmReport);
            } catch (System.Exception ex) {
                functionReturnValue = false;
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Copies a report into every page's controls. It returns true only when all steps finish,
        /// and any exception leaves it false.
        /// </summary>
        private bool LoadFormData(BReport.Interfaces.IRtReport e)
        {
            bool functionReturnValue = false;
            try {
                // Raising _fmIndex makes cboDatabase_EditValueChanged ignore the combo change
                // below. The finally block lowers it again even when loading fails.
                _fmIndex += 1;
                // The parameter control stays disabled while loading and is re-enabled only at the
                // end of a successful load.
                brdParameters.Enabled = false;
                _fmReport = e;
                brdParameters.Visible = true;
                CommonFunction.SelectImageComboItem(cboDatabase, _fmReport.ReportType, string.Format(EmbeddedResources.cpc(27791), _fmReport.ReportType));
                SwitchConnection();
                txtReportName.Text = _fmReport.ReportName;
                txtDescription.Text = _fmReport.ReportDescription;
                txtSourceFile.Text = _fmReport.ReportPath;

                // A Parent-position connection is shown only if it reports IsValid; otherwise the
                // picker is cleared. Report-position connections go to the explorer picker, and
                // None needs no control.
                switch (_fmReport.ConnectionPosition) {
                    case BReport.Interfaces.ConnectionPositions.Report:
                        lueExplorerConnection.ConnectionData = _fmReport.Connection;
                        break;
                    case BReport.Interfaces.ConnectionPositions.Parent:
                        if (_fmReport.Connection.IsValid) {
                            lueParentConnection.ConnectionData = _fmReport.Connection;
                        } else {
                            lueParentConnection.ConnectionData = null;
                        }
                        break;
                    case BReport.Interfaces.ConnectionPositions.None:
                        break;
                }
                // Sql-origin reports load their first data source into the General-page editor.
                // This needs DataSources to hold at least one command; an empty list throws, and
                // the method then returns false.
                if (_fmReport.ReportOrigin == BReport.ReportOrigins.Sql) {
                    ucSQL.Initialize(DatabaseContext.cos(), Functions.cpe(), null);
                    ucSQL.Command = _fmReport.DataSources[0];
                }
                rtfEditor.richEditControl.RtfText = _fmReport.ReportInstructions;

                ZalriLor.OutputFormat defaultOutput = null;
                // Output formats are appended to cboOutput. The default is the format whose Key
                // equals the report's DefaultOutputFormat, and when no key matches nothing is
                // selected.
                foreach (ZalriLor.OutputFormat output in _fmReport.AvailableOutputFormats) {
                    cboOutput.Properties.Items.Add(new Col.BListItem(output.Name, output));
                    if (output.Key == _fmReport.DefaultOutputFormat) {
                        defaultOutput = output;
                    }
                }
                if (defaultOutput != null) {
                    CommonFunction.SelectComboItem(cboOutput, defaultOutput, true);
                }
                // The connection-string area is reset and hidden for loaded reports.
                chkConnectionString.Checked = false;
                memConnectionString.Text = "";
                grpConnectionString.Visible = false;
                brdParameters.Enabled = true;
                functionReturnValue = true;
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            } finally {
                _fmIndex -= 1;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Copies the General and Editor page values into _fmReport and collects problems into one
        /// message. It returns true only when that message stays empty; otherwise the message is
        /// shown and the caller stops the save.
        /// </summary>
        private bool SaveFormData()
        {
            bool functionReturnValue = false;
            string message = "";
            try {
                _logger.Info(EmbeddedResources.cpc(27989));
                _logger.Info(EmbeddedResources.cpc(28046));
                brdParameters.SaveParameters();
                try {
                    // A missing output selection, whether null or an exception, adds a problem
                    // instead of failing silently.
                    ZalriLor.OutputFormat output = GetOutput();
                    if (output != null) {
                        _fmReport.DefaultOutputFormat = output.Key;
                    } else {
                        _logger.Info(EmbeddedResources.cpc(28131));
                        message += EmbeddedResources.cpc(28265);
                    }
                } catch (System.Exception) {
                    message += EmbeddedResources.cpc(28265);
                }
                _logger.Info(EmbeddedResources.cpc(28340));
                _fmReport.ReportName = txtReportName.Text;
                _fmReport.ReportDescription = txtDescription.Text;
                _logger.Info(EmbeddedResources.cpc(28447));
                BDataManager.ConnectionData connection = GetConnection(ReportStep.General);
                // When a connection is required and has a position, it must pass TestConnection,
                // and that check does not assign it; the value stored when the wizard left the
                // General page is kept. Otherwise the current connection, possibly null, is
                // assigned.
                if (_fmReport.ConnectionRequired && _fmReport.ConnectionPosition != BReport.Interfaces.ConnectionPositions.None) {
                    if (connection == null || !connection.TestConnection(Functions.cpe(), DatabaseContext.cos(), false)) {
                        message += EmbeddedResources.cpc(7120);
                    }
                } else {
                    _fmReport.Connection = connection;
                }
                _fmReport.ReportInstructions = rtfEditor.richEditControl.RtfText;
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            if (message.Length == 0) {
                functionReturnValue = true;
            } else {
                XtraMessageBox.Show(message, EmbeddedResources.cpc(6735));
            }
            _logger.Info(EmbeddedResources.cpc(28536));
            return functionReturnValue;
        }

        /// <summary>
        /// Saves the report unless the form data is invalid or a licence limit blocks a new report.
        /// It returns true only when RepozenveTro.SaveReport returns non-zero.
        /// </summary>
        private bool SaveReport()
        {
            bool functionReturnValue = false;
            try {
                _logger.Info(EmbeddedResources.cpc(28589));
                if (SaveFormData()) {
                    _logger.Info(EmbeddedResources.cpc(28620));
                    LicenseManager license = LicenseManager.lij();
                    bool limitReached = false;
                    // The license check applies only to new reports; an edit of a stored report is
                    // never blocked.
                    if (_fmReportID == 0) {
                        _logger.Info(EmbeddedResources.cpc(28669));
                        int reportCount = 0;
                        switch (license.crd()) {
                            // Standart licenses have no report limit.
                            case Licenses.LicenseTypes.Standart:
                                break;
                            case Licenses.LicenseTypes.FreeNotRegistered:
                                // A crg() value of -1 skips the count check. Otherwise the count
                                // from cov() is compared with that limit. For example, a limit of
                                // 5 with 5 reports already saved blocks the save and shows the
                                // limit on the Finish page.
                                if (Convert.ToInt32(license.crg()) != -1) {
                                    reportCount = DatabaseContext.cov();
                                    if (reportCount >= Convert.ToInt32(license.crg())) {
                                        limitReached = true;
                                        lblFinish.Text = string.Format(TranslationLibrary.Translation.LicenseReportLimit, (object)Convert.ToInt32(license.crg()));
                                    }
                                }
                                break;
                            case Licenses.LicenseTypes.Free:
                                // Free licenses are checked only when the report itself has no ID
                                // and cre() is below 1, using the same -1 rule and the same
                                // comparison.
                                if (_fmReport.ReportID == 0 && Convert.ToInt32(license.crg()) != -1 && license.cre() < 1) {
                                    reportCount = DatabaseContext.cov();
                                    if (reportCount >= Convert.ToInt32(license.crg())) {
                                        limitReached = true;
                                        lblFinish.Text = string.Format(TranslationLibrary.Translation.LicenseFreeLimit, (object)Convert.ToInt32(license.crg()));
                                    }
                                }
                                break;
                            case Licenses.LicenseTypes.Demo:
                                // Demo licenses block every new report.
                                lblFinish.Text = TranslationLibrary.Translation.LicenseDemo;
                                limitReached = true;
                                break;
                        }
                    }
                    if (!limitReached) {
                        _logger.Info(EmbeddedResources.cpc(28712));
                        // Roles and the delivery list are read from their controls just before
                        // saving, so edits made on those pages are included.
                        string roles = rolRight.GetRoles();
                        _fmReport.DeliveryList = bdiDelivery.DataSource;
                        // The path flag is true when the report has a ReportPath; the text in
                        // txtSourceFile is passed separately. A zero return from the save counts
                        // as failure and leaves the dialog open.
                        if (RepozenveTro.SaveReport(_fmReport.ReportID, _fmReport.ReportName, _fmReport.ReportType, !string.IsNullOrEmpty(_fmReport.ReportPath), _fmReport.ReportDescription, _fmReport.GetXML(), _fmReport.DefaultOutputFormat, _fmParentID, true, txtSourceFile.Text, roles) != 0) {
                            functionReturnValue = true;
                        }
                    } else {
                        _logger.Info(EmbeddedResources.cpc(28771));
                        // A blocked save shows the Finish page with the message set above. The
                        // method then returns false, so btnFinish_Click keeps the form open.
                        GoToStep(ReportStep.Finish);
                    }
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            return functionReturnValue;
        }

        #endregion

        #region "Outputs"

        /// <summary>
        /// Returns the OutputFormat held by the selected combo item. With no selection the cast
        /// yields null, reading Value throws, the error is reported, and null is returned.
        /// </summary>
        private ZalriLor.OutputFormat GetOutput()
        {
            ZalriLor.OutputFormat objSelectedOutput = null;
            try {
                _logger.Info(EmbeddedResources.cpc(27862));
                Col.BListItem buffer = (Col.BListItem)cboOutput.SelectedItem;
                objSelectedOutput = (ZalriLor.OutputFormat)buffer.Value;
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            _logger.Info(EmbeddedResources.cpc(27923));
            return objSelectedOutput;
        }

        /// <summary>
        /// Runs only for new reports when leaving the Select page. It clears the source and parent
        /// connection chosen for any earlier type and refills the outputs with this type's formats,
        /// selecting its DefaultFormat.
        /// </summary>
        private void SwitchOutput()
        {
            try {
                txtSourceFile.Text = "";
                lueParentConnection.ConnectionData = null;
                cboOutput.Properties.Items.Clear();
                foreach (ZalriLor.OutputFormat output in _fmReport.AvailableOutputFormats) {
                    cboOutput.Properties.Items.Add(new Col.BListItem(output.Name, output));
                }
                CommonFunction.SelectComboItem(cboOutput, _fmReport.AvailableOutputFormats.DefaultFormat, true);
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        #endregion

        #region "Next/Previous"

        private void GoNext()
        {
            try {
                // A page that fails validation keeps the wizard where it is; its messages have
                // already been shown.
                if (!ValidateStep(_fmStep)) {
                    return;
                }

                switch (_fmStep) {
                    case ReportStep.Select: {
                            string dataString = GetSelectedDataString();
                            // The report is recreated only if it is missing or its type differs
                            // from the combo. Going back to Select and forward again with the same
                            // type therefore keeps the edits.
                            if (_fmReport == null || _fmReport.ReportType != dataString) {
                                _fmReport = RepozenveTro.CreateReport(dataString, "");
                            }
                            if (_fmReport != null) {
                                if (_fmReport.ReportID == 0) {
                                    SwitchOutput();
                                }
                                // Sql-origin reports show the SQL editor instead of the
                                // source-file row, relabel the type row and initialize the editor.
                                // Other origins reverse all three changes.
                                if (_fmReport.ReportOrigin == BReport.ReportOrigins.Sql) {
                                    lciSourceSql.Visibility = LayoutVisibility.Always;
                                    lciSourceFile.Visibility = LayoutVisibility.Never;
                                    lciDatabase.Text = TranslationLibrary.Translation.SqlDataSource;
                                    ucSQL.Initialize(DatabaseContext.cos(), Functions.cpe(), null);
                                } else {
                                    lciDatabase.Text = TranslationLibrary.Translation.DataSource;
                                    lciSourceSql.Visibility = LayoutVisibility.Never;
                                    lciSourceFile.Visibility = LayoutVisibility.Always;
                                }
                                // The parent connection row appears only for Parent-position
                                // reports.
                                if (_fmReport.ConnectionPosition == BReport.Interfaces.ConnectionPositions.Parent) {
                                    lciParentConnection.Visibility = LayoutVisibility.Always;
                                } else {
                                    lciParentConnection.Visibility = LayoutVisibility.Never;
                                }
                            }
                            // Settings pages are rebuilt on every pass through Select, because the
                            // report type may have changed.
                            LoadSettingsPages();
                            GoToStep(ReportStep.General);
                            break;
                        }
                    case ReportStep.General:
                        // The connection chosen on the General page is stored before the parameter
                        // and SQL controls receive the report, so parameter lookup uses it.
                        _fmReport.Connection = GetConnection(_fmStep);
                        RepozenveTro.UpdateConnection(_fmReport.Connection, _fmReport);
                        brdParameters.Report = _fmReport;
                        brdSqlCommand.Report = _fmReport;
                        brdParameters.Initialize(DatabaseContext.cos(), Functions.cpe(), _fmReport.Connection);
                        brdParameters.RefreshParameters();
                        GoToStep(ReportStep.Parameters);
                        break;
                    case ReportStep.Parameters:
                        // The Sql page is offered only to reports that can use an external data
                        // source; other reports go straight to Delivery.
                        if (_fmReport.CanUseExternalDataSource) {
                            LoadSqlData();
                            GoToStep(ReportStep.Sql);
                        } else {
                            LoadDelivery(false);
                            GoToStep(ReportStep.Delivery);
                        }
                        break;
                    case ReportStep.Sql:
                        // Leaving the Sql page writes the mappings and command back into
                        // _fmReport.
                        LoadDelivery(false);
                        SaveSqlData();
                        GoToStep(ReportStep.Delivery);
                        break;
                    case ReportStep.Delivery:
                        LoadEvents();
                        // The Events page appears only when the license Edition equals one
                        // resource value; otherwise the wizard skips to Roles. GoPrevious uses the
                        // same test on the way back.
                        if (LicenseManager.lij().Edition == EmbeddedResources.cpc(27980)) {
                            GoToStep(ReportStep.Events);
                        } else {
                            LoadRoles(false);
                            GoToStep(ReportStep.Roles);
                        }
                        break;
                    case ReportStep.Events:
                        SaveEvents();
                        LoadRoles(false);
                        GoToStep(ReportStep.Roles);
                        break;
                    case ReportStep.Editor:
                        GoToStep(ReportStep.Roles);
                        break;
                    case ReportStep.Roles:
                        // Roles are saved before the wizard moves to the first settings page, or
                        // to the Editor when the report has none.
                        rolRight.SaveRoles();
                        GoToNextSettingsPage();
                        break;
                    case ReportStep.DataSource:
                        GoToNextSettingsPage();
                        break;
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// Advances through the runtime settings pages, moving to the Editor after the last one.
        /// For example, with _fmNum 2 and a starting step of 0, three calls show positions 1 and 2
        /// and then the Editor. The counter is not reset there, so Previous from the Editor returns
        /// to the last settings page. Each page shown asks its control to refresh its data.
        /// </summary>
        private void GoToNextSettingsPage()
        {
            if (_fmCustomStep + 1 > _fmNum) {
                GoToStep(ReportStep.Editor);
            } else {
                _fmCustomStep++;
                GoToStep(ReportStep.DataSource);
                ((BReport.BReportSettingsControl)xtcSettings.SelectedTabPage.Controls[0]).RefreshData();
            }
        }

        /// <summary>
        /// Moves back without validation. Leaving the Parameters page saves them, so edits survive
        /// going backwards.
        /// </summary>
        private void GoPrevious()
        {
            try {
                switch (_fmStep) {
                    case ReportStep.General:
                        GoToStep(ReportStep.Select);
                        break;
                    case ReportStep.Parameters:
                        brdParameters.SaveParameters();
                        GoToStep(ReportStep.General);
                        break;
                    case ReportStep.Delivery:
                        // Going back from Delivery lands on Sql when the report can use an
                        // external source. Otherwise it lands on Parameters only if the report has
                        // parameters, and on General if it has none.
                        if (_fmReport.CanUseExternalDataSource) {
                            GoToStep(ReportStep.Sql);
                        } else if (_fmReport.Parameters.Count > 0) {
                            GoToStep(ReportStep.Parameters);
                        } else {
                            GoToStep(ReportStep.General);
                        }
                        break;
                    case ReportStep.Sql:
                        if (_fmReport.Parameters.Count > 0) {
                            GoToStep(ReportStep.Parameters);
                        } else {
                            GoToStep(ReportStep.General);
                        }
                        break;
                    case ReportStep.Editor:
                        // From the Editor the wizard returns to the last settings page if any
                        // exist, and otherwise to Roles.
                        if (_fmNum > 0) {
                            GoToStep(ReportStep.DataSource);
                        } else {
                            GoToStep(ReportStep.Roles);
                        }
                        break;
                    case ReportStep.Events:
                        GoToStep(ReportStep.Delivery);
                        break;
                    case ReportStep.Roles:
                        if (LicenseManager.lij().Edition == EmbeddedResources.cpc(27980)) {
                            GoToStep(ReportStep.Events);
                        } else {
                            GoToStep(ReportStep.Delivery);
                        }
                        break;
                    case ReportStep.DataSource:
                        // Stepping back below the first settings page returns to Roles. For
                        // example, a step of 1 becomes 0 and Roles is shown.
                        _fmCustomStep--;
                        if (_fmCustomStep == 0) {
                            GoToStep(ReportStep.Roles);
                        } else {
                            GoToStep(ReportStep.DataSource);
                        }
                        break;
                    case ReportStep.Finish:
                        GoToStep(ReportStep.Editor);
                        break;
                    case ReportStep.Select:
                        break;
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// The only place that changes _fmStep. It selects the page, sets the caption under the
        /// pages and sets the buttons. The rich-text editor is disabled first and enabled again
        /// only on the Editor page.
        /// </summary>
        private void GoToStep(ReportStep p_Step)
        {
            try {
                _fmStep = p_Step;
                rtfEditor.Enabled = false;
                switch (_fmStep) {
                    case ReportStep.Select:
                        xtcSettings.SelectedTabPage = pagSelect;
                        lblTaskName.Text = TranslationLibrary.Translation.StepSelect;
                        SwitchButtons(ZalriLor.StepsTypes.First);
                        break;
                    case ReportStep.General:
                        xtcSettings.SelectedTabPage = pagGeneral;
                        lblTaskName.Text = TranslationLibrary.Translation.StepGeneral;
                        SwitchButtons(ZalriLor.StepsTypes.Middle);
                        break;
                    case ReportStep.Parameters:
                        xtcSettings.SelectedTabPage = pagParameters;
                        lblTaskName.Text = TranslationLibrary.Translation.StepParameters;
                        SwitchButtons(ZalriLor.StepsTypes.Middle);
                        break;
                    case ReportStep.Sql:
                        xtcSettings.SelectedTabPage = pagSql;
                        lblTaskName.Text = TranslationLibrary.Translation.StepSql;
                        SwitchButtons(ZalriLor.StepsTypes.Middle);
                        break;
                    case ReportStep.Delivery:
                        xtcSettings.SelectedTabPage = pagDelivery;
                        lblTaskName.Text = TranslationLibrary.Translation.StepDelivery;
                        SwitchButtons(ZalriLor.StepsTypes.Middle);
                        break;
                    case ReportStep.Events:
                        xtcSettings.SelectedTabPage = pagEvents;
                        lblTaskName.Text = TranslationLibrary.Translation.StepDelivery;
                        SwitchButtons(ZalriLor.StepsTypes.Middle);
                        break;
                    case ReportStep.Roles:
                        xtcSettings.SelectedTabPage = pagRoles;
                        lblTaskName.Text = TranslationLibrary.Translation.StepRoles;
                        SwitchButtons(ZalriLor.StepsTypes.Middle);
                        break;
                    case ReportStep.DataSource:
                        // Settings pages are selected by the index computed from _fmCustomStep,
                        // and the caption shows that tab's own title.
                        xtcSettings.SelectedTabPageIndex = GetCustomPageIndex();
                        lblTaskName.Text = xtcSettings.SelectedTabPage.Text;
                        SwitchButtons(ZalriLor.StepsTypes.Middle);
                        break;
                    case ReportStep.Editor:
                        rtfEditor.Enabled = true;
                        xtcSettings.SelectedTabPage = pagEditor;
                        lblTaskName.Text = TranslationLibrary.Translation.StepEditor;
                        SwitchButtons(ZalriLor.StepsTypes.Last);
                        break;
                    case ReportStep.Finish:
                        // The Finish page is reached only when SaveReport blocks a new report, and
                        // its message is in lblFinish.
                        lblTaskName.BringToFront();
                        xtcSettings.SelectedTabPage = pagFinish;
                        lblTaskName.Text = TranslationLibrary.Translation.StepFinish;
                        SwitchButtons(ZalriLor.StepsTypes.Last);
                        break;
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// First enables only Next, Middle enables Next and Previous, and Last enables Finish and
        /// Previous. Finish can therefore be pressed only on the Editor and Finish pages.
        /// </summary>
        private void SwitchButtons(ZalriLor.StepsTypes stepType)
        {
            switch (stepType) {
                case ZalriLor.StepsTypes.First:
                    btnFinish.Enabled = false;
                    btnNext.Enabled = true;
                    btnPrevious.Enabled = false;
                    return;
                case ZalriLor.StepsTypes.Middle:
                    btnFinish.Enabled = false;
                    btnNext.Enabled = true;
                    btnPrevious.Enabled = true;
                    return;
                case ZalriLor.StepsTypes.Last:
                    btnFinish.Enabled = true;
                    btnNext.Enabled = false;
                    btnPrevious.Enabled = true;
                    return;
            }
        }

        #endregion

        #region "Validations"

        /// <summary>
        /// Runs the check for one step and shows any collected message in a single box. Steps with
        /// no case, such as Finish, return false.
        /// </summary>
        private bool ValidateStep(ReportStep p_Step)
        {
            bool valid = false;
            string message = "";
            try {
                switch (p_Step) {
                    case ReportStep.Select:
                        valid = ValidateSelect(ref message);
                        break;
                    case ReportStep.General:
                        valid = ValidateGeneral(ref message);
                        break;
                    case ReportStep.Parameters:
                        valid = true;
                        break;
                    case ReportStep.Sql:
                        valid = ValidateSql(ref message);
                        break;
                    case ReportStep.Delivery:
                        valid = true;
                        break;
                    case ReportStep.Events:
                        valid = true;
                        break;
                    case ReportStep.Roles:
                        valid = ValidateRoles(ref message);
                        break;
                    case ReportStep.DataSource:
                        valid = ValidateSettings();
                        break;
                    case ReportStep.Editor:
                        valid = true;
                        break;
                }
                if (message.Length != 0) {
                    XtraMessageBox.Show(message, EmbeddedResources.cpc(6735));
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            return valid;
        }

        /// <summary>
        /// Runtime settings pages are not checked here and always pass.
        /// </summary>
        private bool ValidateSettings()
        {
            return true;
        }

        /// <summary>
        /// Requires a chosen report type. When the report keeps a required connection at the Report
        /// position, that connection must also pass TestConnection; for the Select step this is the
        /// explorer picker's connection.
        /// </summary>
        private bool ValidateSelect(ref string message)
        {
            bool valid = false;
            try {
                if (cboDatabase.Text == "") {
                    message += EmbeddedResources.cpc(28822);
                }
                if (_fmReport != null) {
                    BDataManager.ConnectionData connection = GetConnection(ReportStep.Select);
                    if (_fmReport.ConnectionPosition == BReport.Interfaces.ConnectionPositions.Report && _fmReport.ConnectionRequired) {
                        if (connection == null || !connection.TestConnection(Functions.cpe(), DatabaseContext.cos(), false)) {
                            message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.ConnectionInvalid);
                        }
                    }
                }
                if (message.Length == 0) {
                    valid = true;
                }
            } catch (System.Exception ex) {
                valid = false;
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            return valid;
        }

        private bool ValidateGeneral(ref string message)
        {
            bool valid = false;
            try {
                // Checks differ by origin. File reports need a usable connection (it may be null
                // unless required), a connection string if the box is ticked, and a source file
                // that exists on disk. Sql reports need command text in ucSQL. Url reports need
                // only a non-empty source, with no existence check. Custom reports need nothing
                // here.
                switch (_fmReport.ReportOrigin) {
                    case BReport.ReportOrigins.File:
                        BDataManager.ConnectionData connection = GetConnection(_fmStep);
                        if (connection == null) {
                            if (_fmReport.ConnectionRequired) {
                                message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.ConnectionInvalid);
                            }
                        } else if (!connection.IsValid) {
                            message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.ConnectionInvalid);
                        } else if (!connection.TestConnection(Functions.cpe(), DatabaseContext.cos(), false)) {
                            message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.ConnectionInvalid);
                        }
                        if (chkConnectionString.Checked && string.IsNullOrEmpty(memConnectionString.Text)) {
                            message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.FieldMandatory);
                        }
                        if (string.IsNullOrEmpty(txtSourceFile.Text)) {
                            message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.SourceFileMissing);
                        } else if (!System.IO.File.Exists(txtSourceFile.Text)) {
                            message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.SourceFileNotFound);
                        }
                        break;
                    case BReport.ReportOrigins.Sql:
                        if (ucSQL.Command == null || string.IsNullOrEmpty(ucSQL.Command.CommandText)) {
                            message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.SqlQueryMissing);
                        }
                        break;
                    case BReport.ReportOrigins.Url:
                        if (string.IsNullOrEmpty(txtSourceFile.Text)) {
                            message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.SourceFileMissing);
                        }
                        break;
                }
                // Every origin requires a report name. Problems are appended, so several can be
                // shown at once.
                if (string.IsNullOrEmpty(txtReportName.Text)) {
                    message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.ReportNameMissing);
                }
                if (message.Length == 0) {
                    valid = true;
                }
            } catch (System.Exception ex) {
                valid = false;
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            return valid;
        }

        /// <summary>
        /// The roles control decides validity; this method only adds the message.
        /// </summary>
        private bool ValidateRoles(ref string message)
        {
            bool valid = false;
            try {
                valid = rolRight.ValidateRoles();
                if (!valid) {
                    message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.RolesInvalid);
                }
            } catch (System.Exception ex) {
                valid = false;
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            return valid;
        }

        /// <summary>
        /// Checks run only when the external data source is ticked. A command and a mapping table
        /// are required, and every mapping row needs a table name. The loop stops at the first
        /// incomplete row, so that message appears once.
        /// </summary>
        private bool ValidateSql(ref string message)
        {
            bool valid = false;
            try {
                if (chkSqlDataSource.Checked) {
                    if (brdSqlCommand.Command == null) {
                        message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.SqlCommandMissing);
                    }
                    dsMiscData.ReportDataSourceMappingDataTable mappings = grdMappings.DataSource as dsMiscData.ReportDataSourceMappingDataTable;
                    if (mappings == null) {
                        message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.FieldMandatory);
                    } else {
                        foreach (dsMiscData.ReportDataSourceMappingRow row in mappings.Rows) {
                            if (row.IsTableNameNull() || string.IsNullOrEmpty(row.TableName)) {
                                message += string.Format(EmbeddedResources.cpc(28877), TranslationLibrary.Translation.MappingIncomplete);
                                break;
                            }
                        }
                    }
                }
                if (message.Length == 0) {
                    valid = true;
                }
            } catch (System.Exception ex) {
                valid = false;
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            return valid;
        }

        #endregion

        #region "SQL Data"

        private void LoadSqlData()
        {
            // The check box follows the report's flag. With at least one data source, the first
            // command is loaded into the editor and existing mapping rows take their table names
            // from the report. Subreport rows are looked up by their ReportName.
            chkSqlDataSource.Checked = _fmReport.UseExternalSource;
            if (_fmReport.DataSources != null && _fmReport.DataSources.Count > 0) {
                brdSqlCommand.Initialize(DatabaseContext.cos(), Functions.cpe(), _fmReport.Connection);
                brdSqlCommand.Command = _fmReport.DataSources[0];
                brdSqlCommand.SelectedTab = BReport.BSQLCommand.TabTypes.Query;
                dsMiscData.ReportDataSourceMappingDataTable mappings = grdMappings.DataSource as dsMiscData.ReportDataSourceMappingDataTable;
                if (mappings != null) {
                    foreach (dsMiscData.ReportDataSourceMappingRow row in mappings.Rows) {
                        if (row.IsSubreport) {
                            row.TableName = _fmReport.Subreports[row.ReportName].DataMember;
                        } else {
                            row.TableName = _fmReport.DataMember;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the mapping rows' table names back to the report and subreports. It then replaces
        /// DataSources with a new list holding only the editor's command. When the box is unticked,
        /// only the flag is stored.
        /// </summary>
        private void SaveSqlData()
        {
            try {
                _fmReport.UseExternalSource = chkSqlDataSource.Checked;
                if (chkSqlDataSource.Checked) {
                    dsMiscData.ReportDataSourceMappingDataTable mappings = grdMappings.DataSource as dsMiscData.ReportDataSourceMappingDataTable;
                    foreach (dsMiscData.ReportDataSourceMappingRow row in mappings.Rows) {
                        if (row.IsSubreport) {
                            _fmReport.Subreports[row.ReportName].DataMember = row.TableName;
                        } else {
                            _fmReport.DataMember = row.TableName;
                        }
                    }
                    if (_fmReport.DataSources != null) {
                        _fmReport.DataSources.Clear();
                    }
                    _fmReport.DataSources = new BDataManager.Commands();
                    _fmReport.DataSources.Add(brdSqlCommand.Command);
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// Handles both command and column changes. It refills the table combo from the result
        /// columns and builds a mapping table only if none exists, so table names already picked
        /// survive later edits. A new table uses the first result column's parent table for every
        /// row.
        /// </summary>
        private void brdSqlCommand_CommandChanged(object sender, EventArgs e)
        {
            try {
                BReport.BSQLCommand sqlCommand = sender as BReport.BSQLCommand;
                if (sqlCommand != null) {
                    dsMiscData.ReportDataSourceMappingDataTable mappings = grdMappings.DataSource as dsMiscData.ReportDataSourceMappingDataTable;
                    LoadTableItems(sqlCommand.Command.ResultColumns);
                    if (mappings == null) {
                        if (sqlCommand.Command.ResultColumns != null && sqlCommand.Command.ResultColumns.Count > 0) {
                            mappings = CreateMappingTable(sqlCommand.Command.ResultColumns[0].Parent);
                        }
                    }
                    grdMappings.DataSource = mappings;
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// Adds each distinct parent table once, in order of first appearance, all with image 0.
        /// For example, columns from tables A, B, A give the items A and B.
        /// </summary>
        private void LoadTableItems(BDataManager.ColumnsCollection columns)
        {
            repTables.Items.Clear();
            if (columns != null) {
                List<string> tableNames = new List<string>();
                foreach (BDataManager.ColumnData column in columns) {
                    if (!tableNames.Contains(column.Parent)) {
                        tableNames.Add(column.Parent);
                    }
                }
                foreach (string tableName in tableNames) {
                    repTables.Items.Add(new ImageComboBoxItem(tableName, 0));
                }
            }
        }

        /// <summary>
        /// Adds one row for the main report with IsSubreport false, then one row per subreport.
        /// Every row starts with the same table name.
        /// </summary>
        private dsMiscData.ReportDataSourceMappingDataTable CreateMappingTable(string tableName)
        {
            dsMiscData.ReportDataSourceMappingDataTable mappings = new dsMiscData.ReportDataSourceMappingDataTable();
            try {
                dsMiscData.ReportDataSourceMappingRow row = mappings.NewReportDataSourceMappingRow();
                row.ReportName = _fmReport.ReportName;
                row.Caption = string.Format(EmbeddedResources.cpc(28923), _fmReport.ReportName);
                row.IsSubreport = false;
                row.TableName = tableName;
                mappings.Rows.Add(row);
                if (_fmReport.Subreports != null) {
                    foreach (BReport.Subreport subreport in _fmReport.Subreports) {
                        row = mappings.NewReportDataSourceMappingRow();
                        row.ReportName = subreport.Name;
                        row.Caption = string.Format(EmbeddedResources.cpc(28956), subreport.Name);
                        row.IsSubreport = true;
                        row.TableName = tableName;
                        mappings.Rows.Add(row);
                    }
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
            return mappings;
        }

        private void chkSqlDataSource_CheckedChanged(object sender, EventArgs e)
        {
            // The whole command-and-mapping area is enabled or disabled by the check box.
            lcSql.Enabled = chkSqlDataSource.Checked;
        }

        private void ucSQL_CommandChanged(object sender, EventArgs e)
        {
            // A new command reloads the source first; the command text is then mirrored into
            // txtSourceFile, replacing the path set by LoadSourceData. A null command clears the
            // field.
            LoadSourceData();
            if (ucSQL.Command != null) {
                txtSourceFile.Text = ucSQL.Command.CommandText;
                return;
            }
            txtSourceFile.Text = "";
        }

        #endregion

        #region "Parameters"

        /// <summary>
        /// Loads a fresh instance of the report and merges its parameters into _fmReport.Parameters
        /// before redrawing the list. If GetFormData returns null, the caught exception is reported
        /// and the list stays unchanged.
        /// </summary>
        private void brdParameters_RefreshRequested(object sender, EventArgs e)
        {
            try {
                BReport.Interfaces.IRtReport sourceReport = GetFormData(_fmReport);
                _fmReport.Parameters.Merge(sourceReport.Parameters);
                brdParameters.RefreshParameters();
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        #endregion

        #region "Delivery"

        /// <summary>
        /// Binds the delivery list to the report only on the first visit, unless reload is true.
        /// Navigating back and forward therefore keeps edits made in the control.
        /// </summary>
        private void LoadDelivery(bool reload)
        {
            try {
                if (reload || bdiDelivery.DataSource == null) {
                    bdiDelivery.DataSource = _fmReport.DeliveryList;
                    bdiDelivery.AvailableOutputFormats = _fmReport.AvailableOutputFormats;
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// Dispatches on the Tag of the pressed toolbar button, compared with four resource
        /// strings. Two branches open function editors over the report's source code and write it
        /// back only when the editor returns true. One clears the formula. The last opens an
        /// expression editor over the report's parameters and data and stores the result as a plain
        /// value.
        /// </summary>
        private void bdiDelivery_FormulaButtonClick(object sender, ElleNex.FormulaButtonEventArgs e)
        {
            try {
                ElleNex.IFormulaControl formulaControl = (ElleNex.IFormulaControl)sender;
                BSource.CodeNamespace sourceCode = _fmReport.SourceCode;
                if (e.ButtonObject is ToolStripButton) {
                    ToolStripButton button = (ToolStripButton)e.ButtonObject;
                    string action = Convert.ToString(button.Tag);
                    if (action == EmbeddedResources.cpc(7742)) {
                        if (BReport.GlobalFunctions.EditFunction(formulaControl, typeof(string), ref sourceCode, EmbeddedResources.cpc(7862), "", _fmReport.IMID, BReport.GlobalFunctions.GetSourceCodeType(false))) {
                            _fmReport.SourceCode = sourceCode;
                        }
                    } else if (action == EmbeddedResources.cpc(7775)) {
                        RepozenveTro.ClearFormula(null, formulaControl);
                    } else if (action == EmbeddedResources.cpc(7812)) {
                        if (BReport.GlobalFunctions.EditFunction(ref sourceCode, _fmReport.IMID, BReport.GlobalFunctions.GetSourceCodeType(false))) {
                            _fmReport.SourceCode = sourceCode;
                        }
                    } else if (action == EmbeddedResources.cpc(7833)) {
                        string value = BDataManager.BValueSourceHelper.RetrieveStringValue(formulaControl.ValueSource);
                        BReport.Expressions.DataTable expressionData = new BReport.Expressions.DataTable();
                        expressionData.AddParameterCollection(_fmReport.Parameters, ElleNex.ResolveTypes.Default);
                        expressionData.AddSourceOwnerData(_fmReport, ElleNex.ResolveTypes.Default);
                        ZalriLor.Interfaces.IIdentifiedMember member = formulaControl as ZalriLor.Interfaces.IIdentifiedMember;
                        if (BReport.GlobalFunctions.EditExpression(formulaControl, typeof(string), expressionData, ref value, member.IMID)) {
                            formulaControl.SetValueSource(value, FilterComponents.Parameter.ValueSourceTypes.Value);
                        }
                    }
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// Passes the action to the shared property handler. For UpdateControl on a TreeView
        /// target, it also fills the tree with the report's parameters under one root node and
        /// expands all nodes.
        /// </summary>
        private void bdiDelivery_FormulaButtonPrepareAction(object sender, ElleNex.BFormulaProperties.PropertyActions action, object target)
        {
            try {
                BReport.GlobalFunctions.ProcessPropertyAction(_fmReport, null, sender, action, target, "", "", BReport.PredefinedValues.PredefinedValuesList.None, null, EmbeddedResources.cpc(7629), false, true, false, BReport.IgnorePropertyList.NA);
                if (action == ElleNex.BFormulaProperties.PropertyActions.UpdateControl) {
                    TreeView tree = target as TreeView;
                    if (tree != null) {
                        string parentNode = EmbeddedResources.cpc(7629);
                        BReport.GlobalFunctions.LoadParameters(EmbeddedResources.cpc(28888), null, _fmReport.Parameters, tree, parentNode, EmbeddedResources.cpc(7629), false, "", true, false);
                        tree.ExpandAll();
                    }
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        #endregion

        #region "Event"

        /// <summary>
        /// A report without events leaves the panel as it was.
        /// </summary>
        private void LoadEvents()
        {
            try {
                if (_fmReport.Events != null) {
                    events1.LoadData(_fmReport.Events);
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// Pending edits are committed first. A clone is stored, so later panel edits change the
        /// report only when this runs again.
        /// </summary>
        private void SaveEvents()
        {
            try {
                events1.EndEdit();
                _fmReport.Events = events1.Events.Clone();
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// Opens the method editor for one event. The header is built from the event's format with
        /// three resource values, and the body with empty values. Only when the editor reports
        /// success are the source code, method name and method list written back.
        /// </summary>
        private void events1_AttemptOpenEditor(object sender, BReport.BEventsEventArgs e)
        {
            try {
                BSource.CodeNamespace sourceCode = BReport.GlobalFunctions.PrepareSourceCode(_fmReport.SourceCode, BReport.GlobalFunctions.GetSourceCodeType(false));
                string methodHeader = string.Format(e.TargetEvent.Format, EmbeddedResources.cpc(28985), EmbeddedResources.cpc(29000), EmbeddedResources.cpc(29005));
                string methodBody = string.Format(e.TargetEvent.Format, "", "", "");
                string methodName = e.TargetEvent.MethodName;
                if (LantaRio.Functions.EditMethod(ref sourceCode, ref methodName, null, methodHeader, methodBody, null, Guid.Empty)) {
                    _fmReport.SourceCode = sourceCode;
                    e.MethodName = methodName;
                    e.Methods = sourceCode.ItemAreas;
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// Gives the events panel the methods found in the report's prepared source code.
        /// </summary>
        private void events1_RequestMethods(object sender, BReport.BEventRequestMethodsEventArgs e)
        {
            try {
                BSource.CodeNamespace sourceCode = BReport.GlobalFunctions.PrepareSourceCode(_fmReport.SourceCode, BReport.GlobalFunctions.GetSourceCodeType(false));
                e.Methods = sourceCode.ItemAreas;
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        #endregion

        #region "Roles"

        /// <summary>
        /// Fetches the roles for the report's ID on the first visit, or whenever reload is true,
        /// and redraws the control.
        /// </summary>
        private void LoadRoles(bool reload)
        {
            try {
                if (reload || rolRight.grdRoles.DataSource == null) {
                    rolRight.grdRoles.DataSource = RepozenveTro.GetReportRoles(_fmReport.ReportID);
                    rolRight.RefreshRoles();
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.CRITICAL, "", false, false);
            }
        }

        /// <summary>
        /// Opens the settings dialog on its Roles page, then reloads the roles and sets the ref
        /// flag, so the roles control knows its data was replaced.
        /// </summary>
        private void rolRight_RolesRequest(ref bool reload)
        {
            try {
                frmSettings settings = new frmSettings();
                settings.ActiveSettingType = frmSettings.SettingsTypes.Roles;
                settings.ShowDialog(this);
                LoadRoles(true);
                reload = true;
            } catch (System.Exception) {
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer component container before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It adds nine fixed tab pages in step order, and LoadSettingsPages takes
        /// their count as _fmStart. It starts grpConnectionString hidden, gives the Finish and
        /// Cancel buttons their dialog results, and routes both command events of brdSqlCommand to
        /// one handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportData));
            btnPrevious = new SimpleButton();
            cboDatabase = new ImageComboBoxEdit();
            lcSelect = new LayoutControl();
            lueExplorerConnection = new BReport.BConnectionData();
            lcgSelect = new LayoutControlGroup();
            lciDatabase = new LayoutControlItem();
            lciReportConnection = new LayoutControlItem();
            memRemarks = new MemoEdit();
            lcGeneral = new LayoutControl();
            ucSQL = new BReport.BSQLCommand();
            lueParentConnection = new BReport.BConnectionData();
            txtSourceFile = new ButtonEdit();
            txtReportName = new TextEdit();
            txtDescription = new TextEdit();
            cboOutput = new ComboBoxEdit();
            lcgGeneral = new LayoutControlGroup();
            lciSourceFile = new LayoutControlItem();
            lciReportName = new LayoutControlItem();
            lciDescription = new LayoutControlItem();
            lciRemarks = new LayoutControlItem();
            lciParentConnection = new LayoutControlItem();
            lciOutput = new LayoutControlItem();
            lciSourceSql = new LayoutControlItem();
            memConnectionString = new MemoEdit();
            chkConnectionString = new CheckEdit();
            btnConnectionString = new SimpleButton();
            btnNext = new SimpleButton();
            btnCancel = new SimpleButton();
            btnFinish = new SimpleButton();
            dlgOpenFile = new OpenFileDialog();
            toolTip = new ToolTip();
            lblTaskName = new LabelControl();
            xtcSettings = new XtraTabControl();
            pagGeneral = new XtraTabPage();
            grpConnectionString = new GroupControl();
            pagSelect = new XtraTabPage();
            pagParameters = new XtraTabPage();
            brdParameters = new BReport.Controls.Parameters.BParameters();
            pagSql = new XtraTabPage();
            chkSqlDataSource = new CheckEdit();
            lcSql = new LayoutControl();
            grdMappings = new GridControl();
            gvMappings = new GridView();
            colReportName = new GridColumn();
            colTableName = new GridColumn();
            repTables = new RepositoryItemImageComboBox();
            imgMappings = new ImageCollection();
            brdSqlCommand = new BReport.BSQLCommand();
            lcgSql = new LayoutControlGroup();
            lciSqlCommand = new LayoutControlItem();
            lciMappings = new LayoutControlItem();
            pagDelivery = new XtraTabPage();
            lblDelivery = new LabelControl();
            bdiDelivery = new ElleNex.BDeliveryList();
            pagEvents = new XtraTabPage();
            events1 = new BReport.EventsPanel();
            lblEvents = new LabelControl();
            pagRoles = new XtraTabPage();
            rolRight = new BReport.BRolesRight();
            pagEditor = new XtraTabPage();
            rtfEditor = new ElleNex.BRTFEditor();
            pagFinish = new XtraTabPage();
            lblFinish = new LabelControl();
            errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            layoutConverter = new DevExpress.XtraLayout.Converter.LayoutConverter();
            ((System.ComponentModel.ISupportInitialize)(cboDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcSelect)).BeginInit();
            lcSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(lueExplorerConnection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciReportConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(memRemarks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcGeneral)).BeginInit();
            lcGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(lueParentConnection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSourceFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtReportName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cboOutput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgGeneral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciSourceFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciReportName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciRemarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciParentConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciSourceSql)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(memConnectionString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkConnectionString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xtcSettings)).BeginInit();
            xtcSettings.SuspendLayout();
            pagGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grpConnectionString)).BeginInit();
            grpConnectionString.SuspendLayout();
            pagSelect.SuspendLayout();
            pagParameters.SuspendLayout();
            pagSql.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkSqlDataSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcSql)).BeginInit();
            lcSql.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grdMappings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvMappings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repTables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imgMappings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgSql)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciSqlCommand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciMappings)).BeginInit();
            pagDelivery.SuspendLayout();
            pagEvents.SuspendLayout();
            pagRoles.SuspendLayout();
            pagEditor.SuspendLayout();
            pagFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // btnPrevious
            // 
            btnPrevious.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPrevious.Location = new Point(385, 377);
            btnPrevious.Name = EmbeddedResources.cpc(10531);
            btnPrevious.Size = new Size(79, 29);
            btnPrevious.TabIndex = 11;
            btnPrevious.Text = EmbeddedResources.cpc(10562);
            btnPrevious.Click += new EventHandler(btnPrevious_Click);
            // 
            // cboDatabase
            // 
            cboDatabase.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboDatabase.EditValue = "";
            cboDatabase.Location = new Point(86, 12);
            cboDatabase.Name = EmbeddedResources.cpc(29045);
            cboDatabase.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            cboDatabase.Size = new Size(629, 20);
            cboDatabase.StyleController = lcSelect;
            cboDatabase.TabIndex = 5;
            cboDatabase.EditValueChanged += new EventHandler(cboDatabase_EditValueChanged);
            // 
            // lcSelect
            // 
            lcSelect.Controls.Add(cboDatabase);
            lcSelect.Controls.Add(lueExplorerConnection);
            lcSelect.Dock = DockStyle.Fill;
            lcSelect.Location = new Point(0, 0);
            lcSelect.Name = EmbeddedResources.cpc(5658);
            lcSelect.Root = lcgSelect;
            lcSelect.Size = new Size(727, 333);
            lcSelect.TabIndex = 32;
            lcSelect.Text = EmbeddedResources.cpc(5658);
            // 
            // lueExplorerConnection
            // 
            lueExplorerConnection.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lueExplorerConnection.AvailableConnections = null;
            lueExplorerConnection.ConnectionData = null;
            lueExplorerConnection.Location = new Point(86, 36);
            lueExplorerConnection.AllowNew = true;
            lueExplorerConnection.Name = EmbeddedResources.cpc(29072);
            lueExplorerConnection.DatabaseOnly = false;
            lueExplorerConnection.Properties.Appearance.BackColor = SystemColors.Window;
            lueExplorerConnection.Properties.Appearance.Options.UseBackColor = true;
            lueExplorerConnection.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(),
                new EditorButton(ButtonPredefines.Delete)});
            lueExplorerConnection.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            lueExplorerConnection.ShowTestButton = true;
            lueExplorerConnection.AllowDefault = false;
            lueExplorerConnection.Size = new Size(629, 20);
            lueExplorerConnection.StyleController = lcSelect;
            lueExplorerConnection.TabIndex = 31;
            // 
            // lcgSelect
            // 
            lcgSelect.CustomizationFormText = EmbeddedResources.cpc(9732);
            lcgSelect.EnableIndentsWithoutBorders = DefaultBoolean.True;
            lcgSelect.GroupBordersVisible = false;
            lcgSelect.Items.AddRange(new BaseLayoutItem[] {
                lciDatabase,
                lciReportConnection});
            lcgSelect.Location = new Point(0, 0);
            lcgSelect.Name = EmbeddedResources.cpc(9732);
            lcgSelect.Size = new Size(727, 333);
            lcgSelect.Text = EmbeddedResources.cpc(9732);
            lcgSelect.TextVisible = false;
            // 
            // lciDatabase
            // 
            lciDatabase.Control = cboDatabase;
            lciDatabase.CustomizationFormText = EmbeddedResources.cpc(29097);
            lciDatabase.Location = new Point(0, 0);
            lciDatabase.Name = EmbeddedResources.cpc(29120);
            lciDatabase.Size = new Size(707, 24);
            lciDatabase.Text = EmbeddedResources.cpc(29097);
            lciDatabase.TextSize = new Size(70, 13);
            // 
            // lciReportConnection
            // 
            lciReportConnection.Control = lueExplorerConnection;
            lciReportConnection.CustomizationFormText = EmbeddedResources.cpc(9926);
            lciReportConnection.Location = new Point(0, 24);
            lciReportConnection.Name = EmbeddedResources.cpc(29161);
            lciReportConnection.Size = new Size(707, 289);
            lciReportConnection.Text = EmbeddedResources.cpc(9926);
            lciReportConnection.TextSize = new Size(70, 13);
            lciReportConnection.Visibility = LayoutVisibility.Never;
            // 
            // memRemarks
            // 
            memRemarks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            memRemarks.Location = new Point(125, 264);
            memRemarks.Name = EmbeddedResources.cpc(29208);
            memRemarks.Properties.MaxLength = 50;
            memRemarks.Size = new Size(590, 57);
            memRemarks.StyleController = lcGeneral;
            memRemarks.TabIndex = 17;
            // 
            // lcGeneral
            // 
            lcGeneral.Controls.Add(ucSQL);
            lcGeneral.Controls.Add(lueParentConnection);
            lcGeneral.Controls.Add(txtSourceFile);
            lcGeneral.Controls.Add(txtReportName);
            lcGeneral.Controls.Add(memRemarks);
            lcGeneral.Controls.Add(txtDescription);
            lcGeneral.Controls.Add(cboOutput);
            lcGeneral.Dock = DockStyle.Fill;
            lcGeneral.Location = new Point(0, 0);
            lcGeneral.Name = EmbeddedResources.cpc(11969);
            lcGeneral.Root = lcgGeneral;
            lcGeneral.Size = new Size(727, 333);
            lcGeneral.TabIndex = 26;
            lcGeneral.Text = EmbeddedResources.cpc(11969);
            // 
            // ucSQL
            // 
            ucSQL.Appearance.BackColor = SystemColors.Control;
            ucSQL.Appearance.Options.UseBackColor = true;
            ucSQL.Command = null;
            ucSQL.Variables = BReport.CommandVariablesList.Functions | BReport.CommandVariablesList.Parameters;
            ucSQL.Location = new Point(125, 36);
            ucSQL.Name = EmbeddedResources.cpc(8146);
            ucSQL.Connection = null;
            ucSQL.Parameters = null;
            ucSQL.Report = null;
            ucSQL.ShowToolbar = false;
            ucSQL.Size = new Size(590, 128);
            ucSQL.TabIndex = 33;
            ucSQL.DataType = BReport.BSQLCommand.DataTypes.Command;
            ucSQL.CommandChanged += new EventHandler(ucSQL_CommandChanged);
            // 
            // lueParentConnection
            // 
            lueParentConnection.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lueParentConnection.AvailableConnections = null;
            lueParentConnection.ConnectionData = null;
            lueParentConnection.EditValue = "";
            lueParentConnection.Location = new Point(125, 168);
            lueParentConnection.AllowNew = true;
            lueParentConnection.Name = EmbeddedResources.cpc(29223);
            lueParentConnection.DatabaseOnly = false;
            lueParentConnection.Properties.Appearance.BackColor = SystemColors.Window;
            lueParentConnection.Properties.Appearance.Options.UseBackColor = true;
            lueParentConnection.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(),
                new EditorButton(ButtonPredefines.Delete)});
            lueParentConnection.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            lueParentConnection.ShowTestButton = true;
            lueParentConnection.AllowDefault = false;
            lueParentConnection.Size = new Size(590, 20);
            lueParentConnection.StyleController = lcGeneral;
            lueParentConnection.TabIndex = 32;
            // 
            // txtSourceFile
            // 
            txtSourceFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtSourceFile.Location = new Point(125, 12);
            txtSourceFile.Name = EmbeddedResources.cpc(29248);
            txtSourceFile.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            txtSourceFile.Size = new Size(590, 20);
            txtSourceFile.StyleController = lcGeneral;
            txtSourceFile.TabIndex = 25;
            txtSourceFile.ButtonClick += new ButtonPressedEventHandler(txtSourceFile_ButtonClick);
            // 
            // txtReportName
            // 
            txtReportName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtReportName.Location = new Point(125, 192);
            txtReportName.Name = EmbeddedResources.cpc(29283);
            txtReportName.Properties.MaxLength = 50;
            txtReportName.Size = new Size(590, 20);
            txtReportName.StyleController = lcGeneral;
            txtReportName.TabIndex = 11;
            // 
            // txtDescription
            // 
            txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDescription.Location = new Point(125, 240);
            txtDescription.Name = EmbeddedResources.cpc(29310);
            txtDescription.Properties.MaxLength = 100;
            txtDescription.Size = new Size(590, 20);
            txtDescription.StyleController = lcGeneral;
            txtDescription.TabIndex = 13;
            // 
            // cboOutput
            // 
            cboOutput.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboOutput.Location = new Point(125, 216);
            cboOutput.Name = EmbeddedResources.cpc(29351);
            cboOutput.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            cboOutput.Size = new Size(590, 20);
            cboOutput.StyleController = lcGeneral;
            cboOutput.TabIndex = 6;
            // 
            // lcgGeneral
            // 
            lcgGeneral.CustomizationFormText = EmbeddedResources.cpc(12212);
            lcgGeneral.EnableIndentsWithoutBorders = DefaultBoolean.True;
            lcgGeneral.GroupBordersVisible = false;
            lcgGeneral.Items.AddRange(new BaseLayoutItem[] {
                lciSourceFile,
                lciReportName,
                lciDescription,
                lciRemarks,
                lciParentConnection,
                lciOutput,
                lciSourceSql});
            lcgGeneral.Location = new Point(0, 0);
            lcgGeneral.Name = EmbeddedResources.cpc(12212);
            lcgGeneral.Size = new Size(727, 333);
            lcgGeneral.Text = EmbeddedResources.cpc(12212);
            lcgGeneral.TextVisible = false;
            // 
            // lciSourceFile
            // 
            lciSourceFile.Control = txtSourceFile;
            lciSourceFile.CustomizationFormText = EmbeddedResources.cpc(29384);
            lciSourceFile.Location = new Point(0, 0);
            lciSourceFile.Name = EmbeddedResources.cpc(12251);
            lciSourceFile.Size = new Size(707, 24);
            lciSourceFile.Text = EmbeddedResources.cpc(29384);
            lciSourceFile.TextSize = new Size(109, 13);
            // 
            // lciReportName
            // 
            lciReportName.Control = txtReportName;
            lciReportName.CustomizationFormText = EmbeddedResources.cpc(29407);
            lciReportName.Location = new Point(0, 180);
            lciReportName.Name = EmbeddedResources.cpc(12270);
            lciReportName.Size = new Size(707, 24);
            lciReportName.Text = EmbeddedResources.cpc(29407);
            lciReportName.TextSize = new Size(109, 13);
            // 
            // lciDescription
            // 
            lciDescription.Control = txtDescription;
            lciDescription.CustomizationFormText = EmbeddedResources.cpc(9799);
            lciDescription.Location = new Point(0, 228);
            lciDescription.Name = EmbeddedResources.cpc(9851);
            lciDescription.Size = new Size(707, 24);
            lciDescription.Text = EmbeddedResources.cpc(9799);
            lciDescription.TextSize = new Size(109, 13);
            // 
            // lciRemarks
            // 
            lciRemarks.AppearanceItemCaption.Options.UseTextOptions = true;
            lciRemarks.AppearanceItemCaption.TextOptions.VAlignment = VertAlignment.Top;
            lciRemarks.Control = memRemarks;
            lciRemarks.CustomizationFormText = EmbeddedResources.cpc(9984);
            lciRemarks.Location = new Point(0, 252);
            lciRemarks.Name = EmbeddedResources.cpc(9993);
            lciRemarks.Size = new Size(707, 61);
            lciRemarks.Text = EmbeddedResources.cpc(9984);
            lciRemarks.TextSize = new Size(109, 13);
            // 
            // lciParentConnection
            // 
            lciParentConnection.Control = lueParentConnection;
            lciParentConnection.CustomizationFormText = EmbeddedResources.cpc(9926);
            lciParentConnection.Location = new Point(0, 156);
            lciParentConnection.Name = EmbeddedResources.cpc(29430);
            lciParentConnection.Size = new Size(707, 24);
            lciParentConnection.Text = EmbeddedResources.cpc(9926);
            lciParentConnection.TextSize = new Size(109, 13);
            lciParentConnection.Visibility = LayoutVisibility.Never;
            // 
            // lciOutput
            // 
            lciOutput.Control = cboOutput;
            lciOutput.CustomizationFormText = EmbeddedResources.cpc(29477);
            lciOutput.Location = new Point(0, 204);
            lciOutput.Name = EmbeddedResources.cpc(12615);
            lciOutput.Size = new Size(707, 24);
            lciOutput.Text = EmbeddedResources.cpc(29477);
            lciOutput.TextSize = new Size(109, 13);
            // 
            // lciSourceSql
            // 
            lciSourceSql.AppearanceItemCaption.Options.UseTextOptions = true;
            lciSourceSql.AppearanceItemCaption.TextOptions.VAlignment = VertAlignment.Top;
            lciSourceSql.Control = ucSQL;
            lciSourceSql.CustomizationFormText = EmbeddedResources.cpc(8131);
            lciSourceSql.Location = new Point(0, 24);
            lciSourceSql.Name = EmbeddedResources.cpc(29520);
            lciSourceSql.Size = new Size(707, 132);
            lciSourceSql.Text = EmbeddedResources.cpc(8131);
            lciSourceSql.TextLocation = Locations.Default;
            lciSourceSql.TextSize = new Size(109, 13);
            // 
            // memConnectionString
            // 
            memConnectionString.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            memConnectionString.Location = new Point(7, 25);
            memConnectionString.Name = EmbeddedResources.cpc(29541);
            memConnectionString.Properties.Appearance.BackColor = SystemColors.Control;
            memConnectionString.Properties.Appearance.Options.UseBackColor = true;
            memConnectionString.Properties.ReadOnly = true;
            memConnectionString.Size = new Size(219, 90);
            memConnectionString.TabIndex = 16;
            // 
            // chkConnectionString
            // 
            chkConnectionString.Location = new Point(5, 1);
            chkConnectionString.Name = EmbeddedResources.cpc(29584);
            chkConnectionString.Properties.Caption = "";
            chkConnectionString.Size = new Size(18, 19);
            chkConnectionString.TabIndex = 15;
            chkConnectionString.CheckedChanged += new EventHandler(chkConnectionString_CheckedChanged);
            // 
            // btnConnectionString
            // 
            btnConnectionString.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnConnectionString.Enabled = false;
            btnConnectionString.Location = new Point(232, 25);
            btnConnectionString.Name = EmbeddedResources.cpc(29611);
            btnConnectionString.Size = new Size(25, 22);
            btnConnectionString.TabIndex = 10;
            btnConnectionString.Text = EmbeddedResources.cpc(29646);
            btnConnectionString.Click += new EventHandler(btnConnectionString_Click);
            // 
            // btnNext
            // 
            btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnNext.Location = new Point(467, 377);
            btnNext.Name = EmbeddedResources.cpc(10579);
            btnNext.Size = new Size(79, 29);
            btnNext.TabIndex = 10;
            btnNext.Text = EmbeddedResources.cpc(10602);
            btnNext.Click += new EventHandler(btnNext_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(655, 377);
            btnCancel.Name = EmbeddedResources.cpc(5993);
            btnCancel.Size = new Size(79, 29);
            btnCancel.TabIndex = 9;
            btnCancel.Text = EmbeddedResources.cpc(10611);
            // 
            // btnFinish
            // 
            btnFinish.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnFinish.DialogResult = DialogResult.OK;
            btnFinish.Location = new Point(570, 377);
            btnFinish.Name = EmbeddedResources.cpc(6027);
            btnFinish.Size = new Size(79, 29);
            btnFinish.TabIndex = 8;
            btnFinish.Text = EmbeddedResources.cpc(10624);
            btnFinish.Click += new EventHandler(btnFinish_Click);
            // 
            // dlgOpenFile
            // 
            dlgOpenFile.Filter = EmbeddedResources.cpc(29653);
            // 
            // lblTaskName
            // 
            lblTaskName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblTaskName.Location = new Point(7, 390);
            lblTaskName.Name = EmbeddedResources.cpc(10494);
            lblTaskName.Size = new Size(59, 13);
            lblTaskName.TabIndex = 0;
            lblTaskName.Text = EmbeddedResources.cpc(12738);
            // 
            // xtcSettings
            // 
            xtcSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            xtcSettings.BorderStyle = BorderStyles.NoBorder;
            xtcSettings.BorderStylePage = BorderStyles.NoBorder;
            xtcSettings.Location = new Point(7, 10);
            xtcSettings.Name = EmbeddedResources.cpc(8099);
            xtcSettings.SelectedTabPage = pagGeneral;
            xtcSettings.ShowTabHeader = DefaultBoolean.True;
            xtcSettings.Size = new Size(733, 361);
            xtcSettings.TabIndex = 12;
            xtcSettings.TabPages.AddRange(new XtraTabPage[] {
                pagSelect,
                pagGeneral,
                pagParameters,
                pagSql,
                pagDelivery,
                pagEvents,
                pagRoles,
                pagEditor,
                pagFinish});
            xtcSettings.TabStop = false;
            // 
            // pagGeneral
            // 
            pagGeneral.Controls.Add(lcGeneral);
            pagGeneral.Controls.Add(grpConnectionString);
            pagGeneral.Name = EmbeddedResources.cpc(29684);
            pagGeneral.Size = new Size(727, 333);
            pagGeneral.Text = EmbeddedResources.cpc(12738);
            // 
            // grpConnectionString
            // 
            grpConnectionString.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grpConnectionString.CaptionLocation = Locations.Left;
            grpConnectionString.Controls.Add(memConnectionString);
            grpConnectionString.Controls.Add(chkConnectionString);
            grpConnectionString.Controls.Add(btnConnectionString);
            grpConnectionString.Location = new Point(465, -68);
            grpConnectionString.Name = EmbeddedResources.cpc(29709);
            grpConnectionString.Size = new Size(265, 125);
            grpConnectionString.TabIndex = 23;
            grpConnectionString.Text = EmbeddedResources.cpc(29744);
            grpConnectionString.Visible = false;
            // 
            // pagSelect
            // 
            pagSelect.Controls.Add(lcSelect);
            pagSelect.Name = EmbeddedResources.cpc(29811);
            pagSelect.Size = new Size(727, 333);
            pagSelect.Text = EmbeddedResources.cpc(29097);
            // 
            // pagParameters
            // 
            pagParameters.Controls.Add(brdParameters);
            pagParameters.Name = EmbeddedResources.cpc(10039);
            pagParameters.Size = new Size(727, 333);
            pagParameters.Text = EmbeddedResources.cpc(10064);
            // 
            // brdParameters
            // 
            brdParameters.ShowCaption = false;
            brdParameters.Dock = DockStyle.Fill;
            brdParameters.LayoutGuid = new Guid(EmbeddedResources.cpc(29836));
            brdParameters.Location = new Point(0, 0);
            brdParameters.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            brdParameters.Name = EmbeddedResources.cpc(10158);
            brdParameters.Report = null;
            brdParameters.Size = new Size(727, 333);
            brdParameters.TabIndex = 0;
            brdParameters.RefreshRequested += new EventHandler(brdParameters_RefreshRequested);
            // 
            // pagSql
            // 
            pagSql.Controls.Add(chkSqlDataSource);
            pagSql.Controls.Add(lcSql);
            pagSql.Name = EmbeddedResources.cpc(29909);
            pagSql.Size = new Size(727, 333);
            pagSql.Text = EmbeddedResources.cpc(29934);
            // 
            // chkSqlDataSource
            // 
            chkSqlDataSource.EditValue = true;
            chkSqlDataSource.Location = new Point(6, 13);
            chkSqlDataSource.Name = EmbeddedResources.cpc(29957);
            chkSqlDataSource.Properties.Caption = EmbeddedResources.cpc(30000);
            chkSqlDataSource.Size = new Size(256, 19);
            chkSqlDataSource.TabIndex = 16;
            chkSqlDataSource.CheckedChanged += new EventHandler(chkSqlDataSource_CheckedChanged);
            // 
            // lcSql
            // 
            lcSql.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lcSql.Controls.Add(grdMappings);
            lcSql.Controls.Add(brdSqlCommand);
            lcSql.Location = new Point(6, 39);
            lcSql.Name = EmbeddedResources.cpc(30089);
            lcSql.Root = lcgSql;
            lcSql.Size = new Size(720, 294);
            lcSql.TabIndex = 1;
            lcSql.Text = EmbeddedResources.cpc(12387);
            // 
            // grdMappings
            // 
            grdMappings.Location = new Point(2, 168);
            grdMappings.MainView = gvMappings;
            grdMappings.Name = EmbeddedResources.cpc(30114);
            grdMappings.RepositoryItems.AddRange(new RepositoryItem[] {
                repTables});
            grdMappings.Size = new Size(716, 124);
            grdMappings.TabIndex = 13;
            grdMappings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gvMappings});
            // 
            // gvMappings
            // 
            gvMappings.Columns.AddRange(new GridColumn[] {
                colReportName,
                colTableName});
            gvMappings.GridControl = grdMappings;
            gvMappings.Name = EmbeddedResources.cpc(30135);
            gvMappings.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            gvMappings.OptionsView.ShowGroupPanel = false;
            gvMappings.OptionsView.ShowIndicator = false;
            // 
            // colReportName
            // 
            colReportName.Caption = EmbeddedResources.cpc(30154);
            colReportName.FieldName = EmbeddedResources.cpc(30191);
            colReportName.Name = EmbeddedResources.cpc(30226);
            colReportName.OptionsColumn.AllowEdit = false;
            colReportName.Visible = true;
            colReportName.VisibleIndex = 0;
            colReportName.Width = 325;
            // 
            // colTableName
            // 
            colTableName.Caption = EmbeddedResources.cpc(30245);
            colTableName.ColumnEdit = repTables;
            colTableName.FieldName = EmbeddedResources.cpc(30278);
            colTableName.Name = EmbeddedResources.cpc(30305);
            colTableName.Visible = true;
            colTableName.VisibleIndex = 1;
            colTableName.Width = 329;
            // 
            // repTables
            // 
            repTables.AutoHeight = false;
            repTables.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            repTables.Name = EmbeddedResources.cpc(30322);
            repTables.SmallImages = imgMappings;
            // 
            // imgMappings
            // 
            imgMappings.ImageStream = (ImageCollectionStreamer)resources.GetObject(EmbeddedResources.cpc(8938));
            imgMappings.Images.SetKeyName(0, EmbeddedResources.cpc(30343));
            imgMappings.Images.SetKeyName(1, EmbeddedResources.cpc(30362));
            // 
            // brdSqlCommand
            // 
            brdSqlCommand.Appearance.BackColor = SystemColors.Control;
            brdSqlCommand.Appearance.Options.UseBackColor = true;
            brdSqlCommand.Command = null;
            brdSqlCommand.Variables = BReport.CommandVariablesList.Parameters;
            brdSqlCommand.Location = new Point(2, 18);
            brdSqlCommand.Name = EmbeddedResources.cpc(30383);
            brdSqlCommand.Connection = null;
            brdSqlCommand.Parameters = null;
            brdSqlCommand.Report = null;
            brdSqlCommand.ShowToolbar = false;
            brdSqlCommand.Size = new Size(716, 130);
            brdSqlCommand.TabIndex = 0;
            brdSqlCommand.DataType = BReport.BSQLCommand.DataTypes.DataSource;
            brdSqlCommand.CommandChanged += new EventHandler(brdSqlCommand_CommandChanged);
            brdSqlCommand.ColumnsChanged += new EventHandler(brdSqlCommand_CommandChanged);
            // 
            // lcgSql
            // 
            lcgSql.CustomizationFormText = EmbeddedResources.cpc(12526);
            lcgSql.EnableIndentsWithoutBorders = DefaultBoolean.True;
            lcgSql.GroupBordersVisible = false;
            lcgSql.Items.AddRange(new BaseLayoutItem[] {
                lciSqlCommand,
                lciMappings});
            lcgSql.Location = new Point(0, 0);
            lcgSql.Name = EmbeddedResources.cpc(12526);
            lcgSql.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            lcgSql.Size = new Size(720, 294);
            lcgSql.Text = EmbeddedResources.cpc(12526);
            lcgSql.TextVisible = false;
            // 
            // lciSqlCommand
            // 
            lciSqlCommand.Control = brdSqlCommand;
            lciSqlCommand.CustomizationFormText = EmbeddedResources.cpc(8131);
            lciSqlCommand.Location = new Point(0, 0);
            lciSqlCommand.Name = EmbeddedResources.cpc(30424);
            lciSqlCommand.Size = new Size(720, 150);
            lciSqlCommand.Text = EmbeddedResources.cpc(30461);
            lciSqlCommand.TextLocation = Locations.Left;
            lciSqlCommand.TextSize = new Size(172, 13);
            // 
            // lciMappings
            // 
            lciMappings.Control = grdMappings;
            lciMappings.CustomizationFormText = EmbeddedResources.cpc(30532);
            lciMappings.Location = new Point(0, 150);
            lciMappings.Name = EmbeddedResources.cpc(30547);
            lciMappings.Size = new Size(720, 144);
            lciMappings.Text = EmbeddedResources.cpc(30584);
            lciMappings.TextLocation = Locations.Left;
            lciMappings.TextSize = new Size(172, 13);
            // 
            // pagDelivery
            // 
            pagDelivery.Controls.Add(lblDelivery);
            pagDelivery.Controls.Add(bdiDelivery);
            pagDelivery.Name = EmbeddedResources.cpc(10222);
            pagDelivery.Size = new Size(727, 333);
            pagDelivery.Text = EmbeddedResources.cpc(10239);
            // 
            // lblDelivery
            // 
            lblDelivery.AllowHtmlString = true;
            lblDelivery.Location = new Point(12, 12);
            lblDelivery.Name = EmbeddedResources.cpc(13579);
            lblDelivery.Size = new Size(462, 26);
            lblDelivery.TabIndex = 2;
            lblDelivery.Text = EmbeddedResources.cpc(30639);
            // 
            // bdiDelivery
            // 
            bdiDelivery.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            bdiDelivery.AvailableOutputFormats = null;
            bdiDelivery.DataSource = null;
            bdiDelivery.FileTypes = ElleNex.DeliveryFileTypes.None;
            bdiDelivery.Location = new Point(3, 46);
            bdiDelivery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            bdiDelivery.Name = EmbeddedResources.cpc(10252);
            bdiDelivery.CallingParentType = ElleNex.DeliveryListParentTypes.Report;
            bdiDelivery.Size = new Size(723, 289);
            bdiDelivery.TabIndex = 1;
            bdiDelivery.ItemFormulaButtonClick += new ElleNex.FormulaButtonEventHandler(bdiDelivery_FormulaButtonClick);
            bdiDelivery.ItemFormulaPrepareAction += new ElleNex.FormulaButtonPrepareActionEventHandler(bdiDelivery_FormulaButtonPrepareAction);
            // 
            // pagEvents
            // 
            pagEvents.Controls.Add(events1);
            pagEvents.Controls.Add(lblEvents);
            pagEvents.Name = EmbeddedResources.cpc(31033);
            pagEvents.Size = new Size(727, 333);
            pagEvents.Text = EmbeddedResources.cpc(31050);
            // 
            // events1
            // 
            events1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            events1.EventType = BReport.EventsPanel.EventTypeList.Report;
            events1.Location = new Point(4, 46);
            events1.Name = EmbeddedResources.cpc(31063);
            events1.Size = new Size(722, 288);
            events1.TabIndex = 4;
            events1.EditEvent += new BReport.BEventsEventHandler(events1_AttemptOpenEditor);
            events1.RequestMethods += new BReport.BEventRequestMethodsEventHandler(events1_RequestMethods);
            // 
            // lblEvents
            // 
            lblEvents.AllowHtmlString = true;
            lblEvents.Location = new Point(12, 12);
            lblEvents.Name = EmbeddedResources.cpc(13321);
            lblEvents.Size = new Size(462, 26);
            lblEvents.TabIndex = 3;
            lblEvents.Text = EmbeddedResources.cpc(30639);
            // 
            // pagRoles
            // 
            pagRoles.Controls.Add(rolRight);
            pagRoles.Name = EmbeddedResources.cpc(31088);
            pagRoles.Size = new Size(727, 333);
            pagRoles.Text = EmbeddedResources.cpc(31109);
            // 
            // rolRight
            // 
            rolRight.Dock = DockStyle.Fill;
            rolRight.Location = new Point(0, 0);
            rolRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            rolRight.Name = EmbeddedResources.cpc(31126);
            rolRight.Size = new Size(727, 333);
            rolRight.TabIndex = 0;
            rolRight.TemplateType = BReport.BRolesRight.TemplateTypes.Report;
            rolRight.RolesRequest += new BReport.BRolesRight.RolesRequestHandler(rolRight_RolesRequest);
            // 
            // pagEditor
            // 
            pagEditor.Controls.Add(rtfEditor);
            pagEditor.Name = EmbeddedResources.cpc(31151);
            pagEditor.Size = new Size(727, 333);
            pagEditor.Text = EmbeddedResources.cpc(31180);
            // 
            // rtfEditor
            // 
            rtfEditor.AllowSave = false;
            rtfEditor.Dock = DockStyle.Fill;
            rtfEditor.ShowRuler = false;
            rtfEditor.Location = new Point(0, 0);
            rtfEditor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            rtfEditor.Name = EmbeddedResources.cpc(31205);
            rtfEditor.Size = new Size(727, 333);
            rtfEditor.TabIndex = 0;
            rtfEditor.Toolbars = ElleNex.BRTFEditor.ToolbarTypes.Paragraph;
            rtfEditor.ShowStatusBar = false;
            // 
            // pagFinish
            // 
            pagFinish.Controls.Add(lblFinish);
            pagFinish.Name = EmbeddedResources.cpc(10281);
            pagFinish.Size = new Size(727, 333);
            pagFinish.Text = EmbeddedResources.cpc(10310);
            // 
            // lblFinish
            // 
            lblFinish.AllowHtmlString = true;
            lblFinish.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblFinish.Appearance.Font = new Font(EmbeddedResources.cpc(9771), 12f, FontStyle.Bold);
            lblFinish.Appearance.ForeColor = Color.Red;
            lblFinish.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            lblFinish.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            lblFinish.AutoSizeMode = LabelAutoSizeMode.None;
            lblFinish.Location = new Point(4, 3);
            lblFinish.Name = EmbeddedResources.cpc(10335);
            lblFinish.Size = new Size(673, 343);
            lblFinish.TabIndex = 3;
            lblFinish.Text = EmbeddedResources.cpc(31228);
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // frmReportData
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(746, 418);
            Controls.Add(lblTaskName);
            Controls.Add(btnPrevious);
            Controls.Add(btnNext);
            Controls.Add(btnCancel);
            Controls.Add(btnFinish);
            Controls.Add(xtcSettings);
            Icon = (Icon)resources.GetObject(EmbeddedResources.cpc(6136));
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(715, 456);
            Name = EmbeddedResources.cpc(31343);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = EmbeddedResources.cpc(12738);
            Load += new EventHandler(frmReportData_Load);
            ((System.ComponentModel.ISupportInitialize)(cboDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcSelect)).EndInit();
            lcSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(lueExplorerConnection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciReportConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(memRemarks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcGeneral)).EndInit();
            lcGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(lueParentConnection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSourceFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtReportName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cboOutput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgGeneral)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciSourceFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciReportName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciRemarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciParentConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciSourceSql)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(memConnectionString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkConnectionString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xtcSettings)).EndInit();
            xtcSettings.ResumeLayout(false);
            pagGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grpConnectionString)).EndInit();
            grpConnectionString.ResumeLayout(false);
            pagSelect.ResumeLayout(false);
            pagParameters.ResumeLayout(false);
            pagSql.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkSqlDataSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcSql)).EndInit();
            lcSql.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grdMappings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvMappings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repTables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imgMappings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgSql)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciSqlCommand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciMappings)).EndInit();
            pagDelivery.ResumeLayout(false);
            pagDelivery.PerformLayout();
            pagEvents.ResumeLayout(false);
            pagEvents.PerformLayout();
            pagRoles.ResumeLayout(false);
            pagEditor.ResumeLayout(false);
            pagFinish.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

/*
 * Edits one job step object that the caller owns, through a wizard whose pages copy control values
 * into that same object. The Load handler fills the connection editors and then the controls from
 * Data while report selection events are locked. Next validates the current page, writing its
 * values into Data, before ChangeStep shows the following page and sets the buttons. Finish
 * reapplies the connection and options, validates again and then saves through ServicesHelper.
 * Process steps choose a report from a tree and edit its parameters and delivery list; other step
 * types choose a data connection and a command whose parameters are edited instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Singletons;
using ElleNex;
using BDataDrawer;
using BDataManager;
using BFilter;
using ZalriLor;
using ZalriLor.Interfaces;
using BReport;
using BReport.Interfaces;
using BReport.Jobs;
using static BReport.PredefinedValues;
using BSource;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using FilterComponents;
using RTShared;

namespace ZenveTro
{
    /// <summary>
    /// Wizard that edits one JobStep in place through Data. Tab headers are hidden, so pages change
    /// only through Next and Previous. The flow is Details, then Steps (Process steps) or
    /// Connection (other step types), then Delivery. Delivery is reached only from Steps, so for
    /// non-Process steps the Connection page is the last one.
    /// </summary>
    public sealed class frmJobStep : XtraForm
    {
        #region Fields

        /// <summary>
        /// Starts as Details, the enum default, which matches tpgStart being preselected in the
        /// designer.
        /// </summary>
        private StepPage _CurrentStep;
        /// <summary>
        /// Set while LoadData fills the controls, so selecting the saved report in the tree does
        /// not fire a reload that clears Data.Report.
        /// </summary>
        private bool _LockEvents;
        /// <summary>
        /// The caller must set this before the form loads. LoadData reads Data.Name and
        /// Data.StepType without a null check, and the catch in the Load handler would leave the
        /// form unfilled.
        /// </summary>
        private JobStep _Data;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the four pages in StepPage order; ChangeStep selects them by field rather than by
        /// index.
        /// </summary>
        private XtraTabControl dcbSteps;
        private XtraTabPage tpgDelivery;
        private Label lblStep;
        private SimpleButton btnFinish;
        private SimpleButton btnNext;
        private SimpleButton btnCancel;
        private SimpleButton btnPrevious;
        private XtraTabPage tpgInformationProcess;
        /// <summary>
        /// Report parameter items are built here by Functions.LoadParameters. Its ItemCreating
        /// event is wired to ctnParameters_ItemLoaded, and its formula buttons go to the
        /// Parameters_ handlers.
        /// </summary>
        private BContainer ctnParameters;
        private GroupControl grpParameters;
        private BComboTree uccReport;
        private XtraTabPage tpgStart;
        private TextEdit edtName;
        private MemoEdit edtDescription;
        private XtraTabPage tpgConnection;
        private GroupControl grpDeliveryParameters;
        /// <summary>
        /// Command parameter items for non-Process steps. ValidateConnection reads the values back
        /// from here into Data.Command.
        /// </summary>
        private BContainer ctnDeliveryParameters;
        /// <summary>
        /// Report connection editor on the Steps page. It starts disabled in the designer and is
        /// enabled once a report has been shown or loaded.
        /// </summary>
        private BConnectionData mnsReportConnection;
        /// <summary>
        /// Delivery list on the last Process page. Its DataSource is taken from Data.Delivery by
        /// FillDelivery and written back to Data.Delivery by SaveStep.
        /// </summary>
        private BDeliveryList cdlvDelivery;
        /// <summary>
        /// Shows the selected command text. Its button opens the command picker through
        /// SelectCommand, and it starts disabled until LoadCommandParameters finds a connection or
        /// a command.
        /// </summary>
        private ButtonEdit bedCommand;
        private LayoutControl lycStart;
        private LayoutControlGroup lycgStart;
        private LayoutControlItem lyciName;
        private LayoutControlItem lyciDescription;
        private LayoutControl lycProcess;
        private LayoutControlGroup lycgProcess;
        private LayoutControlItem lyciReport;
        private LayoutControlItem lyciParameters;
        private LayoutControlItem lyciConnection;
        private LayoutControl lycConnection;
        /// <summary>
        /// Connection editor on the Connection page. Its selected connection's Type is used as the
        /// provider when SelectCommand builds a new command.
        /// </summary>
        private BConnectionData mnsReportConnectionData;
        private LayoutControlGroup lycgConnection;
        private LayoutControlItem lyciCommand;
        private LayoutControlItem lyciDeliveryParameters;
        private LayoutControlItem lyciDeliveryConnection;
        /// <summary>
        /// Maps to JobStep.ProcessConditions: checked means Conditional and clear means None, both
        /// on load and on save.
        /// </summary>
        private CheckEdit chkProcessConditions;
        private LayoutControlItem lyciProcessConditions;

        #endregion Fields

        #region Constructors

        public frmJobStep()
        {
            // Only the controls are built here. Data is read first in the Load handler, so the
            // caller can assign Data between construction and showing the form.
            InitializeComponent();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The step being edited. Validation and SaveStep write into this same object, so the
        /// caller sees the changes even when the dialog is cancelled after a page passed
        /// validation.
        /// </summary>
        public JobStep Data
        {
            get { return _Data; }
            // Assigning a new object only stores it. After the form has loaded, the controls are
            // not refilled from the new value.
            set { _Data = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Any exception here is swallowed, so the form can open with connections or data only
        /// partly loaded.
        /// </summary>
        private void frmJobStep_Load(object sender, EventArgs e)
        {
            try
            {
                // Each editor is refreshed against the current database context with its own call
                // to GetAvailableConnectionstList. ShowReport and LoadDeliveryConnection later
                // assign fresh lists to these editors.
                Functions.RefreshReportConnections(mnsReportConnection, DatabaseContext.Current, Functions.GetAvailableConnectionstList(), null);
                Functions.RefreshReportConnections(mnsReportConnectionData, DatabaseContext.Current, Functions.GetAvailableConnectionstList(), null);

                dcbSteps.ShowTabHeader = DefaultBoolean.False;
                // With the headers hidden, lblStep, set in dcbSteps_SelectedPageChanged, is the
                // visible title of the current page.
                dcbSteps.BorderStyle = BorderStyles.NoBorder;

                // Users of the Standard edition cannot choose Xlsx as a delivery file type.
                if (Functions.IsStandardEdition(CurrentUserContext.User))
                {
                    cdlvDelivery.DisabledFileTypes = DeliveryFileTypes.Xlsx;
                }

                // LoadData runs after both connection editors are refreshed.
                LoadData();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ignored while LoadData is running, so selecting the stored report does not clear it and
        /// reload it from the database.
        /// </summary>
        private void uccReport_SelectedItemChanged(object sender, EventArgs e)
        {
            try
            {
                if (_LockEvents)
                    return;
                // A wait indicator is shown before the reload. LoadSelectedReport shows it again
                // with a different argument.
                Functions.ShowWaitCircle(10);

                LoadSelectedReport();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The current report is cleared before loading. A failed or empty load therefore leaves no
        /// report, and the Steps page then fails with ReportNotSelected. This returns true whenever
        /// no exception escapes, even if nothing was loaded.
        /// </summary>
        private bool LoadSelectedReport()
        {
            bool loaded = false;
            try
            {
                // Clearing first means a newly selected report never inherits the previous
                // report's object or parameters through Data.Report.
                ClearReport();
                Functions.ShowWaitCircle(100);
                // The argument -1 is not positive, so LoadReport takes the identifier from the
                // node currently selected in the tree.
                LoadReport(-1);
                loaded = true;
            }
            catch
            {
            }
            return loaded;
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            GoPrevious();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            GoNext();
        }

        /// <summary>
        /// btnFinish carries DialogResult.OK. Resetting it to None keeps the dialog open when
        /// SaveStep fails. SaveJobStep runs only after SaveStep succeeds.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            if (SaveStep())
            {
                // The same Data object the caller holds is passed to the service, so the caller
                // and the saved step see the same values.
                ServicesHelper.SaveJobStep(Data, false);
                return;
            }
            DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Connection and Delivery both use the Last button state, so Finish is enabled on either
        /// of them.
        /// </summary>
        private void ChangeStep(StepPage Step)
        {
            try
            {
                // The page is recorded before it is shown, so GoNext, GoPrevious and SaveStep read
                // the page the user is looking at, even if a later line throws.
                _CurrentStep = Step;
                switch (_CurrentStep)
                {
                    case StepPage.Details:
                        // Selecting a page raises SelectedPageChanged, which copies the page text
                        // into lblStep.
                        dcbSteps.SelectedTabPage = tpgStart;
                        SetButtonsState(StepsTypes.First);
                        break;
                    case StepPage.Steps:
                        dcbSteps.SelectedTabPage = tpgInformationProcess;
                        SetButtonsState(StepsTypes.Middle);
                        break;
                    case StepPage.Connection:
                        dcbSteps.SelectedTabPage = tpgConnection;
                        SetButtonsState(StepsTypes.Last);
                        break;
                    case StepPage.Delivery:
                        dcbSteps.SelectedTabPage = tpgDelivery;
                        SetButtonsState(StepsTypes.Last);
                        break;
                }
            }
            catch (Exception e)
            {
                // Unlike most handlers in this form, a failure here is shown to the user instead
                // of being swallowed.
                MessagesHelper.ShowErrors(RToolsStrs.GetExceptionMessage(e));
            }
        }

        /// <summary>
        /// The current page must validate before moving on. Connection and Delivery have no forward
        /// case, so Next does nothing there.
        /// </summary>
        private void GoNext()
        {
            try
            {
                // Validation is where page values reach Data. For example, a valid Details page
                // writes the name and description before the next page is chosen.
                if (!ValidateStep(_CurrentStep))
                    return;

                switch (_CurrentStep)
                {
                    case StepPage.Details:
                        // Data is non-null at this point because a passing ValidateStart creates
                        // it when it is missing.
                        if (Data.StepType == StepTypes.Process)
                            ChangeStep(StepPage.Steps);
                        else
                            ChangeStep(StepPage.Connection);
                        break;
                    case StepPage.Steps:
                        // Data.Report is non-null here because ValidateProcessInformation fails
                        // without a report. The document is set before FillDelivery so the
                        // delivery list works against this report's definition.
                        cdlvDelivery.CurrentDocument = Data.Report.Definition;
                        // Force is false, so a delivery list already filled on an earlier visit
                        // keeps its edits when the user returns to this page.
                        FillDelivery(false);
                        ChangeStep(StepPage.Delivery);
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirrors GoNext: Delivery goes back to Steps or Connection depending on the step type.
        /// Details has no previous page.
        /// </summary>
        private void GoPrevious()
        {
            // Going back does not validate. Edits on the page being left reach Data only through
            // handlers that write directly, such as the two ConnectionChanged handlers.
            switch (_CurrentStep)
            {
                case StepPage.Steps:
                    ChangeStep(StepPage.Details);
                    break;
                case StepPage.Connection:
                    ChangeStep(StepPage.Details);
                    break;
                case StepPage.Delivery:
                    if (Data.StepType == StepTypes.Process)
                        ChangeStep(StepPage.Steps);
                    else
                        ChangeStep(StepPage.Connection);
                    break;
            }
        }

        private void SetButtonsState(StepsTypes Step)
        {
            // Example: the Steps page passes Middle, which disables Finish and enables both Next
            // and Previous. Connection and Delivery pass Last, which enables Finish and disables
            // Next.
            switch (Step)
            {
                case StepsTypes.First:
                    btnFinish.Enabled = false;
                    btnNext.Enabled = true;
                    btnPrevious.Enabled = false;
                    break;
                case StepsTypes.Middle:
                    btnFinish.Enabled = false;
                    btnNext.Enabled = true;
                    btnPrevious.Enabled = true;
                    break;
                case StepsTypes.Last:
                    btnFinish.Enabled = true;
                    btnNext.Enabled = false;
                    btnPrevious.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Validators append their messages to error. A message box appears only when text was
        /// added, so a validator that fails through an exception returns false with no message
        /// shown.
        /// </summary>
        private bool ValidateStep(StepPage Step)
        {
            // Stays false for a page value with no case, so an unknown page blocks Next.
            bool valid = false;
            // Each validation starts with empty text, so the Error.Length checks inside the
            // validators see only messages from this call.
            string error = "";
            try
            {
                switch (Step)
                {
                    case StepPage.Details:
                        valid = ValidateStart(ref error);
                        break;
                    case StepPage.Steps:
                        valid = ValidateProcessInformation(ref error);
                        break;
                    case StepPage.Connection:
                        valid = ValidateConnection(ref error);
                        break;
                    case StepPage.Delivery:
                        valid = ValidateDelivery(ref error);
                        break;
                }

                // Messages from all checks on the page appear together in one box, captioned by a
                // resource string.
                if (error.Length != 0)
                {
                    XtraMessageBox.Show(error, EmbeddedResources.LookupString(6735), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch
            {
            }
            return valid;
        }

        /// <summary>
        /// The order of checks matters: report present, then the connection is stored into
        /// Data.Connection, then parameters. Parameter values are updated before validation, so
        /// Validate sees what the user entered. The page passes only if no error text was added.
        /// </summary>
        private bool ValidateProcessInformation(ref string Error)
        {
            bool valid = false;
            try
            {
                // The checks form an else-if chain, so only the first failure is reported. For
                // example, with no report the connection is neither read nor stored, and
                // parameters are not checked.
                if (Data.Report == null)
                {
                    Error = string.Concat(Error, RToolsStrs.ReportNotSelected);
                }
                else if (!SaveConnection())
                {
                    Error = string.Concat(Error, RToolsStrs.ConnectionNotValid);
                }
                else if (Data.Report.Parameters != null)
                {
                    Data.Report.UpdateParameters();
                    // Validate appends to the same Error text, so the length test below also
                    // catches parameter failures.
                    Data.Report.Parameters.Validate(ref Error);
                }

                // Every branch above signals failure only by adding text. A passing SaveConnection
                // with no parameters leaves Error empty and the page valid.
                if (Error.Length == 0)
                {
                    valid = true;
                }
            }
            catch (Exception)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Requires a command. Parameter values are copied from ctnDeliveryParameters into
        /// Data.Command here, so this page's edits reach the command only through validation.
        /// </summary>
        private bool ValidateConnection(ref string Error)
        {
            bool valid = false;
            try
            {
                // Example: no command chosen appends CommandNotSelected and returns false. A
                // command with null Parameters passes without copying anything.
                if (Data.Command == null)
                {
                    Error = string.Concat(Error, RToolsStrs.CommandNotSelected);
                }
                else if (Data.Command.Parameters != null)
                {
                    // Copies the values from the delivery parameter items into the command, using
                    // the current values context.
                    Functions.SaveParameterValues(ctnDeliveryParameters, Data.Command, Functions.GetValuesContext(), true);
                }

                if (Error.Length == 0)
                {
                    valid = true;
                }
            }
            catch (Exception)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// The name must contain non-whitespace, but it is stored untrimmed. Data is created on
        /// demand if none was given.
        /// </summary>
        private bool ValidateStart(ref string Error)
        {
            bool valid = false;
            try
            {
                // Example: a name of three spaces trims to length 0 and fails. A name of " A "
                // passes and is stored as " A ".
                if (edtName.Text.Trim().Length == 0)
                {
                    // The message is NameNotSet followed by a resource string, appended to any
                    // earlier text.
                    Error = string.Concat(Error, RToolsStrs.NameNotSet, EmbeddedResources.LookupString(6184));
                }
                else
                {
                    if (Data == null)
                        Data = new JobStep();

                    // Name and description are copied only when the name is valid, so a failed
                    // Details page leaves Data unchanged.
                    Data.Name = edtName.Text;
                    Data.Description = edtDescription.Text;
                }

                if (Error.Length == 0)
                {
                    valid = true;
                }
            }
            catch (Exception)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Adds no checks of its own. It passes whenever the incoming error text is empty, which is
        /// the case at both call sites.
        /// </summary>
        private bool ValidateDelivery(ref string Error)
        {
            bool valid = false;
            try
            {
                // The result depends only on the text passed in. SaveStep calls this with a fresh
                // empty string, so it returns true there.
                if (Error.Length == 0)
                {
                    valid = true;
                }
            }
            catch (Exception)
            {
                valid = false;
            }
            return valid;
        }

        private void ClearReport()
        {
            try
            {
                // Any exception is swallowed, so a failed clear goes unreported to callers such as
                // LoadReport's catch.
                Data.ClearReport();
            }
            catch
            {
            }
        }

        /// <summary>
        /// An identifier of zero or less means "use the tree selection". With no selected node
        /// nothing is loaded. Any exception clears the partly assigned report.
        /// </summary>
        private bool LoadReport(int Identifier)
        {
            bool loaded = false;
            try
            {
                // Example: -1 from LoadSelectedReport reads the tree. With no selected node the
                // method returns before touching Data.
                if (Identifier <= 0)
                {
                    BDBTree.DBNode node = uccReport.SelectedItem;
                    if (node == null)
                        return loaded;

                    // The node value must convert to an int identifier; a non-positive result
                    // loads nothing.
                    Identifier = Convert.ToInt32(node.Value);
                }

                // A positive identifier passed in directly skips the tree entirely.
                if (Identifier > 0)
                {
                    int loadResult = 0;
                    IRtReport report = null;
                    // The report comes back through the ref argument. When the call returns false,
                    // Data.Report stays as it was before the call, which is cleared when reached
                    // from LoadSelectedReport.
                    if (Tools.LoadReport(Identifier, ref loadResult, ref report, Modes.View, true, null))
                    {
                        // ShowReport runs before Data.Report is replaced, so connection defaults
                        // are chosen from this report's own connections.
                        ShowReport(report);
                        // The connection editor stays disabled until a report has loaded, since it
                        // lists that report's connections.
                        mnsReportConnection.Enabled = true;
                        // Data.Report is replaced only after ShowReport, which reads the new
                        // report through its argument and the old Data.Connection.
                        Data.Report = report;
                        // The step is attached to the report before its parameters are loaded into
                        // ctnParameters.
                        Functions.AssignJobStep(Data.Report, Data);
                        // Filling ctnParameters raises ItemCreating for each item, which may
                        // disable value controls through ctnParameters_ItemLoaded.
                        Functions.LoadParameters(Data.Report, ctnParameters, true);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure after Data.Report was assigned drops the report, so a later Next on
                // the Steps page fails with ReportNotSelected.
                ClearReport();
            }
            return loaded;
        }

        /// <summary>
        /// Applies only when the job type is not Parametrized. Every report or command parameter
        /// sourced from JobParameter is switched to a Constant source with a null value. For
        /// non-Process steps Data.Command must be set. Returns whether anything changed.
        /// </summary>
        private bool ResetJobParameterSources()
        {
            bool changed = false;
            // Data.Job is read without a null check. When called from LoadData, a missing job
            // throws into LoadData's catch and the rest of the fill is skipped.
            if (Data.Job.JobType != JobTypes.Parametrized)
            {
                if (Data.StepType == StepTypes.Process)
                {
                    if (Data.Report != null && Data.Report.Parameters != null)
                    {
                        foreach (FilterComponents.Parameter parameter in Data.Report.Parameters)
                        {
                            if (parameter.ValueSource == FilterComponents.Parameter.ValueSourceTypes.JobParameter)
                            {
                                // Example: in a job whose type is not Parametrized, a report
                                // parameter sourced from JobParameter becomes a Constant with a
                                // null value, and changed becomes true.
                                parameter.SetValueSource(null, FilterComponents.Parameter.ValueSourceTypes.Constant);
                                changed = true;
                            }
                        }
                    }
                }
                else
                {
                    // Both Data.Command and its Parameters must be non-null here. Command
                    // parameters get the same JobParameter to Constant switch as report
                    // parameters.
                    foreach (BDataManager.Parameter parameter in Data.Command.Parameters)
                    {
                        if (parameter.ValueSource == FilterComponents.Parameter.ValueSourceTypes.JobParameter)
                        {
                            parameter.SetValueSource(null, FilterComponents.Parameter.ValueSourceTypes.Constant);
                            changed = true;
                        }
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// The connection and options are copied into the report or command first, then the current
        /// page is validated again. On the Connection page that also saves the command's parameter
        /// values.
        /// </summary>
        private bool SaveStep()
        {
            bool saved = false;
            try
            {
                // Only Process and Delivery step types copy values here. Any other type goes
                // straight to the validation below.
                switch (Data.StepType)
                {
                    case StepTypes.Process:
                        // Data.Connection is set by SaveConnection during Steps validation or by
                        // mnsReportConnection_ConnectionChanged, and it is pushed into the report
                        // here.
                        Functions.SetReportConnection(Data.Report, Data.Connection);
                        Data.ProcessConditions = chkProcessConditions.Checked
                                                     ? JobStep.ProcessConditionList.Conditional
                                                     : JobStep.ProcessConditionList.None;
                        // Data.Delivery takes whatever object the list holds, which FillDelivery
                        // set from Data.Delivery when the page was first shown.
                        Data.Delivery = cdlvDelivery.DataSource;
                        break;
                    case StepTypes.Delivery:
                        // With no command selected this throws. The catch leaves saved false, so
                        // the dialog stays open.
                        Data.Command.Connection = Data.Connection;
                        Data.ProcessConditions = JobStep.ProcessConditionList.None;
                        break;
                }

                // When Finish is used from Connection or Delivery, this runs ValidateConnection or
                // ValidateDelivery. The Steps checks are not repeated here.
                if (ValidateStep(_CurrentStep))
                {
                    string error = "";
                    // With a fresh empty string this returns true, so saved follows the page
                    // validation above.
                    saved = ValidateDelivery(ref error);
                    if (error.Length != 0)
                    {
                        XtraMessageBox.Show(error, EmbeddedResources.LookupString(6735));
                    }
                }
            }
            catch
            {
            }
            return saved;
        }

        /// <summary>
        /// Fails when the step has no job. A null connection is accepted only for Process steps
        /// whose report does not require one.
        /// </summary>
        private bool SaveConnection()
        {
            bool saved = false;
            try
            {
                Job job = Data.Job;
                // A step with no job fails before the editor's connection is copied, so
                // Data.Connection is left as it was.
                if (job == null)
                    return false;

                // The editor's connection overwrites Data.Connection even when it is null, and
                // only then is it checked.
                Data.Connection = mnsReportConnection.ConnectionData;
                saved = Data.Connection != null;
                if (!saved)
                {
                    // Example: a Process step with an empty editor and a report that needs no
                    // connection passes. Any other step type with an empty editor fails.
                    if (Data.StepType == StepTypes.Process && !Functions.RequiresConnection(Data.Report))
                    {
                        saved = true;
                    }
                }
            }
            catch
            {
            }
            return saved;
        }

        /// <summary>
        /// The command box is enabled when there is a connection or a command. Layout stays
        /// suspended while the parameter items are rebuilt and is resumed in finally, even on
        /// failure.
        /// </summary>
        private bool LoadCommandParameters()
        {
            bool loaded = false;
            try
            {
                // Example: no connection but a stored command still enables the box, because the
                // branch below enables it again.
                bedCommand.Enabled = Data.Connection != null;
                ctnDeliveryParameters.SuspendLayout();
                // Items from a previous command are removed before the current command's
                // parameters are shown.
                ctnDeliveryParameters.Reset();
                if (Data.Command != null)
                {
                    bedCommand.Text = Data.Command.CommandText;
                    bedCommand.Enabled = true;
                    BReport.GlobalFunctions.ShowCommandParameters(ctnDeliveryParameters, Data.Command);
                }
                else
                {
                    // With no command the box is cleared, so a command dropped by a connection
                    // change disappears from view.
                    bedCommand.Text = "";
                }
            }
            catch (Exception ex)
            {
                // Failures are reported as warnings without stopping the form.
                ZalriLor.Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
            }
            finally
            {
                ctnDeliveryParameters.ResumeLayout();
            }
            return loaded;
        }

        /// <summary>
        /// An empty result, such as a cancelled picker, keeps the existing command. The parameter
        /// panel is rebuilt either way. Refresh repaints the form before the picker opens.
        /// </summary>
        private bool SelectCommand()
        {
            bool selected = false;
            try
            {
                // The wait cursor is cleared in finally, so it is removed even when the picker or
                // the parameter fill throws.
                FormHelper.SetWaitCursor(true, this);
                Functions.ShowWaitCircle(0);
                Refresh();

                // The picker works against Data.Connection, which the data connection editor keeps
                // current.
                string commandText = Functions.SelectCommandText(Data.Connection);
                if (!string.IsNullOrEmpty(commandText))
                {
                    // The provider comes from the data connection editor. Its ConnectionChanged
                    // handler keeps that connection equal to Data.Connection.
                    Data.Command = new BDataManager.Command(BDataManager.Command.CommandTypes.Text, DataType.Table,
                                                            mnsReportConnectionData.ConnectionData.Type);
                    // A new command object replaces the old one, so parameter values entered for
                    // the previous command are not carried over.
                    Data.Command.CommandText = commandText;
                    // The command gets the same connection object as the step.
                    Data.Command.Connection = Data.Connection;
                    // Parameters are derived from the new command text before the panel is filled.
                    Data.Command.RetrieveParameters();
                }
                // The panel is rebuilt whether or not a new command was chosen, which also
                // refreshes the box text from Data.Command.
                selected = LoadCommandParameters();
            }
            catch
            {
            }
            finally
            {
                FormHelper.SetWaitCursor(false, this);
            }
            return selected;
        }

        /// <summary>
        /// The connection list is built as: defined connections, then the report's View connection,
        /// then the job's Load connection. Data.Connection is replaced by the report's connection
        /// only when none is set or the current one has Report origin at level 2. A connection of
        /// any other origin survives a report change.
        /// </summary>
        private void ShowReport(IRtReport Report)
        {
            // A new list is assigned on every call, so connections added for an earlier report do
            // not pile up in the editor.
            mnsReportConnection.AvailableConnections = Functions.GetAvailableConnectionstList();
            BDataManager.ConnectionData connection = null;
            // A report with a missing or empty connection set adds nothing, and Data.Connection is
            // left untouched.
            if (Report.AvailableConnections != null)
            {
                if (!Report.AvailableConnections.IsEmpty)
                {
                    // The report's View connection is the one offered and used as the default.
                    connection = Report.AvailableConnections.GetConnection(AvailableConnections.AvailableConnectionTypes.View);
                    // The connection is associated with the report before it is added to the
                    // editor list.
                    Functions.AssignReport(connection, Report);
                    mnsReportConnection.AvailableConnections.Add(connection);
                    if (Data.Connection == null
                        || (Data.Connection.OriginType == BDataManager.ConnectionData.enOriginType.Report
                            && Data.Connection.OriginLevel == 2))
                    {
                        Data.Connection = connection;
                    }
                }
            }

            // The caption is bold when the report needs a connection, matching the bold captions
            // of the other required fields.
            if (Functions.RequiresConnection(Report))
            {
                // The font family comes from the same resource string used by the designer for the
                // bold captions.
                lyciConnection.AppearanceItemCaption.Font = new Font(EmbeddedResources.LookupString(9771), 8.25F, FontStyle.Bold);
            }
            else
            {
                lyciConnection.AppearanceItemCaption.Font = new Font(EmbeddedResources.LookupString(9771), 8.25F);
            }

            if (Data != null && Data.Job != null)
            {
                // The job's Load connection is added after the report's own connection, so it
                // appears later in the list.
                mnsReportConnection.AvailableConnections.Add(
                    Data.Job.AvailableConnections.GetConnection(AvailableConnections.AvailableConnectionTypes.Load));
            }

            // The editor shows Data.Connection, which may be a connection kept from before rather
            // than the report's connection.
            mnsReportConnection.ConnectionData = Data.Connection;
            if (Report != null)
            {
                mnsReportConnection.Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing without a job. The job's Load connection is offered and becomes the default
        /// only when the step has no connection yet.
        /// </summary>
        private void LoadDeliveryConnection()
        {
            if (Data != null && Data.Job != null)
            {
                // A fresh list is assigned each time, as in ShowReport, so repeated loads do not
                // add duplicate entries.
                mnsReportConnectionData.AvailableConnections = Functions.GetAvailableConnectionstList();
                BDataManager.ConnectionData connection =
                    Data.Job.AvailableConnections.GetConnection(AvailableConnections.AvailableConnectionTypes.Load);
                // The job's Load connection is offered on top of the defined connections.
                mnsReportConnectionData.AvailableConnections.Add(connection);
                // An existing step connection is kept. Only a step without one takes the job's
                // Load connection.
                if (Data.Connection == null)
                {
                    Data.Connection = connection;
                }
                // The editor is set to Data.Connection, the saved connection or the job default
                // chosen just above.
                mnsReportConnectionData.ConnectionData = Data.Connection;
            }
        }

        /// <summary>
        /// _LockEvents stays on for the whole fill and is released in finally, so report selection
        /// events resume even after a failure. Name, description and the job parameter reset apply
        /// only to a step that already has a name.
        /// </summary>
        private bool LoadData()
        {
            bool loaded = false;
            try
            {
                // The lock must be on before LoadReportsTree and SelectItem. Otherwise
                // uccReport_SelectedItemChanged would clear Data.Report and reload it.
                _LockEvents = true;
                // A new step with an empty name leaves the name and description boxes as designed
                // and keeps its parameter sources as they are.
                if (!string.IsNullOrEmpty(Data.Name))
                {
                    edtName.Text = Data.Name;
                    edtDescription.Text = Data.Description;
                    // Runs before any report or command parameters are shown, so the controls
                    // display the reset Constant sources.
                    ResetJobParameterSources();
                }

                if (Data.StepType == StepTypes.Process)
                {
                    // The tree must be filled before SelectItem can find the stored report by its
                    // identifier.
                    Functions.LoadReportsTree(uccReport.Tree, true, false, true, App.Singletons.LicenseManager.GetInstance().Edition);
                    // An identifier of 0 is treated as no stored report, so the tree selection and
                    // connection editor stay empty.
                    if (Data.Report != null && Data.Report.Identifier != 0)
                    {
                        int identifier = Data.Report.Identifier;
                        // Connections and parameters are restored only when the stored report is
                        // still present in the tree.
                        if (uccReport.SelectItem(identifier.ToString()))
                        {
                            // The stored report's connections are brought up to date with the
                            // defined connections before ShowReport reads them.
                            Functions.UpdateReportConnections(Data.Report, Functions.GetAvailableConnectionstList());
                            Functions.RefreshAvailableConnections(Data.Report.AvailableConnections,
                                                                  Functions.GetAvailableConnectionstList(),
                                                                  DatabaseContext.Current, false);
                            Functions.LoadParameters(Data.Report, ctnParameters, true);
                            // ShowReport runs after the parameters are loaded and keeps
                            // Data.Connection unless it is unset or has Report origin at level 2.
                            ShowReport(Data.Report);
                        }
                    }
                    // Only Conditional checks the box; every other value leaves it clear.
                    chkProcessConditions.Checked = Data.ProcessConditions == JobStep.ProcessConditionList.Conditional;
                }
                else
                {
                    // Command parameters are shown only when a command was stored. Data is read on
                    // the line above without a check.
                    if (Data != null && Data.Command != null)
                    {
                        LoadCommandParameters();
                    }
                    // Runs after the command panel, so on a new step bedCommand can be disabled
                    // here even though a job connection is then set as the default.
                    LoadDeliveryConnection();
                }
            }
            catch
            {
            }
            finally
            {
                // Released in finally so report selection works after LoadData, including after a
                // failure partway through.
                _LockEvents = false;
            }
            return loaded;
        }

        /// <summary>
        /// Without Force, a list already holding a delivery is left as is.
        /// </summary>
        private bool FillDelivery(bool Force)
        {
            bool filled = false;
            try
            {
                // Example: on the first visit DataSource is null and takes Data.Delivery. On a
                // later visit the list is non-null and kept unless Force is true.
                if (Force || cdlvDelivery.DataSource == null)
                {
                    cdlvDelivery.DataSource = Data.Delivery;
                }
            }
            catch (Exception ex)
            {
                // Failures are reported as information, and the list keeps its previous source.
                ZalriLor.Errors.Handle(ex, ErrorTypes.Information, "", false, false);
            }
            return filled;
        }

        private void dcbSteps_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            try
            {
                // The page's own Text becomes the visible step title.
                lblStep.Text = e.Page.Text;
            }
            catch (Exception)
            {
                // Any failure, such as an event with no page, blanks the title instead of leaving
                // a stale one.
                lblStep.Text = "";
            }
        }

        private void bedCommand_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The result is ignored; SelectCommand has already refreshed the box and panel.
            SelectCommand();
        }

        /// <summary>
        /// An item whose flag property, looked up by resource key, is true gets its value control
        /// disabled. The value starts as false, so items without that property stay editable.
        /// </summary>
        private void ctnParameters_ItemLoaded(object sender, ValueEventArgs e)
        {
            try
            {
                // The flag starts false, so a property that is missing or not found leaves the
                // item enabled.
                object value = false;
                if (Functions.TryGetProperty(e.Value, EmbeddedResources.LookupString(11765), ref value))
                {
                    if ((bool)value)
                    {
                        // The sender must be a BFilter.Item. Any other sender throws the cast
                        // error to Errors.Handle and nothing is disabled.
                        BFilter.Item item = (BFilter.Item)sender;
                        item.ValueControl.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Process steps look in the report and Delivery steps in the command. Other step types, or
        /// any exception, yield null.
        /// </summary>
        private FilterComponents.Parameter GetParameterByName(string Name)
        {
            FilterComponents.Parameter parameter = null;
            try
            {
                // Data, and the report or command, are read without null checks. A missing one
                // throws into the catch and yields null.
                switch (Data.StepType)
                {
                    case StepTypes.Process:
                        // Report parameters are found with FindParameter, and command parameters
                        // below with GetByName.
                        parameter = Data.Report.Parameters.FindParameter(Name);
                        break;
                    case StepTypes.Delivery:
                        parameter = Data.Command.Parameters.GetByName(Name);
                        break;
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Information, "", false, false);
            }
            return parameter;
        }

        /// <summary>
        /// The action is chosen by comparing the button Tag with resource strings. Nothing happens
        /// when no parameter matches the item name. The job's code namespace is written back only
        /// when the editor returns true, so a cancelled edit leaves it unchanged.
        /// </summary>
        private void Parameters_FormulaSourceAction(object sender, FormulaButtonEventArgs e)
        {
            try
            {
                FormHelper.SetWaitCursor(true, this);

                // The filter item is found by walking from the button's control. Its SearchItem is
                // used as the parameter name.
                BFilter.Item item = BReport.GlobalFunctions.GetParentFilterItem(sender as Control);
                FilterComponents.Parameter parameter = GetParameterByName(item.SearchItem);
                // The code namespace is read from, and written back to, the step's parent as a
                // Job.
                Job job = Data.Parent as Job;

                if (parameter != null)
                {
                    Functions.ShowWaitCircle(1);

                    IFormulaControl formulaControl = sender as IFormulaControl;
                    // The namespace is created before any action is chosen and passed by ref, so
                    // the editors can change it before it is written back.
                    CodeNamespace codeNamespace = FunctionsCC.CreateCodeNamespace(job);

                    ToolStripButton button = e.ButtonObject as ToolStripButton;
                    if (button != null)
                    {
                        // The Tag must be non-null. Tags that match none of the three resource
                        // strings do nothing.
                        string action = button.Tag.ToString();
                        if (action == EmbeddedResources.LookupString(7742))
                        {
                            if (FormsFunctions.EditFormula(parameter, formulaControl, ref codeNamespace,
                                                           EmbeddedResources.LookupString(7862), "",
                                                           job.GetJobConnectionData(),
                                                           Functions.GetImports(true)))
                            {
                                FunctionsCC.SetCodeNamespace(job, codeNamespace);
                            }
                        }
                        else if (action == EmbeddedResources.LookupString(7775))
                        {
                            // Clearing goes through LantaRio.Functions with the found parameter
                            // and its control, with no editor shown.
                            LantaRio.Functions.ClearFunction(parameter, formulaControl);
                        }
                        else if (action == EmbeddedResources.LookupString(7812))
                        {
                            // The SQL editor works on the code namespace only, with the job's
                            // connection data and imports.
                            if (FormsFunctions.SQLEditor(ref codeNamespace, job.GetJobConnectionData(),
                                                         Functions.GetImports(true)))
                            {
                                FunctionsCC.SetCodeNamespace(job, codeNamespace);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Information, "", false, false);
            }
            finally
            {
                // Runs on every path, so the cursor is reset even when the parameter is missing or
                // an editor throws.
                FormHelper.SetWaitCursor(false, this);
            }
        }

        /// <summary>
        /// Clearing the connection also drops the command, because the command is built for that
        /// connection's provider.
        /// </summary>
        private void mnsReportConnectionData_ConnectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The editor's connection replaces the step's, including null.
                Data.Connection = mnsReportConnectionData.ConnectionData;
                if (Data.Connection == null)
                {
                    Data.Command = null;
                }
                // Rebuilding here enables or disables bedCommand for the new connection and
                // empties the panel when the command was dropped.
                LoadCommandParameters();
            }
            catch
            {
            }
        }

        /// <summary>
        /// A report connection change goes straight into Data.Connection, with no validation until
        /// the page is left.
        /// </summary>
        private void mnsReportConnection_ConnectionChanged(object sender, EventArgs e)
        {
            try
            {
                // No list, report or command is updated here. SaveStep later pushes this
                // connection into the report or command.
                Data.Connection = mnsReportConnection.ConnectionData;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Like the parameter handler but for delivery fields, which are treated as string formulas
        /// with no parameter. The resolve action builds a table of document and job columns and
        /// stores the resolved text as a Constant value.
        /// </summary>
        private void cdlvDelivery_FormulaSourceAction(object sender, FormulaButtonEventArgs e)
        {
            try
            {
                // A direct cast, unlike the parameter handler, so a sender that is not an
                // IFormulaControl throws into the catch.
                IFormulaControl formulaControl = (IFormulaControl)sender;
                Job job = Data.Parent as Job;
                CodeNamespace codeNamespace = FunctionsCC.CreateCodeNamespace(job);

                ToolStripButton button = e.ButtonObject as ToolStripButton;
                if (button != null)
                {
                    string action = button.Tag.ToString();
                    if (action == EmbeddedResources.LookupString(7742))
                    {
                        // The formula is typed as string and bound to the control alone, with no
                        // parameter object.
                        if (FormsFunctions.EditFormula(formulaControl, typeof(string), ref codeNamespace,
                                                       EmbeddedResources.LookupString(7862), "",
                                                       job.GetJobConnectionData(),
                                                       Functions.GetImports(false)))
                        {
                            // The job's namespace changes only when the editor returns true.
                            FunctionsCC.SetCodeNamespace(job, codeNamespace);
                        }
                    }
                    else if (action == EmbeddedResources.LookupString(7775))
                    {
                        // A typed null selects the overload that takes a parameter; only the
                        // control is cleared.
                        LantaRio.Functions.ClearFunction((FilterComponents.Parameter)null, formulaControl);
                    }
                    else if (action == EmbeddedResources.LookupString(7812))
                    {
                        if (FormsFunctions.SQLEditor(ref codeNamespace, job.GetJobConnectionData(),
                                                     Functions.GetImports(false)))
                        {
                            FunctionsCC.SetCodeNamespace(job, codeNamespace);
                        }
                    }
                    else if (action == EmbeddedResources.LookupString(7833))
                    {
                        // The control's current text is the starting value for the expression
                        // editor, and it is replaced only on confirmation.
                        string value = ((Control)formulaControl).Text;
                        BReport.Expressions.DataTable table = new BReport.Expressions.DataTable();
                        // The expression table offers the job's parameters and then its source
                        // owner data, both with ResolveTypes.All.
                        table.AddParameterCollection(job.Parameters, ResolveTypes.All);
                        table.AddSourceOwnerData(job, ResolveTypes.All);
                        IIdentifiedMember member = formulaControl as IIdentifiedMember;
                        // The control must also be an IIdentifiedMember; its IMID is passed to the
                        // expression editor.
                        if (BReport.GlobalFunctions.EditExpression(formulaControl, typeof(string), table, ref value, member.IMID))
                        {
                            // The resolved text is stored as a Constant, replacing any earlier
                            // formula source on the control.
                            formulaControl.SetValueSource(value, FilterComponents.Parameter.ValueSourceTypes.Constant);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Information, "", false, false);
            }
        }

        /// <summary>
        /// Controls outside a parameter item, such as those in the delivery list, get a null
        /// parameter and only the FromVariable predefined values. Parameter items get All.
        /// </summary>
        private void Parameters_FormulaSourcePrepareAction(object sender, BFormulaProperties.PropertyActions Action, object Value)
        {
            try
            {
                // Shared by both parameter containers and the delivery list, so the job is read
                // from Data.Parent as for the button handlers.
                Job job = Data.Parent as Job;
                BFilter.Item item = BReport.GlobalFunctions.GetParentFilterItem(sender as Control);
                PredefinedValuesList valuesList = PredefinedValuesList.FromVariable;
                FilterComponents.Parameter parameter = null;

                // Only a control inside a filter item is matched to a parameter by its SearchItem
                // name.
                if (item != null)
                {
                    parameter = GetParameterByName(item.SearchItem);
                    valuesList = PredefinedValuesList.All;
                }

                // Every action is first passed to the shared property handler with the chosen
                // parameter, job and predefined values list.
                BReport.GlobalFunctions.ProcessPropertyAction(job, parameter, sender, Action, Value, "", "", valuesList, null,
                                                    EmbeddedResources.LookupString(7626), false, true, false,
                                                    IgnorePropertyList.Name);

                // Resolve actions also fill the tree that Value carries with parameters and
                // command result columns.
                if (Action == BFormulaProperties.PropertyActions.Resolve)
                {
                    TreeView tree = Value as TreeView;
                    if (tree != null)
                    {
                        IFormulaControl formulaControl = sender as IFormulaControl;
                        string suggestedText = "";

                        // For a non-constant source, the suggested text is the wrapped value
                        // followed by the source value, so the tree can mark the current choice.
                        if (formulaControl != null &&
                            formulaControl.ValueSource.Type != FilterComponents.Parameter.ValueSourceTypes.Constant)
                        {
                            suggestedText = string.Concat(
                                Globals.Enclose((int)formulaControl.ValueSource.Type, '»', '»', true),
                                formulaControl.ValueSource.Data.ToString());
                        }

                        string name = Functions.GetControlName(sender);
                        // Job parameters are added under one resource caption, with suggestedText
                        // marking the current choice.
                        BReport.GlobalFunctions.LoadParameters(EmbeddedResources.LookupString(7646), parameter, job.Parameters, tree,
                                                       name, suggestedText, true, "", true, false);
                        // The step's Variables are offered as command result columns under a
                        // second resource caption.
                        BReport.GlobalFunctions.LoadCommandResultColumns(EmbeddedResources.LookupString(7675), Data.Variables, tree, name,
                                                         suggestedText);
                        // Expanding every node leaves the marked current choice visible without
                        // further clicks.
                        tree.ExpandAll();
                    }
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Information, "", false, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; controls on the form are disposed by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods

        #region Designer

        /// <summary>
        /// Builds the pages, layouts and buttons. Most names and captions come from
        /// EmbeddedResources by number, and events are wired at the end of each control's block.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmJobStep));
            this.dcbSteps = new XtraTabControl();
            this.tpgStart = new XtraTabPage();
            this.lycStart = new LayoutControl();
            this.edtName = new TextEdit();
            this.edtDescription = new MemoEdit();
            this.lycgStart = new LayoutControlGroup();
            this.lyciName = new LayoutControlItem();
            this.lyciDescription = new LayoutControlItem();
            this.tpgInformationProcess = new XtraTabPage();
            this.lycProcess = new LayoutControl();
            this.chkProcessConditions = new CheckEdit();
            this.uccReport = new BComboTree();
            this.grpParameters = new GroupControl();
            this.ctnParameters = new BContainer();
            this.mnsReportConnection = new BConnectionData();
            this.lycgProcess = new LayoutControlGroup();
            this.lyciReport = new LayoutControlItem();
            this.lyciParameters = new LayoutControlItem();
            this.lyciConnection = new LayoutControlItem();
            this.lyciProcessConditions = new LayoutControlItem();
            this.tpgConnection = new XtraTabPage();
            this.lycConnection = new LayoutControl();
            this.mnsReportConnectionData = new BConnectionData();
            this.bedCommand = new ButtonEdit();
            this.grpDeliveryParameters = new GroupControl();
            this.ctnDeliveryParameters = new BContainer();
            this.lycgConnection = new LayoutControlGroup();
            this.lyciCommand = new LayoutControlItem();
            this.lyciDeliveryParameters = new LayoutControlItem();
            this.lyciDeliveryConnection = new LayoutControlItem();
            this.tpgDelivery = new XtraTabPage();
            this.cdlvDelivery = new BDeliveryList();
            this.lblStep = new Label();
            this.btnPrevious = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.btnFinish = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dcbSteps)).BeginInit();
            this.dcbSteps.SuspendLayout();
            this.tpgStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lycStart)).BeginInit();
            this.lycStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lycgStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciDescription)).BeginInit();
            this.tpgInformationProcess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lycProcess)).BeginInit();
            this.lycProcess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkProcessConditions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParameters)).BeginInit();
            this.grpParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnsReportConnection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lycgProcess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciProcessConditions)).BeginInit();
            this.tpgConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lycConnection)).BeginInit();
            this.lycConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnsReportConnectionData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedCommand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDeliveryParameters)).BeginInit();
            this.grpDeliveryParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lycgConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciCommand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciDeliveryParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciDeliveryConnection)).BeginInit();
            this.tpgDelivery.SuspendLayout();
            this.SuspendLayout();
            // 
            // dcbSteps
            // 
            this.dcbSteps.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dcbSteps.Location = new Point(12, 12);
            this.dcbSteps.Name = EmbeddedResources.LookupString(8099);
            this.dcbSteps.SelectedTabPage = this.tpgStart;
            this.dcbSteps.Size = new Size(673, 377);
            this.dcbSteps.TabIndex = 0;
            this.dcbSteps.TabPages.AddRange(new XtraTabPage[] {
                this.tpgStart,
                this.tpgInformationProcess,
                this.tpgConnection,
                this.tpgDelivery});
            this.dcbSteps.SelectedPageChanged += new TabPageChangedEventHandler(this.dcbSteps_SelectedPageChanged);
            // 
            // tpgStart
            // 
            this.tpgStart.Controls.Add(this.lycStart);
            this.tpgStart.Name = EmbeddedResources.LookupString(11780);
            this.tpgStart.Size = new Size(667, 349);
            this.tpgStart.Text = EmbeddedResources.LookupString(2700);
            // 
            // lycStart
            // 
            this.lycStart.Controls.Add(this.edtName);
            this.lycStart.Controls.Add(this.edtDescription);
            this.lycStart.Dock = DockStyle.Fill;
            this.lycStart.Location = new Point(0, 0);
            this.lycStart.Name = EmbeddedResources.LookupString(5658);
            this.lycStart.Root = this.lycgStart;
            this.lycStart.Size = new Size(667, 349);
            this.lycStart.TabIndex = 32;
            this.lycStart.Text = EmbeddedResources.LookupString(5658);
            // 
            // edtName
            // 
            this.edtName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.edtName.Location = new Point(77, 12);
            this.edtName.Name = EmbeddedResources.LookupString(11801);
            this.edtName.Size = new Size(578, 20);
            this.edtName.StyleController = this.lycStart;
            this.edtName.TabIndex = 15;
            // 
            // edtDescription
            // 
            this.edtDescription.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.edtDescription.Location = new Point(77, 36);
            this.edtDescription.Name = EmbeddedResources.LookupString(11826);
            this.edtDescription.Size = new Size(578, 301);
            this.edtDescription.StyleController = this.lycStart;
            this.edtDescription.TabIndex = 17;
            // 
            // lycgStart
            // 
            this.lycgStart.CustomizationFormText = EmbeddedResources.LookupString(9732);
            this.lycgStart.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.lycgStart.GroupBordersVisible = false;
            this.lycgStart.Items.AddRange(new BaseLayoutItem[] {
                this.lyciName,
                this.lyciDescription});
            this.lycgStart.Location = new Point(0, 0);
            this.lycgStart.Name = EmbeddedResources.LookupString(9732);
            this.lycgStart.Size = new Size(667, 349);
            this.lycgStart.Text = EmbeddedResources.LookupString(9732);
            this.lycgStart.TextVisible = false;
            // 
            // lyciName
            // 
            this.lyciName.AppearanceItemCaption.Font = new Font(EmbeddedResources.LookupString(9771), 8.25F, FontStyle.Bold);
            this.lyciName.AppearanceItemCaption.Options.UseFont = true;
            this.lyciName.Control = this.edtName;
            this.lyciName.CustomizationFormText = EmbeddedResources.LookupString(11863);
            this.lyciName.Location = new Point(0, 0);
            this.lyciName.Name = EmbeddedResources.LookupString(11882);
            this.lyciName.Size = new Size(647, 24);
            this.lyciName.Text = EmbeddedResources.LookupString(11863);
            this.lyciName.TextSize = new Size(61, 13);
            // 
            // lyciDescription
            // 
            this.lyciDescription.Control = this.edtDescription;
            this.lyciDescription.CustomizationFormText = EmbeddedResources.LookupString(9799);
            this.lyciDescription.Location = new Point(0, 24);
            this.lyciDescription.Name = EmbeddedResources.LookupString(9822);
            this.lyciDescription.Size = new Size(647, 305);
            this.lyciDescription.Text = EmbeddedResources.LookupString(9799);
            this.lyciDescription.TextSize = new Size(61, 13);
            // 
            // tpgInformationProcess
            // 
            this.tpgInformationProcess.Controls.Add(this.lycProcess);
            this.tpgInformationProcess.Name = EmbeddedResources.LookupString(11905);
            this.tpgInformationProcess.Size = new Size(667, 349);
            this.tpgInformationProcess.Text = EmbeddedResources.LookupString(11938);
            // 
            // lycProcess
            // 
            this.lycProcess.Controls.Add(this.chkProcessConditions);
            this.lycProcess.Controls.Add(this.uccReport);
            this.lycProcess.Controls.Add(this.grpParameters);
            this.lycProcess.Controls.Add(this.mnsReportConnection);
            this.lycProcess.Dock = DockStyle.Fill;
            this.lycProcess.Location = new Point(0, 0);
            this.lycProcess.Name = EmbeddedResources.LookupString(11969);
            this.lycProcess.Root = this.lycgProcess;
            this.lycProcess.Size = new Size(667, 349);
            this.lycProcess.TabIndex = 8;
            this.lycProcess.Text = EmbeddedResources.LookupString(11969);
            // 
            // chkProcessConditions
            // 
            this.chkProcessConditions.Location = new Point(86, 60);
            this.chkProcessConditions.Name = EmbeddedResources.LookupString(11998);
            this.chkProcessConditions.Properties.Caption = EmbeddedResources.LookupString(12029);
            this.chkProcessConditions.Properties.GlyphAlignment = HorzAlignment.Default;
            this.chkProcessConditions.Size = new Size(569, 19);
            this.chkProcessConditions.StyleController = this.lycProcess;
            this.chkProcessConditions.TabIndex = 74;
            // 
            // uccReport
            // 
            this.uccReport.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.uccReport.Location = new Point(86, 12);
            this.uccReport.Name = EmbeddedResources.LookupString(12114);
            this.uccReport.SelectedItemData = null;
            this.uccReport.SelectedText = "";
            this.uccReport.Size = new Size(569, 21);
            this.uccReport.TabIndex = 6;
            this.uccReport.TreeSize = new Size(0, 0);
            this.uccReport.SelectedItemChanged += new EventHandler(this.uccReport_SelectedItemChanged);
            // 
            // grpParameters
            // 
            this.grpParameters.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.grpParameters.Controls.Add(this.ctnParameters);
            this.grpParameters.Location = new Point(12, 83);
            this.grpParameters.Name = EmbeddedResources.LookupString(12135);
            this.grpParameters.Size = new Size(643, 254);
            this.grpParameters.TabIndex = 3;
            this.grpParameters.Text = EmbeddedResources.LookupString(10064);
            // 
            // ctnParameters
            // 
            this.ctnParameters.AutoScroll = true;
            this.ctnParameters.BottomMargin = 6;
            this.ctnParameters.CaptionWidth = 120;
            this.ctnParameters.DataSource = null;
            this.ctnParameters.Dock = DockStyle.Fill;
            this.ctnParameters.DrawBorder = false;
            this.ctnParameters.HorizontalSpace = 6;
            this.ctnParameters.ItemAutoHeight = true;
            this.ctnParameters.ItemHeight = 20;
            this.ctnParameters.LeftMargin = 6;
            this.ctnParameters.Location = new Point(2, 21);
            this.ctnParameters.Name = EmbeddedResources.LookupString(12154);
            this.ctnParameters.RightMargin = 6;
            this.ctnParameters.Size = new Size(639, 231);
            this.ctnParameters.TabIndex = 0;
            this.ctnParameters.TopMargin = 6;
            this.ctnParameters.UseFormulaButton = FormulaButonType.All;
            this.ctnParameters.VerticalDistance = 6;
            this.ctnParameters.ItemFormulaButtonClick += new FormulaButtonEventHandler(this.Parameters_FormulaSourceAction);
            this.ctnParameters.ItemFormulaPrepareAction += new FormulaButtonPrepareActionEventHandler(this.Parameters_FormulaSourcePrepareAction);
            this.ctnParameters.ItemCreating += new ValueEventHandler(this.ctnParameters_ItemLoaded);
            // 
            // mnsReportConnection
            // 
            this.mnsReportConnection.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.mnsReportConnection.AvailableConnections = null;
            this.mnsReportConnection.ConnectionData = null;
            this.mnsReportConnection.Enabled = false;
            this.mnsReportConnection.Location = new Point(86, 36);
            this.mnsReportConnection.MenuVisible = true;
            this.mnsReportConnection.Name = EmbeddedResources.LookupString(12193);
            this.mnsReportConnection.OnlyDefault = false;
            this.mnsReportConnection.Properties.AppearanceReadOnly.BackColor = SystemColors.Window;
            this.mnsReportConnection.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.mnsReportConnection.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(),
                new EditorButton(ButtonPredefines.Glyph)});
            this.mnsReportConnection.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.mnsReportConnection.ShowButtons = true;
            this.mnsReportConnection.ShowLoad = false;
            this.mnsReportConnection.Size = new Size(569, 20);
            this.mnsReportConnection.StyleController = this.lycProcess;
            this.mnsReportConnection.TabIndex = 30;
            this.mnsReportConnection.ConnectionChanged += new EventHandler(this.mnsReportConnection_ConnectionChanged);
            // 
            // lycgProcess
            // 
            this.lycgProcess.CustomizationFormText = EmbeddedResources.LookupString(12212);
            this.lycgProcess.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.lycgProcess.GroupBordersVisible = false;
            this.lycgProcess.Items.AddRange(new BaseLayoutItem[] {
                this.lyciReport,
                this.lyciParameters,
                this.lyciConnection,
                this.lyciProcessConditions});
            this.lycgProcess.Location = new Point(0, 0);
            this.lycgProcess.Name = EmbeddedResources.LookupString(12212);
            this.lycgProcess.Size = new Size(667, 349);
            this.lycgProcess.Text = EmbeddedResources.LookupString(12212);
            this.lycgProcess.TextVisible = false;
            // 
            // lyciReport
            // 
            this.lyciReport.AppearanceItemCaption.Font = new Font(EmbeddedResources.LookupString(9771), 8.25F, FontStyle.Bold);
            this.lyciReport.AppearanceItemCaption.Options.UseFont = true;
            this.lyciReport.Control = this.uccReport;
            this.lyciReport.CustomizationFormText = EmbeddedResources.LookupString(9158);
            this.lyciReport.Location = new Point(0, 0);
            this.lyciReport.Name = EmbeddedResources.LookupString(12251);
            this.lyciReport.Size = new Size(647, 24);
            this.lyciReport.Text = EmbeddedResources.LookupString(9158);
            this.lyciReport.TextSize = new Size(70, 13);
            // 
            // lyciParameters
            // 
            this.lyciParameters.Control = this.grpParameters;
            this.lyciParameters.CustomizationFormText = EmbeddedResources.LookupString(12270);
            this.lyciParameters.Location = new Point(0, 71);
            this.lyciParameters.Name = EmbeddedResources.LookupString(12270);
            this.lyciParameters.Size = new Size(647, 258);
            this.lyciParameters.Text = EmbeddedResources.LookupString(12270);
            this.lyciParameters.TextSize = new Size(0, 0);
            this.lyciParameters.TextToControlDistance = 0;
            this.lyciParameters.TextVisible = false;
            // 
            // lyciConnection
            // 
            this.lyciConnection.Control = this.mnsReportConnection;
            this.lyciConnection.CustomizationFormText = EmbeddedResources.LookupString(9926);
            this.lyciConnection.Location = new Point(0, 24);
            this.lyciConnection.Name = EmbeddedResources.LookupString(12307);
            this.lyciConnection.Size = new Size(647, 24);
            this.lyciConnection.Text = EmbeddedResources.LookupString(9926);
            this.lyciConnection.TextSize = new Size(70, 13);
            // 
            // lyciProcessConditions
            // 
            this.lyciProcessConditions.Control = this.chkProcessConditions;
            this.lyciProcessConditions.CustomizationFormText = EmbeddedResources.LookupString(12350);
            this.lyciProcessConditions.Location = new Point(0, 48);
            this.lyciProcessConditions.Name = EmbeddedResources.LookupString(12350);
            this.lyciProcessConditions.Size = new Size(647, 23);
            this.lyciProcessConditions.Text = EmbeddedResources.LookupString(3533);
            this.lyciProcessConditions.TextSize = new Size(70, 13);
            // 
            // tpgConnection
            // 
            this.tpgConnection.Controls.Add(this.lycConnection);
            this.tpgConnection.Name = EmbeddedResources.LookupString(8112);
            this.tpgConnection.Size = new Size(667, 349);
            this.tpgConnection.Text = EmbeddedResources.LookupString(8131);
            // 
            // lycConnection
            // 
            this.lycConnection.Controls.Add(this.mnsReportConnectionData);
            this.lycConnection.Controls.Add(this.bedCommand);
            this.lycConnection.Controls.Add(this.grpDeliveryParameters);
            this.lycConnection.Dock = DockStyle.Fill;
            this.lycConnection.Location = new Point(0, 0);
            this.lycConnection.Name = EmbeddedResources.LookupString(12387);
            this.lycConnection.Root = this.lycgConnection;
            this.lycConnection.Size = new Size(667, 349);
            this.lycConnection.TabIndex = 28;
            this.lycConnection.Text = EmbeddedResources.LookupString(12387);
            // 
            // mnsReportConnectionData
            // 
            this.mnsReportConnectionData.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.mnsReportConnectionData.AvailableConnections = null;
            this.mnsReportConnectionData.ConnectionData = null;
            this.mnsReportConnectionData.Location = new Point(97, 12);
            this.mnsReportConnectionData.MenuVisible = true;
            this.mnsReportConnectionData.Name = EmbeddedResources.LookupString(12416);
            this.mnsReportConnectionData.OnlyDefault = false;
            this.mnsReportConnectionData.Properties.AppearanceReadOnly.BackColor = SystemColors.Window;
            this.mnsReportConnectionData.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.mnsReportConnectionData.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(),
                new EditorButton(ButtonPredefines.Glyph)});
            this.mnsReportConnectionData.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.mnsReportConnectionData.ShowButtons = true;
            this.mnsReportConnectionData.ShowLoad = false;
            this.mnsReportConnectionData.Size = new Size(558, 20);
            this.mnsReportConnectionData.StyleController = this.lycConnection;
            this.mnsReportConnectionData.TabIndex = 31;
            this.mnsReportConnectionData.ConnectionChanged += new EventHandler(this.mnsReportConnectionData_ConnectionChanged);
            // 
            // bedCommand
            // 
            this.bedCommand.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.bedCommand.Enabled = false;
            this.bedCommand.Location = new Point(97, 36);
            this.bedCommand.Name = EmbeddedResources.LookupString(12437);
            this.bedCommand.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.bedCommand.Size = new Size(558, 20);
            this.bedCommand.StyleController = this.lycConnection;
            this.bedCommand.TabIndex = 27;
            this.bedCommand.ButtonClick += new ButtonPressedEventHandler(this.bedCommand_ButtonClick);
            // 
            // grpDeliveryParameters
            // 
            this.grpDeliveryParameters.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.grpDeliveryParameters.Controls.Add(this.ctnDeliveryParameters);
            this.grpDeliveryParameters.Location = new Point(12, 60);
            this.grpDeliveryParameters.Name = EmbeddedResources.LookupString(12466);
            this.grpDeliveryParameters.Size = new Size(643, 277);
            this.grpDeliveryParameters.TabIndex = 4;
            this.grpDeliveryParameters.Text = EmbeddedResources.LookupString(10064);
            // 
            // ctnDeliveryParameters
            // 
            this.ctnDeliveryParameters.BottomMargin = 6;
            this.ctnDeliveryParameters.CaptionWidth = 120;
            this.ctnDeliveryParameters.DataSource = null;
            this.ctnDeliveryParameters.Dock = DockStyle.Fill;
            this.ctnDeliveryParameters.DrawBorder = false;
            this.ctnDeliveryParameters.HorizontalSpace = 6;
            this.ctnDeliveryParameters.ItemAutoHeight = true;
            this.ctnDeliveryParameters.ItemHeight = 20;
            this.ctnDeliveryParameters.LeftMargin = 6;
            this.ctnDeliveryParameters.Location = new Point(2, 21);
            this.ctnDeliveryParameters.Name = EmbeddedResources.LookupString(12485);
            this.ctnDeliveryParameters.RightMargin = 6;
            this.ctnDeliveryParameters.Size = new Size(639, 254);
            this.ctnDeliveryParameters.TabIndex = 0;
            this.ctnDeliveryParameters.TopMargin = 6;
            this.ctnDeliveryParameters.UseFormulaButton = FormulaButonType.All;
            this.ctnDeliveryParameters.VerticalDistance = 6;
            this.ctnDeliveryParameters.ItemFormulaButtonClick += new FormulaButtonEventHandler(this.Parameters_FormulaSourceAction);
            this.ctnDeliveryParameters.ItemFormulaPrepareAction += new FormulaButtonPrepareActionEventHandler(this.Parameters_FormulaSourcePrepareAction);
            // 
            // lycgConnection
            // 
            this.lycgConnection.CustomizationFormText = EmbeddedResources.LookupString(12526);
            this.lycgConnection.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.lycgConnection.GroupBordersVisible = false;
            this.lycgConnection.Items.AddRange(new BaseLayoutItem[] {
                this.lyciCommand,
                this.lyciDeliveryParameters,
                this.lyciDeliveryConnection});
            this.lycgConnection.Location = new Point(0, 0);
            this.lycgConnection.Name = EmbeddedResources.LookupString(12526);
            this.lycgConnection.Size = new Size(667, 349);
            this.lycgConnection.Text = EmbeddedResources.LookupString(12526);
            this.lycgConnection.TextVisible = false;
            // 
            // lyciCommand
            // 
            this.lyciCommand.AllowHide = false;
            this.lyciCommand.AppearanceItemCaption.Font = new Font(EmbeddedResources.LookupString(9771), 8.25F, FontStyle.Bold);
            this.lyciCommand.AppearanceItemCaption.Options.UseFont = true;
            this.lyciCommand.Control = this.bedCommand;
            this.lyciCommand.CustomizationFormText = EmbeddedResources.LookupString(12565);
            this.lyciCommand.Location = new Point(0, 24);
            this.lyciCommand.Name = EmbeddedResources.LookupString(12588);
            this.lyciCommand.Size = new Size(647, 24);
            this.lyciCommand.Text = EmbeddedResources.LookupString(12565);
            this.lyciCommand.TextSize = new Size(81, 13);
            // 
            // lyciDeliveryParameters
            // 
            this.lyciDeliveryParameters.Control = this.grpDeliveryParameters;
            this.lyciDeliveryParameters.CustomizationFormText = EmbeddedResources.LookupString(12615);
            this.lyciDeliveryParameters.Location = new Point(0, 48);
            this.lyciDeliveryParameters.Name = EmbeddedResources.LookupString(12615);
            this.lyciDeliveryParameters.Size = new Size(647, 281);
            this.lyciDeliveryParameters.Text = EmbeddedResources.LookupString(12615);
            this.lyciDeliveryParameters.TextSize = new Size(0, 0);
            this.lyciDeliveryParameters.TextToControlDistance = 0;
            this.lyciDeliveryParameters.TextVisible = false;
            // 
            // lyciDeliveryConnection
            // 
            this.lyciDeliveryConnection.AppearanceItemCaption.Font = new Font(EmbeddedResources.LookupString(9771), 8.25F, FontStyle.Bold);
            this.lyciDeliveryConnection.AppearanceItemCaption.Options.UseFont = true;
            this.lyciDeliveryConnection.Control = this.mnsReportConnectionData;
            this.lyciDeliveryConnection.CustomizationFormText = EmbeddedResources.LookupString(9926);
            this.lyciDeliveryConnection.Location = new Point(0, 0);
            this.lyciDeliveryConnection.Name = EmbeddedResources.LookupString(12652);
            this.lyciDeliveryConnection.Size = new Size(647, 24);
            this.lyciDeliveryConnection.Text = EmbeddedResources.LookupString(9926);
            this.lyciDeliveryConnection.TextSize = new Size(81, 13);
            // 
            // tpgDelivery
            // 
            this.tpgDelivery.Controls.Add(this.cdlvDelivery);
            this.tpgDelivery.Name = EmbeddedResources.LookupString(10222);
            this.tpgDelivery.Size = new Size(667, 349);
            this.tpgDelivery.Text = EmbeddedResources.LookupString(10239);
            // 
            // cdlvDelivery
            // 
            this.cdlvDelivery.CurrentDocument = null;
            this.cdlvDelivery.DataSource = null;
            this.cdlvDelivery.DisabledFileTypes = DeliveryFileTypes.None;
            this.cdlvDelivery.Dock = DockStyle.Fill;
            this.cdlvDelivery.Location = new Point(0, 0);
            this.cdlvDelivery.Name = EmbeddedResources.LookupString(10252);
            this.cdlvDelivery.ParentObjectType = DeliveryListParentTypes.JobStep;
            this.cdlvDelivery.Size = new Size(667, 349);
            this.cdlvDelivery.TabIndex = 1;
            this.cdlvDelivery.ItemFormulaButtonClick += new FormulaButtonEventHandler(this.cdlvDelivery_FormulaSourceAction);
            this.cdlvDelivery.ItemFormulaPrepareAction += new FormulaButtonPrepareActionEventHandler(this.Parameters_FormulaSourcePrepareAction);
            // 
            // lblStep
            // 
            this.lblStep.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblStep.AutoSize = true;
            this.lblStep.Font = new Font(EmbeddedResources.LookupString(12697), 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblStep.Location = new Point(9, 396);
            this.lblStep.Name = EmbeddedResources.LookupString(10494);
            this.lblStep.Size = new Size(99, 18);
            this.lblStep.TabIndex = 21;
            this.lblStep.Text = EmbeddedResources.LookupString(12738);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnPrevious.Location = new Point(320, 392);
            this.btnPrevious.Name = EmbeddedResources.LookupString(10531);
            this.btnPrevious.Size = new Size(79, 28);
            this.btnPrevious.TabIndex = 20;
            this.btnPrevious.Text = EmbeddedResources.LookupString(10562);
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnNext.Location = new Point(405, 392);
            this.btnNext.Name = EmbeddedResources.LookupString(10579);
            this.btnNext.Size = new Size(79, 28);
            this.btnNext.TabIndex = 19;
            this.btnNext.Text = EmbeddedResources.LookupString(10602);
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(605, 392);
            this.btnCancel.Name = EmbeddedResources.LookupString(5993);
            this.btnCancel.Size = new Size(79, 28);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = EmbeddedResources.LookupString(10611);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnFinish.DialogResult = DialogResult.OK;
            this.btnFinish.Location = new Point(520, 392);
            this.btnFinish.Name = EmbeddedResources.LookupString(6027);
            this.btnFinish.Size = new Size(79, 28);
            this.btnFinish.TabIndex = 17;
            this.btnFinish.Text = EmbeddedResources.LookupString(10624);
            this.btnFinish.Click += new EventHandler(this.btnFinish_Click);
            // 
            // frmJobStep
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(696, 432);
            this.Controls.Add(this.lblStep);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.dcbSteps);
            this.Icon = ((Icon)(resources.GetObject(EmbeddedResources.LookupString(6136))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(560, 430);
            this.Name = EmbeddedResources.LookupString(12761);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = EmbeddedResources.LookupString(12782);
            this.Load += new EventHandler(this.frmJobStep_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dcbSteps)).EndInit();
            this.dcbSteps.ResumeLayout(false);
            this.tpgStart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lycStart)).EndInit();
            this.lycStart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lycgStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciDescription)).EndInit();
            this.tpgInformationProcess.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lycProcess)).EndInit();
            this.lycProcess.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkProcessConditions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParameters)).EndInit();
            this.grpParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnsReportConnection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lycgProcess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciProcessConditions)).EndInit();
            this.tpgConnection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lycConnection)).EndInit();
            this.lycConnection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnsReportConnectionData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedCommand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDeliveryParameters)).EndInit();
            this.grpDeliveryParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lycgConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciCommand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciDeliveryParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyciDeliveryConnection)).EndInit();
            this.tpgDelivery.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer

        /// <summary>
        /// The order matches the tab pages added to dcbSteps. Details is 0, so it is the default
        /// value of _CurrentStep.
        /// </summary>
        private enum StepPage
        {
            Details = 0,
            Steps = 1,
            Connection = 2,
            Delivery = 3,
        }
    }
}

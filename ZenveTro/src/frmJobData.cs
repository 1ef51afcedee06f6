/*
 * Edits one report job through a wizard dialog whose tab headers are hidden, so pages change only
 * through Back, Next and Finish: general settings, parameters, query (report jobs only), a tree of
 * steps with Then and Else conditions, deliveries, and a license notice. Load either keeps a
 * supplied job or builds one from JobID, then fills the controls from it. Each Next validates the
 * current page and copies its values into the shared _Job. Tree nodes keep the step and condition
 * objects in their Tags, so tree edits change the job directly. Finish validates everything again,
 * applies the license rules and saves the job as XML with the parent task ID, and a failed save
 * keeps the dialog open.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using App.Singletons;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace ZenveTro {
    /// <summary>
    /// The caller sets JobID or Data, and ParentID, before the Load event runs. A successful Finish
    /// closes the dialog with OK, and Cancel closes it with Cancel.
    /// </summary>
    public sealed class frmJobData: DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Each format entry lists a name and an ID; the file formats also have a tag value and a
        /// file extension.
        /// </summary>
        private const string XMLFormats = "<Formats><e Nm=\"Printer\" ID=\"1\"/>\r\n<e Nm=\"PDF\" ID=\"100\" Tg=\"5\" ext=\"pdf\"/>\r\n<e Nm=\"Excel\" ID=\"101\" Tg=\"4\" ext=\"xls\"/>\r\n</Formats>";
        /// <summary>
        /// Nesting counter that is above zero while DataToForm fills the controls; DataToForm is
        /// the only code that raises or lowers it.
        /// </summary>
        private int _DisableControl;
        /// <summary>
        /// Extension, without its leading separator, that every execute step must share.
        /// SelectExternalFile sets it once a file is accepted, and UpdateExternalExtension reloads
        /// it from the job; it is empty when the job has no execute step.
        /// </summary>
        private string assembly = "";
        /// <summary>
        /// Wrapper for the focused tree node, replaced on each focus change; EditSelected reads the
        /// node's kind, type and step from it.
        /// </summary>
        private TreeBItem _Selected;
        /// <summary>
        /// The job being edited and shared by every page. It stays null until Load either keeps the
        /// supplied object or builds one from _jobID.
        /// </summary>
        private BReport.Jobs.Job _Job = null;
        /// <summary>
        /// Zero stands for a new job: Load then builds an empty job and skips filling the controls.
        /// </summary>
        private int _jobID = 0;
        /// <summary>
        /// Passed unchanged to Functions.SaveJob together with the job XML.
        /// </summary>
        private int _ParentID = 0;
        /// <summary>
        /// NextStep, PreviousStep and VerifyStep all choose their action from this value, so it
        /// must match the visible tab.
        /// </summary>
        private WizardPage _Step;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl WorkTab;
        private DevExpress.XtraTab.XtraTabPage tab_Commons;
        private DevExpress.XtraTab.XtraTabPage tab_Steps;
        private DevExpress.XtraTab.XtraTabPage tab_Delivery;
        private System.Windows.Forms.Label StatusText;
        private DevExpress.XtraEditors.SimpleButton Button_Back;
        private DevExpress.XtraEditors.SimpleButton Button_Next;
        private DevExpress.XtraEditors.SimpleButton Button_Cancel;
        private DevExpress.XtraEditors.SimpleButton Button_Finish;
        private DevExpress.XtraEditors.MemoEdit Comment;
        private DevExpress.XtraEditors.TextEdit JobName;
        private DevExpress.XtraEditors.TextEdit Category;
        private DevExpress.XtraTab.XtraTabPage tab_Query;
        private BReport.BConnectionData ConnectData_Query;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem BarButton_Edit;
        private DevExpress.XtraBars.BarButtonItem BarButton_Delete;
        private DevExpress.XtraBars.BarButtonItem BarButton_MoveUp;
        private DevExpress.XtraBars.BarButtonItem BarButton_MoveDown;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarSubItem BarSub_New;
        private DevExpress.XtraBars.BarButtonItem BarButton_NewScript;
        private DevExpress.XtraBars.BarButtonItem BarButton_NewThen;
        private DevExpress.XtraBars.BarButtonItem BarButton_NewElse;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraTreeList.TreeList TriggerList;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem BarButton_NewReport;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit repositoryItemRichTextEdit1;
        private DevExpress.XtraBars.BarCheckItem BarCheck_ShowFormulas;
        private ElleNex.BDeliveryList Delivery_To;
        private DevExpress.XtraEditors.ComboBoxEdit Types;
        private DevExpress.XtraTab.XtraTabPage tab_Parameters;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutItem_Name;
        private DevExpress.XtraLayout.LayoutControlItem layoutItem_Category;
        private DevExpress.XtraLayout.LayoutControlItem layoutItem_Type;
        private DevExpress.XtraLayout.LayoutControlItem layoutItem_Comment;
        private DevExpress.XtraLayout.LayoutControlItem layoutItem_Connection;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private BReport.Controls.Parameters.BParameters Parameters;
        private DevExpress.XtraTab.XtraTabPage tab_License;
        private DevExpress.XtraEditors.LabelControl LicenseInfo;
        private BReport.BSQLCommand SQLCommand_Query;
        private DevExpress.XtraBars.BarButtonItem BarButton_NewExternal;

        /// <summary>
        /// Only builds the controls. Job data is read in the Load handler, after the caller has set
        /// JobID or Data.
        /// </summary>
        public frmJobData() {
            InitializeComponent();
        }
        /// <summary>
        /// PArent reprorting task ID
        /// </summary>
        public int ParentID {
            get { return _ParentID; }
            set { _ParentID = value; }
        }
        /// <summary>
        /// Job ID
        /// </summary>
        public int JobID {
            // Set before the form loads. When Data is also set, Load overwrites this with the
            // job's own ID.
            get { return _jobID; }
            set { _jobID = value; }
        }
        /// <summary>
        /// Reporttask object
        /// </summary>
        public BReport.Jobs.Job Data {
            // When set before loading, it takes precedence over JobID. Load keeps the same object,
            // so the form edits that instance.
            get { return _Job; }
            set { _Job = value; }
        }

        #region Form Load

        /// <summary>
        /// Order matters: the connection list and type list are filled before DataToForm selects
        /// values in them, and the job must exist before it is handed to the query and parameter
        /// controls.
        /// </summary>
        private void frmJobData_Load(object sender, EventArgs e) {
            try {
                ConnectData_Query.Initialize(DatabaseContext.cos(), Functions.cpe(), null);
                // Email file types are offered in the delivery list only for a user that
                // ReportMethodHelper reports as registered; otherwise the designer value of None
                // stays.
                if (ElleNex.ReportMethodHelper.IsRegistered(Functions.CurrentUser)) {
                    Delivery_To.FileTypes = ElleNex.DeliveryFileTypes.Email;
                }
                LoadTypeInformations();
                // The tree's formula display starts from the saved user setting, and the check
                // handler writes any later change back to it.
                BarCheck_ShowFormulas.Checked = Properties.Settings.Default.ShowFormulas;
                WorkTab.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                WorkTab.ShowTabHeader=DevExpress.Utils.DefaultBoolean.False;
                Delivery_To.AvailableButtons = ElleNex.BDeliveryList.ParseButtons(EmbeddedResources.GetString(6475));
                // Selecting Settings first sets _Step and disables Back before any job data is
                // read.
                SetStepPanels(WizardPage.Settings);
                // When no job object was supplied, one is built from JobID; otherwise JobID is
                // taken from the supplied job, so both stay in step.
                if (_Job == null) {
                    _Job = new BReport.Jobs.Job(_jobID);
                } else {
                    _jobID=_Job.ID;
                }
                // A property cannot be passed by ref, so the namespace reference is copied into a
                // local before Functions.SetNamespace receives it.
                if (_Job.CodeNamespace != null) {
                    BSource.CodeNamespace Code = _Job.CodeNamespace;
                    Functions.SetNamespace(ref Code);
                }
                // JobID 0 means a new job: the form is not filled and the first type entry is
                // selected.
                if (_jobID != 0) {
                    DataToForm();
                } else {
                    FormHelper.SelectCBItem(Types, 0, false);
                }
                SQLCommand_Query.ReportJob = _Job;
                Parameters.ReportJob = _Job;
                Functions.CancelRetResult(Parameters);
            } catch (Exception eErr) {
                // Any failure while loading is reported as a user error and the form still opens,
                // possibly with only some of its controls filled.
                ZalriLor.Errors.Handle(eErr, ZalriLor.ErrorTypes.User, "", false, false);
            }
        }
        private void LoadTypeInformations() {
            try {
                // The combo is filled once here. FormToData later reads the selected item's value
                // back as a JobTypes value.
                FormHelper.FillItems(Types, Localization.Utils.GetEnumNames(BReport.Jobs.JobTypes.NonSelect));
            } catch (Exception eErr) {
                ZalriLor.Errors.Handle(eErr, ZalriLor.ErrorTypes.User, "", false, false);
            }
        }
        private void WorkTab_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
            try {
                // Shows the caption of the newly selected page; if reading it throws, the label is
                // cleared.
                StatusText.Text = e.Page.Text;
            } catch (Exception) {
                StatusText.Text="";
            }
        }

        #endregion

        #region Steps

        private void Button_Next_Click(object sender, EventArgs e) {
            // Next and Back only delegate to the step methods, which own every page transition.
            NextStep();
        }
        private void Button_Back_Click(object sender, EventArgs e) {
            PreviousStep();
        }

        /// <summary>
        /// Moves forward only after the current page validates. Report jobs go Settings, Type2,
        /// Data2, Steps, Delivery; other types skip Data2. Any exception keeps the current page,
        /// and the wait cursor is always restored in finally.
        /// </summary>
        private void NextStep() {
            try {
                try {
                    // The wait cursor covers validation and the page switch, both of which can
                    // open dialogs and call into the job.
                    FormHelper.SetWaitCursor(true, this);
                    // A page that fails validation keeps the wizard where it is; VerifyStep has
                    // already shown the message.
                    if (!VerifyStep(_Step)) {
                        return;
                    }
                    // Delivery and License have no case here. Both are Last pages, where
                    // SetButtons disables Next.
                    switch (_Step) {
                        case WizardPage.Type2:
                            // _Job.Type was written by FormToData when the wizard left Settings,
                            // so it reflects the combo choice.
                            if (_Job.Type == BReport.Jobs.JobTypes.Report) {
                                SetStepPanels(WizardPage.Data2);
                            } else {
                                SetStepPanels(WizardPage.Steps);
                            }
                            break;
                        // The connection is applied before FormToData so that the job has its
                        // connection when the parameters are pre-configured for the Type2 page.
                        case WizardPage.Settings:
                            ApplyConnection();
                            // FormToData returns false when the user declines a type change or the
                            // copy throws; the wizard then stays on Settings.
                            if (FormToData()) {
                                Functions.PreConfigureReportJob(Parameters);
                                SetStepPanels(WizardPage.Type2);
                            }
                            break;
                        case WizardPage.Data2:
                            SetStepPanels(WizardPage.Steps);
                            break;
                        case WizardPage.Steps:
                            SetStepPanels(WizardPage.Delivery);
                            break;
                    }
                } catch (Exception) {
                }
            } finally {
                FormHelper.SetWaitCursor(false, this);
            }
        }
        /// <summary>
        /// Mirrors NextStep. From Steps, the back target depends on the job type, because
        /// non-report jobs never visited Data2.
        /// </summary>
        private void PreviousStep() {
            // Settings has no case because Back is disabled on a First page.
            switch (_Step) {
                case WizardPage.Type2:
                    SetStepPanels(WizardPage.Settings);
                    break;
                case WizardPage.Data2:
                    SetStepPanels(WizardPage.Type2);
                    break;
                case WizardPage.Steps:
                    if (_Job.Type == BReport.Jobs.JobTypes.Report) {
                        SetStepPanels(WizardPage.Data2);
                    } else {
                        SetStepPanels(WizardPage.Type2);
                    }
                    break;
                case WizardPage.Delivery:
                    SetStepPanels(WizardPage.Steps);
                    break;
                // License is entered only from SaveJob, which runs from the Delivery page, so Back
                // returns there.
                case WizardPage.License:
                    SetStepPanels(WizardPage.Delivery);
                    break;
            }
        }

        /// <summary>
        /// Returns false for any page not listed, which includes License, so Next cannot leave that
        /// page. A non-empty message is shown once here, whatever the result.
        /// </summary>
        private bool VerifyStep(WizardPage obj) {
            // Starts false, so an unlisted page or an exception inside the switch reports failure.
            bool istepo = false;
            string sMsg = "";
            try {
                WizardPage _step = obj;
                switch (_step) {
                    case WizardPage.Settings:
                        // Only Settings can produce a message here; Type2 and Steps pass without
                        // checks.
                        istepo=VerifyDefinition(ref sMsg);
                        break;
                    case WizardPage.Type2:
                        istepo=true;
                        break;
                    case WizardPage.Data2:
                        istepo=VerifyQuery(ref sMsg);
                        break;
                    case WizardPage.Delivery:
                        istepo=VerifyDestination(ref sMsg);
                        break;
                    case WizardPage.Steps:
                        istepo=true;
                        break;
                }

                if (sMsg.Length != 0) {
                    XtraMessageBox.Show(sMsg, EmbeddedResources.GetString(6735));
                }
            } catch (Exception) {
            }
            return istepo;
        }
        private bool VerifyDefinition(ref string ret) {
            bool istepo = false;
            try {
                ret="";
                // Trim makes a name made only of spaces count as missing. Each problem appends its
                // message plus a separator, so with both missing the text holds the name message,
                // a separator, the connection message and a separator.
                if (JobName.Text.Trim().Length == 0)
                    ret = string.Concat(ret, Properties.Resources.JobNameMissing, EmbeddedResources.GetString(6184));
                // A missing selection and one whose IsValid is false are both rejected.
                if (ConnectData_Query.ConnectionData == null || !ConnectData_Query.ConnectionData.IsValid)
                    ret = string.Concat(ret, Properties.Resources.JobConnectionMissing, EmbeddedResources.GetString(6184));
                // Success means that no message was appended.
                if (ret.Length == 0)
                    istepo=true;
            } catch (Exception) {
                istepo=false;
            }
            return istepo;
        }
        /// <summary>
        /// Copying the command into the job here is what carries the query edits forward; no check
        /// can fail, so the page always passes.
        /// </summary>
        private bool VerifyQuery(ref string ret) {
            bool istepo = false;
            try {
                ret="";
                _Job.Query = SQLCommand_Query.Command;
                if (ret.Length == 0)
                    istepo=true;
            } catch (Exception) {
                istepo=false;
            }
            return istepo;
        }
        private bool VerifyDestination(ref string ret) {
            bool istepo = false;
            try {
                // ret arrives as the empty string that VerifyStep starts with and is not changed
                // here, so the page passes.
                if (ret.Length == 0)
                    istepo=true;
            } catch (Exception) {
                istepo=false;
            }
            return istepo;
        }

        /// <summary>
        /// The only place that changes _Step. Tab headers are hidden at load, so this is how the
        /// user moves between pages. The page's position (First, Middle, Last) decides which of
        /// Back, Next and Finish are enabled.
        /// </summary>
        private void SetStepPanels(WizardPage step) {
            try {
                // _Step is assigned before the tab is selected, so it is already updated if
                // selecting the tab throws.
                _Step=step;
                // Page to tab: Settings shows tab_Commons, Type2 tab_Parameters, Data2 tab_Query,
                // Steps tab_Steps, and Delivery and License their own tabs. Settings is First,
                // Delivery and License are Last, and the rest are Middle.
                switch (_Step) {
                    case WizardPage.Settings:
                        WorkTab.SelectedTabPage = tab_Commons;
                        SetButtons(ZalriLor.StepsTypes.First);
                        break;
                    case WizardPage.Type2:
                        WorkTab.SelectedTabPage = tab_Parameters;
                        SetButtons(ZalriLor.StepsTypes.Middle);
                        break;
                    case WizardPage.Data2:
                        WorkTab.SelectedTabPage = tab_Query;
                        SetButtons(ZalriLor.StepsTypes.Middle);
                        break;
                    case WizardPage.Delivery:
                        WorkTab.SelectedTabPage = tab_Delivery;
                        SetButtons(ZalriLor.StepsTypes.Last);
                        break;
                    case WizardPage.Steps:
                        WorkTab.SelectedTabPage = tab_Steps;
                        SetButtons(ZalriLor.StepsTypes.Middle);
                        break;
                    case WizardPage.License:
                        WorkTab.SelectedTabPage = tab_License;
                        SetButtons(ZalriLor.StepsTypes.Last);
                        break;
                }
            } catch (Exception alErr) {
                // A failure is shown to the user as a plain message box with the exception text.
                XtraMessageBox.Show(alErr.Message);
            }
        }
        /// <summary>
        /// First enables only Next, Middle enables Back and Next, and Last enables Back and Finish.
        /// Cancel is never touched here, so it stays available on every page.
        /// </summary>
        private void SetButtons(ZalriLor.StepsTypes obj) {
            switch (obj) {
                case ZalriLor.StepsTypes.First:
                    Button_Finish.Enabled = false;
                    Button_Next.Enabled = true;
                    Button_Back.Enabled = false;
                    break;
                case ZalriLor.StepsTypes.Middle:
                    Button_Finish.Enabled = false;
                    Button_Next.Enabled = true;
                    Button_Back.Enabled = true;
                    break;
                case ZalriLor.StepsTypes.Last:
                    Button_Finish.Enabled = true;
                    Button_Next.Enabled = false;
                    Button_Back.Enabled = true;
                    break;
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Copies the Settings page into the job. If the type changes while the job already has
        /// steps, the user must confirm; every step is then reset and the job is marked modified.
        /// Answering No returns false, and NextStep stays on the Settings page.
        /// </summary>
        private bool FormToData() {
            // Stays false unless every field was copied, so an exception keeps the wizard on
            // Settings.
            bool flag = false;
            try {
                // NonSelect is the fallback when nothing is selected in the Types combo.
                BReport.Jobs.JobTypes job = (BReport.Jobs.JobTypes)FormHelper.GetCBItemValue(Types, Convert.ToInt32(BReport.Jobs.JobTypes.NonSelect));
                // When the type is unchanged, the steps are left as they are.
                if (job != _Job.Type) {
                    // A job with no steps switches type without asking.
                    if (_Job.Count > 0) {
                        // The question names the old and the new type through their enum
                        // descriptions.
                        string sMsg = string.Format(EmbeddedResources.GetString(6768), ZalriLor.Enums.GetDescription(_Job.Type, ""), ZalriLor.Enums.GetDescription(job, ""));
                        if (XtraMessageBox.Show(sMsg, EmbeddedResources.GetString(6996), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                            return false;
                        }
                        Functions.SetModified(1);
                        foreach (BReport.Jobs.JobStep objstep in _Job) {
                            objstep.Reset(true);
                        }
                    }
                }
                // The type is written even when unchanged; name, comment and category are copied
                // as typed, without trimming.
                _Job.Type = job;
                _Job.Name = JobName.Text;
                _Job.Description = Comment.Text;
                _Job.Category = Category.Text;
                flag = true;
            } catch (Exception) {
            }
            return flag;
        }
        private void ApplyConnection() {
            try {
                // A missing or invalid selection leaves the job's current connection in place.
                if (ConnectData_Query.ConnectionData != null) {
                    if (ConnectData_Query.ConnectionData.IsValid) {
                        _Job.Connection = ConnectData_Query.ConnectionData;
                        // After the connection is stored, Functions.AttachConnection receives both
                        // the connection and the job.
                        Functions.AttachConnection(_Job.Connection, _Job);
                    }
                }
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Button_Finish has DialogResult.OK set in the designer, so the form would close on click.
        /// Resetting DialogResult to None when saving fails keeps the wizard open.
        /// </summary>
        private void Button_Finish_Click(object sender, EventArgs e) {
            try {
                if (!SaveJob()) {
                    this.DialogResult = DialogResult.None;
                }
            } catch (Exception) {
                throw;
            }
        }
        /// <summary>
        /// Saves only after ValidateJob passes and the license allows it. On a license limit the
        /// wizard jumps to the License page instead of saving, and false is returned so the Finish
        /// handler keeps the dialog open.
        /// </summary>
        private bool SaveJob() {
            bool saved = false;
            try {
                // ValidateJob shows its own message, so a failure here only leaves saved false.
                if (ValidateJob()) {
                    LicenseManager license = LicenseManager.Instance;
                    bool limited = false;
                    int count = 0;
                    // License types other than these two are never limited.
                    switch (license.LicenseType) {
                        // An unregistered free license blocks every save, whether the job is new
                        // or existing.
                        case ZenveTro.Licenses.LicenseTypes.FreeNotRegistered:
                            limited = true;
                            LicenseInfo.Text = Properties.Resources.LicenseNotRegistered;
                            break;
                        case ZenveTro.Licenses.LicenseTypes.Free:
                            // The job count limit is checked only for a new job (ID 0) under the
                            // Free license. Editing an existing job never counts against the
                            // limit, and a MaxJobs of -1 skips the check.
                            if (_Job.ID == 0) {
                                if (Convert.ToInt32(license.MaxJobs) != -1) {
                                    // Only a MaxJobs below 1 that is not -1 reaches the database
                                    // count. For example, with MaxJobs 0 and a stored job count of
                                    // 0, 0 >= 0 holds, so the save is blocked and the message
                                    // shows 0.
                                    if (license.MaxJobs < 1) {
                                        count = DatabaseContext.GetJobCount();
                                        if (count >= Convert.ToInt32(license.MaxJobs)) {
                                            limited = true;
                                            LicenseInfo.Text = string.Format(Properties.Resources.LicenseJobLimit, (object)Convert.ToInt32(license.MaxJobs));
                                        }
                                    }
                                }
                            }
                            break;
                    }
                    if (!limited) {
                        // A non-zero return from Functions.SaveJob counts as success. The job is
                        // passed as XML together with the parent task ID.
                        if (Functions.SaveJob(_Job.ID, _Job.Name, _Job.Category, _Job.ToXml(2), _ParentID, true) != 0) {
                            saved = true;
                        }
                    } else {
                        // License is a Last page, so Finish and Back stay enabled there and Back
                        // leads to Delivery.
                        SetStepPanels(WizardPage.License);
                    }
                }
            } catch (Exception) {
            }
            return saved;
        }
        /// <summary>
        /// Collects every problem into one message before showing it, so the user sees all failing
        /// steps and the connection error together. It returns true only when no message was built.
        /// As side effects it copies node check states, deliveries, name, category and the
        /// connection back into the job.
        /// </summary>
        private bool ValidateJob() {
            bool istepo = false;
            string sMsg = "";
            try {
                Parameters.Validate();
                string stepNames = "";
                // HasError is read as each step reports it; this method does not check the steps
                // itself.
                foreach (BReport.Jobs.JobStep objstep in _Job) {
                    if (objstep.HasError) {
                        // Each failing step name is wrapped in the same prefix and suffix strings.
                        // The trailing separator is trimmed below before the names are put into
                        // the message.
                        stepNames = string.Concat(stepNames, EmbeddedResources.GetString(7037), objstep.Name, EmbeddedResources.GetString(7040));
                    }
                }
                if (!string.IsNullOrEmpty(stepNames)) {
                    Globals.TrimEnd(ref stepNames, EmbeddedResources.GetString(3528), false);
                    sMsg = string.Concat(sMsg, string.Format(EmbeddedResources.GetString(7047), stepNames));
                }
                // Runs before saving, so that checkbox changes made in the tree reach the JobStep
                // and condition objects that are serialized.
                ApplyNodeStates(ref sMsg);
                // The delivery list's data source becomes the job's deliveries; LoadDeliveries set
                // that source either from the job or from CreateDeliveries.
                _Job.Deliveries = Delivery_To.DataSource;
                _Job.Name = JobName.Text;
                _Job.Category = Category.Text;
                // Functions.IsConnectionValid decides here; ApplyConnection then still requires
                // IsValid before it stores the connection.
                if (!Functions.IsConnectionValid(ConnectData_Query.ConnectionData)) {
                    sMsg = string.Concat(sMsg, EmbeddedResources.GetString(7120));
                } else {
                    ApplyConnection();
                }
            } catch (Exception) {
            }
            // The result depends only on sMsg, including when the try block stopped early on an
            // exception.
            if (sMsg.Length == 0) {
                istepo = true;
            } else {
                XtraMessageBox.Show(sMsg, EmbeddedResources.GetString(6735));
            }
            return istepo;
        }
        /// <summary>
        /// _DisableControl is raised while controls are filled and lowered in finally, so it
        /// returns to its old value even when loading fails. Parameters is hidden during the fill
        /// and marked Loaded afterwards.
        /// </summary>
        private void DataToForm() {
            try {
                try {
                    _DisableControl++;
                    Parameters.Visible = false;
                    JobName.Text = _Job.Name;
                    Comment.Text = _Job.Description;
                    // The combo item is chosen by the integer value of the job type.
                    FormHelper.SelectCBItem(Types, Convert.ToInt32(_Job.Type), true);
                    Category.Text = _Job.Category;
                    ConnectData_Query.ConnectionData = _Job.Connection;
                    // The SQL command control is set up only for report jobs, because only they
                    // use the query page.
                    if (_Job.Type == BReport.Jobs.JobTypes.Report) {
                        SQLCommand_Query.Initialize(DatabaseContext.cos(), Functions.cpe(), null);
                        SQLCommand_Query.Command = _Job.Query;
                    }
                    Parameters.Visible = true;
                    Parameters.Loaded = true;
                    // Deliveries and steps are loaded last, after the Settings controls are
                    // filled.
                    LoadDeliveries();
                    LoadSteps();
                } catch (Exception eErr) {
                    ZalriLor.Errors.Handle(eErr, ZalriLor.ErrorTypes.User, "", false, false);
                }
            } finally {
                _DisableControl--;
            }
        }
        private void LoadDeliveries() {
            try {
                // A job without deliveries gets a new list from CreateDeliveries, so the delivery
                // page has a source to edit and ValidateJob later copies that list back into the
                // job.
                if (_Job.Deliveries == null) {
                    Delivery_To.DataSource = BReport.Jobs.Job.CreateDeliveries();
                } else {
                    Delivery_To.DataSource = _Job.Deliveries;
                }
            } catch (Exception) {
            }
        }

        #endregion

        #region general Treelist

        private void EditSelected() {
            try {
                // The Edit button's state doubles as the guard for double-clicks, so a group node,
                // where Edit is disabled, opens no editor.
                if (!BarButton_Edit.Enabled) {
                    return;
                }
                // A step is reopened with its own type as read from the node, so an execute step
                // goes back to the file picker.
                switch (_Selected.StepMajorType) {
                    case BReport.Jobs.StepMajorTypes.Step:
                        EditStep(_Selected.Type, _Selected);
                        break;
                    case BReport.Jobs.StepMajorTypes.Condition:
                        EditCondition();
                        break;
                }
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Rebuilds the tree from the job in list order: first each step node, then its Then
        /// conditions, then its Else conditions. This fixes the order of the two groups under a
        /// step.
        /// </summary>
        private bool LoadSteps() {
            bool loaded = false;
            // Nodes are appended after whatever the tree already holds.
            for (int i = 0; i < _Job.Count; i++) {
                BReport.Jobs.JobStep objstep = _Job[i];
                AddStepNode(objstep);
                if (objstep.ThenConditions != null) {
                    for (int j = 0; j < objstep.ThenConditions.Count; j++) {
                        // Passing the existing condition skips the edit dialog and leaves its
                        // stored Order unchanged.
                        AddConditionNode(objstep, true, objstep.ThenConditions[j]);
                    }
                }
                if (objstep.ElseConditions != null) {
                    for (int j = 0; j < objstep.ElseConditions.Count; j++) {
                        AddConditionNode(objstep, false, objstep.ElseConditions[j]);
                    }
                }
            }
            // Re-reads the extension of the first execute step, so that later external file
            // choices must match it.
            UpdateExternalExtension();
            // The result is true whenever the loop finishes. An exception is not caught here and
            // reaches DataToForm's handler.
            loaded = true;
            return loaded;
        }
        /// <summary>
        /// Opens the step editor for an existing step (from item) or a new step of the given type.
        /// Execute steps use a file picker instead of frmJobStep. A new step is added to the job
        /// only when the user confirms, with Order set to its zero-based index; for example, the
        /// fourth step gets 3.
        /// </summary>
        private bool EditStep(BReport.Jobs.StepTypes Type, TreeBItem item) {
            bool result = false;
            try {
                BReport.Jobs.JobStep existing = null;
                TreeListNode objnode = null;
                // A null item means a new step from the toolbar; otherwise the wrapped node and
                // its step are edited in place.
                if (item != null) {
                    existing = item.Step;
                    objnode = item.Node;
                }
                BReport.Jobs.JobStep objStep;
                if (existing != null) {
                    objStep = existing;
                    // BeginEdit is called on an existing step before the dialog.
                    objStep.BeginEdit();
                } else {
                    // A new step is linked to the job and given a fresh ID, the requested type and
                    // a generated name before any dialog opens, but it joins the job only on
                    // confirmation.
                    objStep = new BReport.Jobs.JobStep();
                    objStep.Job = _Job;
                    objStep.NewID();
                    objStep.Type = Type;
                    objStep.Name = _Job.GetNewStepName("");
                }
                if (Type == BReport.Jobs.StepTypes.ExecuteStep) {
                    // Cancelling the file picker, or choosing a file with a different extension,
                    // leaves the job and the tree as they were.
                    if (SelectExternalFile(ref objStep)) {
                        if (existing == null) {
                            _Job.Add(objStep);
                            objStep.Order = _Job.Count - 1;
                        }
                        // For a new step objnode is null, so UpdateStepNode appends a new
                        // top-level node.
                        UpdateStepNode(objStep, objnode);
                    }
                } else {
                    frmJobStep objFrmStep = new frmJobStep();
                    objFrmStep.Data = objStep;
                    // Only an OK result adds a new step and refreshes the node text.
                    if (objFrmStep.ShowDialog() == DialogResult.OK) {
                        if (existing == null) {
                            _Job.Add(objStep);
                            objStep.Order = _Job.Count - 1;
                        }
                        UpdateStepNode(objStep, objnode);
                    }
                }
                // Runs after every edit, confirmed or not, so assembly again matches the first
                // execute step in the job.
                UpdateExternalExtension();
                result = true;
            } catch (Exception e) {
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return result;
        }
        /// <summary>
        /// Lets the user choose the file for an execute step. Once one execute step exists, every
        /// other must use the same extension, compared without regard to case. A mismatch shows a
        /// message and leaves the step unchanged. The leading separator returned by SplitFileName
        /// is removed before the comparison.
        /// </summary>
        private bool SelectExternalFile(ref BReport.Jobs.JobStep objStep) {
            bool result = false;
            try {
                // The using block disposes the dialog once the choice is made.
                using (OpenFileDialog dialog = new OpenFileDialog()) {
                    dialog.Title = EmbeddedResources.GetString(7187);
                    dialog.CheckFileExists = true;
                    dialog.Filter = EmbeddedResources.GetString(7194);
                    dialog.FilterIndex = 1;
                    dialog.RestoreDirectory = true;
                    if (dialog.ShowDialog() == DialogResult.OK) {
                        string directory = string.Empty;
                        string fileName = string.Empty;
                        string name = string.Empty;
                        string extension = string.Empty;
                        // SplitFileName fills the directory, bare name, extension and file name
                        // through its ref parameters.
                        Functions.SplitFileName(dialog.FileName, ref directory, ref name, ref extension, ref fileName);
                        if (extension.StartsWith(EmbeddedResources.GetString(257))) {
                            extension = extension.Substring(1);
                        }
                        // For example, if the first execute step uses the extension xyz, a new
                        // file ending in XYZ passes, while one ending in abc is refused and both
                        // extensions are shown in upper case.
                        if (!string.IsNullOrEmpty(assembly) && string.Compare(extension, assembly, true) != 0) {
                            XtraMessageBox.Show(string.Format(EmbeddedResources.GetString(7283), assembly.ToUpper(), extension.ToUpper()));
                        } else {
                            // A new ExternalStepData replaces any earlier one. The directory and
                            // file name are stored as constant parameters and the full path as
                            // SourceFile.
                            objStep.External = new BReport.Jobs.ExternalStepData();
                            objStep.External.Path = new FilterComponents.Parameter();
                            objStep.External.FileName = new FilterComponents.Parameter();
                            objStep.External.Path.SetValue(directory, FilterComponents.Parameter.ValueSourceTypes.Constant);
                            objStep.External.FileName.SetValue(fileName, FilterComponents.Parameter.ValueSourceTypes.Constant);
                            objStep.External.Extension = extension;
                            objStep.SourceFile = dialog.FileName;
                            // Records the extension so that the next external step is held to it.
                            assembly = extension;
                            result = true;
                        }
                    }
                }
            } catch (Exception e) {
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return result;
        }
        /// <summary>
        /// Report steps are drawn bold in one colour and script steps bold in another; execute
        /// steps use plain text.
        /// </summary>
        private string GetStepText(BReport.Jobs.JobStep objStep) {
            string text = "";
            switch (objStep.Type) {
                case BReport.Jobs.StepTypes.ReportStep:
                    text = RichTextFormatter.Format(objStep.Name, 0, 0, 128, RichTextFormatter.TextStyles.Bold);
                    break;
                case BReport.Jobs.StepTypes.ScriptStep:
                    text = RichTextFormatter.Format(objStep.Name, 0, 128, 0, RichTextFormatter.TextStyles.Bold);
                    break;
                case BReport.Jobs.StepTypes.ExecuteStep:
                    text = objStep.Name;
                    break;
                default:
                    // Other types get default-coloured regular text through the overload that
                    // takes named colour and style values.
                    text = RichTextFormatter.Format(objStep.Name, RichTextFormatter.TextColors.Default, RichTextFormatter.TextStyles.Regular, true);
                    break;
            }
            return text;
        }
        private bool AddStepNode(BReport.Jobs.JobStep objStep) {
            bool result = false;
            try {
                string text = GetStepText(objStep);
                // Only indexes 2 to 4 are filled; the other columns stay null.
                object[] values = new object[5];
                values[2] = text;
                values[3] = objStep.Type;
                values[4] = true;
                TreeListNode objnode = TriggerList.AppendNode(values, null);
                // The Tag holds the JobStep itself; Edit, Delete and ApplyNodeStates cast it back.
                objnode.Tag = objStep;
                objnode.ImageIndex = GetImageIndex(objStep.Type);
                objnode.SelectImageIndex = objnode.ImageIndex;
                // The checkbox starts from Enabled, and ApplyNodeStates copies it back during
                // validation.
                objnode.Checked = objStep.Enabled;
                result = true;
            } catch (Exception e) {
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return result;
        }
        /// <summary>
        /// An empty string means no execute step is present, which lifts the extension restriction
        /// in SelectExternalFile. Only the first execute step found counts.
        /// </summary>
        private void UpdateExternalExtension() {
            bool found = false;
            foreach (BReport.Jobs.JobStep objstep in _Job) {
                if (objstep.Type == BReport.Jobs.StepTypes.ExecuteStep) {
                    // External is read without a check, so every execute step in the job must
                    // carry its external data, which SelectExternalFile sets.
                    assembly = objstep.External.Extension;
                    found = true;
                    break;
                }
            }
            if (!found) {
                assembly = "";
            }
        }
        /// <summary>
        /// Appends a new top-level node when objnode is null; otherwise it only refreshes the
        /// displayed name. The Tag is set in both cases, so the node always points at the current
        /// step object.
        /// </summary>
        private bool UpdateStepNode(BReport.Jobs.JobStep objStep, TreeListNode objnode) {
            bool result = false;
            try {
                string text = GetStepText(objStep);
                if (objnode == null) {
                    // Five values match the five tree columns; index 2 holds the name text and
                    // index 3 the step type, which TreeBItem reads back to classify the node.
                    object[] values = new object[5];
                    values[2] = text;
                    values[3] = objStep.Type;
                    values[4] = true;
                    objnode = TriggerList.AppendNode(values, null);
                    objnode.Checked = objStep.Enabled;
                    objnode.ImageIndex = GetImageIndex(objStep.Type);
                    objnode.SelectImageIndex = objnode.ImageIndex;
                } else {
                    // An existing node keeps its icon and check state; only the name column,
                    // addressed by index 2, is rewritten.
                    objnode.SetValue(2, text);
                }
                objnode.Tag = objStep;
                result = true;
            } catch (Exception e) {
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return result;
        }
        /// <summary>
        /// Finds the position of the image stored under the key for this type. Execute steps use a
        /// fixed key and other types use the enum name. It returns -1 when there is no such image,
        /// which leaves the node without an icon.
        /// </summary>
        private int GetImageIndex(BReport.Jobs.StepTypes Type) {
            int index = -1;
            string key = "";
            if (Type == BReport.Jobs.StepTypes.ExecuteStep) {
                key = EmbeddedResources.GetString(7187);
            } else {
                key = Convert.ToString(Type);
            }
            // Images[key] fetches the keyed image, and the loop returns the first position that
            // holds the same object.
            for (int i = 0; i < imageCollection1.Images.Count; i++) {
                if (object.Equals(imageCollection1.Images[i], imageCollection1.Images[key])) {
                    index = i;
                    break;
                }
            }
            return index;
        }
        /// <summary>
        /// Adds one condition under a step in the tree, creating the Then or Else group node on
        /// first use. A null objStep means "use the focused node", which must be a step node,
        /// otherwise nothing is added and false is returned. A null newCondition means a new
        /// condition is created and edited in a dialog; it joins the step's list only if the dialog
        /// returns OK.
        /// </summary>
        private bool AddConditionNode(BReport.Jobs.JobStep objStep, bool IsThen, BReport.Jobs.JobStepCondition newCondition) {
            TreeListNode stepNode = null;
            BReport.Jobs.StepTypes nodeType = BReport.Jobs.StepTypes.None;
            // This is the toolbar path: the focused node must be a step node, and a group or
            // condition node gives false.
            if (objStep == null) {
                TreeBItem item = new TreeBItem(TriggerList);
                if (item.StepMajorType != BReport.Jobs.StepMajorTypes.Step) {
                    return false;
                }
                stepNode = item.Node;
                objStep = (BReport.Jobs.JobStep)stepNode.Tag;
            } else {
                // When loading, the step node is found by matching JobStep.Key against each
                // top-level node whose Type column holds a script or report step. Execute steps
                // are not matched here, so stepNode stays null for them and no node is added,
                // though true is still returned.
                foreach (TreeListNode objnode in TriggerList.Nodes) {
                    // The type column is read by its name and converted to StepTypes.
                    nodeType = (BReport.Jobs.StepTypes)Convert.ToInt32(objnode.GetValue(EmbeddedResources.GetString(7617)));
                    if (nodeType == BReport.Jobs.StepTypes.ScriptStep || nodeType == BReport.Jobs.StepTypes.ReportStep) {
                        BReport.Jobs.JobStep nodeStep = (BReport.Jobs.JobStep)objnode.Tag;
                        // Steps are matched by Key, not by object reference.
                        if (objStep.Key == nodeStep.Key) {
                            stepNode = objnode;
                            break;
                        }
                    }
                }
            }
            BReport.Jobs.JobStepConditions conditions;
            // The chosen list is also what a newly created group node's Tag will hold.
            if (IsThen) {
                conditions = objStep.ThenConditions;
            } else {
                conditions = objStep.ElseConditions;
            }
            if (newCondition == null) {
                // CreateNew builds a condition for this list. It is added only after the editor
                // returns OK, so a cancel changes neither the job nor the tree.
                newCondition = conditions.CreateNew();
                newCondition.IsThen = IsThen;
                if (Functions.EditCondition(newCondition) != DialogResult.OK) {
                    return false;
                }
                conditions.Add(newCondition);
                // Order is the zero-based position just appended, so the first condition in a
                // branch gets 0.
                newCondition.Order = conditions.Count - 1;
            }
            // Group nodes sit directly under the step node: at most one Then group and one Else
            // group. Only the first two children are checked, so the Then and Else groups must
            // stay the first two children of a step.
            if (stepNode != null) {
                TreeListNode groupNode = stepNode.Nodes.FirstNode;
                bool createGroup = false;
                if (groupNode == null) {
                    createGroup = true;
                } else {
                    BReport.Jobs.StepTypes groupType = BReport.Jobs.StepTypes.ElseAction;
                    if (IsThen) {
                        groupType = BReport.Jobs.StepTypes.Action;
                    }
                    // If the first child is the other branch's group, the second child is tried.
                    // For example, with only an Else group present and a Then condition being
                    // added, Nodes[1] does not exist, so groupNode remains the Else group, the
                    // type test fails and a Then group is created.
                    if (TreeBItem.GetStepType(groupNode) != groupType) {
                        if (stepNode.Nodes.Count > 1) {
                            groupNode = stepNode.Nodes[1];
                        }
                        if (groupNode == null || TreeBItem.GetStepType(groupNode) != groupType) {
                            createGroup = true;
                        }
                    }
                }
                if (createGroup) {
                    // A new group is appended as a child of the step, and only its Type and Name
                    // columns are set below.
                    groupNode = TriggerList.AppendNode(null, stepNode);
                    if (IsThen) {
                        groupNode.ImageIndex = GetImageIndex(BReport.Jobs.StepTypes.Action);
                        TreeBItem.SetValue(groupNode, TreeBItem.Fields.Type, BReport.Jobs.StepTypes.Action);
                        TreeBItem.SetValue(groupNode, TreeBItem.Fields.Name, RichTextFormatter.Format(Properties.Resources.ConditionThen, RichTextFormatter.TextColors.Gray, RichTextFormatter.TextStyles.Regular, true));
                        // The group node's Tag holds the step's condition list itself. Delete
                        // relies on this by removing the condition from the parent node's Tag cast
                        // to IList.
                        groupNode.Tag = objStep.ThenConditions;
                    } else {
                        groupNode.ImageIndex = GetImageIndex(BReport.Jobs.StepTypes.ElseAction);
                        TreeBItem.SetValue(groupNode, TreeBItem.Fields.Type, BReport.Jobs.StepTypes.ElseAction);
                        TreeBItem.SetValue(groupNode, TreeBItem.Fields.Name, RichTextFormatter.Format(Properties.Resources.ConditionElse, RichTextFormatter.TextColors.Gray, RichTextFormatter.TextStyles.Regular, true));
                        groupNode.Tag = objStep.ElseConditions;
                    }
                    // The selected image matches the normal image, so the icon stays the same when
                    // the node is selected.
                    groupNode.SelectImageIndex = groupNode.ImageIndex;
                }
                // Each condition becomes a child of its group, appended after any conditions
                // already there.
                TreeListNode conditionNode = TriggerList.AppendNode(null, groupNode);
                // The text is the condition's HTML description, with formulas shown or hidden by
                // the saved setting; the ShowFormulas handler rebuilds it when that setting
                // changes.
                TreeBItem.SetValue(conditionNode, TreeBItem.Fields.Name, newCondition.GetDescription(BFilter.Conditions.Condition.DescriptionType.Html, Properties.Settings.Default.ShowFormulas));
                TreeBItem.SetValue(conditionNode, TreeBItem.Fields.Key, newCondition.Key);
                if (IsThen) {
                    conditionNode.ImageIndex = GetImageIndex(BReport.Jobs.StepTypes.Condition);
                    TreeBItem.SetValue(conditionNode, TreeBItem.Fields.Type, BReport.Jobs.StepTypes.Condition);
                } else {
                    conditionNode.ImageIndex = GetImageIndex(BReport.Jobs.StepTypes.ElseCondition);
                    TreeBItem.SetValue(conditionNode, TreeBItem.Fields.Type, BReport.Jobs.StepTypes.ElseCondition);
                }
                conditionNode.SelectImageIndex = conditionNode.ImageIndex;
                // An enabled condition also checks its group node, so the group shows as checked
                // if any condition in it is enabled. A disabled condition leaves the group's state
                // as it was.
                if (newCondition.Enabled) {
                    groupNode.Checked = true;
                    conditionNode.Checked = true;
                } else {
                    conditionNode.Checked = false;
                }
                // The Tag holds the condition object, which ApplyNodeStates, Delete and the
                // formula toggle cast back.
                conditionNode.Tag = newCondition;
            }
            return true;
        }
        private bool EditCondition() {
            bool result = false;
            try {
                BReport.Jobs.JobStepCondition objcondition = null;
                TreeBItem item = new TreeBItem(TriggerList);
                object tag = item.Node.Tag;
                if (tag is BReport.Jobs.JobStepCondition) {
                    objcondition = (BReport.Jobs.JobStepCondition)tag;
                }
                // Only an OK result writes the Tag back and rebuilds the node's text from the
                // condition's description.
                if (Functions.EditCondition(objcondition) == DialogResult.OK) {
                    item.Node.Tag = objcondition;
                    TreeBItem.SetValue(item.Node, TreeBItem.Fields.Name, objcondition.GetDescription(BFilter.Conditions.Condition.DescriptionType.Html, Properties.Settings.Default.ShowFormulas));
                }
                // The result is true after any dialog outcome; only an exception gives false.
                result = true;
            } catch (Exception) {
            }
            return result;
        }
        /// <summary>
        /// Enables toolbar actions by the kind of focused node. Then and Else can be added only
        /// under a step, and group nodes allow no edit, move or delete. An unknown kind throws into
        /// the catch, which disables only Then and Else and leaves the other buttons as they were.
        /// </summary>
        private void TriggerList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e) {
            try {
                // _Selected is refreshed before the switch, so it reflects the new node even when
                // the switch throws.
                _Selected = new TreeBItem(TriggerList);
                switch (_Selected.StepMajorType) {
                    case BReport.Jobs.StepMajorTypes.Unknown:
                        throw new Exception();
                    case BReport.Jobs.StepMajorTypes.Step:
                        BarButton_NewThen.Enabled = true;
                        BarButton_NewElse.Enabled = true;
                        BarButton_MoveUp.Enabled = true;
                        BarButton_MoveDown.Enabled = true;
                        BarButton_Delete.Enabled = true;
                        BarButton_Edit.Enabled = true;
                        break;
                    case BReport.Jobs.StepMajorTypes.Condition:
                        BarButton_NewThen.Enabled = false;
                        BarButton_NewElse.Enabled = false;
                        BarButton_MoveUp.Enabled = true;
                        BarButton_MoveDown.Enabled = true;
                        BarButton_Delete.Enabled = true;
                        BarButton_Edit.Enabled = true;
                        break;
                    case BReport.Jobs.StepMajorTypes.SetAction:
                        BarButton_NewThen.Enabled = false;
                        BarButton_NewElse.Enabled = false;
                        BarButton_MoveUp.Enabled = false;
                        BarButton_MoveDown.Enabled = false;
                        BarButton_Delete.Enabled = false;
                        BarButton_Edit.Enabled = false;
                        break;
                }
            } catch (Exception) {
                BarButton_NewElse.Enabled = false;
                BarButton_NewThen.Enabled = false;
            }
        }
        private void TriggerList_DoubleClick(object sender, EventArgs e) {
            EditSelected();
        }
        /// <summary>
        /// Buttons for new steps pass a null item, so EditStep creates a step of the given type.
        /// </summary>
        private void BarButton_NewScript_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            EditStep(BReport.Jobs.StepTypes.ScriptStep, null);
        }
        private void BarButton_NewReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            EditStep(BReport.Jobs.StepTypes.ReportStep, null);
        }
        private void BarButton_NewExternal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            EditStep(BReport.Jobs.StepTypes.ExecuteStep, null);
        }
        private void BarButton_Edit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            EditSelected();
        }
        private void BarButton_NewThen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // A null step makes AddConditionNode use the focused step node, and a null condition
            // opens the condition editor.
            AddConditionNode(null, true, null);
        }
        private void BarButton_NewElse_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            AddConditionNode(null, false, null);
        }
        /// <summary>
        /// Walks every node in the tree depth-first through FormHelper.GetNextNode, copying each
        /// node's check state into the object in its Tag. Group nodes are skipped, since their Tag
        /// is a list. An exception is appended to sMsg, which makes ValidateJob fail.
        /// </summary>
        private void ApplyNodeStates(ref string sMsg) {
            try {
                TreeListNode objnode = TriggerList.Nodes.FirstNode;
                while (objnode != null) {
                    switch (TreeBItem.GetStepMajorType(objnode)) {
                        case BReport.Jobs.StepMajorTypes.Step:
                            // A step node's Tag must be its JobStep and a condition node's Tag a
                            // condition; a Tag of the wrong type ends the walk in the catch.
                            BReport.Jobs.JobStep objstep = (BReport.Jobs.JobStep)objnode.Tag;
                            objstep.Enabled = objnode.Checked;
                            break;
                        case BReport.Jobs.StepMajorTypes.Condition:
                            BFilter.Conditions.Condition objcondition = (BFilter.Conditions.Condition)objnode.Tag;
                            objcondition.Enabled = objnode.Checked;
                            break;
                    }
                    objnode = FormHelper.GetNextNode(objnode);
                }
            } catch (Exception eErr) {
                sMsg = string.Concat(sMsg, eErr.Message);
                ZalriLor.Errors.Handle(eErr, ZalriLor.ErrorTypes.User, "", false, false);
            }
        }
        /// <summary>
        /// The setting is saved at once and every condition node's text is rebuilt, so the tree
        /// reflects the new formula display without reloading.
        /// </summary>
        private void BarCheck_ShowFormulas_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            try {
                bool showFormulas = BarCheck_ShowFormulas.Checked;
                // The setting is saved before the tree is redrawn, so the choice persists even if
                // redrawing fails.
                Properties.Settings.Default.ShowFormulas = showFormulas;
                Properties.Settings.Default.Save();
                TreeListNode objnode = TriggerList.Nodes.FirstNode;
                while (objnode != null) {
                    // Only condition nodes carry formula text; steps and groups keep their text.
                    if (TreeBItem.GetStepMajorType(objnode) == BReport.Jobs.StepMajorTypes.Condition) {
                        BReport.Jobs.JobStepCondition objcondition = (BReport.Jobs.JobStepCondition)objnode.Tag;
                        TreeBItem.SetValue(objnode, TreeBItem.Fields.Name, objcondition.GetDescription(BFilter.Conditions.Condition.DescriptionType.Html, showFormulas));
                    }
                    objnode = FormHelper.GetNextNode(objnode);
                }
            } catch (Exception eErr) {
                ZalriLor.Errors.Handle(eErr, ZalriLor.ErrorTypes.User, "", false, false);
            }
        }
        /// <summary>
        /// For a step, the step is removed from its job and the external extension is recalculated.
        /// For a condition, it is removed from the list held in its group node's Tag. The tree node
        /// is removed only after the object is removed.
        /// </summary>
        private void BarButton_Delete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            IList list = null;
            // The focused item is removed at once, without a question; group nodes match neither
            // case and are left alone.
            TreeBItem item = new TreeBItem(TriggerList);
            switch (item.StepMajorType) {
                case BReport.Jobs.StepMajorTypes.Step:
                    BReport.Jobs.JobStep objstep = (BReport.Jobs.JobStep)item.Node.Tag;
                    // The step is removed through the Steps list of the job that the step itself
                    // points to.
                    list = objstep.Job.Steps;
                    list.Remove(objstep);
                    // Removing the step's node also removes its group and condition child nodes
                    // from the tree.
                    TriggerList.Nodes.Remove(item.Node);
                    // Deleting the only execute step clears assembly, so a different extension can
                    // be chosen next.
                    UpdateExternalExtension();
                    break;
                case BReport.Jobs.StepMajorTypes.Condition:
                    BFilter.Conditions.Condition objcondition = (BFilter.Conditions.Condition)item.Node.Tag;
                    // A condition node's parent is its group node, whose Tag is the step's Then or
                    // Else list.
                    list = (IList)item.Node.ParentNode.Tag;
                    list.Remove(objcondition);
                    TriggerList.Nodes.Remove(item.Node);
                    break;
            }
        }
        private void BarButton_MoveDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            TreeListNode objnode = TriggerList.FocusedNode;
            if (objnode != null) {
                // NextNode is the following sibling, so a node moves only within its own parent,
                // and the last sibling stays where it is.
                TreeListNode other = objnode.NextNode;
                if (other != null) {
                    SwapNodes(objnode, other);
                }
            }
        }
        private void BarButton_MoveUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            TreeListNode objnode = TriggerList.FocusedNode;
            if (objnode != null) {
                // PrevNode is the preceding sibling, so the first child of a parent does not move
                // up.
                TreeListNode other = objnode.PrevNode;
                if (other != null) {
                    SwapNodes(objnode, other);
                }
            }
        }
        /// <summary>
        /// Moves the node to the other node's index, then swaps the Order values of the two objects
        /// so that the saved order matches the tree. The swap is done only when the moved node's
        /// Tag implements IOrdered; the other Tag is assumed to implement it as well.
        /// </summary>
        private void SwapNodes(TreeListNode objnode, TreeListNode other) {
            // For example, moving the third of three steps up gives it index 1, and if its
            // OrderIndex was 2 and the other's was 1, the two values are exchanged.
            TriggerList.SetNodeIndex(objnode, TriggerList.GetNodeIndex(other));
            if (objnode.Tag is ZalriLor.Interfaces.IOrdered) {
                ZalriLor.Interfaces.IOrdered moved = (ZalriLor.Interfaces.IOrdered)objnode.Tag;
                ZalriLor.Interfaces.IOrdered swapped = (ZalriLor.Interfaces.IOrdered)other.Tag;
                int order = swapped.OrderIndex;
                swapped.OrderIndex = moved.OrderIndex;
                moved.OrderIndex = order;
            }
        }
        /// <summary>
        /// Checking or unchecking a group node applies the same state to every condition in it;
        /// step and condition nodes do not change their children.
        /// </summary>
        private void TriggerList_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e) {
            try {
                if (TreeBItem.GetStepMajorType(e.Node) == BReport.Jobs.StepMajorTypes.SetAction) {
                    bool isChecked = e.Node.Checked;
                    foreach (TreeListNode objnode in e.Node.Nodes) {
                        objnode.Checked = isChecked;
                    }
                }
            } catch (Exception eErr) {
                // Errors are reported, and the children checked before the failure keep their new
                // state.
                ZalriLor.Errors.Handle(eErr, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        #endregion

        #region Delivery

        /// <summary>
        /// Builds the data that delivery expressions may use: job variables, the query fields when
        /// a query exists, and the job itself.
        /// </summary>
        private BReport.Expressions.DataTable CreateExpressionData() {
            // A new table is built on each call, so it reflects the job's current parameters and
            // query.
            BReport.Expressions.DataTable table = new BReport.Expressions.DataTable();
            table.AddParameterCollection(_Job.Parameters, ElleNex.ResolveTypes.None);
            // Without a query, only parameters and job data are offered.
            if (_Job.Query != null) {
                table.AddColumnsCollection(_Job.Query.ResultColumns, ElleNex.ResolveTypes.None);
            }
            table.AddSourceOwnerData(_Job, ElleNex.ResolveTypes.None);
            return table;
        }
        /// <summary>
        /// FillTree lists job variables and, when a query exists, its fields. For a non-constant
        /// parameter, its source name and value are passed so the tree can select the current item.
        /// </summary>
        private void Delivery_To_FormulaButtonPrepareAction(object sender, ElleNex.BFormulaProperties.PropertyActions action, object data) {
            try {
                // The shared handler runs first for every action; only FillTree adds work here.
                BReport.GlobalFunctions.ProcessPropertyAction(_Job, null, sender, action, data, "", "", BReport.PredefinedValues.PredefinedValuesList.None, null, EmbeddedResources.GetString(7626), false, true, false, BReport.IgnorePropertyList.Standard);
                switch (action) {
                    case ElleNex.BFormulaProperties.PropertyActions.FillTree:
                        // For FillTree, data carries the TreeView to fill; any other object is
                        // ignored.
                        TreeView tree = data as TreeView;
                        if (tree != null) {
                            ElleNex.IFormulaControl control = sender as ElleNex.IFormulaControl;
                            string selected = "";
                            if (control != null) {
                                // A constant value selects nothing. Otherwise the key is the
                                // value-source type wrapped in '»' marks by Globals.Enclose,
                                // followed by the source data.
                                if (control.ValueSource.Type != FilterComponents.Parameter.ValueSourceTypes.Constant) {
                                    selected = string.Concat(Globals.Enclose((int)control.ValueSource.Type, '»', '»', true), Convert.ToString(control.ValueSource.Data));
                                }
                            }
                            string root = EmbeddedResources.GetString(7629);
                            // Parameters and query fields are loaded under the same root caption
                            // with the same selection key.
                            BReport.GlobalFunctions.LoadParameters(EmbeddedResources.GetString(7646), null, _Job.Parameters, tree, root, selected, true, "", true, false);
                            if (_Job.Query != null) {
                                BReport.GlobalFunctions.LoadCommandResultColumns(EmbeddedResources.GetString(7675), _Job.Query.ResultColumns, tree, root, selected);
                            }
                            tree.ExpandAll();
                        }
                        break;
                }
            } catch (Exception eErr) {
                ZalriLor.Errors.Handle(eErr, ZalriLor.ErrorTypes.User, "", false, false);
            }
        }
        /// <summary>
        /// Handles the formula toolbar buttons by comparing each button's Tag with known action
        /// strings. Code edits are written back to the job's CodeNamespace only when the editor
        /// reports a change.
        /// </summary>
        private void Delivery_To_FormulaButtonClick(object sender, ElleNex.FormulaButtonEventArgs e) {
            try {
                // sender must be a formula control; otherwise the cast throws and the error is
                // reported.
                ElleNex.IFormulaControl control = (ElleNex.IFormulaControl)sender;
                // The namespace is held in a local because the editors take it by ref.
                BSource.CodeNamespace code = _Job.CodeNamespace;
                // Only ToolStripButton sources are handled; any other button does nothing.
                if (e.ButtonObject is ToolStripButton) {
                    ToolStripButton button = (ToolStripButton)e.ButtonObject;
                    string action = Convert.ToString(button.Tag);
                    if (action != null) {
                        // Each action is identified by comparing the button's Tag text with an
                        // embedded resource string.
                        if (action == EmbeddedResources.GetString(7742)) {
                            if (Functions.EditFormulaCode(control, typeof(string), ref code, EmbeddedResources.GetString(7862), "", _Job.References, Functions.GetImports(true))) {
                                _Job.CodeNamespace = code;
                            }
                        } else if (action == EmbeddedResources.GetString(7775)) {
                            LantaRio.Functions.ClearFunction(null, control);
                        } else if (action == EmbeddedResources.GetString(7812)) {
                            if (Functions.EditCodeNamespace(ref code, _Job.References, Functions.GetImports(true))) {
                                _Job.CodeNamespace = code;
                            }
                        } else if (action == EmbeddedResources.GetString(7833)) {
                            string text = "";
                            if (control != null) {
                                // The control's current text, read through Control, seeds the
                                // expression editor.
                                text = ((Control)control).Text;
                            } else {
                                text = "";
                            }
                            BReport.Expressions.DataTable table = CreateExpressionData();
                            ZalriLor.Interfaces.IIdentifiedMember member = control as ZalriLor.Interfaces.IIdentifiedMember;
                            // An edited expression is stored in the control as a constant value
                            // source, and only when the editor returns true.
                            if (BReport.GlobalFunctions.EditExpression(control, typeof(string), table, ref text, Functions.GetMemberID(member)) && control != null) {
                                control.SetValueSource(text, FilterComponents.Parameter.ValueSourceTypes.Constant);
                            }
                        }
                    }
                }
            } catch (Exception eErr) {
                ZalriLor.Errors.Handle(eErr, ZalriLor.ErrorTypes.User, "", false, false);
            }
        }
        /// <summary>
        /// The request stays cancelled unless the expression editor returns true, so a closed
        /// editor leaves the original expression in place.
        /// </summary>
        private void Delivery_To_ExpressionRequest(object sender, ElleNex.ExpressionRequestEventArgs e) {
            try {
                e.Cancel = true;
                string expression = e.Expression;
                BReport.Expressions.DataTable table = CreateExpressionData();
                // Unlike the formula button path, no member ID is passed here; Guid.Empty goes in
                // its place.
                if (BReport.GlobalFunctions.EditExpression(Delivery_To, typeof(string), table, ref expression, Guid.Empty)) {
                    e.Expression = expression;
                    e.Cancel = false;
                }
            } catch (Exception eErr) {
                ZalriLor.Errors.Handle(eErr, ZalriLor.ErrorTypes.User, "", false, false);
            }
        }

        #endregion

        protected override void Dispose(bool disposing) {
            // Components are released only on an explicit Dispose call, not from a finalizer.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires this class's handlers: Load, tab page
        /// change, the tree's check, focus and double-click events, the toolbar items, the wizard
        /// buttons and three delivery list events. Button_Finish and Button_Cancel carry OK and
        /// Cancel as dialog results. NewThen and NewElse start disabled until a step node gets
        /// focus.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
            DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
            DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
            DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
            DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmJobData));
            this.repositoryItemRichTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.WorkTab = new DevExpress.XtraTab.XtraTabControl();
            this.tab_Query = new DevExpress.XtraTab.XtraTabPage();
            this.SQLCommand_Query = new BReport.BSQLCommand();
            this.tab_Commons = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.JobName = new DevExpress.XtraEditors.TextEdit();
            this.Category = new DevExpress.XtraEditors.TextEdit();
            this.Types = new DevExpress.XtraEditors.ComboBoxEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.BarSub_New = new DevExpress.XtraBars.BarSubItem();
            this.BarButton_NewReport = new DevExpress.XtraBars.BarButtonItem();
            this.BarButton_NewScript = new DevExpress.XtraBars.BarButtonItem();
            this.BarButton_NewExternal = new DevExpress.XtraBars.BarButtonItem();
            this.BarButton_NewThen = new DevExpress.XtraBars.BarButtonItem();
            this.BarButton_NewElse = new DevExpress.XtraBars.BarButtonItem();
            this.BarButton_Edit = new DevExpress.XtraBars.BarButtonItem();
            this.BarButton_MoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.BarButton_MoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.BarCheck_ShowFormulas = new DevExpress.XtraBars.BarCheckItem();
            this.BarButton_Delete = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.ConnectData_Query = new BReport.BConnectionData();
            this.Comment = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItem_Name = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItem_Category = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItem_Type = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItem_Connection = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItem_Comment = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tab_Parameters = new DevExpress.XtraTab.XtraTabPage();
            this.Parameters = new BReport.Controls.Parameters.BParameters();
            this.tab_Steps = new DevExpress.XtraTab.XtraTabPage();
            this.TriggerList = new DevExpress.XtraTreeList.TreeList();
            this.tab_Delivery = new DevExpress.XtraTab.XtraTabPage();
            this.Delivery_To = new ElleNex.BDeliveryList();
            this.tab_License = new DevExpress.XtraTab.XtraTabPage();
            this.LicenseInfo = new DevExpress.XtraEditors.LabelControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.StatusText = new System.Windows.Forms.Label();
            this.Button_Back = new DevExpress.XtraEditors.SimpleButton();
            this.Button_Next = new DevExpress.XtraEditors.SimpleButton();
            this.Button_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.Button_Finish = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection();
            treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkTab)).BeginInit();
            this.WorkTab.SuspendLayout();
            this.tab_Query.SuspendLayout();
            this.tab_Commons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.JobName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Category.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Types.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectData_Query.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Comment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem_Name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem_Category)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem_Type)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem_Connection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem_Comment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.tab_Parameters.SuspendLayout();
            this.tab_Steps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TriggerList)).BeginInit();
            this.tab_Delivery.SuspendLayout();
            this.tab_License.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            this.SuspendLayout();
            // 
            // treeListColumn1
            // 
            treeListColumn1.Caption = EmbeddedResources.GetString(7881);
            treeListColumn1.FieldName = EmbeddedResources.GetString(7881);
            treeListColumn1.MinWidth = 16;
            treeListColumn1.Name = EmbeddedResources.GetString(7896);
            treeListColumn1.OptionsColumn.AllowMove = false;
            treeListColumn1.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
            treeListColumn1.Width = 2;
            // 
            // treeListColumn2
            // 
            treeListColumn2.Caption = EmbeddedResources.GetString(7917);
            treeListColumn2.FieldName = EmbeddedResources.GetString(7917);
            treeListColumn2.Name = EmbeddedResources.GetString(7930);
            // 
            // treeListColumn3
            // 
            treeListColumn3.Caption = EmbeddedResources.GetString(7949);
            treeListColumn3.ColumnEdit = this.repositoryItemRichTextEdit1;
            treeListColumn3.FieldName = EmbeddedResources.GetString(7949);
            treeListColumn3.MinWidth = 126;
            treeListColumn3.Name = EmbeddedResources.GetString(7958);
            treeListColumn3.OptionsColumn.AllowEdit = false;
            treeListColumn3.OptionsColumn.AllowMove = false;
            treeListColumn3.OptionsColumn.ReadOnly = true;
            treeListColumn3.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            treeListColumn3.Visible = true;
            treeListColumn3.VisibleIndex = 0;
            treeListColumn3.Width = 283;
            // 
            // repositoryItemRichTextEdit1
            // 
            this.repositoryItemRichTextEdit1.Name = EmbeddedResources.GetString(7973);
            this.repositoryItemRichTextEdit1.ShowCaretInReadOnly = false;
            // 
            // treeListColumn4
            // 
            treeListColumn4.Caption = EmbeddedResources.GetString(7617);
            treeListColumn4.FieldName = EmbeddedResources.GetString(7617);
            treeListColumn4.Name = EmbeddedResources.GetString(8028);
            treeListColumn4.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
            // 
            // treeListColumn5
            // 
            treeListColumn5.Caption = EmbeddedResources.GetString(8043);
            treeListColumn5.FieldName = EmbeddedResources.GetString(8043);
            treeListColumn5.Name = EmbeddedResources.GetString(8068);
            // 
            // WorkTab
            // 
            this.WorkTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WorkTab.Location = new System.Drawing.Point(12, 12);
            this.WorkTab.Name = EmbeddedResources.GetString(8099);
            this.WorkTab.SelectedTabPage = this.tab_Query;
            this.WorkTab.Size = new System.Drawing.Size(675, 374);
            this.WorkTab.TabIndex = 0;
            this.WorkTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tab_Commons,
            this.tab_Parameters,
            this.tab_Query,
            this.tab_Steps,
            this.tab_Delivery,
            this.tab_License});
            this.WorkTab.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.WorkTab_SelectedPageChanged);
            // 
            // tab_Query
            // 
            this.tab_Query.Controls.Add(this.SQLCommand_Query);
            this.tab_Query.Name = EmbeddedResources.GetString(8112);
            this.tab_Query.Size = new System.Drawing.Size(669, 346);
            this.tab_Query.Text = EmbeddedResources.GetString(8131);
            // 
            // SQLCommand_Query
            // 
            this.SQLCommand_Query.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.SQLCommand_Query.Appearance.Options.UseBackColor = true;
            this.SQLCommand_Query.Command = null;
            this.SQLCommand_Query.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SQLCommand_Query.Location = new System.Drawing.Point(0, 0);
            this.SQLCommand_Query.Name = EmbeddedResources.GetString(8146);
            this.SQLCommand_Query.Parameters = null;
            this.SQLCommand_Query.Report = null;
            this.SQLCommand_Query.ReportJob = null;
            this.SQLCommand_Query.ShowToolbar = false;
            this.SQLCommand_Query.Size = new System.Drawing.Size(669, 346);
            this.SQLCommand_Query.TabIndex = 34;
            this.SQLCommand_Query.DataType = BReport.BSQLCommand.DataTypes.Default;
            // 
            // tab_Commons
            // 
            this.tab_Commons.Controls.Add(this.layoutControl1);
            this.tab_Commons.Name = EmbeddedResources.GetString(8171);
            this.tab_Commons.Size = new System.Drawing.Size(669, 346);
            this.tab_Commons.Text = EmbeddedResources.GetString(8190);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.JobName);
            this.layoutControl1.Controls.Add(this.Category);
            this.layoutControl1.Controls.Add(this.Types);
            this.layoutControl1.Controls.Add(this.ConnectData_Query);
            this.layoutControl1.Controls.Add(this.Comment);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = EmbeddedResources.GetString(5658);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(669, 346);
            this.layoutControl1.TabIndex = 10;
            this.layoutControl1.Text = EmbeddedResources.GetString(5658);
            // 
            // JobName
            // 
            this.JobName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.JobName.Location = new System.Drawing.Point(104, 12);
            this.JobName.Name = EmbeddedResources.GetString(8207);
            this.JobName.Size = new System.Drawing.Size(553, 20);
            this.JobName.StyleController = this.layoutControl1;
            this.JobName.TabIndex = 1;
            // 
            // Category
            // 
            this.Category.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Category.Location = new System.Drawing.Point(104, 36);
            this.Category.Name = EmbeddedResources.GetString(8228);
            this.Category.Size = new System.Drawing.Size(553, 20);
            this.Category.StyleController = this.layoutControl1;
            this.Category.TabIndex = 3;
            // 
            // Types
            // 
            this.Types.Location = new System.Drawing.Point(104, 60);
            this.Types.MenuManager = this.barManager1;
            this.Types.Name = EmbeddedResources.GetString(8263);
            this.Types.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Types.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.Types.Size = new System.Drawing.Size(351, 20);
            this.Types.StyleController = this.layoutControl1;
            this.Types.TabIndex = 8;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.BarButton_Edit,
            this.BarButton_Delete,
            this.barButtonItem1,
            this.BarButton_MoveUp,
            this.BarButton_MoveDown,
            this.BarSub_New,
            this.BarButton_NewScript,
            this.BarButton_NewThen,
            this.BarButton_NewElse,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.BarButton_NewReport,
            this.BarCheck_ShowFormulas,
            this.barButtonItem6,
            this.barButtonItem7,
            this.barButtonItem8,
            this.barButtonItem9,
            this.barButtonItem10,
            this.BarButton_NewExternal});
            this.barManager1.MaxItemId = 23;
            // 
            // bar1
            // 
            this.bar1.BarName = EmbeddedResources.GetString(8284);
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarSub_New),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButton_Edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButton_MoveUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButton_MoveDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarCheck_ShowFormulas, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButton_Delete)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = EmbeddedResources.GetString(8284);
            // 
            // BarSub_New
            // 
            this.BarSub_New.Caption = EmbeddedResources.GetString(8293);
            this.BarSub_New.Id = 7;
            this.BarSub_New.ImageIndex = 0;
            this.BarSub_New.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButton_NewReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButton_NewScript),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButton_NewExternal),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButton_NewThen, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButton_NewElse)});
            this.BarSub_New.Name = EmbeddedResources.GetString(8300);
            this.BarSub_New.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // BarButton_NewReport
            // 
            this.BarButton_NewReport.Caption = EmbeddedResources.GetString(8323);
            this.BarButton_NewReport.Id = 15;
            this.BarButton_NewReport.ImageIndex = 8;
            this.BarButton_NewReport.Name = EmbeddedResources.GetString(8344);
            this.BarButton_NewReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButton_NewReport_ItemClick);
            // 
            // BarButton_NewScript
            // 
            this.BarButton_NewScript.Caption = EmbeddedResources.GetString(8379);
            this.BarButton_NewScript.Id = 8;
            this.BarButton_NewScript.ImageIndex = 7;
            this.BarButton_NewScript.Name = EmbeddedResources.GetString(8402);
            this.BarButton_NewScript.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButton_NewScript_ItemClick);
            // 
            // BarButton_NewExternal
            // 
            this.BarButton_NewExternal.Caption = EmbeddedResources.GetString(8439);
            this.BarButton_NewExternal.Id = 22;
            this.BarButton_NewExternal.ImageIndex = 12;
            this.BarButton_NewExternal.Name = EmbeddedResources.GetString(8456);
            this.BarButton_NewExternal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButton_NewExternal_ItemClick);
            // 
            // BarButton_NewThen
            // 
            this.BarButton_NewThen.Caption = EmbeddedResources.GetString(8485);
            this.BarButton_NewThen.Enabled = false;
            this.BarButton_NewThen.Id = 9;
            this.BarButton_NewThen.ImageIndex = 2;
            this.BarButton_NewThen.Name = EmbeddedResources.GetString(8526);
            this.BarButton_NewThen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButton_NewThen_ItemClick);
            // 
            // BarButton_NewElse
            // 
            this.BarButton_NewElse.Caption = EmbeddedResources.GetString(8579);
            this.BarButton_NewElse.Enabled = false;
            this.BarButton_NewElse.Id = 10;
            this.BarButton_NewElse.ImageIndex = 1;
            this.BarButton_NewElse.Name = EmbeddedResources.GetString(8618);
            this.BarButton_NewElse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButton_NewElse_ItemClick);
            // 
            // BarButton_Edit
            // 
            this.BarButton_Edit.Caption = EmbeddedResources.GetString(8669);
            this.BarButton_Edit.Id = 1;
            this.BarButton_Edit.ImageIndex = 4;
            this.BarButton_Edit.Name = EmbeddedResources.GetString(8678);
            this.BarButton_Edit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.BarButton_Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButton_Edit_ItemClick);
            // 
            // BarButton_MoveUp
            // 
            this.BarButton_MoveUp.Caption = EmbeddedResources.GetString(8703);
            this.BarButton_MoveUp.Id = 5;
            this.BarButton_MoveUp.ImageIndex = 6;
            this.BarButton_MoveUp.Name = EmbeddedResources.GetString(8718);
            this.BarButton_MoveUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButton_MoveUp_ItemClick);
            // 
            // BarButton_MoveDown
            // 
            this.BarButton_MoveDown.Caption = EmbeddedResources.GetString(8747);
            this.BarButton_MoveDown.Id = 6;
            this.BarButton_MoveDown.ImageIndex = 5;
            this.BarButton_MoveDown.Name = EmbeddedResources.GetString(8766);
            this.BarButton_MoveDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButton_MoveDown_ItemClick);
            // 
            // BarCheck_ShowFormulas
            // 
            this.BarCheck_ShowFormulas.Caption = EmbeddedResources.GetString(8799);
            this.BarCheck_ShowFormulas.Id = 16;
            this.BarCheck_ShowFormulas.ImageIndex = 11;
            this.BarCheck_ShowFormulas.Name = EmbeddedResources.GetString(8818);
            this.BarCheck_ShowFormulas.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BarCheck_ShowFormulas_CheckedChanged);
            // 
            // BarButton_Delete
            // 
            this.BarButton_Delete.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.BarButton_Delete.Caption = EmbeddedResources.GetString(8845);
            this.BarButton_Delete.Id = 2;
            this.BarButton_Delete.ImageIndex = 3;
            this.BarButton_Delete.Name = EmbeddedResources.GetString(8858);
            this.BarButton_Delete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.BarButton_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButton_Delete_ItemClick);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl1.Name = EmbeddedResources.GetString(8887);
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(669, 23);
            this.standaloneBarDockControl1.Text = EmbeddedResources.GetString(8887);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(699, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 432);
            this.barDockControlBottom.Size = new System.Drawing.Size(699, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 432);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(699, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 432);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(EmbeddedResources.GetString(8938))));
            this.imageCollection1.Images.SetKeyName(0, EmbeddedResources.GetString(8971));
            this.imageCollection1.Images.SetKeyName(1, EmbeddedResources.GetString(8986));
            this.imageCollection1.Images.SetKeyName(2, EmbeddedResources.GetString(9029));
            this.imageCollection1.Images.SetKeyName(3, EmbeddedResources.GetString(9074));
            this.imageCollection1.Images.SetKeyName(4, EmbeddedResources.GetString(9095));
            this.imageCollection1.Images.SetKeyName(5, EmbeddedResources.GetString(9112));
            this.imageCollection1.Images.SetKeyName(6, EmbeddedResources.GetString(9137));
            this.imageCollection1.Images.SetKeyName(7, EmbeddedResources.GetString(8131));
            this.imageCollection1.Images.SetKeyName(8, EmbeddedResources.GetString(9158));
            this.imageCollection1.Images.SetKeyName(9, EmbeddedResources.GetString(9171));
            this.imageCollection1.Images.SetKeyName(10, EmbeddedResources.GetString(9202));
            this.imageCollection1.Images.SetKeyName(11, EmbeddedResources.GetString(9231));
            this.imageCollection1.Images.SetKeyName(12, EmbeddedResources.GetString(7187));
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = EmbeddedResources.GetString(8703);
            this.barButtonItem1.Id = 3;
            this.barButtonItem1.Name = EmbeddedResources.GetString(9274);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.AllowAllUp = true;
            this.barButtonItem2.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItem2.Caption = EmbeddedResources.GetString(9303);
            this.barButtonItem2.Id = 11;
            this.barButtonItem2.ImageIndex = 0;
            this.barButtonItem2.Name = EmbeddedResources.GetString(9312);
            this.barButtonItem2.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = EmbeddedResources.GetString(9341);
            this.barButtonItem3.Id = 12;
            this.barButtonItem3.ImageIndex = 0;
            this.barButtonItem3.Name = EmbeddedResources.GetString(9372);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = EmbeddedResources.GetString(9401);
            this.barButtonItem4.Id = 13;
            this.barButtonItem4.ImageIndex = 2;
            this.barButtonItem4.Name = EmbeddedResources.GetString(9450);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = EmbeddedResources.GetString(9479);
            this.barButtonItem5.Id = 14;
            this.barButtonItem5.ImageIndex = 1;
            this.barButtonItem5.Name = EmbeddedResources.GetString(9528);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = EmbeddedResources.GetString(9557);
            this.barButtonItem6.Id = 17;
            this.barButtonItem6.ImageIndex = 0;
            this.barButtonItem6.Name = EmbeddedResources.GetString(9564);
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = EmbeddedResources.GetString(8669);
            this.barButtonItem7.Id = 18;
            this.barButtonItem7.ImageIndex = 4;
            this.barButtonItem7.Name = EmbeddedResources.GetString(9593);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = EmbeddedResources.GetString(8703);
            this.barButtonItem8.Id = 19;
            this.barButtonItem8.ImageIndex = 6;
            this.barButtonItem8.Name = EmbeddedResources.GetString(9622);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = EmbeddedResources.GetString(8747);
            this.barButtonItem9.Id = 20;
            this.barButtonItem9.ImageIndex = 5;
            this.barButtonItem9.Name = EmbeddedResources.GetString(9651);
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonItem10.Caption = EmbeddedResources.GetString(9680);
            this.barButtonItem10.Id = 21;
            this.barButtonItem10.ImageIndex = 3;
            this.barButtonItem10.Name = EmbeddedResources.GetString(9680);
            // 
            // ConnectData_Query
            // 
            this.ConnectData_Query.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ConnectData_Query.Connection = null;
            this.ConnectData_Query.ConnectionData = null;
            this.ConnectData_Query.Location = new System.Drawing.Point(104, 84);
            this.ConnectData_Query.MultiConnection = true;
            this.ConnectData_Query.Name = EmbeddedResources.GetString(5784);
            this.ConnectData_Query.OnlyDefault = false;
            this.ConnectData_Query.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.ConnectData_Query.Properties.Appearance.Options.UseBackColor = true;
            this.ConnectData_Query.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ConnectData_Query.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ConnectData_Query.ShowConnectButton = true;
            this.ConnectData_Query.ShowTestButton = false;
            this.ConnectData_Query.Size = new System.Drawing.Size(553, 20);
            this.ConnectData_Query.StyleController = this.layoutControl1;
            this.ConnectData_Query.TabIndex = 5;
            // 
            // Comment
            // 
            this.Comment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Comment.Location = new System.Drawing.Point(104, 108);
            this.Comment.Name = EmbeddedResources.GetString(9711);
            this.Comment.Size = new System.Drawing.Size(553, 226);
            this.Comment.StyleController = this.layoutControl1;
            this.Comment.TabIndex = 7;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = EmbeddedResources.GetString(2700);
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItem_Name,
            this.layoutItem_Category,
            this.layoutItem_Type,
            this.layoutItem_Connection,
            this.layoutItem_Comment,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = EmbeddedResources.GetString(9732);
            this.layoutControlGroup1.OptionsItemText.AllowCustomizeTextToControlDistance = true;
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 22;
            this.layoutControlGroup1.Size = new System.Drawing.Size(669, 346);
            this.layoutControlGroup1.Text = EmbeddedResources.GetString(2700);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutItem_Name
            // 
            this.layoutItem_Name.AppearanceItemCaption.Font = new System.Drawing.Font(EmbeddedResources.GetString(9771), 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutItem_Name.AppearanceItemCaption.Options.UseFont = true;
            this.layoutItem_Name.Control = this.JobName;
            this.layoutItem_Name.CustomizationFormText = EmbeddedResources.GetString(7949);
            this.layoutItem_Name.Location = new System.Drawing.Point(0, 0);
            this.layoutItem_Name.Name = EmbeddedResources.GetString(9784);
            this.layoutItem_Name.Size = new System.Drawing.Size(649, 24);
            this.layoutItem_Name.Text = EmbeddedResources.GetString(7949);
            this.layoutItem_Name.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutItem_Category
            // 
            this.layoutItem_Category.Control = this.Category;
            this.layoutItem_Category.CustomizationFormText = EmbeddedResources.GetString(9799);
            this.layoutItem_Category.Location = new System.Drawing.Point(0, 24);
            this.layoutItem_Category.Name = EmbeddedResources.GetString(9822);
            this.layoutItem_Category.Size = new System.Drawing.Size(649, 24);
            this.layoutItem_Category.Text = EmbeddedResources.GetString(9799);
            this.layoutItem_Category.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutItem_Type
            // 
            this.layoutItem_Type.AppearanceItemCaption.Font = new System.Drawing.Font(EmbeddedResources.GetString(9771), 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutItem_Type.AppearanceItemCaption.Options.UseFont = true;
            this.layoutItem_Type.Control = this.Types;
            this.layoutItem_Type.CustomizationFormText = EmbeddedResources.GetString(9851);
            this.layoutItem_Type.Location = new System.Drawing.Point(0, 48);
            this.layoutItem_Type.Name = EmbeddedResources.GetString(9888);
            this.layoutItem_Type.Size = new System.Drawing.Size(447, 24);
            this.layoutItem_Type.Text = EmbeddedResources.GetString(9909);
            this.layoutItem_Type.TextSize = new System.Drawing.Size(70, 13);
            // 
            // layoutItem_Connection
            // 
            this.layoutItem_Connection.Control = this.ConnectData_Query;
            this.layoutItem_Connection.CustomizationFormText = EmbeddedResources.GetString(9926);
            this.layoutItem_Connection.Location = new System.Drawing.Point(0, 72);
            this.layoutItem_Connection.Name = EmbeddedResources.GetString(9953);
            this.layoutItem_Connection.Size = new System.Drawing.Size(649, 24);
            this.layoutItem_Connection.Text = EmbeddedResources.GetString(9926);
            this.layoutItem_Connection.TextSize = new System.Drawing.Size(70, 13);
            this.layoutItem_Connection.TextToControlDistance = 22;
            // 
            // layoutItem_Comment
            // 
            this.layoutItem_Comment.Control = this.Comment;
            this.layoutItem_Comment.CustomizationFormText = EmbeddedResources.GetString(9984);
            this.layoutItem_Comment.Location = new System.Drawing.Point(0, 96);
            this.layoutItem_Comment.Name = EmbeddedResources.GetString(9993);
            this.layoutItem_Comment.Size = new System.Drawing.Size(649, 230);
            this.layoutItem_Comment.Text = EmbeddedResources.GetString(9984);
            this.layoutItem_Comment.TextSize = new System.Drawing.Size(70, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = EmbeddedResources.GetString(10008);
            this.emptySpaceItem1.Location = new System.Drawing.Point(447, 48);
            this.emptySpaceItem1.Name = EmbeddedResources.GetString(10008);
            this.emptySpaceItem1.Size = new System.Drawing.Size(202, 24);
            this.emptySpaceItem1.Text = EmbeddedResources.GetString(10008);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(70, 0);
            // 
            // tab_Parameters
            // 
            this.tab_Parameters.Controls.Add(this.Parameters);
            this.tab_Parameters.Name = EmbeddedResources.GetString(10039);
            this.tab_Parameters.Size = new System.Drawing.Size(669, 346);
            this.tab_Parameters.Text = EmbeddedResources.GetString(10064);
            // 
            // Parameters
            // 
            this.Parameters.AllowEdit = false;
            this.Parameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Parameters.LayoutGuid = new System.Guid(EmbeddedResources.GetString(10085));
            this.Parameters.Location = new System.Drawing.Point(0, 0);
            this.Parameters.Name = EmbeddedResources.GetString(10158);
            this.Parameters.ReportJob = null;
            this.Parameters.Size = new System.Drawing.Size(669, 346);
            this.Parameters.TabIndex = 0;
            // 
            // tab_Steps
            // 
            this.tab_Steps.Controls.Add(this.TriggerList);
            this.tab_Steps.Controls.Add(this.standaloneBarDockControl1);
            this.tab_Steps.Name = EmbeddedResources.GetString(10181);
            this.tab_Steps.Size = new System.Drawing.Size(669, 346);
            this.tab_Steps.Text = EmbeddedResources.GetString(10196);
            // 
            // TriggerList
            // 
            this.TriggerList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            treeListColumn2,
            treeListColumn5,
            treeListColumn3,
            treeListColumn4,
            treeListColumn1});
            this.TriggerList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TriggerList.Font = new System.Drawing.Font(EmbeddedResources.GetString(9771), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TriggerList.Location = new System.Drawing.Point(0, 23);
            this.TriggerList.Name = EmbeddedResources.GetString(10207);
            this.TriggerList.OptionsBehavior.AllowIndeterminateCheckState = true;
            this.TriggerList.OptionsBehavior.Editable = false;
            this.TriggerList.OptionsMenu.EnableColumnMenu = false;
            this.TriggerList.OptionsMenu.EnableFooterMenu = false;
            this.TriggerList.OptionsView.EnableAppearanceEvenRow = true;
            this.TriggerList.OptionsView.ShowCheckBoxes = true;
            this.TriggerList.OptionsView.ShowColumns = false;
            this.TriggerList.OptionsView.ShowIndicator = false;
            this.TriggerList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRichTextEdit1});
            this.TriggerList.SelectImageList = this.imageCollection1;
            this.TriggerList.Size = new System.Drawing.Size(669, 323);
            this.TriggerList.TabIndex = 3;
            this.TriggerList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.TriggerList_AfterCheckNode);
            this.TriggerList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.TriggerList_FocusedNodeChanged);
            this.TriggerList.DoubleClick += new System.EventHandler(this.TriggerList_DoubleClick);
            // 
            // tab_Delivery
            // 
            this.tab_Delivery.Controls.Add(this.Delivery_To);
            this.tab_Delivery.Name = EmbeddedResources.GetString(10222);
            this.tab_Delivery.Size = new System.Drawing.Size(669, 346);
            this.tab_Delivery.Text = EmbeddedResources.GetString(10239);
            // 
            // Delivery_To
            // 
            this.Delivery_To.AvailableButtons = null;
            this.Delivery_To.DataSource = null;
            this.Delivery_To.FileTypes = ElleNex.DeliveryFileTypes.None;
            this.Delivery_To.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Delivery_To.Location = new System.Drawing.Point(0, 0);
            this.Delivery_To.Name = EmbeddedResources.GetString(10252);
            this.Delivery_To.ParentObjectType = ElleNex.DeliveryListParentTypes.Job;
            this.Delivery_To.Size = new System.Drawing.Size(669, 346);
            this.Delivery_To.TabIndex = 0;
            this.Delivery_To.ItemFormulaButtonClick += new ElleNex.FormulaButtonEventHandler(this.Delivery_To_FormulaButtonClick);
            this.Delivery_To.ItemFormulaPrepareAction += new ElleNex.FormulaButtonPrepareActionEventHandler(this.Delivery_To_FormulaButtonPrepareAction);
            this.Delivery_To.ExpressionRequest += new ElleNex.ExpressionRequestEventHandler(this.Delivery_To_ExpressionRequest);
            // 
            // tab_License
            // 
            this.tab_License.Controls.Add(this.LicenseInfo);
            this.tab_License.Name = EmbeddedResources.GetString(10281);
            this.tab_License.Size = new System.Drawing.Size(669, 346);
            this.tab_License.Text = EmbeddedResources.GetString(10310);
            // 
            // LicenseInfo
            // 
            this.LicenseInfo.AllowHtmlString = true;
            this.LicenseInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LicenseInfo.Appearance.Font = new System.Drawing.Font(EmbeddedResources.GetString(9771), 12F, System.Drawing.FontStyle.Bold);
            this.LicenseInfo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.LicenseInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LicenseInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.LicenseInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.LicenseInfo.Location = new System.Drawing.Point(3, 3);
            this.LicenseInfo.Name = EmbeddedResources.GetString(10335);
            this.LicenseInfo.Size = new System.Drawing.Size(663, 342);
            this.LicenseInfo.TabIndex = 4;
            this.LicenseInfo.Text = EmbeddedResources.GetString(10366);
            // 
            // gridView1
            // 
            this.gridView1.Name = EmbeddedResources.GetString(10475);
            // 
            // StatusText
            // 
            this.StatusText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.StatusText.AutoSize = true;
            this.StatusText.Font = new System.Drawing.Font(EmbeddedResources.GetString(9771), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusText.Location = new System.Drawing.Point(9, 396);
            this.StatusText.Name = EmbeddedResources.GetString(10494);
            this.StatusText.Size = new System.Drawing.Size(80, 18);
            this.StatusText.TabIndex = 21;
            this.StatusText.Text = EmbeddedResources.GetString(8131);
            // 
            // Button_Back
            // 
            this.Button_Back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Back.Location = new System.Drawing.Point(323, 391);
            this.Button_Back.Name = EmbeddedResources.GetString(10531);
            this.Button_Back.Size = new System.Drawing.Size(79, 29);
            this.Button_Back.TabIndex = 20;
            this.Button_Back.Text = EmbeddedResources.GetString(10562);
            this.Button_Back.Click += new System.EventHandler(this.Button_Back_Click);
            // 
            // Button_Next
            // 
            this.Button_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Next.Location = new System.Drawing.Point(408, 391);
            this.Button_Next.Name = EmbeddedResources.GetString(10579);
            this.Button_Next.Size = new System.Drawing.Size(79, 29);
            this.Button_Next.TabIndex = 0;
            this.Button_Next.Text = EmbeddedResources.GetString(10602);
            this.Button_Next.Click += new System.EventHandler(this.Button_Next_Click);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Cancel.Location = new System.Drawing.Point(608, 391);
            this.Button_Cancel.Name = EmbeddedResources.GetString(5993);
            this.Button_Cancel.Size = new System.Drawing.Size(79, 29);
            this.Button_Cancel.TabIndex = 18;
            this.Button_Cancel.Text = EmbeddedResources.GetString(10611);
            // 
            // Button_Finish
            // 
            this.Button_Finish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Finish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Button_Finish.Location = new System.Drawing.Point(523, 391);
            this.Button_Finish.Name = EmbeddedResources.GetString(6027);
            this.Button_Finish.Size = new System.Drawing.Size(79, 29);
            this.Button_Finish.TabIndex = 17;
            this.Button_Finish.Text = EmbeddedResources.GetString(10624);
            this.Button_Finish.Click += new System.EventHandler(this.Button_Finish_Click);
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(EmbeddedResources.GetString(10629))));
            this.imageCollection2.Images.SetKeyName(0, EmbeddedResources.GetString(10682));
            this.imageCollection2.Images.SetKeyName(1, EmbeddedResources.GetString(10693));
            this.imageCollection2.Images.SetKeyName(2, EmbeddedResources.GetString(10712));
            // 
            // frmJobData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(699, 432);
            this.Controls.Add(this.StatusText);
            this.Controls.Add(this.Button_Back);
            this.Controls.Add(this.Button_Next);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Finish);
            this.Controls.Add(this.WorkTab);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(EmbeddedResources.GetString(6136))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(530, 420);
            this.Name = EmbeddedResources.GetString(10719);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = EmbeddedResources.GetString(8190);
            this.Load += new System.EventHandler(this.frmJobData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkTab)).EndInit();
            this.WorkTab.ResumeLayout(false);
            this.tab_Query.ResumeLayout(false);
            this.tab_Commons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.JobName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Category.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Types.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectData_Query.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Comment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem_Name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem_Category)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem_Type)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem_Connection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem_Comment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.tab_Parameters.ResumeLayout(false);
            this.tab_Steps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TriggerList)).EndInit();
            this.tab_Delivery.ResumeLayout(false);
            this.tab_License.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Reads the column values of one tree node into properties. The node's Type column decides
        /// whether it is a step, a condition or a group.
        /// </summary>
        public sealed class TreeBItem {
            /// <summary>
            /// The wrapped node; it is null when the wrapper was built from a tree with no focused
            /// node.
            /// </summary>
            protected TreeListNode treeNode;
            /// <summary>
            /// These values are copied from the node's columns by LoadValues when the wrapper is
            /// built, so later node changes are not reflected, unlike StepMajorType, which reads
            /// the node on every call.
            /// </summary>
            private Guid _ID;
            private Guid _ParentID;
            private string _Name;
            private BReport.Jobs.StepTypes _Type;
            private bool _Enabled;

            /// <summary>
            /// Leaves every field at its default and the node null, so StepMajorType reports
            /// Unknown.
            /// </summary>
            public TreeBItem() {
            }
            public TreeBItem(TreeListNode node) {
                treeNode = node;
                LoadValues();
            }
            /// <summary>
            /// Wraps the focused node. With no focused node, treeNode stays null and StepMajorType
            /// becomes Unknown.
            /// </summary>
            public TreeBItem(DevExpress.XtraTreeList.TreeList treeList) {
                try {
                    if (treeList.FocusedNode != null) {
                        treeNode = treeList.FocusedNode;
                    }
                    LoadValues();
                } catch (Exception e) {
                    // Errors are reported as user errors and leave a partly filled wrapper.
                    ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.User, "", false, false);
                }
            }
            public Guid ID {
                get { return _ID; }
                set { _ID = value; }
            }
            public Guid ParentID {
                get { return _ParentID; }
                set { _ParentID = value; }
            }
            public string Name {
                get { return _Name; }
                set { _Name = value; }
            }
            public BReport.Jobs.StepTypes Type {
                get { return _Type; }
                set { _Type = value; }
            }
            public bool Enabled {
                get { return _Enabled; }
                set { _Enabled = value; }
            }
            public BReport.Jobs.StepMajorTypes StepMajorType {
                get { return GetStepMajorType(treeNode); }
            }
            public BReport.Jobs.JobStep Step {
                get {
                    BReport.Jobs.JobStep step = null;
                    try {
                        // A Tag that is not a JobStep, such as a group's list or a condition,
                        // makes the cast throw; the error is reported and null returned.
                        step = (BReport.Jobs.JobStep)treeNode.Tag;
                    } catch (Exception e) {
                        ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Error, "", false, false);
                    }
                    return step;
                }
            }
            public TreeListNode Node {
                get { return treeNode; }
            }
            private void LoadValues() {
                try {
                    if (treeNode != null) {
                        // GetValue supplies a default when a column is null, so an empty node
                        // yields empty GUIDs, type None, an empty name and false.
                        ID = (Guid)GetValue(treeNode, Fields.ID, Guid.Empty);
                        ParentID = (Guid)GetValue(treeNode, Fields.ParentID, Guid.Empty);
                        Type = (BReport.Jobs.StepTypes)GetValue(treeNode, Fields.Type, BReport.Jobs.StepTypes.None);
                        Name = Convert.ToString(GetValue(treeNode, Fields.Name, ""));
                        Enabled = (bool)GetValue(treeNode, Fields.Enabled, false);
                    }
                } catch (Exception e) {
                    ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.User, "", false, false);
                }
            }
            public static BReport.Jobs.JobStep GetSelectedStep(DevExpress.XtraTreeList.TreeList list) {
                BReport.Jobs.JobStep step = null;
                try {
                    if (list.FocusedNode != null) {
                        // The focused node's Tag must be a JobStep; otherwise the cast fails, the
                        // error is reported and null is returned.
                        step = (BReport.Jobs.JobStep)list.FocusedNode.Tag;
                    }
                } catch (Exception e) {
                    ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Error, "", false, false);
                }
                return step;
            }
            /// <summary>
            /// Climbs parent nodes until it reaches a step node, and returns the JobStep in its
            /// Tag. Any failure is reported and null is returned.
            /// </summary>
            public static BReport.Jobs.JobStep GetParentMainStep(TreeListNode node) {
                BReport.Jobs.JobStep step = null;
                try {
                    // The type is read through Convert.ToInt32 with 0 as default, so a missing
                    // value becomes StepTypes 0.
                    BReport.Jobs.StepTypes type = (BReport.Jobs.StepTypes)Convert.ToInt32(GetValue(node, Fields.Type, 0));
                    bool isMain = GetStepMajorType(type) == BReport.Jobs.StepMajorTypes.Step;
                    // Climbing stops at a step node or once the root's parent, null, is reached;
                    // reading node.Tag then throws and the error path returns null.
                    while (node != null && !isMain) {
                        node = node.ParentNode;
                        type = (BReport.Jobs.StepTypes)Convert.ToInt32(GetValue(node, Fields.Type, 0));
                        isMain = GetStepMajorType(type) == BReport.Jobs.StepMajorTypes.Step;
                    }
                    object tag = node.Tag;
                    if (tag != null && tag is BReport.Jobs.JobStep) {
                        step = (BReport.Jobs.JobStep)tag;
                    } else {
                        // A step node whose Tag is not a JobStep is treated as a failure in the
                        // same way.
                        throw new Exception();
                    }
                } catch (Exception e) {
                    ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.User, "", false, false);
                }
                return step;
            }
            public static bool SetValue(TreeListNode node, Fields type, object value) {
                bool result = false;
                try {
                    // The column name is the enum value's Description; an empty one writes nothing
                    // and returns false.
                    string column = ZalriLor.Enums.GetDescription(type, "");
                    if (!string.IsNullOrEmpty(column)) {
                        node.SetValue(column, value);
                        result = true;
                    }
                } catch (Exception e) {
                    ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.User, "", false, false);
                }
                return result;
            }
            public static object GetValue(TreeListNode node, Fields type, object defaultValue) {
                object value = null;
                try {
                    // Globals.Nz substitutes defaultValue when the column holds null; if the
                    // lookup throws, the result is null rather than defaultValue.
                    value = Globals.Nz(node.GetValue(ZalriLor.Enums.GetDescription(type, "")), defaultValue);
                } catch (Exception) {
                }
                return value;
            }
            public static BReport.Jobs.StepTypes GetStepType(TreeListNode node) {
                BReport.Jobs.StepTypes type = BReport.Jobs.StepTypes.None;
                try {
                    // A failing lookup or unbox leaves the result at None.
                    type = (BReport.Jobs.StepTypes)GetValue(node, Fields.Type, BReport.Jobs.StepTypes.None);
                } catch (Exception) {
                }
                return type;
            }
            /// <summary>
            /// Maps detailed types to three kinds: report, script and execute are steps; Condition
            /// and ElseCondition are conditions; Action and ElseAction are the group nodes. None
            /// and any unlisted type give Unknown.
            /// </summary>
            public static BReport.Jobs.StepMajorTypes GetStepMajorType(BReport.Jobs.StepTypes type) {
                BReport.Jobs.StepMajorTypes majorType = BReport.Jobs.StepMajorTypes.Unknown;
                switch (type) {
                    case BReport.Jobs.StepTypes.None:
                        majorType = BReport.Jobs.StepMajorTypes.Unknown;
                        break;
                    case BReport.Jobs.StepTypes.ReportStep:
                    case BReport.Jobs.StepTypes.ScriptStep:
                    case BReport.Jobs.StepTypes.ExecuteStep:
                        majorType = BReport.Jobs.StepMajorTypes.Step;
                        break;
                    case BReport.Jobs.StepTypes.Condition:
                    case BReport.Jobs.StepTypes.ElseCondition:
                        majorType = BReport.Jobs.StepMajorTypes.Condition;
                        break;
                    case BReport.Jobs.StepTypes.Action:
                    case BReport.Jobs.StepTypes.ElseAction:
                        majorType = BReport.Jobs.StepMajorTypes.SetAction;
                        break;
                }
                return majorType;
            }
            public static BReport.Jobs.StepMajorTypes GetStepMajorType(TreeListNode node) {
                BReport.Jobs.StepMajorTypes majorType = BReport.Jobs.StepMajorTypes.Unknown;
                try {
                    // Any failure, including a null node, gives Unknown.
                    BReport.Jobs.StepTypes type = (BReport.Jobs.StepTypes)GetValue(node, Fields.Type, BReport.Jobs.StepTypes.None);
                    majorType = GetStepMajorType(type);
                } catch (Exception) {
                }
                return majorType;
            }

            /// <summary>
            /// Each Description must equal a tree column FieldName, because SetValue and GetValue
            /// look columns up by this text.
            /// </summary>
            public enum Fields : int {
                [System.ComponentModel.Description("ID")]
                ID = 0,
                [System.ComponentModel.Description("ParentID")]
                ParentID = 1,
                [System.ComponentModel.Description("Name")]
                Name = 2,
                [System.ComponentModel.Description("Type")]
                Type = 3,
                [System.ComponentModel.Description("Enabled")]
                Enabled = 4,
                [System.ComponentModel.Description("Key")]
                Key = 5,
            }
        }

        /// <summary>
        /// Values follow the order of the tab pages. Type2 shows the parameters tab and Data2 shows
        /// the query tab.
        /// </summary>
        private enum WizardPage : int {
            Settings = 0,
            Type2 = 1,
            Data2 = 2,
            Steps = 3,
            Delivery = 4,
            License = 5,
        }
    }
}

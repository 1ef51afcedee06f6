/*
 * Edits a parameter template that belongs to either a report or a job: a lookup or caption box for
 * the template's name, a filter panel built from the owner's parameters, and two grids of role and
 * user access rows. Setting ParametersOwner stamps the owner's id and type on the template. The
 * filter panel, trustee grids and editor visibility are only touched once the Load handler has set
 * fLoaded, so Load repeats that work. The hosting form calls DataSet to show the template's id,
 * CheckData to validate and DataSave to persist the template together with the filter panel.
 * Filter panel events send formula button clicks and property actions to the owning job or report,
 * writing any edited code namespace back to it.
 */
namespace BReport.Controls.Parameters
{
    using ElleNex;
    using BFilter;
    using ZalriLor;
    using BReport;
    using BReport.Interfaces;
    using BReport.Jobs;
    using BSource;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.XtraTab;
    using FilterComponents;
    using RTShared;
    using RTShared.RTDataSets;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A DevExpress user control with two independent mode flags. Manager mode swaps the name
    /// editor from the template lookup to a free caption box. Explorer mode shows the roles and
    /// users tabs and turns on the access check in CheckData. The template object it edits is
    /// created empty with the control and can be replaced through the ParameterTemplate property.
    /// </summary>
    public class BParameterTemplate : XtraUserControl
    {
        /// <summary>
        /// Gate for DataSave: while false, DataSave still calls SPMessage on both grids but skips
        /// the caption, id handling and save, and returns false.
        /// </summary>
        private bool fAllowAccessToParent = false;
        /// <summary>
        /// Holds the first non-negative template id picked in the lookup since construction, with
        /// -1 meaning none yet. It is written once by the EditValueChanged handler, and DataSave
        /// compares it with the current template id to decide whether to ask the user which
        /// template to save under.
        /// </summary>
        private int fComboColorIndex = -1;
        /// <summary>
        /// Read by CheckData and SetTrusteeComboVisibility. Setting it through IsExplorerMode
        /// re-applies tab visibility at once.
        /// </summary>
        private bool fIsExplorerMode = false;
        /// <summary>
        /// Chooses which editor supplies the caption in DataSave and which editor CheckData
        /// validates. It also suppresses the explorer-mode access error.
        /// </summary>
        private bool fIsManagerMode = false;
        /// <summary>
        /// True only when the last LoadFilterVariables run after Load saw a Job owner.
        /// ParameterFromName, Owner_CodeNamespace, Owner_Id and the filter handlers use it to pick
        /// fJob over fReport. Before Load it stays false, so those methods use fReport.
        /// </summary>
        private bool fIsOpenedJob = false;

        /// <summary>
        /// Set by the Load handler. Until then LoadFilterVariables, ApplyTrusteesToControl and
        /// SetTrusteeComboVisibility return without doing anything, so property setters that run
        /// before Load have their UI effects applied by Load instead.
        /// </summary>
        private bool fLoaded = false;
        private IParametersOwner fParametersOwner;
        private Job fJob;
        /// <summary>
        /// fReport and fJob are filled from fParametersOwner by the owner setter and again by
        /// LoadFilterVariables. Only LoadFilterVariables clears both first, so after Load only the
        /// one matching the owner's type is non-null.
        /// </summary>
        private ReportBase fReport;
        /// <summary>
        /// Starts as a fresh template, so the owner setter and DataSet can use it on a new control
        /// without a null check. Replacing it through the property only assigns the field; the
        /// controls pick it up on the next DataSet call or on Load.
        /// </summary>
        private ParameterTemplate m_ParameterTemplate = new ParameterTemplate();

        /// <summary>
        /// Builds and wires every child control. No owner or template data is read until the
        /// properties are set and Load runs.
        /// </summary>
        public BParameterTemplate()
        {
            this.CustomizeComponents();
        }

        #region + public Properties

        public bool AllowAccessToParent
        {
            get
            {
                return this.fAllowAccessToParent;
            }
            set
            {
                this.fAllowAccessToParent = value;
            }
        }

        /// <summary>
        /// Plain accessor. A null value is allowed here, but DataSave, DataSet and the
        /// EditValueChanged handler dereference the template without checking.
        /// </summary>
        public ParameterTemplate ParameterTemplate
        {
            get
            {
                return this.m_ParameterTemplate;
            }
            set
            {
                this.m_ParameterTemplate = value;
            }
        }

        /// <summary>
        /// Setting either mode calls SetTrusteeComboVisibility, which has an effect only after
        /// Load. Earlier values are applied by the Load handler.
        /// </summary>
        public bool IsExplorerMode
        {
            get
            {
                return this.fIsExplorerMode;
            }
            set
            {
                this.fIsExplorerMode = value;
                this.SetTrusteeComboVisibility();
            }
        }

        public bool IsManagerMode
        {
            get
            {
                return this.fIsManagerMode;
            }
            set
            {
                this.fIsManagerMode = value;
                this.SetTrusteeComboVisibility();
            }
        }

        /// <summary>
        /// Accepts a ReportBase or a Job. The filter panel is reloaded first, but only after Load.
        /// Then the template is stamped with the owner's numeric Id as ParentId and with Report or
        /// Job as ParentTypeId. A null owner, or an owner of any other type, leaves ParentId and
        /// ParentTypeId unchanged.
        /// </summary>
        public IParametersOwner ParametersOwner
        {
            get
            {
                return this.fParametersOwner;
            }
            set
            {
                this.fParametersOwner = value;
                // Runs before the template and type checks below, so after Load the panel is
                // rebuilt from the new owner even when the template is null.
                this.LoadFilterVariables();
                if (this.m_ParameterTemplate != null)
                {
                    if (this.fParametersOwner != null)
                    {
                        if (this.fParametersOwner is ReportBase)
                        {
                            this.fReport = this.fParametersOwner as ReportBase;
                            this.m_ParameterTemplate.ParentId = this.fReport.Id;
                            this.m_ParameterTemplate.ParentTypeId = ParametersOwnerTypeList.Report;
                        }
                        else if (this.fParametersOwner is Job)
                        {
                            this.fJob = this.fParametersOwner as Job;
                            this.m_ParameterTemplate.ParentId = this.fJob.Id;
                            this.m_ParameterTemplate.ParentTypeId = ParametersOwnerTypeList.Job;
                        }
                    }
                }
            }
        }
        #endregion + public Properties

        #region - event Implementations

        /// <summary>
        /// The order matters. fLoaded must be true first or the three calls below return at once.
        /// The trustee grids are bound, then the filter panel is built from the owner and the
        /// template variables, then the lookup or caption row and the tabs are shown for the
        /// current modes.
        /// </summary>
        private void BParameterTemplate_Load(object sender, EventArgs e)
        {
            this.fLoaded = true;
            this.ApplyTrusteesToControl();
            this.LoadFilterVariables();
            this.SetTrusteeComboVisibility();
            this.Focus();
        }
        #endregion - event Implementations

        #region + public Methods (here you can see the functions that forms use)

        /// <summary>
        /// Saves the form data to database
        /// </summary>
        public bool DataSave()
        {
            // Returns true only when AllowAccessToParent is set and
            // Functions.SaveParameterTemplate reports success. A cancelled prompt, a false gate or
            // any caught exception gives false.
            bool _dataSave = false;

            try
            {
                // Runs for both trustee grids before the AllowAccessToParent gate, so it happens
                // even when no save follows.
                FormFunctions.SPMessage(this.wspRoles);
                FormFunctions.SPMessage(this.wspTrustees);
                if (this.AllowAccessToParent)
                {
                    // Stays 0 unless the user answers Yes below. In that case it carries the
                    // template's current id into the save call, while the template itself is saved
                    // under the first picked id.
                    int _trusteeToSave = 0;
                    // The caption comes from whichever editor is visible. In manager mode that is
                    // the caption box, otherwise the template lookup.
                    this.m_ParameterTemplate.Caption = this.IsManagerMode ? this.ParameterTemplateCaption.Text : this.lookUpEditTemplateId.Text;
                    // A negative id is replaced by fComboColorIndex, which is still -1 if no
                    // non-negative id was ever picked. An id of exactly 0 matches neither branch
                    // and goes straight to the save.
                    if (this.m_ParameterTemplate.Id < 0)
                    {
                        this.m_ParameterTemplate.Id = this.fComboColorIndex;
                    }
                    else if (this.m_ParameterTemplate.Id > 0)
                    {
                        // A positive id that differs from the first pick triggers a Yes/No/Cancel
                        // question. Example: first pick 5, current id 8. Yes gives Id 5 and
                        // _trusteeToSave 8. No sets Id to 0. Cancel returns false before anything
                        // is saved. When the ids match, nothing is asked.
                        if (this.m_ParameterTemplate.Id != this.fComboColorIndex)
                        {
                            DialogResult _result = BMessages.ShowQuestion(BTranslations.GetCaption(73182), BTranslations.GetCaption(73336), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                            switch (_result)
                            {
                                case DialogResult.Yes:
                                    _trusteeToSave = this.m_ParameterTemplate.Id;
                                    this.m_ParameterTemplate.Id = this.fComboColorIndex;
                                    break;

                                case DialogResult.No:
                                    this.m_ParameterTemplate.Id = 0;
                                    break;

                                case DialogResult.Cancel:
                                    // Returns from inside the try, so the save call and the final
                                    // return are both bypassed.
                                    return false;
                            }
                        }
                    }

                    // The filter panel control is handed to the save routine together with the
                    // template and the trustee id decided above.
                    _dataSave = Functions.SaveParameterTemplate(this.m_ParameterTemplate, this.forControlParameterFilter, _trusteeToSave);
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through Errors.Handle and not rethrown, so the caller sees
                // only a false result.
                ZalriLor.Errors.Handle(ex, ErrorTypes.Message, "", false, false);
            }

            return _dataSave;
        }

        /// <summary>
        /// This function checks form data (validates it) and returns true if everything is OK
        /// </summary>
        public bool CheckData()
        {
            // Each call clears earlier errors and hides the error-description row before
            // re-running all checks, so the result reflects only this call. Unlike DataSave and
            // DataSet, any exception propagates to the caller.
            bool CheckData = false;

            try
            {
                this.dxErrorProvider1.ClearErrors();
                this.layoutControlItem17.Visibility = LayoutVisibility.Never;
                // In explorer mode, at least one role or user row must have Allowed set to true.
                // Rows with a null or false Allowed do not count. Roles are scanned first, and
                // users are scanned only when no role grants access.
                if (this.IsExplorerMode)
                {
                    bool AllowAccess = false;

                    // A null Roles table is treated as having no allowed role. It is not treated
                    // as an error.
                    if (this.m_ParameterTemplate.Roles != null)
                    {
                        foreach (dsParameterTemplateData.RolesRow RolesRow in this.m_ParameterTemplate.Roles.Rows)
                        {
                            if (!RolesRow.IsAllowedNull())
                            {
                                if (RolesRow.Allowed)
                                {
                                    AllowAccess = true;
                                    break;
                                }
                            }
                        }
                    }

                    // check also users, if some user has access
                    if (!AllowAccess)
                    {
                        // The same rule applies to the Users table. A null table again means no
                        // allowed user.
                        if (this.m_ParameterTemplate.Users != null)
                        {
                            foreach (dsParameterTemplateData.UsersRow UsersRow in this.m_ParameterTemplate.Users.Rows)
                            {
                                if (!UsersRow.IsAllowedNull())
                                {
                                    if (UsersRow.Allowed)
                                    {
                                        AllowAccess = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (!AllowAccess)
                    {
                        // The missing-access error is raised only outside manager mode, so a
                        // manager-mode template with no allowed trustee still passes. The error is
                        // attached to the read-only description box, and that box's layout row is
                        // then made visible.
                        if (!this.IsManagerMode)
                        {
                            DalviRex.ErrorProviderOp.DoCheck(ref this.dxErrorProvider1, this.textEditErrorDescription, BTranslations.GetCaption(73545), ErrorTypes.Error);
                            this.layoutControlItem17.Visibility = LayoutVisibility.Always;
                        }
                    }
                }

                // The name check follows the editor that SetTrusteeComboVisibility shows: the
                // caption box in manager mode, the template lookup otherwise. Empty or
                // whitespace-only text fails, and both cases use the same caption text for the
                // error.
                if (this.IsManagerMode)
                {
                    if (string.IsNullOrWhiteSpace(this.ParameterTemplateCaption.Text))
                    {
                        DalviRex.ErrorProviderOp.DoCheck(ref this.dxErrorProvider1, this.ParameterTemplateCaption, BTranslations.GetCaption(73724), ErrorTypes.Error);
                    }
                }
                else if (string.IsNullOrWhiteSpace(this.lookUpEditTemplateId.Text))
                {
                    DalviRex.ErrorProviderOp.DoCheck(ref this.dxErrorProvider1, this.lookUpEditTemplateId, BTranslations.GetCaption(73724), ErrorTypes.Error);
                }

                // HasErrors covers every error added in this call, because the provider was
                // cleared at the top.
                CheckData = !this.dxErrorProvider1.HasErrors;
            }
            catch (Exception)
            {
                // Rethrown unchanged; the caller must handle failures from this method itself.
                throw;
            }

            return CheckData;
        }

        /// <summary>
        /// This function fills form controls with data (usually it should be done, when parent form calls ShowForm() or similar function
        /// </summary>
        public bool DataSet()
        {
            // Only pushes the template id into the lookup. When the value changes, the lookup
            // raises EditValueChanged. That handler reads the selected row's id back into the
            // template and may record it as the first pick in fComboColorIndex.
            bool _dataSet = false;

            try
            {
                this.lookUpEditTemplateId.EditValue = this.m_ParameterTemplate.Id;
                // Reaching here means the assignment did not throw. It says nothing about whether
                // a matching row exists in the lookup's data.
                _dataSet = true;
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Message, "", false, false);
            }

            return _dataSet;
        }

        public void SetTemplatesDataSource(DataTable table)
        {
            // The lookup gets Globals.FieldCaption as its display field and Globals.FieldId as its
            // value field. The EditValueChanged handler reads the same id field back. The popup's
            // visible columns read the id field and a FullName field from the same rows.
            this.lookUpEditTemplateId.SetDataSource(table.ToBindingSource(), Globals.FieldCaption, Globals.FieldId);
        }
        #endregion + public Methods (here you can see the functions that forms use)

        #region + private Methods (here you can see only functions, that are used by this form)

        /// <summary>
        /// Rebuilds the owner references from fParametersOwner and fills the filter panel. The
        /// owner's parameters are fetched through GetParameters, the template's variables are
        /// loaded against them, then RefreshTabFilter lays them out in forControlParameterFilter.
        /// An owner that is neither a report nor a job leaves _parameters null, and null is still
        /// passed on.
        /// </summary>
        private void LoadFilterVariables()
        {
            try
            {
                if (this.fLoaded)
                {
                    // Clearing both references first means a report from an earlier owner cannot
                    // be used after switching to a job, or the other way round. fIsOpenedJob is
                    // reset along with them.
                    this.fReport = null;
                    this.fJob = null;
                    this.fIsOpenedJob = false;
                    FilterComponents.Parameters _parameters = null;
                    if (this.fParametersOwner is ReportBase)
                    {
                        this.fReport = this.fParametersOwner as ReportBase;
                        _parameters = Globals.gfrmFormFunctions.GetParameters(this.fReport.Parameters);
                    }
                    else if (this.fParametersOwner is Job)
                    {
                        this.fIsOpenedJob = true;
                        this.fJob = this.fParametersOwner as Job;
                        _parameters = Globals.gfrmFormFunctions.GetParameters(this.fJob.Parameters);
                    }

                    // LoadParameterVariables runs only when both the template and its Variables
                    // are non-null. It always runs before RefreshTabFilter, which then works on
                    // the same parameter set.
                    if (this.ParameterTemplate != null)
                    {
                        if (this.ParameterTemplate.Variables != null)
                        {
                            Globals.gfrmFormFunctions.LoadParameterVariables(_parameters, this.ParameterTemplate.Variables, true, false);
                        }
                    }

                    Globals.gfrmFormFunctions.RefreshTabFilter(_parameters, this.forControlParameterFilter, null, Consts.CurrentScope, Consts.PredecessorScope, Consts.PredecessorScope, null);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// After Load, and only when IsDataSaved accepts the template, binds the roles grid to the
        /// template's Roles table and the users grid to its Users table. Otherwise the grids keep
        /// their previous data source. Edits to Allowed in the grids change these bound tables,
        /// which CheckData later scans.
        /// </summary>
        private void ApplyTrusteesToControl()
        {
            try
            {
                if (this.fLoaded)
                {
                    if (Globals.gfrmSystemFormFunctions.IsDataSaved(this.m_ParameterTemplate))
                    {
                        this.wspRoles.DataSource = this.m_ParameterTemplate.Roles;
                        this.wspTrustees.DataSource = this.m_ParameterTemplate.Users;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Manager mode shows the caption text box row and hides the template lookup row; otherwise
        /// the reverse. The roles and users tabs are visible only in explorer mode. Before Load
        /// this does nothing, and the Load handler calls it again.
        /// </summary>
        private void SetTrusteeComboVisibility()
        {
            if (this.fLoaded)
            {
                if (this.IsManagerMode)
                {
                    this.layoutControlItem12.Visibility = LayoutVisibility.Never;
                    this.layoutControlItem16.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    this.layoutControlItem12.Visibility = LayoutVisibility.Always;
                    this.layoutControlItem16.Visibility = LayoutVisibility.Never;
                }

                this.tabPageRoles.PageVisible = this.IsExplorerMode;
                this.tabPageTrustees.PageVisible = this.IsExplorerMode;
            }
        }

        /// <summary>
        /// Looks the name up in the job's parameters when the owner was loaded as a job, and in the
        /// report's otherwise. If the chosen owner reference is null, the resulting exception goes
        /// to Errors.Handle and null is returned.
        /// </summary>
        private FilterComponents.Parameter ParameterFromName(string name)
        {
            FilterComponents.Parameter _parameter = null;

            try
            {
                if (this.fIsOpenedJob)
                {
                    _parameter = this.fJob.Parameters.FindParameter(name);
                }
                else
                {
                    _parameter = this.fReport.Parameters.FindParameter(name);
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Message, "", false, false);
            }

            return _parameter;
        }

        /// <summary>
        /// Uses the same job-or-report choice as ParameterFromName. The formula button handler
        /// edits the result by reference and writes it back to the same owner.
        /// </summary>
        private CodeNamespace Owner_CodeNamespace()
        {
            CodeNamespace _codeNamespace = null;

            try
            {
                if (this.fIsOpenedJob)
                {
                    _codeNamespace = this.fJob.CodeNamespace;
                }
                else
                {
                    _codeNamespace = this.fReport.CodeNamespace;
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Message, "", false, false);
            }

            return _codeNamespace;
        }

        /// <summary>
        /// Returns the owner's UniqueId, not the numeric Id used for ParentId. If the owner
        /// reference is null, the exception is handled and Guid.Empty is returned.
        /// </summary>
        private Guid Owner_Id()
        {
            Guid _id = Guid.Empty;

            try
            {
                if (this.fIsOpenedJob)
                {
                    _id = this.fJob.UniqueId;
                }
                else
                {
                    _id = this.fReport.UniqueId;
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Message, "", false, false);
            }

            return _id;
        }

        #endregion + private Methods (here you can see only functions, that are used by this form)

        /// <summary>
        /// Handles a click on a filter item's formula button. The sender's parent is taken as a
        /// BFilter.Item, and its parameter name is mapped to the owner's parameter; nothing more
        /// happens if no parameter is found. The clicked ToolStripButton's name picks the action:
        /// Filter opens the meta-table selection, CustomCode clears the formula, EnumCustomCode
        /// opens the function editor. Other button objects or names do nothing.
        /// </summary>
        private void ctlForParameterFilter_FormulaButton(object sender, FormulaButtonEventArgs e)
        {
            try
            {
                try
                {
                    // The wait cursor is turned on inside the inner try and turned off by the
                    // outer finally, including after an error was handled.
                    ZalriLor.Functions.SetWaitCursor(true, this);
                    BFilter.Item _xFilterItem = ((Control)sender).Parent as BFilter.Item;
                    FilterComponents.Parameter _Parameter = this.ParameterFromName(_xFilterItem.Parameter.ParameterName);
                    if (_Parameter != null)
                    {
                        // Runs before the button type is checked, so the formula mode is set even
                        // when the click matches no action.
                        Functions.SetFormulaMode(1);
                        IFormulaControl _iFormulaControl = sender as IFormulaControl;
                        // Fetched once and passed by reference to the dialogs. The owner's
                        // CodeNamespace is replaced only when the dialog returns true; on false
                        // the owner keeps its namespace.
                        CodeNamespace _codeNamespace = this.Owner_CodeNamespace();
                        if (e.ButtonObject is ToolStripButton)
                        {
                            ToolStripButton _button = (ToolStripButton)e.ButtonObject;
                            var buttonName = _button.Name;
                            if (buttonName == Strings.Filter)
                            {
                                // Owner_Id and fIsOpenedJob are passed along with the parameter
                                // and the formula control, and the result is written to whichever
                                // owner fIsOpenedJob selects.
                                if (Functions.gfrmMetaDataFilter.SelectMetaTable(_Parameter, _iFormulaControl, ref _codeNamespace, Strings.ParameterFilter, "", this.Owner_Id(), this.fIsOpenedJob))
                                {
                                    if (this.fIsOpenedJob)
                                    {
                                        this.fJob.CodeNamespace = _codeNamespace;
                                    }
                                    else
                                    {
                                        this.fReport.CodeNamespace = _codeNamespace;
                                    }
                                }
                            }
                            else if (buttonName == Strings.CustomCode)
                            {
                                // Clearing the formula does not touch the owner's code namespace.
                                ElleNex.Functions.ClearFormula(_Parameter, _iFormulaControl);
                            }
                            else if (buttonName == Strings.EnumCustomCode)
                            {
                                // GetSourceCodeType gets the same job flag that chooses where the
                                // edited namespace is written back below.
                                if (GlobalFunctions.EditFunction(ref _codeNamespace, this.Owner_Id(), GlobalFunctions.GetSourceCodeType(this.fIsOpenedJob)))
                                {
                                    if (this.fIsOpenedJob)
                                    {
                                        this.fJob.CodeNamespace = _codeNamespace;
                                    }
                                    else
                                    {
                                        this.fReport.CodeNamespace = _codeNamespace;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ZalriLor.Errors.Handle(ex, ErrorTypes.Message, "", false, false);
                }
            }
            finally
            {
                ZalriLor.Functions.SetWaitCursor(false, this);
            }
        }

        /// <summary>
        /// Runs as the filter panel creates each item. When Functions.RTQuery succeeds for e.Value
        /// and Consts.GroupFormName, the object it returns through _item is converted to bool and
        /// stored as the item's IsGroup. _item starts as false, so a success that leaves it
        /// unchanged marks the item as not a group. Errors go to Errors.Handle with
        /// ErrorTypes.None, not ErrorTypes.Message.
        /// </summary>
        private void ctlForParameterFilter_ItemCreating(object sender, ValueEventArgs e)
        {
            try
            {
                object _item = false;
                if (Functions.RTQuery(e.Value, Consts.GroupFormName, ref _item))
                {
                    BFilter.Item _filterItem = (BFilter.Item)sender;
                    _filterItem.Parameter.IsGroup = Convert.ToBoolean(_item);
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.None, "", false, false);
            }
        }

        /// <summary>
        /// Prepares a filter item's formula controls for an action. At run time it hides the
        /// Filter, CustomCode and EnumCustomCode buttons of the item's BFormulaProperties. It then
        /// hands the action to ProcessPropertyAction for the owning job or report. For
        /// UpdateControl with a TreeView parameter, a job owner also fills the tree with its
        /// parameters and work sources, and the tree is expanded for either owner.
        /// </summary>
        private void ctlForParameterFilter_Initialize(object sender, BFormulaProperties.PropertyActions action, object param)
        {
            try
            {
                BFilter.Item _filterItem = ((Control)sender).Parent as BFilter.Item;
                IFormulaControl _iFormulaControl = sender as IFormulaControl;
                // Skipped in design mode, where the buttons keep their current visibility.
                if (!this.DesignMode)
                {
                    if (_iFormulaControl != null)
                    {
                        if (_iFormulaControl.FormulaButtonControl != null)
                        {
                            if (_iFormulaControl.FormulaButtonControl is BFormulaProperties)
                            {
                                BFormulaProperties _bFormulaProps = _iFormulaControl.FormulaButtonControl as BFormulaProperties;
                                FormFunctions.SetFormulaPropertyVisible(_bFormulaProps.GetButton(Strings.Filter), false);
                                FormFunctions.SetFormulaPropertyVisible(_bFormulaProps.GetButton(Strings.CustomCode), false);
                                FormFunctions.SetFormulaPropertyVisible(_bFormulaProps.GetButton(Strings.EnumCustomCode), false);
                            }
                        }
                    }
                }

                // _filterItem is null when the sender's parent is not a BFilter.Item. The name
                // lookup then throws, the exception is reported by the catch below, and the rest
                // of the method is skipped.
                FilterComponents.Parameter _parameter = this.ParameterFromName(_filterItem.Parameter.ParameterName);
                if (this.fIsOpenedJob)
                {
                    // Both branches pass identical arguments apart from the owner, so a change to
                    // one call usually needs the same change in the other.
                    GlobalFunctions.ProcessPropertyAction(this.fJob, _parameter, sender, action, param, "", "", PredefinedValues.PredefinedValuesList.All, null, Strings.NameofParameterFilterPorpertes, false, true, false, IgnorePropertyList.Parameters);
                }
                else
                {
                    GlobalFunctions.ProcessPropertyAction(this.fReport, _parameter, sender, action, param, "", "", PredefinedValues.PredefinedValuesList.All, null, Strings.NameofParameterFilterPorpertes, false, true, false, IgnorePropertyList.Parameters);
                }

                // Only UpdateControl gets the tree handling, and only when param really is a
                // TreeView; any other param type skips it.
                if (action == BFormulaProperties.PropertyActions.UpdateControl)
                {
                    TreeView _treeView = param as TreeView;
                    if (_treeView != null)
                    {
                        string owner_text = "";
                        if (_iFormulaControl != null)
                        {
                            if (_iFormulaControl.ValueSource.ValueSourceType != FilterComponents.Parameter.ValueSourceTypes.None)
                            {
                                // owner_text is the value source caption passed through Borders
                                // with '»' on both sides, with the property name appended. It
                                // stays empty when there is no formula control or its value source
                                // type is None.
                                owner_text = _iFormulaControl.ValueSource.Caption.Borders('»', '»', true) + _iFormulaControl.ValueSource.PropertyName;
                            }
                        }

                        // Only job owners get tree content here. For a report owner nothing is
                        // added before the tree is expanded.
                        if (this.fIsOpenedJob)
                        {
                            string _controlName = ((Control)sender).Name;
                            // The sender's control name and owner_text go to both loaders, so the
                            // parameters and the work sources are labelled the same way.
                            GlobalFunctions.LoadParameters(ApplicationObjectNames.JobsFilter, _parameter, this.fJob.Parameters, _treeView, _controlName, owner_text, true, "", true, false);
                            Globals.gfrmFormFunctions.LoadTreeViewJobsOwnWorkSources(Strings.JobWorkSources, this.fJob.JobMetaData.WorkSources, _treeView, _controlName, owner_text);
                        }

                        _treeView.ExpandAll();
                    }
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Message, "", false, false);
            }
        }

        private void lookUpEditTemplateId_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            e.Handled = false;
        }

        /// <summary>
        /// Keeps the popup as wide as the editor while keeping the popup's current height. Example:
        /// an editor resized to 411 pixels wide with the initial popup size gives a 411 by 150
        /// popup. Exceptions are discarded, so a resize raises no error dialog.
        /// </summary>
        private void lookUpEditTemplateId_Resize(object sender, EventArgs e)
        {
            try
            {
                RepositoryItemGridLookUpEdit _properties = this.lookUpEditTemplateId.Properties;
                _properties.PopupFormSize = new Size(this.lookUpEditTemplateId.Size.Width, this.lookUpEditTemplateId.Properties.PopupFormSize.Height);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs whenever the lookup's value changes, including through DataSet. The selected row's
        /// id always becomes the template id. Only the first non-negative id since construction is
        /// kept in fComboColorIndex. Example: picks of 5 then 8 leave fComboColorIndex at 5 and Id
        /// at 8, and DataSave will then ask which to save under.
        /// </summary>
        private void cxComboBox1_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // If the value read is not a boxed int, the cast throws. The handler then reports
                // the error, and the template id keeps its previous value.
                int _templateId = (int)FormFunctions.GetDataSourceValue(this.lookUpEditTemplateId.GetSelectedDataRow(), Globals.FieldId);
                // An id of 0 counts as a first pick, because the test is greater than -1.
                if (this.fComboColorIndex == -1)
                {
                    if (_templateId > -1)
                    {
                        this.fComboColorIndex = _templateId;
                    }
                }

                this.m_ParameterTemplate.Id = _templateId;
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Message, "", false, false);
            }
        }

        #region + Form generated from a template (designer code)
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. Child controls are disposed by
            // base.Dispose through the Controls collection.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every child control, then sets their properties between BeginInit/SuspendLayout
        /// and the matching EndInit/ResumeLayout, so layout is applied once at the end. It wires
        /// the lookup's EditValueChanged and Resize handlers, the filter panel's three item events
        /// and the control's Load handler. The constructor calls it once.
        /// </summary>
        private void CustomizeComponents()
        {
            this.ParameterTemplateCaption = new DevExpress.XtraEditors.TextEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.textEditErrorDescription = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditTemplateId = new ElleNex.BGridLookUp();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabControlTrusteesRoles = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageParameterFilter = new DevExpress.XtraTab.XtraTabPage();
            this.forControlParameterFilter = new BFilter.BContainer();
            this.tabPageRoles = new DevExpress.XtraTab.XtraTabPage();
            this.wspRoles = new DevExpress.XtraGrid.GridControl();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tabPageTrustees = new DevExpress.XtraTab.XtraTabPage();
            this.wspTrustees = new DevExpress.XtraGrid.GridControl();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tabPageAssignment = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.ParameterTemplateCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            // Layout stays suspended until ResumeLayout near the end of this method, so the many
            // size and position changes below do not each trigger a layout pass.
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditErrorDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTemplateId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlTrusteesRoles)).BeginInit();
            this.tabControlTrusteesRoles.SuspendLayout();
            this.tabPageParameterFilter.SuspendLayout();
            this.tabPageRoles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wspRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            this.tabPageTrustees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wspTrustees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.tabPageAssignment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            base.SuspendLayout();
            // 
            // ParameterTemplateCaption
            // 
            this.ParameterTemplateCaption.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.ParameterTemplateCaption.Location = new Point(80, 2);
            this.ParameterTemplateCaption.Name = "ParameterTemplateCaption";
            this.ParameterTemplateCaption.Size = new Size(411, 20);
            this.ParameterTemplateCaption.StyleController = this.layoutControl1;
            this.ParameterTemplateCaption.TabIndex = 60;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.textEditErrorDescription);
            // The layout control hosts the four editors. Their on-screen placement comes from the
            // layout items added to layoutControlGroup6 below, not from the Location values set on
            // each control.
            this.layoutControl1.Controls.Add(this.lookUpEditTemplateId);
            this.layoutControl1.Controls.Add(this.tabControlTrusteesRoles);
            this.layoutControl1.Controls.Add(this.ParameterTemplateCaption);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Padding = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Root = this.layoutControlGroup6;
            this.layoutControl1.Size = new Size(495, 321);
            this.layoutControl1.TabIndex = 67;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // textEditErrorDescription
            // 
            this.textEditErrorDescription.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.textEditErrorDescription.EditValue = "memoEdit2";
            // This read-only, borderless box is where CheckData attaches the explorer-mode access
            // error. Its layout row starts hidden.
            this.textEditErrorDescription.Location = new Point(2, 301);
            this.textEditErrorDescription.Name = "textEditErrorDescription";
            this.textEditErrorDescription.Properties.Appearance.BackColor = SystemColors.Control;
            this.textEditErrorDescription.Properties.Appearance.Options.UseBackColor = true;
            this.textEditErrorDescription.Properties.BorderStyle = BorderStyles.NoBorder;
            this.textEditErrorDescription.Properties.ReadOnly = true;
            this.textEditErrorDescription.Size = new Size(491, 18);
            this.textEditErrorDescription.StyleController = this.layoutControl1;
            this.textEditErrorDescription.TabIndex = 61;
            // 
            // lookUpEditTemplateId
            // 
            this.lookUpEditTemplateId.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.lookUpEditTemplateId.BindedPropertyName = "";
            this.lookUpEditTemplateId.DataBindingSource = null;
            this.lookUpEditTemplateId.FormulaToolbarType = ToolbarTypes.None;
            this.lookUpEditTemplateId.IMID = new Guid("00000000-0000-0000-0000-000000000000");
            this.lookUpEditTemplateId.Location = new Point(80, 26);
            this.lookUpEditTemplateId.Name = "lookUpEditTemplateId";
            this.lookUpEditTemplateId.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            this.lookUpEditTemplateId.Properties.HideSelection = false;
            this.lookUpEditTemplateId.Properties.NullText = "";
            this.lookUpEditTemplateId.Properties.PopupFormSize = new Size(300, 150);
            // Standard style allows typing in the editor. DataSave and CheckData work with the
            // lookup's Text, while the EditValueChanged handler works with the selected row.
            this.lookUpEditTemplateId.Properties.TextEditStyle = TextEditStyles.Standard;
            this.lookUpEditTemplateId.Properties.ValidateOnEnterKey = true;
            this.lookUpEditTemplateId.Properties.View = this.gridView3;
            this.lookUpEditTemplateId.Size = new Size(411, 20);
            this.lookUpEditTemplateId.StyleController = this.layoutControl1;
            this.lookUpEditTemplateId.TabIndex = 65;
            this.lookUpEditTemplateId.UseFormulaButton = FormulaButonType.None;
            this.lookUpEditTemplateId.ValueProvider = null;
            // These two handlers are the only lookup events wired. Every value change, from the
            // user or from DataSet, goes through cxComboBox1_EditValueChanged.
            this.lookUpEditTemplateId.EditValueChanged += new EventHandler(this.cxComboBox1_EditValueChanged);
            this.lookUpEditTemplateId.Resize += new EventHandler(this.lookUpEditTemplateId_Resize);
            // 
            // gridView3
            // 
            this.gridView3.Columns.AddRange(new GridColumn[]
            {
                this.colCaption,
                this.colField,
                this.gridColumn6
            });
            // Popup grid of the template lookup, showing a focused row with no group panel,
            // indicator or most-recently-used filter lists.
            this.gridView3.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView3.OptionsFilter.AllowMRUFilterList = false;
            this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.gridView3.OptionsView.ShowHorzLines = false;
            this.gridView3.OptionsView.ShowIndicator = false;
            // 
            // colCaption
            // 
            this.colCaption.Caption = Globals.FieldCaption;
            this.colCaption.FieldName = Globals.FieldCaption;
            this.colCaption.Name = "colCaption";
            this.colCaption.Width = 20;
            // 
            // colField
            // 
            this.colField.Caption = "Template";
            // The column captioned Template shows the id field, not the caption field.
            this.colField.FieldName = Globals.FieldId;
            this.colField.Name = "colField";
            this.colField.Visible = true;
            this.colField.VisibleIndex = 0;
            this.colField.Width = 300;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Owner";
            this.gridColumn6.FieldName = "FullName";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.FixedWidth = true;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            this.gridColumn6.Width = 130;
            // 
            // tabControlTrusteesRoles
            // 
            this.tabControlTrusteesRoles.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            // Tab headers sit on the right edge of the tab control.
            this.tabControlTrusteesRoles.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.tabControlTrusteesRoles.Location = new Point(0, 48);
            this.tabControlTrusteesRoles.Name = "tabControlTrusteesRoles";
            // The filter tab starts selected. After Load, the roles and users tabs are shown only
            // in explorer mode.
            this.tabControlTrusteesRoles.SelectedTabPage = this.tabPageParameterFilter;
            this.tabControlTrusteesRoles.Size = new Size(495, 251);
            this.tabControlTrusteesRoles.TabIndex = 58;
            this.tabControlTrusteesRoles.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
            {
                this.tabPageParameterFilter,
                this.tabPageRoles,
                this.tabPageTrustees,
                this.tabPageAssignment
            });
            // 
            // tabPageParameterFilter
            // 
            this.tabPageParameterFilter.Controls.Add(this.forControlParameterFilter);
            this.tabPageParameterFilter.Name = "tabPageParameterFilter";
            this.tabPageParameterFilter.Size = new Size(489, 223);
            this.tabPageParameterFilter.Text = "TrusteesParameters";
            // 
            // forControlParameterFilter
            // 
            this.forControlParameterFilter.BottomMargin = 6;
            this.forControlParameterFilter.CaptionWidth = 120;
            this.forControlParameterFilter.ContextMenuStrip = null;
            this.forControlParameterFilter.Dock = DockStyle.Fill;
            // Formulas are enabled, so each item carries a formula button whose clicks and
            // preparation reach the handlers wired below.
            this.forControlParameterFilter.EnableFormula = true;
            this.forControlParameterFilter.HorizontalSpace = 6;
            this.forControlParameterFilter.ItemAutoHeight = true;
            this.forControlParameterFilter.ItemHeight = 20;
            this.forControlParameterFilter.LeftMargin = 6;
            this.forControlParameterFilter.Location = new Point(0, 0);
            this.forControlParameterFilter.Name = "forControlParameterFilter";
            this.forControlParameterFilter.RightMargin = 6;
            this.forControlParameterFilter.Size = new Size(489, 223);
            this.forControlParameterFilter.TabIndex = 2;
            this.forControlParameterFilter.TopMargin = 6;
            this.forControlParameterFilter.UseFormulaButton = FormulaButonType.Menu;
            this.forControlParameterFilter.VerticalDistance = 6;
            // The three item events route clicks, property preparation and item creation to the
            // handlers above, which all depend on the owner references set by LoadFilterVariables.
            this.forControlParameterFilter.ItemFormulaButtonClick += new FormulaButtonEventHandler(this.ctlForParameterFilter_FormulaButton);
            this.forControlParameterFilter.ItemFormulaPrepareAction += new FormulaButtonPrepareActionEventHandler(this.ctlForParameterFilter_Initialize);
            this.forControlParameterFilter.ItemCreating += new ValueEventHandler(this.ctlForParameterFilter_ItemCreating);
            // 
            // tabPageRoles
            // 
            this.tabPageRoles.Controls.Add(this.wspRoles);
            this.tabPageRoles.Name = "tabPageRoles";
            this.tabPageRoles.Size = new Size(489, 223);
            this.tabPageRoles.Text = "TrusteesRoles";
            // 
            // wspRoles
            // 
            this.wspRoles.Dock = DockStyle.Fill;
            this.wspRoles.Location = new Point(0, 0);
            this.wspRoles.MainView = this.gridView7;
            this.wspRoles.Name = "wspRoles";
            // The check editor for the Access column is registered with this grid so gridColumn17
            // can use it as its ColumnEdit.
            this.wspRoles.RepositoryItems.AddRange(new RepositoryItem[]
            {
                this.repositoryItemCheckEdit2
            });
            this.wspRoles.Size = new Size(489, 223);
            this.wspRoles.TabIndex = 39;
            this.wspRoles.ViewCollection.AddRange(new BaseView[]
            {
                this.gridView7
            });
            // 
            // gridView7
            // 
            this.gridView7.Columns.AddRange(new GridColumn[]
            {
                this.gridColumn18,
                this.gridColumn14,
                this.gridColumn17
            });
            this.gridView7.GridControl = this.wspRoles;
            this.gridView7.Name = "gridView7";
            // Users cannot add rows, and columns are not created from the bound table, so the grid
            // shows only the columns defined here even though ApplyTrusteesToControl binds the
            // whole Roles table.
            this.gridView7.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gridView7.OptionsBehavior.AutoPopulateColumns = false;
            this.gridView7.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridView7.OptionsLayout.Columns.AddNewColumns = false;
            this.gridView7.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.gridView7.OptionsView.ShowGroupPanel = false;
            this.gridView7.OptionsView.ShowIndicator = false;
            // Rows are sorted by role name in descending order.
            this.gridView7.SortInfo.AddRange(new GridColumnSortInfo[]
            {
                new GridColumnSortInfo(this.gridColumn14, ColumnSortOrder.Descending)
            });
            // 
            // gridColumn18
            // 
            this.gridColumn18.Caption = "inherited";
            this.gridColumn18.FieldName = "Inherited";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.OptionsColumn.ReadOnly = true;
            this.gridColumn18.OptionsFilter.AllowFilter = false;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "Role Name";
            this.gridColumn14.FieldName = "RoleName";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.OptionsColumn.AllowEdit = false;
            this.gridColumn14.OptionsColumn.ReadOnly = true;
            this.gridColumn14.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn14.OptionsFilter.AllowFilter = false;
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 1;
            this.gridColumn14.Width = 358;
            // 
            // gridColumn17
            // 
            this.gridColumn17.Caption = "Access";
            // The only editable column in the roles grid. Its check box writes straight into the
            // Allowed field that CheckData tests.
            this.gridColumn17.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumn17.FieldName = "Allowed";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn17.OptionsFilter.AllowFilter = false;
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 0;
            this.gridColumn17.Width = 80;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AllowGrayed = true;
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // tabPageTrustees
            // 
            this.tabPageTrustees.Controls.Add(this.wspTrustees);
            this.tabPageTrustees.Name = "tabPageTrustees";
            this.tabPageTrustees.Size = new Size(489, 223);
            this.tabPageTrustees.Text = "TrusteesUsers";
            // 
            // wspTrustees
            // 
            this.wspTrustees.Dock = DockStyle.Fill;
            this.wspTrustees.Location = new Point(0, 0);
            this.wspTrustees.MainView = this.gridView4;
            this.wspTrustees.Name = "wspTrustees";
            // The check editor for the users' Access column is registered with this grid, matching
            // the roles grid setup.
            this.wspTrustees.RepositoryItems.AddRange(new RepositoryItem[]
            {
                this.repositoryItemCheckEdit1
            });
            this.wspTrustees.Size = new Size(489, 223);
            this.wspTrustees.TabIndex = 40;
            this.wspTrustees.ViewCollection.AddRange(new BaseView[]
            {
                this.gridView4
            });
            // 
            // gridView4
            // 
            this.gridView4.Columns.AddRange(new GridColumn[]
            {
                this.gridColumn8,
                this.gridColumn10,
                this.gridColumn11
            });
            this.gridView4.GridControl = this.wspTrustees;
            this.gridView4.Name = "gridView4";
            // The same locked-down grid options as the roles grid, applied to the Users table.
            this.gridView4.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gridView4.OptionsBehavior.AutoPopulateColumns = false;
            this.gridView4.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridView4.OptionsLayout.Columns.AddNewColumns = false;
            this.gridView4.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.gridView4.OptionsView.ShowGroupPanel = false;
            this.gridView4.OptionsView.ShowIndicator = false;
            // Rows are sorted by full name in descending order.
            this.gridView4.SortInfo.AddRange(new GridColumnSortInfo[]
            {
                new GridColumnSortInfo(this.gridColumn10, ColumnSortOrder.Descending)
            });
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "User Name";
            // Bound to Username and read-only, but never made visible.
            this.gridColumn8.FieldName = "Username";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.ReadOnly = true;
            this.gridColumn8.OptionsFilter.AllowFilter = false;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "User Full Name";
            this.gridColumn10.FieldName = "FullName";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            this.gridColumn10.OptionsColumn.ReadOnly = true;
            this.gridColumn10.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn10.OptionsFilter.AllowFilter = false;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 1;
            this.gridColumn10.Width = 358;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Access";
            // The only editable column in the users grid, also bound to the Allowed field that
            // CheckData checks.
            this.gridColumn11.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn11.FieldName = "Allowed";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn11.OptionsFilter.AllowFilter = false;
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 0;
            this.gridColumn11.Width = 80;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AllowGrayed = true;
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // tabPageAssignment
            // 
            this.tabPageAssignment.Controls.Add(this.memoEdit1);
            this.tabPageAssignment.Name = "tabPageAssignment";
            this.tabPageAssignment.Size = new Size(489, 223);
            this.tabPageAssignment.Text = "Parameter Template Assignment summary";
            // 
            // memoEdit1
            // 
            this.memoEdit1.Dock = DockStyle.Fill;
            this.memoEdit1.Location = new Point(0, 0);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new Size(489, 223);
            this.memoEdit1.TabIndex = 0;
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.CustomizationFormText = "layoutControlGroup6";
            this.layoutControlGroup6.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup6.GroupBordersVisible = false;
            // The four layout items stack vertically: caption row at y 0, lookup row at y 24, tab
            // control from y 48 for 251 pixels, and the error row at y 299.
            this.layoutControlGroup6.Items.AddRange(new BaseLayoutItem[]
            {
                this.layoutControlItem13,
                this.layoutControlItem12,
                this.layoutControlItem16,
                this.layoutControlItem17
            });
            this.layoutControlGroup6.Location = new Point(0, 0);
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup6.Size = new Size(495, 321);
            this.layoutControlGroup6.Text = "layoutControlGroup6";
            this.layoutControlGroup6.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.tabControlTrusteesRoles;
            this.layoutControlItem13.CustomizationFormText = "layoutControlItem13";
            this.layoutControlItem13.Location = new Point(0, 48);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem13.Size = new Size(495, 251);
            this.layoutControlItem13.Text = "layoutControlItem13";
            this.layoutControlItem13.TextSize = new Size(0, 0);
            this.layoutControlItem13.TextToControlDistance = 0;
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.lookUpEditTemplateId;
            this.layoutControlItem12.CustomizationFormText = "Template";
            this.layoutControlItem12.Location = new Point(0, 24);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 4, 2, 2);
            this.layoutControlItem12.Size = new Size(495, 24);
            this.layoutControlItem12.Text = "Template";
            this.layoutControlItem12.TextSize = new Size(74, 13);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.ParameterTemplateCaption;
            this.layoutControlItem16.CustomizationFormText = "Template";
            this.layoutControlItem16.Location = new Point(0, 0);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 4, 2, 2);
            this.layoutControlItem16.Size = new Size(495, 24);
            this.layoutControlItem16.Text = "Template";
            this.layoutControlItem16.TextSize = new Size(74, 13);
            // Hidden at start; SetTrusteeComboVisibility shows it in manager mode and hides the
            // lookup row instead.
            this.layoutControlItem16.Visibility = LayoutVisibility.Never;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.textEditErrorDescription;
            this.layoutControlItem17.CustomizationFormText = "layoutControlItem17";
            this.layoutControlItem17.Location = new Point(0, 299);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new Size(495, 22);
            this.layoutControlItem17.Text = "layoutControlItem17";
            this.layoutControlItem17.TextSize = new Size(0, 0);
            this.layoutControlItem17.TextToControlDistance = 0;
            this.layoutControlItem17.TextVisible = false;
            // Hidden at start. CheckData hides it again on every call and shows it only when the
            // explorer access error is raised.
            this.layoutControlItem17.Visibility = LayoutVisibility.Never;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // BParameterTemplate
            // 
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            // Font-based scaling with a 6 by 13 base lets the fixed sizes above scale with the
            // system font.
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.layoutControl1);
            base.Name = "BParameterTemplate";
            base.Size = new Size(495, 321);
            // The Load handler sets fLoaded and performs the UI setup that the property setters
            // defer.
            base.Load += new EventHandler(this.BParameterTemplate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ParameterTemplateCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            // Passing false resumes without forcing an immediate layout; the final
            // base.ResumeLayout completes the pass.
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditErrorDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTemplateId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlTrusteesRoles)).EndInit();
            this.tabControlTrusteesRoles.ResumeLayout(false);
            this.tabPageParameterFilter.ResumeLayout(false);
            this.tabPageRoles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wspRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            this.tabPageTrustees.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wspTrustees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.tabPageAssignment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Free-text name editor used in manager mode. DataSave reads its Text as the caption.
        /// </summary>
        private TextEdit ParameterTemplateCaption;

        private XtraTabControl tabControlTrusteesRoles;

        private XtraTabPage tabPageParameterFilter;

        private XtraTabPage tabPageRoles;

        /// <summary>
        /// Filter panel filled by LoadFilterVariables and passed to the save routine in DataSave.
        /// </summary>
        private BContainer forControlParameterFilter;

        private XtraTabPage tabPageTrustees;

        /// <summary>
        /// Roles grid bound by ApplyTrusteesToControl to the template's Roles table.
        /// </summary>
        private GridControl wspRoles;

        private GridView gridView7;

        private GridColumn gridColumn18;

        private GridColumn gridColumn14;

        private GridColumn gridColumn17;

        private RepositoryItemCheckEdit repositoryItemCheckEdit2;

        /// <summary>
        /// Users grid bound by ApplyTrusteesToControl to the template's Users table.
        /// </summary>
        private GridControl wspTrustees;

        private GridView gridView4;

        private GridColumn gridColumn8;

        private GridColumn gridColumn10;

        private GridColumn gridColumn11;

        private RepositoryItemCheckEdit repositoryItemCheckEdit1;

        /// <summary>
        /// Template picker used outside manager mode. Its value drives the template id and
        /// fComboColorIndex, and its text becomes the caption.
        /// </summary>
        private BGridLookUp lookUpEditTemplateId;

        private GridView gridView3;

        private GridColumn colCaption;

        private GridColumn colField;

        private GridColumn gridColumn6;

        /// <summary>
        /// Collects the validation errors of CheckData. HasErrors decides its result.
        /// </summary>
        private DXErrorProvider dxErrorProvider1;

        private LayoutControl layoutControl1;

        private LayoutControlGroup layoutControlGroup6;

        private LayoutControlItem layoutControlItem13;

        /// <summary>
        /// Layout row of the template lookup; its visibility is toggled against
        /// layoutControlItem16.
        /// </summary>
        private LayoutControlItem layoutControlItem12;

        private LayoutControlItem layoutControlItem16;

        /// <summary>
        /// Read-only box that carries the explorer-mode access error, inside layoutControlItem17.
        /// </summary>
        private TextEdit textEditErrorDescription;

        private LayoutControlItem layoutControlItem17;

        private XtraTabPage tabPageAssignment;

        private MemoEdit memoEdit1;

        #endregion + Form generated from a template (designer code)
    }
}

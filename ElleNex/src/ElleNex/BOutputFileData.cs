/*
 * Edits one output file's delivery settings inside a DevExpress layout. The host sets the parent
 * type and the format list, then assigns FileType, which shows or hides rows and grows or shrinks
 * the host form to fit. DataSet first clears everything with DataReset and then copies a
 * LocalFileData into the controls. DataGet builds a fresh object of the subclass that matches
 * FileType, resolving the formula boxes for saving. The selected output format decides whether the
 * if-exist list offers AddAsWorkSheet with its sub-name row, and formula button events from the
 * text boxes are relayed through the two public events.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;

using App.Singletons;
using ZalriLor;
using static ElleNex.BFormulaProperties;

namespace ElleNex
{
    /// <summary>
    /// Panel that edits the delivery settings of one output file. FileType decides which fields are
    /// shown and which are read back into the data object. Set DeliveryListParentType and
    /// AvailableOutputFormats before FileType, because the FileType setter lays the panel out using
    /// both.
    /// </summary>
    public partial class BOutputFileData : DevExpress.XtraEditors.XtraUserControl, ZalriLor.Interfaces.IAttachedFunctionOwner,
                                                              ZalriLor.Interfaces.IIdentifiedMember
    {
        #region Delegates for Events

        /// <summary>
        /// Subscribers receive the originating text box as sender, not this panel, together with
        /// the unchanged event arguments.
        /// </summary>
        public event FormulaButtonEventHandler ItemFormulaButtonClick;
        /// <summary>
        /// ActionPrepare relays the sender, the property action and the value exactly as the text
        /// box raised them.
        /// </summary>
        public event FormulaButtonPrepareActionEventHandler ItemFormulaPrepareAction;

        #endregion

        #region Fields (5) 

        /// <summary>
        /// The initial value only sets the field; the panel is laid out for it only when the
        /// FileType setter runs ShowControls.
        /// </summary>
        private DeliveryFileTypes _fileType = DeliveryFileTypes.LocalNetworkFile;

        /// <summary>
        /// DataGet and DataSet never touch this field: they work on new objects and on their
        /// argument, so it is just storage for the host.
        /// </summary>
        private LocalFileData _fileData;

        /// <summary>
        /// Holds the whole collection as given, including the non-file formats that the combo
        /// leaves out.
        /// </summary>
        protected OutputFormats _colAvailableOutputFormats;

        /// <summary>
        /// DataReset sets it to Guid.Empty and DataSet copies it from the loaded data; reads go
        /// through the IMID property.
        /// </summary>
        protected Guid _imid;

        /// <summary>
        /// Read only by ShowControls, where it decides whether network and DM files show the output
        /// format row.
        /// </summary>
        private DeliveryListParentTypes _parentType;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// InitializeComponent also attaches the combo, checkbox, formula box and Load handlers, so
        /// property assignments made by the host can trigger layout passes from the first call.
        /// </summary>
        public BOutputFileData()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Properties (4) 

        /// <summary>
        /// A plain store with no side effect: changing it after FileType has no visible effect
        /// until FileType is set again or the format selection changes.
        /// </summary>
        public DeliveryListParentTypes DeliveryListParentType
        {
            get { return _parentType; }
            set { _parentType = value; }
        }

        /// <summary>
        /// Besides the layout, the value chooses which LocalFileData subclass DataGet creates and
        /// which default history mode DataReset applies.
        /// </summary>
        public DeliveryFileTypes FileType
        {
            get
            {
                return _fileType;
            }
            set
            {
                _fileType = value;
                // Every assignment re-lays out the panel and may resize the host form.
                ShowControls();

                return;
            }
        }

        /// <summary>
        /// The setter starts no layout pass itself when no file format is available; only selecting
        /// the first item, further down, does.
        /// </summary>
        public OutputFormats AvailableOutputFormats
        {
            get
            {
                return _colAvailableOutputFormats;
            }
            set
            {
                _colAvailableOutputFormats = value;

                // The list is rebuilt from scratch and only file formats are offered. A null
                // collection leaves it empty.
                cboOutputFormats.Properties.Items.Clear();

                if (_colAvailableOutputFormats != null)
                {
                    foreach (OutputFormat o in _colAvailableOutputFormats)
                    {
                        if (o.IsFile)
                        {
                            // Each item keeps the format name as its text and the format key as
                            // its value, which DataGet later copies into FileFormatName and
                            // FileFormatSubType.
                            Col.BListItem it = new Col.BListItem(o.Name, o.Key, o.Extension);

                            cboOutputFormats.Properties.Items.Add(it);
                        }
                    }
                }

                if (cboOutputFormats.Properties.Items.Count > 0)
                {
                    // Selecting the first item raises SelectedIndexChanged, which re-runs
                    // ShowControls.
                    cboOutputFormats.SelectedIndex = 0;
                }

                return;
            }
        }

        /// <summary>
        /// A plain get and set with no effect on the controls; to show a record, call DataSet
        /// instead.
        /// </summary>
        public LocalFileData FileData
        {
            get
            {
                return _fileData;
            }
            set
            {
                _fileData = value;

                return;
            }
        }

        #endregion Properties 

        #region Methods (12) 

        // Public Methods (3) 

        public LocalFileData DataGet(ref string error)
        {
            // Builds a new object from the current control values. error is passed by ref so that
            // messages can be appended to whatever the caller has already collected.
            LocalFileData retval = null;

            try
            {
                if (error == null) { error = ""; }

                // Starts with no flags; the switch below picks the set for the current type.
                OutputFlags data = 0;

                switch (_fileType)
                {
                    // Each delivery type builds its own data subclass and a flag set that says
                    // which text fields are copied into it. Only a network file keeps the
                    // worksheet sub-name, and a DM file keeps only the name formula.
                    case DeliveryFileTypes.LocalNetworkFile:
                        retval = new LocalFileData();
                        data = OutputFlags.FileNameFlag | OutputFlags.PathFlag | OutputFlags.SubNameFlag;
                        break;

                    case DeliveryFileTypes.EmailAttachment:
                        retval = new AttachmentFileData();
                        data = OutputFlags.FileNameFlag | OutputFlags.PathFlag;
                        break;

                    case DeliveryFileTypes.HyperLink:
                        retval = new HyperlinkFileData();
                        data = OutputFlags.FileNameFlag | OutputFlags.PathFlag;
                        break;

                    case DeliveryFileTypes.DMFile:
                        retval = new DMFileData();
                        data = OutputFlags.PathFlag;
                        break;
                }

                // Ownership ids come from the current global context, not from the data that was
                // loaded, so saving under another entity re-parents the settings.
                retval.IDPropertyOwner = Global.DatabaseID;
                retval.IDParentEntity = Global.CurrentEntityID;
                retval.IDParent = Global.CurrentParentID;

                // For example, a hyperlink gets FileNameFlag | PathFlag, which is 2 + 4 = 6, so
                // both name boxes are saved but the sub-name is not.
                if (data.HasFlag(OutputFlags.FileNameFlag))
                {
                    // DataSet resolves the same fields with ResolveTypes.ToShow when loading, so
                    // the two methods form a pair for each box.
                    retval.FileName = FormulaHelper.ResolveFormula(txtFileName.EditValue, ResolveTypes.ToSave, "");
                }

                if (data.HasFlag(OutputFlags.PathFlag))
                {
                    retval.FormulaForFileName = FormulaHelper.ResolveFormula(txtFormulaForFileName.EditValue, ResolveTypes.ToSave, "");
                }

                // With no format selected the as-cast yields null, and the two format fields keep
                // whatever the new object starts with.
                Col.BListItem il = cboOutputFormats.SelectedItem as Col.BListItem;

                if (il != null)
                {
                    retval.FileFormatName = Global.CastString(il.Text);
                    // Value is the key given to the item when AvailableOutputFormats filled the
                    // combo.
                    retval.FileFormatSubType = Global.CastInt(il.Value);
                }

                // The if-exist action is always read, even for types whose row is hidden. The
                // sub-name is kept only when the action is AddAsWorkSheet.
                retval.IfExist.Action = (IfExist.IfExistAction)Col.Functions.GetSelectedListControlItemValue(cboIfExist, 1);
                if (retval.IfExist.Action == IfExist.IfExistAction.AddAsWorkSheet)
                {
                    // For a hyperlink the action can be AddAsWorkSheet and the sub-name is still
                    // dropped, because its flag set has no SubNameFlag.
                    if (data.HasFlag(OutputFlags.SubNameFlag))
                    {
                        retval.IfExist.SubName = FormulaHelper.ResolveFormula(txtFileSubName.EditValue, ResolveTypes.ToSave, "");
                    }
                }

                if (chkFileCompressed.Checked)
                {
                    // ZIP is the only compression type this method can set.
                    retval.Compress.Type = Compress.Compression.ZIP;

                    // Compression is turned on even when the two passwords differ. In that case
                    // the password stays unset and a message is appended to error, so callers must
                    // check error as well as the returned object.
                    if (String.Equals(txtCompPassword.Text ?? "", txtCompPasswordConfirm.Text ?? ""))
                    {
                        retval.Compress.Password = txtCompPassword.Text;
                    }
                    else
                    {
                        // When error already holds text, the message is added on a new line
                        // instead of replacing it.
                        error = String.IsNullOrEmpty(error) ? ResourceStrings.Get(514) : error + Environment.NewLine + ResourceStrings.Get(514);
                    }

                }
                else
                {
                    retval.Compress.Type = Compress.Compression.DoNotUse;
                }

                // The description is copied as plain text with no formula resolution, unlike the
                // name boxes.
                retval.Description = txtDescription.Text;
                // History is read from the control for every type, including e-mail attachments
                // whose history row is hidden.
                retval.History.DataGet(ctlHistory);

                retval.IMID = IMID;
            }
            catch (Exception ex)
            {
                // Any failure while building the data yields null, and error is not extended for
                // it.
                retval = null;
            }

            return retval;
        }

        /// <summary>
        /// Returns true only if every step completes. On an exception the remaining fields are left
        /// as they were and the result is false.
        /// </summary>
        public bool DataReset(bool fullReset)
        {
            bool retval = false;

            try
            {
                // The id is cleared here and taken back from the data in DataSet.
                IMID = Guid.Empty;

                txtFileName.Text = "";
                txtFormulaForFileName.Text = "";
                txtFileSubName.Text = "";
                // A partial reset keeps the chosen format and if-exist action, so only the texts
                // and compression are cleared.
                if (fullReset)
                {
                    // Setting -1 clears the selection, which on the format combo can raise
                    // SelectedIndexChanged and so a layout pass.
                    cboOutputFormats.SelectedIndex = -1;
                    cboIfExist.SelectedIndex = -1;

                }
                // If the box was ticked, unticking it also disables both password boxes through
                // chkFileCompressed_CheckedChanged.
                chkFileCompressed.Checked = false;
                txtCompPasswordConfirm.Text = "";
                txtCompPassword.Text = "";

                // The default history mode depends on the type: keep forever for network files,
                // keep runs for DM files, and none for the others.
                History.HistoryTypes iHistoryType = History.HistoryTypes.DoNotUse;
                switch(FileType)
                {
                    case DeliveryFileTypes.LocalNetworkFile:
                        iHistoryType = History.HistoryTypes.KeepForever;
                        break;
                    case DeliveryFileTypes.DMFile:
                        iHistoryType = History.HistoryTypes.KeepRuns;
                        break;
                }
                ctlHistory.DataSet(-1, History.PeriodToKeepTypes.NoPeriod, -1, iHistoryType);

                retval = true;
            }
            catch (Exception ex)
            {

            }

            return retval;
        }

        /// <summary>
        /// Returns false if anything throws, and any fields filled before the failure stay filled.
        /// </summary>
        public bool DataSet(LocalFileData data)
        {
            bool retval = false;

            try
            {
                // A full reset runs first, so any field the incoming data leaves null or does not
                // cover shows its default rather than the previous record.
                this.DataReset(true);

                // Unlike DataGet, the flags here come from the runtime class of data and not from
                // FileType. A DMFileData loaded into a panel of another type therefore restores
                // only the formula box.
                OutputFlags dc = 0;

                // On load every type except DMFile restores file name, formula and sub-name, which
                // is wider than the set DataGet saves for e-mail and hyperlink.
                if (data as DMFileData != null)
                {
                    dc = OutputFlags.PathFlag;
                }
                else
                {
                    dc = OutputFlags.FileNameFlag | OutputFlags.PathFlag | OutputFlags.SubNameFlag;
                }

                if (dc.HasFlag(OutputFlags.FileNameFlag))
                {
                    // Only EditValue is set here; DataGet reads the same EditValue back and
                    // resolves it with ToSave.
                    txtFileName.EditValue = FormulaHelper.ResolveFormula(data.FileName, ResolveTypes.ToShow, "");
                }

                if (dc.HasFlag(OutputFlags.PathFlag))
                {
                    txtFormulaForFileName.EditValue = FormulaHelper.ResolveFormula(data.FormulaForFileName, ResolveTypes.ToShow, "");
                }

                // A format that is no longer among the available items may leave the combo
                // unselected.
                Col.Functions.SelectListControlItem(cboOutputFormats, data.FileFormatSubType);

                if (data.IfExist != null)
                {
                    // Changing the selection can raise the if-exist value change handler, which
                    // re-checks whether the sub-name box is enabled.
                    Col.Functions.SelectListControlItem(cboIfExist, data.IfExist.Action);
                    if (data.IfExist.Action == IfExist.IfExistAction.AddAsWorkSheet)
                    {
                        if (dc.HasFlag(OutputFlags.SubNameFlag))
                        {
                            txtFileSubName.EditValue = FormulaHelper.ResolveFormula(data.IfExist.SubName, ResolveTypes.ToShow, "");
                        }
                    }
                }

                if (data.Compress != null)
                {
                    // Any other compression type leaves the box unticked and the passwords empty
                    // from the reset above.
                    if (data.Compress.Type == Compress.Compression.ZIP)
                    {
                        chkFileCompressed.Checked = true;
                        txtCompPassword.Text = data.Compress.Password;
                        txtCompPasswordConfirm.Text = data.Compress.Password;
                    }

                }

                if (data.History != null)
                {
                    // With DoNotUse the history control keeps the per-type default set by
                    // DataReset.
                    if (data.History.Type != History.HistoryTypes.DoNotUse)
                    {
                        data.History.DataSet(ctlHistory);
                    }
                }

                txtDescription.Text = data.Description;
                IMID = data.IMID;

                retval = true;
            }
            catch (Exception ex)
            {

            }

            return retval;
        }

        // Private Methods (6) 

        private void BOutputFileData_Load(object sender, EventArgs e)
        {
            // Any exception here is swallowed, so the panel still appears with its designer sizes.
            try
            {
                // The history box is held at 265 wide, and both history and compression need at
                // least 130 in height.
                layHistory.MaxSize = new System.Drawing.Size(265, 0);
                layHistory.MinSize = new System.Drawing.Size(265, 130);
                layCompression.MinSize = new System.Drawing.Size(0, 130);
                // The if-exist list must be filled before the worksheet check, which reads its
                // current value.
                FillIfExistActions();
                SetIfExistWorkSheetEmpty();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Called from the FileType setter and on every format change. It sets row visibility by
        /// type, refreshes the worksheet option through SetControlSizes, and then adjusts the host
        /// form.
        /// </summary>
        private void ShowControls()
        {
            try
            {
                // The height is captured before any visibility changes, so the form delta is
                // measured against the previous layout.
                int iOLD = this.Height;

                switch (_fileType)
                {
                    // Items 1 and 2 of the history control are enabled here while item 0 is left
                    // as it was; the DM branch is the only one that sets item 0.
                    case DeliveryFileTypes.LocalNetworkFile:
                        layFileName.Visibility = LayoutVisibility.Always;
                        layIfExist.Visibility = LayoutVisibility.Always;
                        layHistory.Visibility = LayoutVisibility.Always;
                        ctlHistory.ItemEnable(1, true);
                        ctlHistory.ItemEnable(2, true);

                        if ((DeliveryListParentType == DeliveryListParentTypes.Job) ||
                            (DeliveryListParentType == DeliveryListParentTypes.Report))
                        {
                            layOutputFormat.Visibility = LayoutVisibility.Always;
                        }
                        else
                        {
                            layOutputFormat.Visibility = LayoutVisibility.Never;
                        }

                        layDescription.Visibility = LayoutVisibility.Always;
                        break;

                    // This branch never sets layOutputFormat, so the format row keeps whatever
                    // visibility an earlier type left.
                    case DeliveryFileTypes.HyperLink:
                        layFileName.Visibility = LayoutVisibility.Always;
                        layIfExist.Visibility = LayoutVisibility.Always;
                        layHistory.Visibility = LayoutVisibility.Always;
                        ctlHistory.ItemEnable(1, true);
                        ctlHistory.ItemEnable(2, true);
                        layDescription.Visibility = LayoutVisibility.Never;
                        break;

                    // Hiding layIfExist and layFileName removes their heights from the sum below,
                    // while the formula row stays counted.
                    case DeliveryFileTypes.DMFile:
                        layFileName.Visibility = LayoutVisibility.Never;
                        layIfExist.Visibility = LayoutVisibility.Never;
                        layHistory.Visibility = LayoutVisibility.Always;
                        ctlHistory.ItemEnable(0, true);
                        ctlHistory.ItemEnable(1, false);
                        ctlHistory.ItemEnable(2, false);
                        if ((DeliveryListParentType == DeliveryListParentTypes.Job) ||
                            (DeliveryListParentType == DeliveryListParentTypes.Report))
                        {
                            layOutputFormat.Visibility = LayoutVisibility.Always;
                        }
                        else
                        {
                            layOutputFormat.Visibility = LayoutVisibility.Never;
                        }
                        layDescription.Visibility = LayoutVisibility.Always;
                        break;

                    // This branch touches neither the history items nor the format row, so both
                    // keep their earlier state.
                    case DeliveryFileTypes.EmailAttachment:
                        layFileName.Visibility = LayoutVisibility.Always;
                        layIfExist.Visibility = LayoutVisibility.Never;
                        layHistory.Visibility = LayoutVisibility.Never;
                        layDescription.Visibility = LayoutVisibility.Never;
                        break;
                }

                // 2. Dimensiona il layout coerentemente con quello mostrato
                SetControlSizes();

                // Only rows left visible by the switch above and by ShowIfExistWorkSheet are
                // summed. Compression and history are not counted here.
                int iNew = 0;
                // Resizing only happens once the control sits on a form. Before that, only the
                // visibility of the rows changes.
                Form f = this.FindForm();
                if (f != null)
                {
                    if (layFileName.Visibility == LayoutVisibility.Always) { iNew += layFileName.Height; }
                    // The switch never hides layFormulaForFileName, so its height is counted
                    // unless it was hidden elsewhere.
                    if (layFormulaForFileName.Visibility == LayoutVisibility.Always) { iNew += layFormulaForFileName.Height; }
                    if (layOutputFormat.Visibility == LayoutVisibility.Always) { iNew += layOutputFormat.Height; }
                    if (layIfExist.Visibility == LayoutVisibility.Always) { iNew += layIfExist.Height; }
                    if (layFileSubName.Visibility == LayoutVisibility.Always) { iNew += layFileSubName.Height; }
                    if (layDescription.Visibility == LayoutVisibility.Always) { iNew += layDescription.Height; }

                    // The form grows or shrinks by the difference between the new content height
                    // plus a fixed 137 and the control's height before the change. For example,
                    // with file name, formula, format and if-exist rows visible at 24 each, iNew
                    // is 96, so the total is 233. From an old height of 279 the form shrinks by
                    // 46.
                    f.Height = f.Height + (iNew + 137 - iOLD);
                }
            }
            catch (Exception ex)
            {
                // Failures are reported as warnings and not rethrown, so a layout error does not
                // propagate out of the FileType setter or the format change handler.
                Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
            }

        }

        /// <summary>
        /// Both branches make the same two calls in the same order, and DM files and e-mail
        /// attachments make neither.
        /// </summary>
        private void SetControlSizes()
        {
            // Only network files and hyperlinks carry the worksheet option, so the other types
            // skip this step.
            switch (_fileType)
            {
                case DeliveryFileTypes.LocalNetworkFile:
                    // ShowIfExistWorkSheet must run first, because SetIfExistWorkSheetEmpty reads
                    // the if-exist selection that it may have just reset to Replace.
                    ShowIfExistWorkSheet();
                    SetIfExistWorkSheetEmpty();
                    break;

                case DeliveryFileTypes.HyperLink:
                    ShowIfExistWorkSheet();
                    SetIfExistWorkSheetEmpty();
                    break;
            }
        }

        /// <summary>
        /// Clearing first means that calling this again also drops any AddAsWorkSheet entry added
        /// earlier.
        /// </summary>
        private void FillIfExistActions()
        {
            try
            {
                // Only Replace and FindFirstFree are added here. AddAsWorkSheet is added later,
                // depending on the chosen format, and Replace is the default.
                cboIfExist.Properties.Items.Clear();
                cboIfExist.Properties.Items.Add(new Col.BListItem(IfExist.IfExistAction.Replace));
                cboIfExist.Properties.Items.Add(new Col.BListItem(IfExist.IfExistAction.FindFirstFree));
                // Selecting the first item can raise the value change handler, which re-evaluates
                // the sub-name box.
                cboIfExist.SelectedIndex = 0;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Exceptions are rethrown, and ShowControls, which reaches this method through
        /// SetControlSizes, catches and reports them.
        /// </summary>
        private void ShowIfExistWorkSheet()
        {
            try
            {
                if (FileType != DeliveryFileTypes.DMFile)
                {
                    // The worksheet option and its sub-name row appear only when the selected
                    // format's path ends with the configured element. DM files never get them.
                    if (DocumentsUtils.IfPathIsLastElement(AppUtils.GetPathFromDataBaseAllObject(cboOutputFormats, ""), ResourceStrings.Get(23233)))
                    {
                        // This check prevents a second AddAsWorkSheet entry when the format is
                        // reselected.
                        if (!cboIfExist.Properties.Items.Contains(IfExist.IfExistAction.AddAsWorkSheet))
                        {
                            cboIfExist.Properties.Items.Add(new Col.BListItem(IfExist.IfExistAction.AddAsWorkSheet));
                        }
                        layFileSubName.Visibility = LayoutVisibility.Always;
                    }
                    else
                    {
                        AppUtils.CheckIfValuesInMessageAreIn(cboIfExist.Properties.Items, IfExist.IfExistAction.AddAsWorkSheet);
                        layFileSubName.Visibility = LayoutVisibility.Never;
                        // If the worksheet action was selected but no longer applies, the
                        // selection falls back to Replace so a hidden option is not left active.
                        if (Col.Functions.GetSelectedListControlItemValue(cboIfExist, 0) == Global.CastInt(IfExist.IfExistAction.AddAsWorkSheet))
                        {
                            Col.Functions.SelectListControlItem(cboIfExist, IfExist.IfExistAction.Replace);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns whether the worksheet action is both offered and selected; every caller in this
        /// class ignores the result and relies on the side effect on txtFileSubName.
        /// </summary>
        private bool SetIfExistWorkSheetEmpty()
        {
            bool retval = false;

            try
            {
                if (FileType != DeliveryFileTypes.DMFile)
                {
                    if (DocumentsUtils.IfPathIsLastElement(AppUtils.GetPathFromDataBaseAllObject(cboOutputFormats, ""), ResourceStrings.Get(23233)))
                    {
                        if (Col.Functions.GetSelectedListControlItemValue(cboIfExist, 0) == Global.CastInt(IfExist.IfExistAction.AddAsWorkSheet))
                        {
                            retval = true;
                        }
                    }

                    // The sub-name box is enabled only while the worksheet action is both
                    // available and selected. For DM files its state is left untouched.
                    txtFileSubName.Enabled = retval;
                }


            }
            catch (Exception ex)
            {

            }
            // The result is also false after an exception, in which case the sub-name box keeps
            // its previous state.
            return retval;
        }

        // Private Methods (3) 

        private void ButtonClick(object sender, FormulaButtonEventArgs e)
        {
            // An exception thrown by a subscriber is swallowed here and never reaches the text
            // box.
            try
            {
                // Formula button clicks from the three formula boxes are forwarded to the owner,
                // and with no subscriber nothing happens.
                if (ItemFormulaButtonClick != null)
                {
                    ItemFormulaButtonClick(sender, e);
                }
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Exceptions thrown by subscribers are swallowed, as in ButtonClick.
        /// </summary>
        private void ActionPrepare(object sender, PropertyActions e, object value)
        {
            try
            {
                if (ItemFormulaPrepareAction != null)
                {
                    ItemFormulaPrepareAction(sender, e, value);
                }

            }
            catch (Exception ex)
            {

            }

        }

        private void chkFileCompressed_CheckedChanged(object sender, EventArgs e)
        {
            // The password boxes are editable only while compression is ticked.
            txtCompPassword.Enabled = chkFileCompressed.Checked;
            txtCompPasswordConfirm.Enabled = chkFileCompressed.Checked;
        }
        #endregion Methods 

        #region Interfaces.IIdentifiedMember Members

        /// <summary>
        /// The setter stores the value as given, including Guid.Empty from DataReset.
        /// </summary>
        public Guid IMID
        {
            get
            {
                // Every read passes the field to GenerateIMID before returning it.
                CommonFunctions.GenerateIMID(ref _imid);
                return _imid;
            }
            set
            {
                _imid = value;
            }
        }

        #endregion

        #region IAttachedFunctionOwner Members

        /// <summary>
        /// Leaves the collection exactly as passed in; this panel reports no attached functions.
        /// </summary>
        public void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {

        }

        #endregion

        #region Safe Functions Area

        /// <summary>
        /// Changing the format can add or remove the worksheet option and the sub-name row, so the
        /// whole layout is recomputed.
        /// </summary>
        void cboOutputFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ShowControls();
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Switching the action re-evaluates whether the sub-name can be edited.
        /// </summary>
        void cboIfExist_ValueChanged(object sender, EventArgs e)
        {
            SetIfExistWorkSheetEmpty();
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ComboBoxEdit cboIfExist;
        private DevExpress.XtraEditors.TextEdit txtCompPasswordConfirm;
        private DevExpress.XtraEditors.TextEdit txtCompPassword;
        private DevExpress.XtraEditors.ComboBoxEdit cboOutputFormats;
        private BTextBox txtFormulaForFileName;
        private BTextBox txtFileName;
        private BTextBox txtFileSubName;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
        private DevExpress.XtraLayout.LayoutControlItem layFileSubName;
        private DevExpress.XtraLayout.LayoutControlItem layIfExist;
        private DevExpress.XtraLayout.LayoutControlItem layOutputFormat;
        private DevExpress.XtraLayout.LayoutControlItem layFormulaForFileName;
        private DevExpress.XtraLayout.LayoutControlItem layFileName;
        private DevExpress.XtraLayout.LayoutControlGroup layCompression;
        private DevExpress.XtraLayout.LayoutControlItem layCompPasswordConfirm;
        private DevExpress.XtraLayout.LayoutControlItem layCompPassword;
        private DevExpress.XtraEditors.GroupControl grpHistory;
        /// <summary>
        /// DataReset and DataSet push history settings into this control, and DataGet reads them
        /// back from it.
        /// </summary>
        private BHistoryData ctlHistory;
        private DevExpress.XtraLayout.LayoutControlItem layHistory;
        private DevExpress.XtraEditors.CheckEdit chkFileCompressed;
        private DevExpress.XtraLayout.LayoutControlItem layFileCompressed;
        private BTextBox txtDescription;
        private DevExpress.XtraLayout.LayoutControlItem layDescription;

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, and the base class is
        /// always called afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control names and captions come from ResourceStrings. The rows are 24 high at y 0, 24,
        /// 48, 72, 96 and 120, and the compression and history groups sit side by side from y 144
        /// with height 135, which gives the starting height of 279.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboIfExist = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.txtDescription = new BTextBox();
            this.chkFileCompressed = new DevExpress.XtraEditors.CheckEdit();
            this.grpHistory = new DevExpress.XtraEditors.GroupControl();
            this.ctlHistory = new BHistoryData();
            this.txtFileSubName = new BTextBox();
            this.cboOutputFormats = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtFormulaForFileName = new BTextBox();
            this.txtFileName = new BTextBox();
            this.txtCompPasswordConfirm = new DevExpress.XtraEditors.TextEdit();
            this.txtCompPassword = new DevExpress.XtraEditors.TextEdit();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layFileSubName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layIfExist = new DevExpress.XtraLayout.LayoutControlItem();
            this.layOutputFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.layFormulaForFileName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layFileName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layCompression = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layCompPasswordConfirm = new DevExpress.XtraLayout.LayoutControlItem();
            this.layCompPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layFileCompressed = new DevExpress.XtraLayout.LayoutControlItem();
            this.layHistory = new DevExpress.XtraLayout.LayoutControlItem();
            this.layDescription = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.cboIfExist.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFileCompressed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpHistory)).BeginInit();
            this.grpHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileSubName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOutputFormats.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFormulaForFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompPasswordConfirm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layFileSubName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layIfExist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layOutputFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layFormulaForFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layCompression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layCompPasswordConfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layCompPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layFileCompressed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layDescription)).BeginInit();
            this.SuspendLayout();

            this.cboIfExist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboIfExist.Location = new System.Drawing.Point(80, 74);
            this.cboIfExist.Name = ResourceStrings.Get(23240);
            this.cboIfExist.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboIfExist.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboIfExist.Size = new System.Drawing.Size(393, 20);
            this.cboIfExist.StyleController = this.layoutControl;
            this.cboIfExist.TabIndex = 3;
            this.cboIfExist.EditValueChanged += new System.EventHandler(this.cboIfExist_ValueChanged);

            this.layoutControl.Controls.Add(this.txtDescription);
            this.layoutControl.Controls.Add(this.chkFileCompressed);
            this.layoutControl.Controls.Add(this.grpHistory);
            this.layoutControl.Controls.Add(this.txtFileSubName);
            this.layoutControl.Controls.Add(this.cboIfExist);
            this.layoutControl.Controls.Add(this.cboOutputFormats);
            this.layoutControl.Controls.Add(this.txtFormulaForFileName);
            this.layoutControl.Controls.Add(this.txtFileName);
            this.layoutControl.Controls.Add(this.txtCompPasswordConfirm);
            this.layoutControl.Controls.Add(this.txtCompPassword);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = ResourceStrings.Get(23261);
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(475, 279);
            this.layoutControl.TabIndex = 0;

            this.txtDescription.AttachedFunction = "";
            this.txtDescription.DataSource = null;
            this.txtDescription.FormulaToolbarType = ToolbarTypes.Function;
            this.txtDescription.IMID = new System.Guid(ResourceStrings.Get(23322));
            this.txtDescription.Location = new System.Drawing.Point(80, 122);
            this.txtDescription.Name = ResourceStrings.Get(23395);
            this.txtDescription.Size = new System.Drawing.Size(393, 20);
            this.txtDescription.StyleController = this.layoutControl;
            this.txtDescription.TabIndex = 5;
            this.txtDescription.UseFormulaButton = FormulaButonType.None;
            this.txtDescription.ValueSource = null;

            this.chkFileCompressed.Location = new System.Drawing.Point(7, 170);
            this.chkFileCompressed.Name = ResourceStrings.Get(23416);
            this.chkFileCompressed.Properties.Caption = ResourceStrings.Get(23439);
            this.chkFileCompressed.Size = new System.Drawing.Size(194, 19);
            this.chkFileCompressed.StyleController = this.layoutControl;
            this.chkFileCompressed.TabIndex = 6;
            this.chkFileCompressed.CheckedChanged += new System.EventHandler(this.chkFileCompressed_CheckedChanged);

            this.grpHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.grpHistory.CaptionLocation = DevExpress.Utils.Locations.Top;
            this.grpHistory.Controls.Add(this.ctlHistory);
            this.grpHistory.Location = new System.Drawing.Point(210, 146);
            this.grpHistory.Name = ResourceStrings.Get(23476);
            this.grpHistory.Size = new System.Drawing.Size(263, 131);
            this.grpHistory.TabIndex = 9;
            this.grpHistory.Text = ResourceStrings.Get(23497);

            this.ctlHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlHistory.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ctlHistory.Appearance.Options.UseBackColor = true;
            this.ctlHistory.Location = new System.Drawing.Point(5, 25);
            this.ctlHistory.Name = ResourceStrings.Get(23512);
            this.ctlHistory.RunsToKeep = 0;
            this.ctlHistory.Size = new System.Drawing.Size(253, 101);
            this.ctlHistory.TabIndex = 0;

            this.txtFileSubName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileSubName.AttachedFunction = "";
            this.txtFileSubName.BackColor = System.Drawing.SystemColors.Window;
            this.txtFileSubName.Enabled = false;
            this.txtFileSubName.FormulaToolbarType = ToolbarTypes.Function;
            this.txtFileSubName.IMID = new System.Guid(ResourceStrings.Get(23539));
            this.txtFileSubName.Location = new System.Drawing.Point(127, 98);
            this.txtFileSubName.Name = ResourceStrings.Get(23612);
            this.txtFileSubName.Size = new System.Drawing.Size(346, 20);
            this.txtFileSubName.StyleController = this.layoutControl;
            this.txtFileSubName.TabIndex = 4;
            this.txtFileSubName.Title = ResourceStrings.Get(23645);
            this.txtFileSubName.UseFormulaButton = FormulaButonType.Properties;
            this.txtFileSubName.ValueSource = null;
            this.txtFileSubName.Visible = false;
            this.txtFileSubName.FormulaButtonClick += new FormulaButtonEventHandler(this.ButtonClick);
            this.txtFileSubName.FormulaButtonPrepareAction += new FormulaButtonPrepareActionEventHandler(this.ActionPrepare);

            this.cboOutputFormats.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboOutputFormats.Location = new System.Drawing.Point(80, 50);
            this.cboOutputFormats.Name = ResourceStrings.Get(23684);
            this.cboOutputFormats.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboOutputFormats.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboOutputFormats.Size = new System.Drawing.Size(393, 20);
            this.cboOutputFormats.StyleController = this.layoutControl;
            this.cboOutputFormats.TabIndex = 2;
            this.cboOutputFormats.SelectedIndexChanged += new System.EventHandler(this.cboOutputFormats_SelectedIndexChanged);

            this.txtFormulaForFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFormulaForFileName.AttachedFunction = "";
            this.txtFormulaForFileName.BackColor = System.Drawing.SystemColors.Window;
            this.txtFormulaForFileName.FormulaToolbarType = ToolbarTypes.FunctionAndExpression;
            this.txtFormulaForFileName.IMID = new System.Guid(ResourceStrings.Get(23707));
            this.txtFormulaForFileName.Location = new System.Drawing.Point(80, 26);
            this.txtFormulaForFileName.Name = ResourceStrings.Get(23780);
            this.txtFormulaForFileName.Size = new System.Drawing.Size(393, 20);
            this.txtFormulaForFileName.StyleController = this.layoutControl;
            this.txtFormulaForFileName.TabIndex = 1;
            this.txtFormulaForFileName.Title = ResourceStrings.Get(23803);
            this.txtFormulaForFileName.UseFormulaButton = FormulaButonType.Properties;
            this.txtFormulaForFileName.ValueSource = null;
            this.txtFormulaForFileName.FormulaButtonClick += new FormulaButtonEventHandler(this.ButtonClick);
            this.txtFormulaForFileName.FormulaButtonPrepareAction += new FormulaButtonPrepareActionEventHandler(this.ActionPrepare);

            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.AttachedFunction = "";
            this.txtFileName.FormulaToolbarType = ToolbarTypes.FunctionAndExpression;
            this.txtFileName.IMID = new System.Guid(ResourceStrings.Get(23830));
            this.txtFileName.Location = new System.Drawing.Point(80, 2);
            this.txtFileName.Name = ResourceStrings.Get(23903);
            this.txtFileName.Size = new System.Drawing.Size(393, 20);
            this.txtFileName.StyleController = this.layoutControl;
            this.txtFileName.TabIndex = 0;
            this.txtFileName.Title = ResourceStrings.Get(23930);
            this.txtFileName.UseFormulaButton = FormulaButonType.Properties;
            this.txtFileName.ValueSource = null;
            this.txtFileName.FormulaButtonClick += new FormulaButtonEventHandler(this.ButtonClick);
            this.txtFileName.FormulaButtonPrepareAction += new FormulaButtonPrepareActionEventHandler(this.ActionPrepare);

            this.txtCompPasswordConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCompPasswordConfirm.Enabled = false;
            this.txtCompPasswordConfirm.Location = new System.Drawing.Point(92, 226);
            this.txtCompPasswordConfirm.Name = ResourceStrings.Get(23955);
            this.txtCompPasswordConfirm.Properties.PasswordChar = '*';
            this.txtCompPasswordConfirm.Size = new System.Drawing.Size(106, 20);
            this.txtCompPasswordConfirm.StyleController = this.layoutControl;
            this.txtCompPasswordConfirm.TabIndex = 8;

            this.txtCompPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCompPassword.Enabled = false;
            this.txtCompPassword.Location = new System.Drawing.Point(92, 199);
            this.txtCompPassword.Name = ResourceStrings.Get(23980);
            this.txtCompPassword.Properties.PasswordChar = '*';
            this.txtCompPassword.Size = new System.Drawing.Size(106, 20);
            this.txtCompPassword.StyleController = this.layoutControl;
            this.txtCompPassword.TabIndex = 7;

            this.layoutRoot.CustomizationFormText = ResourceStrings.Get(24005);
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layFileSubName,
            this.layIfExist,
            this.layOutputFormat,
            this.layFormulaForFileName,
            this.layFileName,
            this.layCompression,
            this.layHistory,
            this.layDescription});
            this.layoutRoot.Location = new System.Drawing.Point(0, 0);
            this.layoutRoot.Name = ResourceStrings.Get(24005);
            this.layoutRoot.OptionsItemText.TextToControlDistance = 20;
            this.layoutRoot.Size = new System.Drawing.Size(475, 279);
            this.layoutRoot.Text = ResourceStrings.Get(24005);
            this.layoutRoot.TextVisible = false;

            this.layFileSubName.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layFileSubName.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layFileSubName.Control = this.txtFileSubName;
            this.layFileSubName.CustomizationFormText = ResourceStrings.Get(24044);
            this.layFileSubName.Location = new System.Drawing.Point(0, 96);
            this.layFileSubName.Name = ResourceStrings.Get(24079);
            this.layFileSubName.Size = new System.Drawing.Size(475, 24);
            this.layFileSubName.Text = ResourceStrings.Get(24044);
            this.layFileSubName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layFileSubName.TextSize = new System.Drawing.Size(120, 13);
            this.layFileSubName.TextToControlDistance = 5;

            this.layIfExist.Control = this.cboIfExist;
            this.layIfExist.CustomizationFormText = ResourceStrings.Get(24112);
            this.layIfExist.Location = new System.Drawing.Point(0, 72);
            this.layIfExist.Name = ResourceStrings.Get(24141);
            this.layIfExist.Size = new System.Drawing.Size(475, 24);
            this.layIfExist.Text = ResourceStrings.Get(24112);
            this.layIfExist.TextSize = new System.Drawing.Size(58, 13);

            this.layOutputFormat.Control = this.cboOutputFormats;
            this.layOutputFormat.CustomizationFormText = ResourceStrings.Get(24162);
            this.layOutputFormat.Location = new System.Drawing.Point(0, 48);
            this.layOutputFormat.Name = ResourceStrings.Get(24181);
            this.layOutputFormat.Size = new System.Drawing.Size(475, 24);
            this.layOutputFormat.Text = ResourceStrings.Get(24162);
            this.layOutputFormat.TextSize = new System.Drawing.Size(58, 13);

            this.layFormulaForFileName.Control = this.txtFormulaForFileName;
            this.layFormulaForFileName.CustomizationFormText = ResourceStrings.Get(24204);
            this.layFormulaForFileName.Location = new System.Drawing.Point(0, 24);
            this.layFormulaForFileName.Name = ResourceStrings.Get(24223);
            this.layFormulaForFileName.Size = new System.Drawing.Size(475, 24);
            this.layFormulaForFileName.Text = ResourceStrings.Get(24204);
            this.layFormulaForFileName.TextSize = new System.Drawing.Size(58, 13);

            this.layFileName.Control = this.txtFileName;
            this.layFileName.CustomizationFormText = ResourceStrings.Get(24246);
            this.layFileName.Location = new System.Drawing.Point(0, 0);
            this.layFileName.Name = ResourceStrings.Get(24259);
            this.layFileName.Size = new System.Drawing.Size(475, 24);
            this.layFileName.Text = ResourceStrings.Get(24246);
            this.layFileName.TextSize = new System.Drawing.Size(58, 13);

            this.layCompression.CustomizationFormText = ResourceStrings.Get(24286);
            this.layCompression.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layCompPasswordConfirm,
            this.layCompPassword,
            this.layFileCompressed});
            this.layCompression.Location = new System.Drawing.Point(0, 144);
            this.layCompression.Name = ResourceStrings.Get(24311);
            this.layCompression.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layCompression.Size = new System.Drawing.Size(208, 135);
            this.layCompression.Text = ResourceStrings.Get(24286);

            this.layCompPasswordConfirm.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layCompPasswordConfirm.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layCompPasswordConfirm.Control = this.txtCompPasswordConfirm;
            this.layCompPasswordConfirm.CustomizationFormText = ResourceStrings.Get(24334);
            this.layCompPasswordConfirm.Location = new System.Drawing.Point(0, 53);
            this.layCompPasswordConfirm.Name = ResourceStrings.Get(24369);
            this.layCompPasswordConfirm.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 5, 2);
            this.layCompPasswordConfirm.Size = new System.Drawing.Size(198, 53);
            this.layCompPasswordConfirm.Text = ResourceStrings.Get(24334);
            this.layCompPasswordConfirm.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layCompPasswordConfirm.TextSize = new System.Drawing.Size(70, 26);
            this.layCompPasswordConfirm.TextToControlDistance = 15;

            this.layCompPassword.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layCompPassword.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layCompPassword.Control = this.txtCompPassword;
            this.layCompPassword.CustomizationFormText = ResourceStrings.Get(24394);
            this.layCompPassword.Location = new System.Drawing.Point(0, 23);
            this.layCompPassword.MaxSize = new System.Drawing.Size(0, 30);
            this.layCompPassword.MinSize = new System.Drawing.Size(1, 30);
            this.layCompPassword.Name = ResourceStrings.Get(24411);
            this.layCompPassword.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 8, 2);
            this.layCompPassword.Size = new System.Drawing.Size(198, 30);
            this.layCompPassword.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layCompPassword.Text = ResourceStrings.Get(24394);
            this.layCompPassword.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layCompPassword.TextSize = new System.Drawing.Size(70, 13);
            this.layCompPassword.TextToControlDistance = 15;

            this.layFileCompressed.Control = this.chkFileCompressed;
            this.layFileCompressed.CustomizationFormText = ResourceStrings.Get(24436);
            this.layFileCompressed.Location = new System.Drawing.Point(0, 0);
            this.layFileCompressed.Name = ResourceStrings.Get(24473);
            this.layFileCompressed.Size = new System.Drawing.Size(198, 23);
            this.layFileCompressed.Text = ResourceStrings.Get(24473);
            this.layFileCompressed.TextSize = new System.Drawing.Size(0, 0);
            this.layFileCompressed.TextToControlDistance = 0;
            this.layFileCompressed.TextVisible = false;

            this.layHistory.Control = this.grpHistory;
            this.layHistory.CustomizationFormText = ResourceStrings.Get(24514);
            this.layHistory.Location = new System.Drawing.Point(208, 144);
            this.layHistory.MinSize = new System.Drawing.Size(50, 25);
            this.layHistory.Name = ResourceStrings.Get(24551);
            this.layHistory.Size = new System.Drawing.Size(267, 135);
            this.layHistory.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layHistory.Text = ResourceStrings.Get(24551);
            this.layHistory.TextSize = new System.Drawing.Size(0, 0);
            this.layHistory.TextToControlDistance = 0;
            this.layHistory.TextVisible = false;

            this.layDescription.Control = this.txtDescription;
            this.layDescription.CustomizationFormText = ResourceStrings.Get(616);
            this.layDescription.Location = new System.Drawing.Point(0, 120);
            this.layDescription.Name = ResourceStrings.Get(24590);
            this.layDescription.Size = new System.Drawing.Size(475, 24);
            this.layDescription.Text = ResourceStrings.Get(616);
            this.layDescription.TextSize = new System.Drawing.Size(58, 13);

            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = ResourceStrings.Get(24611);
            this.Size = new System.Drawing.Size(475, 279);
            this.Load += new System.EventHandler(this.BOutputFileData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cboIfExist.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFileCompressed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpHistory)).EndInit();
            this.grpHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFileSubName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOutputFormats.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFormulaForFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompPasswordConfirm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layFileSubName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layIfExist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layOutputFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layFormulaForFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layCompression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layCompPasswordConfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layCompPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layFileCompressed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layDescription)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Bit flags that choose which text fields DataGet and DataSet copy. They are combined with
        /// | and tested with HasFlag.
        /// </summary>
        private enum OutputFlags : int
        {
            /// <summary>
            /// Each value is a distinct power of two, so a combination such as 2 | 4 | 8 = 14 can
            /// still be split apart by HasFlag.
            /// </summary>
            FileNameFlag = 2,
            PathFlag = 4,
            SubNameFlag = 8,
        }

        #endregion
    }
}

/*
 * Edits one document file type record: extension, description, system viewer and editor paths with
 * tri-state RTF and plain-text flags, and an optional set of override paths and flags. On Load,
 * LoadFromEditData copies the record into the controls through the FileType getters. On OK,
 * SaveToEditData writes the controls back through the setters and runs FileTypeValidations, and a
 * false result cancels the close. The system flags pass through two switch converters between
 * CheckState and TriStateBoolean, while the override flags are plain booleans saved only while
 * chkOverwrite is checked. All four path boxes share one browse handler that remembers the last
 * folder through SResourcesUtils, and every handler logs exceptions through ZalriLor.Errors.Handle
 * instead of rethrowing.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.ViewInfo;
using App.Holders;
using ElleNex;

namespace BDocumentsUI
{
    /// <summary>
    /// Dialog for one document file type. The caller sets EditData before showing it. After OK,
    /// EditData holds the entered values, or a newly created record if none was given.
    /// </summary>
    public class frmDocumentFileType : DevExpress.XtraEditors.XtraForm
    {
        #region Members

        //Members
        private BReport.DocumentViewEditData _editData;

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Hosts the eleven editors. The OK, Cancel and Clear buttons sit directly on the form,
        /// outside this control.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        /// <summary>
        /// Allows the grayed state, so it can show Unknown as well as true and false.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkSystemIsRtf;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        /// <summary>
        /// The designer forces lower case, so typed text is stored lower-cased, but only when a new
        /// record is created.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtExtension;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupRoot;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemExtension;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemDescription;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemSystemIsRtf;
        /// <summary>
        /// Has one default editor button, which opens the shared browse handler.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit beSystemEditor;
        private DevExpress.XtraEditors.ButtonEdit beSystemViewer;
        private DevExpress.XtraEditors.CheckEdit chkSystemIsPlainText;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemSystemIsPlainText;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemSystemViewer;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemSystemEditor;
        /// <summary>
        /// Carries DialogResult.Cancel, so it closes the form without calling SaveToEditData.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// Carries DialogResult.OK and also fires this_EditComplete, which can cancel the close.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnOK;
        /// <summary>
        /// Disabled in the designer until chkOverwrite is checked.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit beOverwriteEditor;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupSystem;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemOverwriteEditor;
        /// <summary>
        /// Two-state only, with no AllowGrayed, so it is read and written through Checked.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkOverwriteIsPlainText;
        private DevExpress.XtraEditors.CheckEdit chkOverwriteIsRtf;
        private DevExpress.XtraEditors.ButtonEdit beOverwriteViewer;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemOverwriteViewer;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemOverwriteIsRtf;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemOverwriteIsPlainText;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupOverwrite;
        /// <summary>
        /// Not loaded from or saved to the record. It only gates the override controls and the
        /// saving of override fields.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkOverwrite;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemOverwrite;
        /// <summary>
        /// Clears only the system group. The extension, description and override fields are left
        /// alone.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnClear;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls only. Record values are copied in later, by the Load handler.
        /// </summary>
        public frmDocumentFileType()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Edit Data
        /// </summary>
        public BReport.DocumentViewEditData EditData
        {
            // Returns the same reference the caller set. After a successful OK with no record
            // given, it returns the record SaveToEditData created.
            get
            {
                return this._editData;
            }

            // Must be set before the form loads. Setting it afterwards does not refresh the
            // controls.
            set
            {
                this._editData = value;
            }
        }

        #endregion

        #region Private Methods

        #region Event Handlers

        /// <summary>
        /// Handles Overwrite check box changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Overwrite_CheckedChanged(object sender, System.EventArgs e)
        {
            // A throw here is logged and swallowed, so the checkbox change itself still stands.
            try
            {
                // The override controls start disabled in the designer, and nothing on load checks
                // chkOverwrite. They only become editable through this handler.
                bool enabled = this.chkOverwrite.Checked;
                // All four override controls follow the single checked value, so checking enables
                // them and unchecking disables them together.
                this.chkOverwriteIsRtf.Enabled = enabled;
                this.chkOverwriteIsPlainText.Enabled = enabled;
                this.beOverwriteViewer.Enabled = enabled;
                this.beOverwriteEditor.Enabled = enabled;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the override controls may be left
                // partly enabled.
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Handles clear button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Indeterminate is saved as TriStateBoolean.Unknown, so Clear resets both system
                // flags to "not set" rather than false.
                this.chkSystemIsPlainText.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                this.chkSystemIsRtf.CheckState = System.Windows.Forms.CheckState.Indeterminate;

                // Empty text is what SaveToEditData later writes as the system editor path.
                this.beSystemEditor.Text = string.Empty;
                this.beSystemViewer.Text = string.Empty;
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Handles when user clicks browse file name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void this_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Any failure, such as a dialog or resource read error, is logged and the box text is
            // left unchanged.
            try
            {
                // The cast gives null for any sender that is not a ButtonEdit, and then the
                // handler does nothing.
                DevExpress.XtraEditors.ButtonEdit buttonEdit = sender as DevExpress.XtraEditors.ButtonEdit;

                // One handler serves all four program ButtonEdits. The sender tells which box
                // receives the chosen path.
                if (null != buttonEdit)
                {
                    // A new file dialog is built on each press, so no dialog state carries over
                    // between presses.
                    System.Windows.Forms.OpenFileDialog odlg = new System.Windows.Forms.OpenFileDialog();

                    // Seeds the dialog with the box's current text, so an existing path is
                    // preselected.
                    odlg.FileName = buttonEdit.Text;
                    // The filter list comes from the string lookup table and is shown as given.
                    odlg.Filter = StringLookup.GetString(36764);
                    // FilterIndex is 1-based, so 2 preselects the second filter in the lookup
                    // string.
                    odlg.FilterIndex = 2;
                    // The last folder used for browsing is read back here. If nothing is stored,
                    // the folder is empty and the dialog picks its own start folder.
                    odlg.InitialDirectory = SHelpers.GetStringOrEmpty(SResourcesUtils.ReadStringValue(StringLookup.GetString(36829), string.Empty));

                    // Only an OK confirmation changes anything. Cancelling leaves the box and the
                    // stored folder as they were.
                    if (DialogResult.OK == odlg.ShowDialog())
                    {
                        string str = odlg.FileName;

                        // The folder is remembered only when a file was chosen, so
                        // Path.GetDirectoryName is never given an empty path.
                        if (!string.IsNullOrEmpty(str))
                        {
                            // Stores the chosen file's folder under the same lookup key read for
                            // InitialDirectory. For example, C:\Tools\edit.exe stores C:\Tools.
                            bool saved = SResourcesUtils.WriteStringValue(StringLookup.GetString(36829), Path.GetDirectoryName(str));
                        }

                        // Replaces the whole box text with the full chosen path.
                        buttonEdit.Text = str;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with the same arguments as every other handler in the form.
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Handles form load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDocumentFileType_Load(object sender, System.EventArgs e)
        {
            // Runs once, when the form is first shown, so EditData must be assigned before
            // ShowDialog for its values to appear.
            this.LoadFromEditData();
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Method to set the form fields from the edit data
        /// </summary>
        private void LoadFromEditData()
        {
            // If a getter throws partway through, fields filled before it keep their values and
            // later fields keep designer defaults.
            try
            {
                // With no edit data every field keeps its designer default. The system flags start
                // with a null EditValue and AllowGrayed, so they show as indeterminate.
                if(null != this._editData)
                {
                    BReport.DataObjects.Document.FileType.IsSystem(this._editData);

                    // Getter results go straight into Text, so whatever the getter returns is what
                    // the user sees.
                    this.beSystemEditor.Text = BReport.DataObjects.Document.FileType.GetSystemEditorPath(this._editData);
                    this.beSystemViewer.Text = BReport.DataObjects.Document.FileType.GetSystemViewerPath(this._editData);

                    // The system flags are tri-state and go through BoolToCheckState. The override
                    // flags below are assigned to Checked as plain booleans.
                    this.chkSystemIsPlainText.CheckState = BoolToCheckState(BReport.DataObjects.Document.FileType.GetSystemIsPlainText(this._editData));
                    // Uses the same conversion as the plain-text flag, for example Unknown becomes
                    // Indeterminate.
                    this.chkSystemIsRtf.CheckState = BoolToCheckState(BReport.DataObjects.Document.FileType.GetSystemIsRtf(this._editData));

                    this.beOverwriteEditor.Text = BReport.DataObjects.Document.FileType.GetOverwriteEditorPath(this._editData);
                    this.beOverwriteViewer.Text = BReport.DataObjects.Document.FileType.GetOverwriteViewerPath(this._editData);

                    // Override values are filled in even though their controls stay disabled until
                    // chkOverwrite is checked, so loaded values show greyed out.
                    this.chkOverwriteIsPlainText.Checked = BReport.DataObjects.Document.FileType.GetOverwriteIsPlainText(this._editData);
                    this.chkOverwriteIsRtf.Checked = BReport.DataObjects.Document.FileType.GetOverwriteIsRtf(this._editData);

                    // The extension is shown, but for an existing record it is not written back on
                    // save.
                    this.txtExtension.Text = BReport.DataObjects.Document.FileType.GetExtension(this._editData);
                    this.txtDescription.Text = BReport.DataObjects.Document.FileType.GetDescription(this._editData);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the form still opens with whatever was
                // filled in.
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Method to check all values and export form controls to edit data
        /// </summary>
        /// <returns></returns>
        private bool SaveToEditData()
        {
            // Starts false so that an exception in any step below also reports failure, which
            // keeps the dialog open.
            bool result = false;

            // Any throw from Create, a setter or Validate lands in the catch below, leaving result
            // false.
            try
            {
                // A record is created only when none was supplied, and only then is the extension
                // written. An existing record keeps its extension whatever the text box holds.
                if (null == this._editData)
                {
                    // The form now holds the new record, and EditData returns it afterwards, even
                    // if validation later fails.
                    this._editData = BReport.DataObjects.Document.FileType.Create();

                    BReport.DataObjects.Document.FileType.SetExtension(this._editData, this.txtExtension.Text);
                }

                // The description is written for both new and existing records.
                BReport.DataObjects.Document.FileType.SetDescription(this._editData, this.txtDescription.Text);

                BReport.DataObjects.Document.FileType.SetSystemEditorPath(this._editData, this.beSystemEditor.Text);
                BReport.DataObjects.Document.FileType.SetSystemViewerPath(this._editData, this.beSystemViewer.Text);
                // For example, a grayed box saves Unknown, a ticked box saves True and an empty
                // box saves False.
                BReport.DataObjects.Document.FileType.SetSystemIsPlainText(this._editData, CheckStateToBool(this.chkSystemIsPlainText.CheckState));
                BReport.DataObjects.Document.FileType.SetSystemIsRtf(this._editData, CheckStateToBool(this.chkSystemIsRtf.CheckState));

                // When the override box is unchecked, the override fields in the edit data are not
                // touched. Values loaded earlier stay as they were rather than being cleared.
                if (this.chkOverwrite.Checked)
                {
                    // The override paths are saved as typed, including empty text.
                    BReport.DataObjects.Document.FileType.SetOverwriteEditorPath(this._editData, this.beOverwriteEditor.Text);
                    BReport.DataObjects.Document.FileType.SetOverwriteViewerPath(this._editData, this.beOverwriteViewer.Text);
                    BReport.DataObjects.Document.FileType.SetOverwriteIsPlainText(this._editData, this.chkOverwriteIsPlainText.Checked);
                    BReport.DataObjects.Document.FileType.SetOverwriteIsRtf(this._editData, this.chkOverwriteIsRtf.Checked);
                }

                // Only this validation result decides whether the dialog may close. The setters
                // above have already changed the record even when validation fails.
                result = BReport.DataObjects.Document.FileTypeValidations.Validate(this._editData);
            }
            catch (Exception ex)
            {
                // After a logged failure the record may already hold some of the new values,
                // because setters run before validation.
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }

            // A true result lets the OK close proceed, and a false result makes this_EditComplete
            // reset DialogResult.
            return result;
        }

        /// <summary>
        /// Method to export Check States to Tri-State (ZalriLor.TriStateBoolean) values
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private ZalriLor.TriStateBoolean CheckStateToBool(System.Windows.Forms.CheckState state)
        {
            // Any CheckState outside the three listed cases is returned as Unknown.
            ZalriLor.TriStateBoolean result = ZalriLor.TriStateBoolean.Unknown;

            // Checked maps to True, Indeterminate to Unknown and Unchecked to False.
            switch(state)
            {
                case System.Windows.Forms.CheckState.Checked:
                    result = ZalriLor.TriStateBoolean.True;

                    break;
                case System.Windows.Forms.CheckState.Indeterminate:
                    result = ZalriLor.TriStateBoolean.Unknown;

                    break;
                case System.Windows.Forms.CheckState.Unchecked:
                    result = ZalriLor.TriStateBoolean.False;

                    break;
            }

            return result;
        }

        /// <summary>
        /// Method to import Tri-State (ZalriLor.TriStateBoolean) values to Check States
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private System.Windows.Forms.CheckState BoolToCheckState(ZalriLor.TriStateBoolean value)
        {
            // Any value outside the three listed cases is shown as Indeterminate.
            System.Windows.Forms.CheckState result = System.Windows.Forms.CheckState.Indeterminate;

            // The inverse of CheckStateToBool: True maps to Checked, False to Unchecked and
            // Unknown to Indeterminate.
            switch (value)
            {
                case ZalriLor.TriStateBoolean.Unknown:
                    result = System.Windows.Forms.CheckState.Indeterminate;
                    break;
                case ZalriLor.TriStateBoolean.False:
                    result = System.Windows.Forms.CheckState.Unchecked;
                    break;
                case ZalriLor.TriStateBoolean.True:
                    result = System.Windows.Forms.CheckState.Checked;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Handles OK clicks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void this_EditComplete(object sender, System.EventArgs e)
        {
            // btnOK carries DialogResult.OK, so the form would close on any click. Resetting the
            // result to None keeps the dialog open while validation fails or saving throws.
            if (!this.SaveToEditData())
                this.DialogResult = System.Windows.Forms.DialogResult.None;
        }

        #endregion

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Releases the components container when disposing, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the override controls start disabled, the system checks allow grayed
        /// and start with a null EditValue, and the browse, Clear, OK, overwrite and Load handlers
        /// are wired. Control names, captions and the icon key come from StringLookup ids.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentFileType));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.chkOverwriteIsPlainText = new DevExpress.XtraEditors.CheckEdit();
            this.chkOverwriteIsRtf = new DevExpress.XtraEditors.CheckEdit();
            this.beOverwriteViewer = new DevExpress.XtraEditors.ButtonEdit();
            this.beOverwriteEditor = new DevExpress.XtraEditors.ButtonEdit();
            this.chkOverwrite = new DevExpress.XtraEditors.CheckEdit();
            this.beSystemEditor = new DevExpress.XtraEditors.ButtonEdit();
            this.beSystemViewer = new DevExpress.XtraEditors.ButtonEdit();
            this.chkSystemIsPlainText = new DevExpress.XtraEditors.CheckEdit();
            this.chkSystemIsRtf = new DevExpress.XtraEditors.CheckEdit();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.txtExtension = new DevExpress.XtraEditors.TextEdit();
            this.layoutGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutGroupOverwrite = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemOverwriteIsRtf = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemOverwriteIsPlainText = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemOverwriteViewer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemOverwriteEditor = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemOverwrite = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutGroupSystem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemSystemIsRtf = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemSystemIsPlainText = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemSystemViewer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemSystemEditor = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemExtension = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverwriteIsPlainText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverwriteIsRtf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beOverwriteViewer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beOverwriteEditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverwrite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beSystemEditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beSystemViewer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSystemIsPlainText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSystemIsRtf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExtension.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupOverwrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOverwriteIsRtf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOverwriteIsPlainText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOverwriteViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOverwriteEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOverwrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSystemIsRtf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSystemIsPlainText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSystemViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSystemEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemExtension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDescription)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControl.Controls.Add(this.chkOverwriteIsPlainText);
            this.layoutControl.Controls.Add(this.chkOverwriteIsRtf);
            this.layoutControl.Controls.Add(this.beOverwriteViewer);
            this.layoutControl.Controls.Add(this.beOverwriteEditor);
            this.layoutControl.Controls.Add(this.chkOverwrite);
            this.layoutControl.Controls.Add(this.beSystemEditor);
            this.layoutControl.Controls.Add(this.beSystemViewer);
            this.layoutControl.Controls.Add(this.chkSystemIsPlainText);
            this.layoutControl.Controls.Add(this.chkSystemIsRtf);
            this.layoutControl.Controls.Add(this.txtDescription);
            this.layoutControl.Controls.Add(this.txtExtension);
            this.layoutControl.Location = new System.Drawing.Point(12, 12);
            this.layoutControl.Name = StringLookup.GetString(36864);
            this.layoutControl.Root = this.layoutGroupRoot;
            this.layoutControl.Size = new System.Drawing.Size(313, 366);
            this.layoutControl.TabIndex = 0;
            // 
            // chkOverwriteIsPlainText
            // 
            this.chkOverwriteIsPlainText.Enabled = false;
            this.chkOverwriteIsPlainText.Location = new System.Drawing.Point(100, 284);
            this.chkOverwriteIsPlainText.Name = StringLookup.GetString(36893);
            this.chkOverwriteIsPlainText.Properties.Caption = "";
            this.chkOverwriteIsPlainText.Size = new System.Drawing.Size(199, 19);
            this.chkOverwriteIsPlainText.StyleController = this.layoutControl;
            this.chkOverwriteIsPlainText.TabIndex = 13;
            // 
            // chkOverwriteIsRtf
            // 
            this.chkOverwriteIsRtf.Enabled = false;
            this.chkOverwriteIsRtf.Location = new System.Drawing.Point(100, 261);
            this.chkOverwriteIsRtf.Name = StringLookup.GetString(36940);
            this.chkOverwriteIsRtf.Properties.Caption = "";
            this.chkOverwriteIsRtf.Size = new System.Drawing.Size(199, 19);
            this.chkOverwriteIsRtf.StyleController = this.layoutControl;
            this.chkOverwriteIsRtf.TabIndex = 12;
            // 
            // beOverwriteViewer
            // 
            this.beOverwriteViewer.Enabled = false;
            this.beOverwriteViewer.Location = new System.Drawing.Point(100, 307);
            this.beOverwriteViewer.Name = StringLookup.GetString(36987);
            this.beOverwriteViewer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beOverwriteViewer.Size = new System.Drawing.Size(199, 20);
            this.beOverwriteViewer.StyleController = this.layoutControl;
            this.beOverwriteViewer.TabIndex = 11;
            this.beOverwriteViewer.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.this_ButtonPressed);
            // 
            // beOverwriteEditor
            // 
            this.beOverwriteEditor.Enabled = false;
            this.beOverwriteEditor.Location = new System.Drawing.Point(100, 331);
            this.beOverwriteEditor.Name = StringLookup.GetString(37032);
            this.beOverwriteEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beOverwriteEditor.Size = new System.Drawing.Size(199, 20);
            this.beOverwriteEditor.StyleController = this.layoutControl;
            this.beOverwriteEditor.TabIndex = 10;
            this.beOverwriteEditor.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.this_ButtonPressed);
            // 
            // chkOverwrite
            // 
            this.chkOverwrite.Location = new System.Drawing.Point(2, 206);
            this.chkOverwrite.Name = StringLookup.GetString(37077);
            this.chkOverwrite.Properties.Caption = StringLookup.GetString(37108);
            this.chkOverwrite.Size = new System.Drawing.Size(309, 19);
            this.chkOverwrite.StyleController = this.layoutControl;
            this.chkOverwrite.TabIndex = 14;
            this.chkOverwrite.CheckedChanged += new System.EventHandler(this.Overwrite_CheckedChanged);
            // 
            // beSystemEditor
            // 
            this.beSystemEditor.Location = new System.Drawing.Point(100, 160);
            this.beSystemEditor.Name = StringLookup.GetString(37153);
            this.beSystemEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beSystemEditor.Size = new System.Drawing.Size(199, 20);
            this.beSystemEditor.StyleController = this.layoutControl;
            this.beSystemEditor.TabIndex = 9;
            this.beSystemEditor.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.this_ButtonPressed);
            // 
            // beSystemViewer
            // 
            this.beSystemViewer.Location = new System.Drawing.Point(100, 136);
            this.beSystemViewer.Name = StringLookup.GetString(37196);
            this.beSystemViewer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beSystemViewer.Size = new System.Drawing.Size(199, 20);
            this.beSystemViewer.StyleController = this.layoutControl;
            this.beSystemViewer.TabIndex = 8;
            this.beSystemViewer.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.this_ButtonPressed);
            // 
            // chkSystemIsPlainText
            // 
            this.chkSystemIsPlainText.EditValue = null;
            this.chkSystemIsPlainText.Location = new System.Drawing.Point(100, 113);
            this.chkSystemIsPlainText.Name = StringLookup.GetString(37239);
            this.chkSystemIsPlainText.Properties.AllowGrayed = true;
            this.chkSystemIsPlainText.Properties.Caption = "";
            this.chkSystemIsPlainText.Size = new System.Drawing.Size(199, 19);
            this.chkSystemIsPlainText.StyleController = this.layoutControl;
            this.chkSystemIsPlainText.TabIndex = 7;
            // 
            // chkSystemIsRtf
            // 
            this.chkSystemIsRtf.EditValue = null;
            this.chkSystemIsRtf.Location = new System.Drawing.Point(100, 90);
            this.chkSystemIsRtf.Name = StringLookup.GetString(37284);
            this.chkSystemIsRtf.Properties.AllowGrayed = true;
            this.chkSystemIsRtf.Properties.Caption = "";
            this.chkSystemIsRtf.Size = new System.Drawing.Size(199, 19);
            this.chkSystemIsRtf.StyleController = this.layoutControl;
            this.chkSystemIsRtf.TabIndex = 6;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(88, 26);
            this.txtDescription.Name = StringLookup.GetString(37329);
            this.txtDescription.Size = new System.Drawing.Size(223, 20);
            this.txtDescription.StyleController = this.layoutControl;
            this.txtDescription.TabIndex = 5;
            // 
            // txtExtension
            // 
            this.txtExtension.Location = new System.Drawing.Point(88, 2);
            this.txtExtension.Name = StringLookup.GetString(37358);
            this.txtExtension.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtExtension.Size = new System.Drawing.Size(223, 20);
            this.txtExtension.StyleController = this.layoutControl;
            this.txtExtension.TabIndex = 4;
            // 
            // layoutGroupRoot
            // 
            this.layoutGroupRoot.CustomizationFormText = StringLookup.GetString(37383);
            this.layoutGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutGroupRoot.GroupBordersVisible = false;
            this.layoutGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.layoutGroupOverwrite,
                this.layoutItemOverwrite,
                this.layoutGroupSystem,
                this.layoutItemExtension,
                this.layoutItemDescription});
            this.layoutGroupRoot.Location = new System.Drawing.Point(0, 0);
            this.layoutGroupRoot.Name = StringLookup.GetString(37383);
            this.layoutGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutGroupRoot.Size = new System.Drawing.Size(313, 366);
            this.layoutGroupRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutGroupRoot.Text = StringLookup.GetString(37383);
            this.layoutGroupRoot.TextVisible = false;
            // 
            // layoutGroupOverwrite
            // 
            this.layoutGroupOverwrite.CustomizationFormText = StringLookup.GetString(37422);
            this.layoutGroupOverwrite.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.layoutItemOverwriteIsRtf,
                this.layoutItemOverwriteIsPlainText,
                this.layoutItemOverwriteViewer,
                this.layoutItemOverwriteEditor});
            this.layoutGroupOverwrite.Location = new System.Drawing.Point(0, 227);
            this.layoutGroupOverwrite.Name = StringLookup.GetString(37422);
            this.layoutGroupOverwrite.ShowInCustomizationForm = false;
            this.layoutGroupOverwrite.Size = new System.Drawing.Size(313, 139);
            this.layoutGroupOverwrite.Text = StringLookup.GetString(37461);
            // 
            // layoutItemOverwriteIsRtf
            // 
            this.layoutItemOverwriteIsRtf.Control = this.chkOverwriteIsRtf;
            this.layoutItemOverwriteIsRtf.CustomizationFormText = StringLookup.GetString(37554);
            this.layoutItemOverwriteIsRtf.Location = new System.Drawing.Point(0, 0);
            this.layoutItemOverwriteIsRtf.Name = StringLookup.GetString(37585);
            this.layoutItemOverwriteIsRtf.Size = new System.Drawing.Size(289, 23);
            this.layoutItemOverwriteIsRtf.Text = StringLookup.GetString(37554);
            this.layoutItemOverwriteIsRtf.TextSize = new System.Drawing.Size(82, 13);
            // 
            // layoutItemOverwriteIsPlainText
            // 
            this.layoutItemOverwriteIsPlainText.Control = this.chkOverwriteIsPlainText;
            this.layoutItemOverwriteIsPlainText.CustomizationFormText = StringLookup.GetString(37632);
            this.layoutItemOverwriteIsPlainText.Location = new System.Drawing.Point(0, 23);
            this.layoutItemOverwriteIsPlainText.Name = StringLookup.GetString(37661);
            this.layoutItemOverwriteIsPlainText.Size = new System.Drawing.Size(289, 23);
            this.layoutItemOverwriteIsPlainText.Text = StringLookup.GetString(37632);
            this.layoutItemOverwriteIsPlainText.TextSize = new System.Drawing.Size(82, 13);
            // 
            // layoutItemOverwriteViewer
            // 
            this.layoutItemOverwriteViewer.Control = this.beOverwriteViewer;
            this.layoutItemOverwriteViewer.CustomizationFormText = StringLookup.GetString(37706);
            this.layoutItemOverwriteViewer.Location = new System.Drawing.Point(0, 46);
            this.layoutItemOverwriteViewer.Name = StringLookup.GetString(37735);
            this.layoutItemOverwriteViewer.Size = new System.Drawing.Size(289, 24);
            this.layoutItemOverwriteViewer.Text = StringLookup.GetString(37706);
            this.layoutItemOverwriteViewer.TextSize = new System.Drawing.Size(82, 13);
            // 
            // layoutItemOverwriteEditor
            // 
            this.layoutItemOverwriteEditor.Control = this.beOverwriteEditor;
            this.layoutItemOverwriteEditor.CustomizationFormText = StringLookup.GetString(37780);
            this.layoutItemOverwriteEditor.Location = new System.Drawing.Point(0, 70);
            this.layoutItemOverwriteEditor.Name = StringLookup.GetString(37809);
            this.layoutItemOverwriteEditor.Size = new System.Drawing.Size(289, 25);
            this.layoutItemOverwriteEditor.Text = StringLookup.GetString(37780);
            this.layoutItemOverwriteEditor.TextSize = new System.Drawing.Size(82, 13);
            // 
            // layoutItemOverwrite
            // 
            this.layoutItemOverwrite.Control = this.chkOverwrite;
            this.layoutItemOverwrite.CustomizationFormText = StringLookup.GetString(37854);
            this.layoutItemOverwrite.Location = new System.Drawing.Point(0, 194);
            this.layoutItemOverwrite.Name = StringLookup.GetString(37854);
            this.layoutItemOverwrite.Size = new System.Drawing.Size(313, 33);
            this.layoutItemOverwrite.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.layoutItemOverwrite.Text = StringLookup.GetString(37854);
            this.layoutItemOverwrite.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemOverwrite.TextToControlDistance = 0;
            this.layoutItemOverwrite.TextVisible = false;
            // 
            // layoutGroupSystem
            // 
            this.layoutGroupSystem.AllowDrawBackground = false;
            this.layoutGroupSystem.CustomizationFormText = StringLookup.GetString(37885);
            this.layoutGroupSystem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.layoutItemSystemIsRtf,
                this.layoutItemSystemIsPlainText,
                this.layoutItemSystemViewer,
                this.layoutItemSystemEditor});
            this.layoutGroupSystem.Location = new System.Drawing.Point(0, 48);
            this.layoutGroupSystem.Name = StringLookup.GetString(37914);
            this.layoutGroupSystem.Size = new System.Drawing.Size(313, 146);
            this.layoutGroupSystem.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 2);
            this.layoutGroupSystem.Text = StringLookup.GetString(37885);
            // 
            // layoutItemSystemIsRtf
            // 
            this.layoutItemSystemIsRtf.Control = this.chkSystemIsRtf;
            this.layoutItemSystemIsRtf.CustomizationFormText = StringLookup.GetString(37554);
            this.layoutItemSystemIsRtf.Location = new System.Drawing.Point(0, 0);
            this.layoutItemSystemIsRtf.Name = StringLookup.GetString(37953);
            this.layoutItemSystemIsRtf.Size = new System.Drawing.Size(289, 23);
            this.layoutItemSystemIsRtf.Text = StringLookup.GetString(37554);
            this.layoutItemSystemIsRtf.TextSize = new System.Drawing.Size(82, 13);
            // 
            // layoutItemSystemIsPlainText
            // 
            this.layoutItemSystemIsPlainText.Control = this.chkSystemIsPlainText;
            this.layoutItemSystemIsPlainText.CustomizationFormText = StringLookup.GetString(37998);
            this.layoutItemSystemIsPlainText.Location = new System.Drawing.Point(0, 23);
            this.layoutItemSystemIsPlainText.Name = StringLookup.GetString(38029);
            this.layoutItemSystemIsPlainText.Size = new System.Drawing.Size(289, 23);
            this.layoutItemSystemIsPlainText.Text = StringLookup.GetString(37998);
            this.layoutItemSystemIsPlainText.TextSize = new System.Drawing.Size(82, 13);
            // 
            // layoutItemSystemViewer
            // 
            this.layoutItemSystemViewer.Control = this.beSystemViewer;
            this.layoutItemSystemViewer.CustomizationFormText = StringLookup.GetString(37706);
            this.layoutItemSystemViewer.Location = new System.Drawing.Point(0, 46);
            this.layoutItemSystemViewer.Name = StringLookup.GetString(38074);
            this.layoutItemSystemViewer.Size = new System.Drawing.Size(289, 24);
            this.layoutItemSystemViewer.Text = StringLookup.GetString(37706);
            this.layoutItemSystemViewer.TextSize = new System.Drawing.Size(82, 13);
            // 
            // layoutItemSystemEditor
            // 
            this.layoutItemSystemEditor.Control = this.beSystemEditor;
            this.layoutItemSystemEditor.CustomizationFormText = StringLookup.GetString(37780);
            this.layoutItemSystemEditor.Location = new System.Drawing.Point(0, 70);
            this.layoutItemSystemEditor.Name = StringLookup.GetString(38117);
            this.layoutItemSystemEditor.Size = new System.Drawing.Size(289, 24);
            this.layoutItemSystemEditor.Text = StringLookup.GetString(37780);
            this.layoutItemSystemEditor.TextSize = new System.Drawing.Size(82, 13);
            // 
            // layoutItemExtension
            // 
            this.layoutItemExtension.Control = this.txtExtension;
            this.layoutItemExtension.CustomizationFormText = StringLookup.GetString(3000);
            this.layoutItemExtension.Location = new System.Drawing.Point(0, 0);
            this.layoutItemExtension.Name = StringLookup.GetString(38160);
            this.layoutItemExtension.Size = new System.Drawing.Size(313, 24);
            this.layoutItemExtension.Text = StringLookup.GetString(3000);
            this.layoutItemExtension.TextSize = new System.Drawing.Size(82, 13);
            // 
            // layoutItemDescription
            // 
            this.layoutItemDescription.Control = this.txtDescription;
            this.layoutItemDescription.CustomizationFormText = StringLookup.GetString(1412);
            this.layoutItemDescription.Location = new System.Drawing.Point(0, 24);
            this.layoutItemDescription.Name = StringLookup.GetString(38185);
            this.layoutItemDescription.Size = new System.Drawing.Size(313, 24);
            this.layoutItemDescription.Text = StringLookup.GetString(1412);
            this.layoutItemDescription.TextSize = new System.Drawing.Size(82, 13);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(336, 46);
            this.btnCancel.Name = StringLookup.GetString(34193);
            this.btnCancel.Size = new System.Drawing.Size(79, 28);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = StringLookup.GetString(34212);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(336, 12);
            this.btnOK.Name = StringLookup.GetString(34225);
            this.btnOK.Size = new System.Drawing.Size(79, 28);
            this.btnOK.TabIndex = 32;
            this.btnOK.Text = StringLookup.GetString(34236);
            this.btnOK.Click += new System.EventHandler(this.this_EditComplete);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(261, 103);
            this.btnClear.Name = StringLookup.GetString(38214);
            this.btnClear.Size = new System.Drawing.Size(47, 21);
            this.btnClear.TabIndex = 34;
            this.btnClear.Text = StringLookup.GetString(36514);
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // frmDocumentFileType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 393);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.layoutControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringLookup.GetString(38241))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(443, 217);
            this.Name = StringLookup.GetString(38262);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringLookup.GetString(38301);
            this.Load += new System.EventHandler(this.frmDocumentFileType_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkOverwriteIsPlainText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverwriteIsRtf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beOverwriteViewer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beOverwriteEditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverwrite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beSystemEditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beSystemViewer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSystemIsPlainText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSystemIsRtf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExtension.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupOverwrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOverwriteIsRtf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOverwriteIsPlainText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOverwriteViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOverwriteEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOverwrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSystemIsRtf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSystemIsPlainText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSystemViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSystemEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemExtension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDescription)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

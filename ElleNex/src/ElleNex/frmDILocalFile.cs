/*
 * Runs a dialog that edits one file-delivery destination: a name box (tbPath) plus an embedded
 * BOutputFileData control (oBFileData1) that holds the output-file settings. The caller sets Data,
 * DeliveryListParentType, ParentDataSource, FileType and AvailableOutputFormats before showing it.
 * The Load handler then pushes those values into oBFileData1 and tbPath. Pressing OK checks the
 * name and the embedded control, and copies the name back into Data.Name. Formula events raised by
 * oBFileData1 are re-raised through this form's own events.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Singletons;
using ZalriLor;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

#endregion

namespace ElleNex
{
    public partial class frmDILocalFile : XtraForm
    {
        public frmDILocalFile()
        {
            InitializeComponent();
        }

        #region Define fields

        /// <summary>
        /// Starts as LocalNetworkFile, the same value the designer gives oBFileData1.FileType.
        /// </summary>
        private DeliveryFileTypes m_eFileType = DeliveryFileTypes.LocalNetworkFile;

        private LocalFileData m_oData;

        private DeliveryListParentTypes _eDeliveryListParentType;

        /// <summary>
        /// When this is null at load time, the name row is hidden.
        /// </summary>
        private DeliveryList _oParentDataSource;

        #endregion

        #region Define events

        public event FormulaButtonEventHandler ItemFormulaButtonClick;

        public event FormulaButtonPrepareActionEventHandler ItemFormulaPrepareAction;

        #endregion

        #region Define properties

        /// <summary>
        /// Gets or sets the data used by this form.
        /// </summary>


        public LocalFileData Data
        {
            get { return m_oData; }
            set { m_oData = value; }
        }

        /// <summary>
        /// Gets or sets the parent object type.
        /// </summary>


        public DeliveryListParentTypes DeliveryListParentType
        {
            get { return _eDeliveryListParentType; }
            set { _eDeliveryListParentType = value; }
        }

        /// <summary>
        /// Gets or sets the data source containing the list of delivery lists for this destination.
        /// </summary>


        public DeliveryList ParentDataSource
        {
            get { return _oParentDataSource; }
            set { _oParentDataSource = value; }
        }

        /// <summary>
        /// Gets or sets the data file types allowed.
        /// </summary>


        public DeliveryFileTypes FileType
        {
            get { return m_eFileType; }
            set
            {
                m_eFileType = value;
                // The parent type is forwarded before the file type, so DeliveryListParentType
                // must be set before FileType for oBFileData1 to get both here; the Load handler
                // forwards both again.
                oBFileData1.DeliveryListParentType = DeliveryListParentType;
                oBFileData1.FileType = value;
                SetDescription();
            }
        }

        /// <summary>
        /// Gets or sets the extended output formats available to this dialog.
        /// </summary>


        public OutputFormats AvailableOutputFormats
        {
            get { return oBFileData1.AvailableOutputFormats; }
            set { oBFileData1.AvailableOutputFormats = value; }
        }

        #endregion

        #region MethodsConstructorsDestructors

        private void SetDescription()
        {
            try
            {
                // Any file type not listed below leaves the caption set by InitializeComponent.
                switch (m_eFileType)
                {
                    case DeliveryFileTypes.LocalNetworkFile:

                        Text = BResources.clsSystemResources.BNameOfDeliveryDestinationLocalNetworkFile;
                        break;

                    case DeliveryFileTypes.EmailAttachment:

                        Text = BResources.clsSystemResources.BEmailForm_BTLabel_Text;
                        break;

                    case DeliveryFileTypes.HyperLink:

                        Text = BResources.clsSystemResources.BNameOfDeliveryDestinationHyperLink;
                        break;

                    case DeliveryFileTypes.DMFile:

                        Text = BResources.clsSystemResources.BNameOfDeliveryDestinationDMFile;
                        break;
                }
            }
            catch (Exception exc)
            {
                Errors.Handle(exc, ErrorTypes.Application, "", false, false);
            }
        }

        private bool CheckDataProvider()
        {
            // The helper takes the provider by ref and records an error against tbPath, using the
            // row caption; the result is true only when the provider then holds no errors.
            clsValidation.ValidateDevExpressDXErrorProviderForNull(ref oDXErrorProvider1, tbPath, layoutControlItem1.Text);

            return !oDXErrorProvider1.HasErrors;
        }

        /// <summary>
        /// Retrieves the validation error object that describes why the validation failed.
        /// </summary>
        /// <returns>A validation error object.</returns>
        public ValidationError GetValidationErrorName()
        {
            ValidationError oError = new ValidationError(ErrorTypes.None);
            try
            {
                // DMFile destinations skip every check, so they always get an ErrorTypes.None
                // result.
                if (m_eFileType != DeliveryFileTypes.DMFile)
                {
                    if (String.IsNullOrEmpty(tbPath.Text))
                    {
                        oError.SetErrorWhenEmptyValue(tbPath.Text, layoutControlItem1.Text, ErrorTypes.ValueCannotBeNull);
                    }
                    else
                    {
                        // Data.Key is passed as the reference for the name check; when Data is
                        // null an empty string is passed.
                        string sRefVersion = "";

                        if (Data != null)
                        {
                            sRefVersion = Data.Key;
                        }

                        // An error is set when clsFile.IsValidObjectName returns true for this
                        // name within ParentDataSource.
                        if (clsFile.IsValidObjectName(ParentDataSource, tbPath.Text, sRefVersion))
                        {
                            oError.SetError(BResources.clsValidationErrorStrings.ToBResourceErrorItemType(), ZalriLor.ErrorTypes.ValueCannotBeNull);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return oError;
        }

        #endregion

        #region Event handlers

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckDataProvider())
                {
                    // btnOK has DialogResult.OK, which would close the form; resetting it to None
                    // keeps the dialog open so the user can correct the input.
                    DialogResult = DialogResult.None;
                    return;
                }

                string sErrorMessage = "";

                // ValidData reports problems by filling the ref string; an empty string means
                // oBFileData1 accepted its settings.
                oBFileData1.ValidData(ref sErrorMessage);

                if (!String.IsNullOrEmpty(sErrorMessage))
                {
                    //             Need more information from user
                    MessageBox.Show(sErrorMessage);

                    DialogResult = DialogResult.None;
                }

                // The typed name is written back to the caller's LocalFileData, so Data must be
                // set before OK is pressed.
                Data.Name = tbPath.Text;
            }
            catch (Exception exc)
            {
                Errors.Handle(exc, ErrorTypes.Database, "", false, false);
            }
        }

        private void frmDILocalFile_Load(object sender, EventArgs e)
        {
            if (ParentDataSource == null)
            {
                // With no parent data source the name box is hidden, so the user edits only the
                // output-file settings.
                layoutControlItem1.Visibility = LayoutVisibility.Never;
            }

            //            Just in case

            oBFileData1.DeliveryListParentType = DeliveryListParentType;
            oBFileData1.FileType = FileType;

            if (Data != null)
            {
                // Data is passed to oBFileData1 when set, and null is passed otherwise.
                oBFileData1.SetOutputFilesXMLData(Data);
            }
            else
            {
                oBFileData1.SetOutputFilesXMLData(null);
            }

            if (m_eFileType != DeliveryFileTypes.DMFile)
            {
                if (Data != null)
                {
                    tbPath.Text = Data.Name;
                    // For non-DMFile types with existing data, the stored file type replaces the
                    // one set through the FileType property.
                    oBFileData1.FileType = Data.FileType;
                }
            }
        }

        private void oBFileData1_ItemFormulaButtonClick(object sender, FormulaButtonEventArgs e)
        {
            try
            {
                // Re-raised only when a subscriber is attached; sender and arguments are passed on
                // unchanged.
                if (ItemFormulaButtonClick != null)
                {
                    ItemFormulaButtonClick(sender, e);
                }
            }
            catch (Exception exc)
            {
            }
        }

        private void oBFileData1_ParentPropertyChanged(object sender, BFormulaProperties.PropertyActions eAction, object oParameter)
        {
            try
            {
                if (ItemFormulaPrepareAction != null)
                {
                    // Passes oBFileData1's prepare-action notifications through to subscribers of
                    // ItemFormulaPrepareAction.
                    ItemFormulaPrepareAction(sender, eAction, oParameter);
                }
            }
            catch (Exception exc)
            {
            }
        }


        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private BOutputFileData oBFileData1;
        private TextEdit tbPath;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider oDXErrorProvider1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        /// <summary>
        /// The error provider is created with components, so disposing components releases it too.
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
        /// tbPath is limited to 50 characters. btnOK and btnCancel carry DialogResult values, and
        /// AcceptButton and CancelButton bind them to Enter and Esc.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            btnCancel = new SimpleButton();
            btnOK = new SimpleButton();
            tbPath = new TextEdit();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            oDXErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
            oBFileData1 = new BOutputFileData();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)(tbPath.Properties)).BeginInit();
            ((ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(oDXErrorProvider1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem2)).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(509, 47);
            btnCancel.Name = ResourceStrings.Get(5546);
            btnCancel.Size = new System.Drawing.Size(83, 29);
            btnCancel.TabIndex = 4;
            btnCancel.Text = ResourceStrings.Get(5565);
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(509, 12);
            btnOK.Name = ResourceStrings.Get(5578);
            btnOK.Size = new System.Drawing.Size(83, 29);
            btnOK.TabIndex = 3;
            btnOK.Text = ResourceStrings.Get(5589);
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // tbPath
            // 
            tbPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbPath.Location = new System.Drawing.Point(92, 12);
            tbPath.Name = ResourceStrings.Get(29383);
            tbPath.Properties.MaxLength = 50;
            tbPath.Size = new System.Drawing.Size(400, 20);
            tbPath.StyleController = layoutControl1;
            tbPath.TabIndex = 20;
            // 
            // layoutControl1
            // 
            layoutControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            layoutControl1.Controls.Add(tbPath);
            layoutControl1.Controls.Add(oBFileData1);
            layoutControl1.Location = new System.Drawing.Point(-2, 2);
            layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            layoutControl1.Name = ResourceStrings.Get(29354);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(507, 286);
            layoutControl1.TabIndex = 22;
            layoutControl1.Text = ResourceStrings.Get(29354);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = ResourceStrings.Get(24005);
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                layoutControlItem2,
                layoutControlItem1});
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = ResourceStrings.Get(24005);
            layoutControlGroup1.Size = new System.Drawing.Size(507, 286);
            layoutControlGroup1.Text = ResourceStrings.Get(24005);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.AppearanceItemCaption.Font = new System.Drawing.Font(ResourceStrings.Get(6202), 8.25F, System.Drawing.FontStyle.Bold);
            layoutControlItem1.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem1.Control = tbPath;
            layoutControlItem1.CustomizationFormText = ResourceStrings.Get(30139);
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = ResourceStrings.Get(30158);
            layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 2, 8);
            layoutControlItem1.Size = new System.Drawing.Size(487, 30);
            layoutControlItem1.Text = ResourceStrings.Get(30139);
            layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem1.TextSize = new System.Drawing.Size(80, 20);
            layoutControlItem1.TextToControlDistance = 0;
            // 
            // oDXErrorProvider1
            // 
            oDXErrorProvider1.ContainerControl = this;
            // 
            // oBFileData1
            // 
            oBFileData1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            oBFileData1.Appearance.BackColor = System.Drawing.Color.Transparent;
            oBFileData1.Appearance.Options.UseBackColor = true;
            oBFileData1.AvailableOutputFormats = null;
            oBFileData1.DeliveryListParentType = DeliveryListParentTypes.Unknown;
            oBFileData1.FileData = null;
            oBFileData1.FileType = DeliveryFileTypes.LocalNetworkFile;
            oBFileData1.IMID = new Guid(ResourceStrings.Get(32936));
            oBFileData1.Location = new System.Drawing.Point(12, 42);
            oBFileData1.Name = ResourceStrings.Get(33009);
            oBFileData1.Size = new System.Drawing.Size(483, 232);
            oBFileData1.TabIndex = 5;
            oBFileData1.ItemFormulaButtonClick += new FormulaButtonEventHandler(oBFileData1_ItemFormulaButtonClick);
            oBFileData1.ItemFormulaPrepareAction += new FormulaButtonPrepareActionEventHandler(oBFileData1_ParentPropertyChanged);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = oBFileData1;
            layoutControlItem2.CustomizationFormText = ResourceStrings.Get(33042);
            layoutControlItem2.Location = new System.Drawing.Point(0, 30);
            layoutControlItem2.Name = ResourceStrings.Get(24436);
            layoutControlItem2.Size = new System.Drawing.Size(487, 236);
            layoutControlItem2.Text = ResourceStrings.Get(33042);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextToControlDistance = 0;
            layoutControlItem2.TextVisible = false;
            // 
            // frmDILocalFile
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(604, 286);
            Controls.Add(layoutControl1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ResourceStrings.Get(33055);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = ResourceStrings.Get(33084);
            Load += new EventHandler(frmDILocalFile_Load);
            ((ISupportInitialize)(tbPath.Properties)).EndInit();
            ((ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(layoutControlItem1)).EndInit();
            ((ISupportInitialize)(oDXErrorProvider1)).EndInit();
            ((ISupportInitialize)(layoutControlItem2)).EndInit();
            ResumeLayout(false);
        }

        #endregion

    }
}

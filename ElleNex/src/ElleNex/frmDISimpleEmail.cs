/*
 * Shows an e-mail delivery dialog around the caller's EmailData object. On load, a non-null Data
 * fills the subject box and is handed to oBEmailForm1. On OK, oBEmailForm1 reports problems as
 * message text: a message is shown and the dialog stays open, otherwise the subject is written
 * back into Data.Name. The two formula events of oBEmailForm1 are re-raised as this form's own
 * events, so callers subscribe here rather than to the child control.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Singletons;
using ZalriLor;
using DevExpress.XtraEditors;

#endregion

namespace ElleNex
{
    public partial class frmDISimpleEmail : XtraForm
    {
        /// <summary>
        /// E-mail delivery dialog: the subject goes in tbSubject and the message details in
        /// oBEmailForm1. Data must be set before OK is pressed.
        /// </summary>
        public frmDISimpleEmail()
        {
            InitializeComponent();
        }

        #region Define fields

        /// <summary>
        /// The form never creates this object; the same instance is filled into the controls on
        /// load and receives the subject on OK.
        /// </summary>
        private EmailData m_oEmailData;

        #endregion

        #region Define events

        /// <summary>
        /// Raised with the child control's sender and arguments unchanged, not with this form as
        /// sender.
        /// </summary>
        public event FormulaButtonEventHandler ItemFormulaButtonClick;

        /// <summary>
        /// Fed from the child's ParentPropertyChanged event, which carries the same delegate type.
        /// </summary>
        public event FormulaButtonPrepareActionEventHandler ItemFormulaPrepareAction;

        #endregion

        #region Define properties

        /// <summary>
        /// Gets or sets the data used by this form.
        /// </summary>


        public EmailData Data
        {
            get { return m_oEmailData; }
            set { m_oEmailData = value; }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// With no Data, both the subject and the e-mail fields keep their designer defaults.
        /// </summary>
        private void frmEmailParameters_Load(object sender, EventArgs e)
        {
            if (Data != null)
            {
                tbSubject.Text = Data.Name;
                oBEmailForm1.SetEmailData(Data);
            }
        }

        /// <summary>
        /// Forwards the e-mail control's formula button click to this form's subscribers. Their
        /// exceptions are discarded here.
        /// </summary>
        private void oBEmailForm2_ItemFormulaButtonClick(object sender, FormulaButtonEventArgs e)
        {
            try
            {
                // With no subscriber the child's click is dropped silently.
                if (ItemFormulaButtonClick != null)
                {
                    ItemFormulaButtonClick(sender, e);
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Forwards the e-mail control's prepare action to this form's subscribers. Their
        /// exceptions are discarded here.
        /// </summary>
        private void oBEmailForm2_ParentPropertyChanged(object sender, BFormulaProperties.PropertyActions eAction, object oParameter)
        {
            try
            {
                // With no subscriber the prepare action is dropped silently.
                if (ItemFormulaPrepareAction != null)
                {
                    ItemFormulaPrepareAction(sender, eAction, oParameter);
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// btnOK carries DialogResult.OK. Setting None below keeps the dialog open while the user
        /// supplies what is missing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string sErrorMessage = "";

                // Only the message text that ValidData fills in is read; an empty string counts as
                // valid.
                oBEmailForm1.ValidData(ref sErrorMessage);

                if (!String.IsNullOrEmpty(sErrorMessage))
                {
                    //                Need more information from user
                    MessageBox.Show(sErrorMessage);

                    DialogResult = DialogResult.None;
                }
                else
                {
                    // The subject is written back only when the e-mail control reported no
                    // message.
                    Data.Name = tbSubject.Text;
                }
            }
            catch (Exception exc)
            {
                // An exception here is reported without touching DialogResult, so the dialog still
                // closes with OK; this includes one raised by writing the subject into a null
                // Data.
                Errors.Handle(exc, ErrorTypes.Database, "", false, false);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        /// <summary>
        /// Holds the message details that Data carries besides the subject, and raises the formula
        /// events this form relays.
        /// </summary>
        private BEmailData oBEmailForm1;
        private LabelControl lblSubject;
        private TextEdit tbSubject;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The subject is capped at 50 characters. Enter and Esc fire OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new SimpleButton();
            btnOK = new SimpleButton();
            lblSubject = new LabelControl();
            tbSubject = new TextEdit();
            oBEmailForm1 = new BEmailData();
            ((ISupportInitialize)(tbSubject.Properties)).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(669, 47);
            btnCancel.Name = ResourceStrings.Get(5546);
            btnCancel.Size = new System.Drawing.Size(83, 29);
            btnCancel.TabIndex = 6;
            btnCancel.Text = ResourceStrings.Get(5565);
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(669, 12);
            btnOK.Name = ResourceStrings.Get(5578);
            btnOK.Size = new System.Drawing.Size(83, 29);
            btnOK.TabIndex = 5;
            btnOK.Text = ResourceStrings.Get(5589);
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // lblSubject
            // 
            lblSubject.Location = new System.Drawing.Point(12, 15);
            lblSubject.Name = ResourceStrings.Get(22450);
            lblSubject.Size = new System.Drawing.Size(27, 13);
            lblSubject.TabIndex = 23;
            lblSubject.Text = ResourceStrings.Get(3490);
            // 
            // tbSubject
            // 
            tbSubject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbSubject.Location = new System.Drawing.Point(60, 12);
            tbSubject.Name = ResourceStrings.Get(29383);
            tbSubject.Properties.MaxLength = 50;
            tbSubject.Size = new System.Drawing.Size(603, 20);
            tbSubject.TabIndex = 22;
            // 
            // oBEmailForm1
            // 
            oBEmailForm1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            oBEmailForm1.Appearance.BackColor = System.Drawing.Color.Transparent;
            oBEmailForm1.Appearance.Options.UseBackColor = true;
            oBEmailForm1.DataSource = null;
            oBEmailForm1.Location = new System.Drawing.Point(12, 47);
            oBEmailForm1.Name = ResourceStrings.Get(32757);
            oBEmailForm1.Size = new System.Drawing.Size(651, 370);
            oBEmailForm1.TabIndex = 7;
            oBEmailForm1.ItemFormulaButtonClick += new FormulaButtonEventHandler(oBEmailForm2_ItemFormulaButtonClick);
            oBEmailForm1.ParentPropertyChanged += new FormulaButtonPrepareActionEventHandler(oBEmailForm2_ParentPropertyChanged);
            // 
            // frmDISimpleEmail
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(764, 429);
            Controls.Add(lblSubject);
            Controls.Add(tbSubject);
            Controls.Add(oBEmailForm1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Name = ResourceStrings.Get(33236);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = ResourceStrings.Get(33269);
            Load += new EventHandler(frmEmailParameters_Load);
            ((ISupportInitialize)(tbSubject.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}

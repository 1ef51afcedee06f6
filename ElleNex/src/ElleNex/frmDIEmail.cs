/*
 * Edits one EmailData through a three-page wizard. The first page holds the name and four optional
 * settings (subject, encryption method, retention hours, encryption with password), the second a
 * distribution list control, and the third a BEmailData control for the delivery options. Load
 * fills the encryption combo and then copies Data into all three pages. Finish takes a new
 * EmailData from BEmailData, checks the message and the two password boxes, then writes the name,
 * the settings, the process condition and the distribution list into it. Events from both child
 * controls leave through this form's own events, and the distribution list's value requests are
 * answered here using CallingParentType.
 */
namespace ElleNex
{
    using BDataManager;
    using static ElleNex.BFormulaProperties;
    using ZalriLor;
    using BHtml;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using FilterComponents;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Wizard form that edits one EmailData. Callers set Data (and optionally
    /// AvailableOutputFormats and CallingParentType) before showing it, and read Data back after
    /// Finish. Formula and expression events raised by the child controls are forwarded through
    /// this form's own events.
    /// </summary>
    public class frmDIEmail : XtraForm
    {
        /// <summary>
        /// Backing delegate for ItemFormulaButtonClick, null while nobody subscribes. Both
        /// EmailData_ItemFormulaButtonClick and the two-argument DataRequest invoke it, so one
        /// subscription receives clicks from both child controls.
        /// </summary>
        private FormulaButtonEventHandler ItemFormulaButtonClickEvent;
        /// <summary>
        /// Backing delegate for ItemFormulaPrepareAction, invoked by
        /// EmailData_ItemFormulaPrepareAction and the three-argument DataRequest overload.
        /// </summary>
        private FormulaButtonPrepareActionEventHandler ItemFormulaPrepareActionEvent;
        /// <summary>
        /// Backing delegate for ExpressionRequest. Only EmailSettings_RequestExpression raises it,
        /// always with this form as sender.
        /// </summary>
        private ExpressionRequestEventHandler ExpressionRequestEvent;
        /// <summary>
        /// Formats passed on to the distribution list by the AvailableOutputFormats setter; the
        /// designer starts the control with null.
        /// </summary>
        protected OutputFormats _colAvailableOutputFormats;
        private DeliveryList _DataSource;
        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWizard.WizardControl DIWizbrd_Email;
        private DevExpress.XtraWizard.WelcomeWizardPage WizPag_TitleEmail;
        private DevExpress.XtraWizard.WizardPage WizPag_ParameterEmail;
        private DevExpress.XtraWizard.CompletionWizardPage WizPag_DeliveryOptionsEmail;
        /// <summary>
        /// Holds the Encryption value of the settings, whatever its name suggests; enabled only
        /// with chkEncrypt.
        /// </summary>
        private TextEdit txtMAILDELIVERYOPTIONS_SCRIPTNAME;
        private CheckEdit chkEncrypt;
        private Label lblEnableEncryption;
        private CheckEdit MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED;
        private CheckEdit edtRecortSubject_CHECKED;
        private Label lblConfirmEncryption;
        private TextEdit edtRecortSubject;
        /// <summary>
        /// Confirmation box: Finish compares it with the first password box, but its text is never
        /// stored.
        /// </summary>
        private TextEdit txtMAILDELIVERYOPTIONS_PDF;
        /// <summary>
        /// First password box; its text is what EmailSettingsGet stores as Password.
        /// </summary>
        private TextEdit txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS;
        private LabelControl lblEmailHeaderSettings;
        /// <summary>
        /// Distribution list on the second page. At Finish its DataSource becomes
        /// Data.DeliveryList.
        /// </summary>
        private BDeliveryList BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1;
        /// <summary>
        /// Delivery options control on the third page. It receives Data through SetData at load and
        /// produces the new EmailData through GetData at Finish.
        /// </summary>
        private BEmailData MailDeliveryOptionsDataSource;
        private LabelControl lblMAILDELIVERYOPTIONS_PARAMETERS_PROMPT;
        private TextEdit txtMAILDELIVERYOPTIONS_REPORTNAME;
        private CheckEdit ENCRYPTION_OF_MAILS_CHECKED;
        private ComboBoxEdit MAILENCRYPTIONMETHODTYPE_ID;
        private SpinEdit MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR;
        /// <summary>
        /// Hidden checkbox that only carries ProcessCondition from load to Finish.
        /// </summary>
        private CheckEdit edtEmailFormat_CHECKED;
        /// <summary>
        /// The edited object. It is null until a caller sets it, and Finish replaces it with the
        /// result of GetData.
        /// </summary>
        private EmailData _objDeliveryData;
        /// <summary>
        /// Read only by DataRequestHandler to choose the answer for the DESTINATIONOPTIONS key.
        /// </summary>
        private DeliveryListParentTypes _DeliveryListParentType;

        public frmDIEmail()
        {
            // Builds and wires the controls only; nothing from Data is shown until the Load event,
            // so Data can still be set after construction.
            this.InitializeComponent();
        }

        /// <summary>
        /// Subscribers get formula button clicks from both child controls, with the raising control
        /// kept as sender.
        /// </summary>
        public event FormulaButtonEventHandler ItemFormulaButtonClick
        {
            add
            {
                FormulaButtonEventHandler itemFormulaButtonClickEvent;
                // Snapshot of the current delegate; the loop below only publishes a combined
                // delegate if the field still holds this snapshot.
                FormulaButtonEventHandler handler2 = this.ItemFormulaButtonClickEvent;
                do
                {
                    itemFormulaButtonClickEvent = handler2;
                    FormulaButtonEventHandler handler3 = (FormulaButtonEventHandler) Delegate.Combine(itemFormulaButtonClickEvent, value);
                    // Lock-free subscribe. If another thread replaced the delegate between the
                    // read and CompareExchange, the loop retries with the newer value, so no
                    // subscription is lost.
                    handler2 = Interlocked.CompareExchange<FormulaButtonEventHandler>(ref this.ItemFormulaButtonClickEvent, handler3, itemFormulaButtonClickEvent);
                }
                while (handler2 != itemFormulaButtonClickEvent);
            }
            remove
            {
                FormulaButtonEventHandler itemFormulaButtonClickEvent;
                FormulaButtonEventHandler handler2 = this.ItemFormulaButtonClickEvent;
                do
                {
                    itemFormulaButtonClickEvent = handler2;
                    FormulaButtonEventHandler handler3 = (FormulaButtonEventHandler) Delegate.Remove(itemFormulaButtonClickEvent, value);
                    // Same retry pattern for unsubscribe. Removing a handler that was never added
                    // leaves the delegate unchanged.
                    handler2 = Interlocked.CompareExchange<FormulaButtonEventHandler>(ref this.ItemFormulaButtonClickEvent, handler3, itemFormulaButtonClickEvent);
                }
                while (handler2 != itemFormulaButtonClickEvent);
            }
        }

        /// <summary>
        /// Subscribers get prepare actions from both child controls, again with the original
        /// sender.
        /// </summary>
        public event FormulaButtonPrepareActionEventHandler ItemFormulaPrepareAction
        {
            add
            {
                FormulaButtonPrepareActionEventHandler itemFormulaPrepareActionEvent;
                FormulaButtonPrepareActionEventHandler handler2 = this.ItemFormulaPrepareActionEvent;
                do
                {
                    itemFormulaPrepareActionEvent = handler2;
                    FormulaButtonPrepareActionEventHandler handler3 = (FormulaButtonPrepareActionEventHandler) Delegate.Combine(itemFormulaPrepareActionEvent, value);
                    handler2 = Interlocked.CompareExchange<FormulaButtonPrepareActionEventHandler>(ref this.ItemFormulaPrepareActionEvent, handler3, itemFormulaPrepareActionEvent);
                }
                while (handler2 != itemFormulaPrepareActionEvent);
            }
            remove
            {
                FormulaButtonPrepareActionEventHandler itemFormulaPrepareActionEvent;
                FormulaButtonPrepareActionEventHandler handler2 = this.ItemFormulaPrepareActionEvent;
                do
                {
                    itemFormulaPrepareActionEvent = handler2;
                    FormulaButtonPrepareActionEventHandler handler3 = (FormulaButtonPrepareActionEventHandler) Delegate.Remove(itemFormulaPrepareActionEvent, value);
                    handler2 = Interlocked.CompareExchange<FormulaButtonPrepareActionEventHandler>(ref this.ItemFormulaPrepareActionEvent, handler3, itemFormulaPrepareActionEvent);
                }
                while (handler2 != itemFormulaPrepareActionEvent);
            }
        }

        /// <summary>
        /// Raised only for the delivery options control, and exceptions thrown by its subscribers
        /// are rethrown to that control.
        /// </summary>
        public event ExpressionRequestEventHandler ExpressionRequest
        {
            add
            {
                ExpressionRequestEventHandler expressionRequestEvent;
                ExpressionRequestEventHandler handler2 = this.ExpressionRequestEvent;
                do
                {
                    expressionRequestEvent = handler2;
                    ExpressionRequestEventHandler handler3 = (ExpressionRequestEventHandler) Delegate.Combine(expressionRequestEvent, value);
                    handler2 = Interlocked.CompareExchange<ExpressionRequestEventHandler>(ref this.ExpressionRequestEvent, handler3, expressionRequestEvent);
                }
                while (handler2 != expressionRequestEvent);
            }
            remove
            {
                ExpressionRequestEventHandler expressionRequestEvent;
                ExpressionRequestEventHandler handler2 = this.ExpressionRequestEvent;
                do
                {
                    expressionRequestEvent = handler2;
                    ExpressionRequestEventHandler handler3 = (ExpressionRequestEventHandler) Delegate.Remove(expressionRequestEvent, value);
                    handler2 = Interlocked.CompareExchange<ExpressionRequestEventHandler>(ref this.ExpressionRequestEvent, handler3, expressionRequestEvent);
                }
                while (handler2 != expressionRequestEvent);
            }
        }

        /// <summary>
        /// Read by frmDIEmail_Load and replaced at Finish. With a null Data the form opens with its
        /// designer defaults, and Finish still stores the object GetData returns.
        /// </summary>
        public EmailData Data
        {
            get
            {
                return this._objDeliveryData;
            }
            set
            {
                this._objDeliveryData = value;
            }
        }

        /// <summary>
        /// Holds the enum's default value until a caller sets it; it changes only the
        /// DESTINATIONOPTIONS answer in DataRequestHandler.
        /// </summary>
        public DeliveryListParentTypes CallingParentType
        {
            get
            {
                return this._DeliveryListParentType;
            }
            set
            {
                this._DeliveryListParentType = value;
            }
        }

        public DeliveryList DataSource
        {
            get
            {
                return this._DataSource;
            }
            set
            {
                this._DataSource = value;
            }
        }

        /// <summary>
        /// The setter touches the distribution list control, so it works only after the constructor
        /// has run InitializeComponent.
        /// </summary>
        public OutputFormats AvailableOutputFormats
        {
            get
            {
                return this._colAvailableOutputFormats;
            }
            set
            {
                this._colAvailableOutputFormats = value;
                // Stored here and forwarded to the distribution list control, which offers only
                // these formats.
                this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.AvailableOutputFormats = this._colAvailableOutputFormats;
            }
        }

        /// <summary>
        /// Subject text is editable only while its option is checked.
        /// </summary>
        private void CheckEdit3_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the box does not clear it, and EmailSettingsGet still stores the text that
            // remains.
            this.edtRecortSubject.Enabled = this.edtRecortSubject_CHECKED.Checked;
        }

        /// <summary>
        /// The retention hours are editable only while the retention option is checked.
        /// </summary>
        private void CheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR.Enabled = this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.Checked;
        }

        /// <summary>
        /// The encryption value and both password boxes are enabled together with the encryption
        /// option.
        /// </summary>
        private void chkEncrypt_CheckedChanged(object sender, EventArgs e)
        {
            // One flag drives all three editors, so they are always enabled or disabled together.
            bool status = this.chkEncrypt.Checked;
            this.txtMAILDELIVERYOPTIONS_SCRIPTNAME.Enabled = status;
            this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.Enabled = status;
            this.txtMAILDELIVERYOPTIONS_PDF.Enabled = status;
        }

        /// <summary>
        /// The encryption method combo follows its override checkbox.
        /// </summary>
        private void chkENCRYPTIONMETHODTYPE_ID_CheckedChanged(object sender, EventArgs e)
        {
            this.MAILENCRYPTIONMETHODTYPE_ID.Enabled = this.ENCRYPTION_OF_MAILS_CHECKED.Checked;
        }

        /// <summary>
        /// Relays a prepare action from the delivery options control; it works like the
        /// three-argument DataRequest overload.
        /// </summary>
        private void EmailData_ItemFormulaPrepareAction(object Sender, PropertyActions Action, object PropertyValue)
        {
            try
            {
                // Exceptions thrown by subscribers are not passed on to the raising control. When
                // nobody subscribes, nothing happens.
                if (this.ItemFormulaPrepareActionEvent != null)
                {
                    this.ItemFormulaPrepareActionEvent(Sender, Action, PropertyValue);
                }
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// Relays a formula button click from the delivery options control. Subscriber exceptions
        /// are swallowed here as well, so a failing subscriber cannot break the control.
        /// </summary>
        private void EmailData_ItemFormulaButtonClick(object Sender, FormulaButtonEventArgs e)
        {
            try
            {
                if (this.ItemFormulaButtonClickEvent != null)
                {
                    this.ItemFormulaButtonClickEvent(Sender, e);
                }
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// Finish runs in this order: collect and check, stop on a message, then copy the first and
        /// second pages into the new Data.
        /// </summary>
        private void DIWizbrd_Email_FinishClick(object sender, CancelEventArgs e)
        {
            try
            {
                // Starts empty; only GetData or the password check below can fill it.
                string message = "";
                // GetData reports problems through the message instead of throwing. Any non-empty
                // text counts as a validation failure, as does a password that its confirmation
                // box does not repeat.
                this.Data = this.MailDeliveryOptionsDataSource.GetData(ref message);
                // The password check runs only when GetData gave no message, so the user sees one
                // problem at a time. The string comparison is ordinal and case-sensitive: "abc"
                // and "abC" fail, and two empty boxes pass.
                if (string.IsNullOrEmpty(message) && this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.Text != this.txtMAILDELIVERYOPTIONS_PDF.Text)
                    message = ZenveTro.Properties.Resources.PasswordsDoNotMatch;
                if (!string.IsNullOrEmpty(message))
                {
                    XtraMessageBox.Show(message);
                    // Cancelling the event and setting DialogResult to None keep the dialog open
                    // after Finish, and the return leaves the previously loaded values untouched,
                    // so the user can correct the input the message names.
                    e.Cancel = true;
                    this.DialogResult = DialogResult.None;
                    return;
                }
                // The name comes from the first page, not from the delivery options control.
                this.Data.Name = this.txtMAILDELIVERYOPTIONS_REPORTNAME.Text;
                // May be null, either because no option is checked or because EmailSettingsGet
                // caught an exception.
                this.Data.EmailSettings = this.EmailSettingsGet();
                // edtEmailFormat_CHECKED is never made visible, so this value only round-trips
                // what frmDIEmail_Load read from Data. Checked maps to DontSendIfOneIsMissing;
                // every other stored condition comes back as DontSendIfReportIsEmpty.
                this.Data.ProcessCondition = this.edtEmailFormat_CHECKED.Checked ? EmailData.ProcessConditionList.DontSendIfOneIsMissing : EmailData.ProcessConditionList.DontSendIfReportIsEmpty;
                // The list instance itself is stored, so edits made in the control are what Data
                // holds.
                this.Data.DeliveryList = this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.DataSource;
            }
            catch (Exception exception)
            {
                // On this path the error is reported as Fatal and e.Cancel stays false.
                Errors.Handle(exception, ErrorTypes.Fatal, "", false, false);
            }
        }

        /// <summary>
        /// Copies stored settings into the first page. Returns false when any access throws, for
        /// example on a null part of data, and leaves the controls partly filled.
        /// </summary>
        public bool EmailSettingsSet(EmailSettings data)
        {
            // Stays false unless every step in the try block completes.
            bool flag = false;
            try
            {
                // The checkboxes are set first. Their CheckedChanged handlers enable the matching
                // editors before the values below are written.
                this.edtRecortSubject_CHECKED.Checked = data.Subject.Active;
                // Setting this checkbox runs chkENCRYPTIONMETHODTYPE_ID_CheckedChanged, which
                // enables the method combo.
                this.ENCRYPTION_OF_MAILS_CHECKED.Checked = data.EncryptionMethod.Active;
                this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.Checked = data.RetentionTime.Active;
                // Setting chkEncrypt enables the encryption value box and both password boxes.
                this.chkEncrypt.Checked = data.Encryption.Active;
                // An inactive stored subject is not copied, so the box keeps its current text,
                // which is empty on a freshly loaded form.
                if (data.Subject.Active)
                {
                    this.edtRecortSubject.Text = data.Subject.Value;
                }
                // The combo must already be filled (see frmDIEmail_Load), or no entry can be
                // matched. It is assigned even when the method option is inactive.
                ComboBoxOp.SelectItemByStyle(this.MAILENCRYPTIONMETHODTYPE_ID, data.EncryptionMethod.GetValueInt(), true);
                // RetentionTime is restored even when inactive, so the spin editor keeps the last
                // stored hours.
                this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR.Value = data.RetentionTime.GetValueInt();
                // With Encryption inactive, both password boxes stay empty, so the comparison at
                // Finish passes.
                if (data.Encryption.Active)
                {
                    this.txtMAILDELIVERYOPTIONS_SCRIPTNAME.Text = data.Encryption.Value;
                    // Both password boxes receive the same stored password, so the two boxes agree
                    // again when the dialog is reopened.
                    this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.Text = data.Password;
                    this.txtMAILDELIVERYOPTIONS_PDF.Text = data.Password;
                }
                // Reached only after the last assignment, so a true result means every value was
                // copied.
                flag = true;
            }
            catch (Exception exception)
            {
            }
            // frmDIEmail_Load ignores this result.
            return flag;
        }

        /// <summary>
        /// Builds the EmailSettings from the first page. All four values are written even when
        /// their option is inactive, so the text typed into an unchecked field is still stored.
        /// Returns null on an exception after reporting it.
        /// </summary>
        public EmailSettings EmailSettingsGet()
        {
            // Stays null both when no option is checked and when an exception occurs before
            // construction.
            EmailSettings item = null;
            try
            {
                // When none of the four options is checked, this returns null, and Finish then
                // stores null as EmailSettings. A later load skips EmailSettingsSet for null, so
                // every option shows unchecked again.
                if (((this.ENCRYPTION_OF_MAILS_CHECKED.Checked || this.edtRecortSubject_CHECKED.Checked) || this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.Checked) || this.chkEncrypt.Checked)
                {
                    // The four members are used right after construction, so the EmailSettings
                    // constructor has to create them.
                    item = new EmailSettings();
                    // Each of the four settings gets its checkbox state and the same two source
                    // types, Constant and Field.
                    item.Subject.SetActive(this.edtRecortSubject_CHECKED.Checked, FilterComponents.Parameter.ValueSourceTypes.Constant, FilterComponents.Parameter.ValueSourceTypes.Field);
                    item.Subject.Value = this.edtRecortSubject.Text;
                    item.EncryptionMethod.SetActive(this.ENCRYPTION_OF_MAILS_CHECKED.Checked, FilterComponents.Parameter.ValueSourceTypes.Constant, FilterComponents.Parameter.ValueSourceTypes.Field);
                    BDataManager.ValueFromFunction fUNCTION = item.EncryptionMethod;
                    // With no entry selected the combo yields 0, which is stored as "0".
                    int value = Col.Functions.GetSelectedListControlItemValue(this.MAILENCRYPTIONMETHODTYPE_ID, 0);
                    // For example, an entry with value 2 is stored as "2". GetValueInt turns it
                    // back into 2 at the next load, and SelectItemByStyle selects the entry again.
                    fUNCTION.Value = value.ToString();
                    item.RetentionTime.SetActive(this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.Checked, FilterComponents.Parameter.ValueSourceTypes.Constant, FilterComponents.Parameter.ValueSourceTypes.Field);
                    BDataManager.ValueFromFunction key = item.RetentionTime;
                    // decimal.ToString uses the current culture. For example, 24 becomes "24", but
                    // a fractional value such as 1.5 would be written with the local decimal
                    // separator.
                    decimal sourceData = this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR.Value;
                    key.Value = sourceData.ToString();
                    // chkEncrypt decides whether Encryption is active; its value comes from the
                    // text box beside it.
                    item.Encryption.SetActive(this.chkEncrypt.Checked, FilterComponents.Parameter.ValueSourceTypes.Constant, FilterComponents.Parameter.ValueSourceTypes.Field);
                    item.Encryption.Value = this.txtMAILDELIVERYOPTIONS_SCRIPTNAME.Text;
                    // Only the first password box is stored; Finish has checked that the second
                    // repeats it.
                    item.Password = this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.Text;
                }
            }
            catch (Exception exception)
            {
                // Reported as Error, while an exception in the Finish handler is reported as
                // Fatal.
                Errors.Handle(exception, ErrorTypes.Error, "", false, false);
            }
            return item;
        }

        /// <summary>
        /// Load order matters: the combo must be filled before EmailSettingsSet, and the
        /// distribution list must be set before the null fallback at the end.
        /// </summary>
        private void frmDIEmail_Load(object sender, EventArgs e)
        {
            // The encryption combo is filled before EmailSettingsSet runs, because that method
            // selects an entry by value.
            ComboBoxOp.FillByEnum(this.MAILENCRYPTIONMETHODTYPE_ID, EnumOp.GetListItems(EmailEncryptions.None));
            // Without Data every control keeps its designer state: the name "E-Mail", every option
            // unchecked and the dependent editors disabled.
            if (this.Data != null)
            {
                this.txtMAILDELIVERYOPTIONS_REPORTNAME.Text = this.Data.Name;
                // The delivery options page gets the same Data object that Finish later replaces
                // with the result of GetData.
                this.MailDeliveryOptionsDataSource.SetData(this.Data);
                // Only DontSendIfOneIsMissing checks the box; Finish maps every other condition to
                // DontSendIfReportIsEmpty.
                this.edtEmailFormat_CHECKED.Checked = this.Data.ProcessCondition == EmailData.ProcessConditionList.DontSendIfOneIsMissing;
                if (this.Data.EmailSettings != null)
                {
                    // The boolean result is discarded, so a failure here leaves the page partly
                    // filled without any message.
                    this.EmailSettingsSet(this.Data.EmailSettings);
                }
                // With no stored list, the control keeps whatever DataSource it has, and the
                // fallback below gives it a new empty list.
                if (this.Data.DeliveryList != null)
                {
                    this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.DataSource = this.Data.DeliveryList;
                }
            }
            // The delivery list never stays null, so Finish always hands a DeliveryList object to
            // Data.
            if (this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.DataSource == null)
            {
                this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.DataSource = new DeliveryList();
            }
        }

        /// <summary>
        /// Relays a formula button click from the distribution list to this form's subscribers,
        /// with the original sender kept.
        /// </summary>
        private void DataRequest(object Sender, FormulaButtonEventArgs e)
        {
            try
            {
                // The same null check as the other relays: without subscribers the click is
                // dropped.
                if (this.ItemFormulaButtonClickEvent != null)
                {
                    this.ItemFormulaButtonClickEvent(Sender, e);
                }
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// Overload with the same name that relays the prepare action from the distribution list.
        /// </summary>
        private void DataRequest(object Sender, PropertyActions Action, object PropertyValue)
        {
            try
            {
                if (this.ItemFormulaPrepareActionEvent != null)
                {
                    this.ItemFormulaPrepareActionEvent(Sender, Action, PropertyValue);
                }
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// Answers value requests from the distribution list by key. Unknown keys and a null key
        /// leave DataValue unchanged.
        /// </summary>
        private void DataRequestHandler(ref object DataValue, string KeyName)
        {
            // Keys are compared with ordinary string equality, which is case-sensitive, so
            // "printernames" matches neither branch.
            string keyName = KeyName;
            if (keyName != null)
            {
                // The test is inverted: DESTINATIONOPTIONS goes to the else-if branch further
                // down, and every other key is checked against PRINTERNAMES.
                if (!(keyName == "DESTINATIONOPTIONS"))
                {
                    if (keyName == "PRINTERNAMES")
                    {
                        // PrinterSettings.InstalledPrinters returns the names of the printers
                        // installed on this machine as a string collection.
                        DataValue = System.Drawing.Printing.PrinterSettings.InstalledPrinters;
                    }
                }
                else if (this.CallingParentType == DeliveryListParentTypes.Report)
                {
                    // A Report parent gets LogoType_HEADER_TEF.
                    DataValue = Constants.LogoType_HEADER_TEF;
                }
                else
                {
                    // Every parent type other than Report gets DataType_GRAOBJ.
                    DataValue = Constants.DataType_GRAOBJ;
                }
            }
        }

        /// <summary>
        /// Relays the expression requests of the delivery options control to this form's
        /// ExpressionRequest subscribers.
        /// </summary>
        private void EmailSettings_RequestExpression(object sender, ExpressionRequestEventArgs eventArgs)
        {
            try
            {
                // Without subscribers the request goes unanswered and eventArgs is not changed
                // here.
                if (this.ExpressionRequestEvent != null)
                {
                    // The sender is replaced by this form, so subscribers see the dialog rather
                    // than the inner control.
                    this.ExpressionRequestEvent(this, eventArgs);
                }
            }
            catch (Exception exception)
            {
                // Unlike the formula relays, exceptions from expression subscribers propagate back
                // to the raising control.
                throw;
            }
        }

        /// <summary>
        /// Releases designer components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not on the finalizer
            // path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base form then disposes the child controls, including the wizard and its pages.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three wizard pages and wires every handler in this class: Finish, the four
        /// checkbox handlers, both DataRequest overloads and DataRequestHandler for the
        /// distribution list, and the two relays plus the expression relay for the delivery options
        /// control. All dependent editors start disabled, the retention value starts at zero, the
        /// distribution list is marked with the Email parent type, and the wizard shows no cancel
        /// button.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmDIEmail));
            this.DIWizbrd_Email = new DevExpress.XtraWizard.WizardControl();
            this.WizPag_TitleEmail = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR = new SpinEdit();
            this.MAILENCRYPTIONMETHODTYPE_ID = new ComboBoxEdit();
            this.ENCRYPTION_OF_MAILS_CHECKED = new CheckEdit();
            this.lblMAILDELIVERYOPTIONS_PARAMETERS_PROMPT = new LabelControl();
            this.lblEmailHeaderSettings = new LabelControl();
            this.txtMAILDELIVERYOPTIONS_SCRIPTNAME = new TextEdit();
            this.chkEncrypt = new CheckEdit();
            this.lblEnableEncryption = new Label();
            this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED = new CheckEdit();
            this.txtMAILDELIVERYOPTIONS_REPORTNAME = new TextEdit();
            this.edtRecortSubject_CHECKED = new CheckEdit();
            this.lblConfirmEncryption = new Label();
            this.edtRecortSubject = new TextEdit();
            this.txtMAILDELIVERYOPTIONS_PDF = new TextEdit();
            this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS = new TextEdit();
            this.WizPag_ParameterEmail = new DevExpress.XtraWizard.WizardPage();
            this.edtEmailFormat_CHECKED = new CheckEdit();
            this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1 = new BDeliveryList();
            this.WizPag_DeliveryOptionsEmail = new DevExpress.XtraWizard.CompletionWizardPage();
            this.MailDeliveryOptionsDataSource = new BEmailData();
            ((ISupportInitialize) this.DIWizbrd_Email).BeginInit();
            this.DIWizbrd_Email.SuspendLayout();
            this.WizPag_TitleEmail.SuspendLayout();
            this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR.Properties.BeginInit();
            this.MAILENCRYPTIONMETHODTYPE_ID.Properties.BeginInit();
            this.ENCRYPTION_OF_MAILS_CHECKED.Properties.BeginInit();
            this.txtMAILDELIVERYOPTIONS_SCRIPTNAME.Properties.BeginInit();
            this.chkEncrypt.Properties.BeginInit();
            this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.Properties.BeginInit();
            this.txtMAILDELIVERYOPTIONS_REPORTNAME.Properties.BeginInit();
            this.edtRecortSubject_CHECKED.Properties.BeginInit();
            this.edtRecortSubject.Properties.BeginInit();
            this.txtMAILDELIVERYOPTIONS_PDF.Properties.BeginInit();
            this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.Properties.BeginInit();
            this.WizPag_ParameterEmail.SuspendLayout();
            this.edtEmailFormat_CHECKED.Properties.BeginInit();
            this.WizPag_DeliveryOptionsEmail.SuspendLayout();
            this.SuspendLayout();
            this.DIWizbrd_Email.AllowTransitionAnimation = false;
            this.DIWizbrd_Email.Controls.Add(this.WizPag_TitleEmail);
            this.DIWizbrd_Email.Controls.Add(this.WizPag_ParameterEmail);
            this.DIWizbrd_Email.Controls.Add(this.WizPag_DeliveryOptionsEmail);
            this.DIWizbrd_Email.Dock = DockStyle.Fill;
            this.DIWizbrd_Email.Location = new Point(0, 0);
            this.DIWizbrd_Email.LookAndFeel.UseWindowsXPTheme = true;
            this.DIWizbrd_Email.Name = "DIWizbrd_Email";
            this.DIWizbrd_Email.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] { this.WizPag_TitleEmail, this.WizPag_ParameterEmail, this.WizPag_DeliveryOptionsEmail });
            this.DIWizbrd_Email.Size = new Size(720, 432);
            this.DIWizbrd_Email.Text = "E-Mail Einstellungen";
            this.DIWizbrd_Email.UseCancelButton = false;
            this.DIWizbrd_Email.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.DIWizbrd_Email.FinishClick += new CancelEventHandler(this.DIWizbrd_Email_FinishClick);
            this.WizPag_TitleEmail.Controls.Add(this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR);
            this.WizPag_TitleEmail.Controls.Add(this.MAILENCRYPTIONMETHODTYPE_ID);
            this.WizPag_TitleEmail.Controls.Add(this.ENCRYPTION_OF_MAILS_CHECKED);
            this.WizPag_TitleEmail.Controls.Add(this.lblMAILDELIVERYOPTIONS_PARAMETERS_PROMPT);
            this.WizPag_TitleEmail.Controls.Add(this.lblEmailHeaderSettings);
            this.WizPag_TitleEmail.Controls.Add(this.txtMAILDELIVERYOPTIONS_SCRIPTNAME);
            this.WizPag_TitleEmail.Controls.Add(this.chkEncrypt);
            this.WizPag_TitleEmail.Controls.Add(this.lblEnableEncryption);
            this.WizPag_TitleEmail.Controls.Add(this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED);
            this.WizPag_TitleEmail.Controls.Add(this.txtMAILDELIVERYOPTIONS_REPORTNAME);
            this.WizPag_TitleEmail.Controls.Add(this.edtRecortSubject_CHECKED);
            this.WizPag_TitleEmail.Controls.Add(this.lblConfirmEncryption);
            this.WizPag_TitleEmail.Controls.Add(this.edtRecortSubject);
            this.WizPag_TitleEmail.Controls.Add(this.txtMAILDELIVERYOPTIONS_PDF);
            this.WizPag_TitleEmail.Controls.Add(this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS);
            this.WizPag_TitleEmail.Name = "WizPag_TitleEmail";
            this.WizPag_TitleEmail.Size = new Size(720, 289);
            this.WizPag_TitleEmail.Text = "Adjustments mail";
            this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR.EditValue = new decimal(new int[4]);
            this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR.Enabled = false;
            this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR.Location = new Point(130, 150);
            this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR.Name = "MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR";
            this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR.Size = new Size(92, 20);
            this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR.TabIndex = 74;
            this.MAILENCRYPTIONMETHODTYPE_ID.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.MAILENCRYPTIONMETHODTYPE_ID.Enabled = false;
            this.MAILENCRYPTIONMETHODTYPE_ID.Location = new Point(130, 124);
            this.MAILENCRYPTIONMETHODTYPE_ID.Name = "MAILENCRYPTIONMETHODTYPE_ID";
            this.MAILENCRYPTIONMETHODTYPE_ID.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.MAILENCRYPTIONMETHODTYPE_ID.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.MAILENCRYPTIONMETHODTYPE_ID.Size = new Size(185, 20);
            this.MAILENCRYPTIONMETHODTYPE_ID.TabIndex = 73;
            this.ENCRYPTION_OF_MAILS_CHECKED.Location = new Point(36, 124);
            this.ENCRYPTION_OF_MAILS_CHECKED.Name = "ENCRYPTION_OF_MAILS_CHECKED";
            this.ENCRYPTION_OF_MAILS_CHECKED.Properties.Caption = "Überschreiben";
            this.ENCRYPTION_OF_MAILS_CHECKED.Properties.GlyphAlignment = HorzAlignment.Default;
            this.ENCRYPTION_OF_MAILS_CHECKED.Size = new Size(88, 19);
            this.ENCRYPTION_OF_MAILS_CHECKED.TabIndex = 72;
            this.ENCRYPTION_OF_MAILS_CHECKED.CheckedChanged += new EventHandler(this.chkENCRYPTIONMETHODTYPE_ID_CheckedChanged);
            this.lblMAILDELIVERYOPTIONS_PARAMETERS_PROMPT.Appearance.Font = new Font("RalriZo_DbSchemaVersion", 8.25f, FontStyle.Bold);
            this.lblMAILDELIVERYOPTIONS_PARAMETERS_PROMPT.Location = new Point(38, 13);
            this.lblMAILDELIVERYOPTIONS_PARAMETERS_PROMPT.Name = "lblMAILDELIVERYOPTIONS_PARAMETERS_PROMPT";
            this.lblMAILDELIVERYOPTIONS_PARAMETERS_PROMPT.Size = new Size(62, 13);
            this.lblMAILDELIVERYOPTIONS_PARAMETERS_PROMPT.TabIndex = 71;
            this.lblMAILDELIVERYOPTIONS_PARAMETERS_PROMPT.Text = "Folgende Daten werden per E-Mail versendet";
            this.lblEmailHeaderSettings.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblEmailHeaderSettings.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            this.lblEmailHeaderSettings.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.lblEmailHeaderSettings.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.lblEmailHeaderSettings.LineOrientation = LabelLineOrientation.Horizontal;
            this.lblEmailHeaderSettings.Location = new Point(38, 69);
            this.lblEmailHeaderSettings.Name = "lblEmailHeaderSettings";
            this.lblEmailHeaderSettings.Size = new Size(657, 23);
            this.lblEmailHeaderSettings.TabIndex = 70;
            this.lblEmailHeaderSettings.Text = "Einstellungen die beim Versand der E-Mail durchgeführt werden.";
            this.txtMAILDELIVERYOPTIONS_SCRIPTNAME.Enabled = false;
            this.txtMAILDELIVERYOPTIONS_SCRIPTNAME.Location = new Point(130, 196);
            this.txtMAILDELIVERYOPTIONS_SCRIPTNAME.Name = "txtMAILDELIVERYOPTIONS_SCRIPTNAME";
            this.txtMAILDELIVERYOPTIONS_SCRIPTNAME.Properties.MaxLength = 50;
            this.txtMAILDELIVERYOPTIONS_SCRIPTNAME.Size = new Size(325, 20);
            this.txtMAILDELIVERYOPTIONS_SCRIPTNAME.TabIndex = 60;
            this.chkEncrypt.Location = new Point(36, 196);
            this.chkEncrypt.Name = "chkEncrypt";
            this.chkEncrypt.Properties.Caption = "Verschlüsselung";
            this.chkEncrypt.Properties.GlyphAlignment = HorzAlignment.Default;
            this.chkEncrypt.Size = new Size(88, 19);
            this.chkEncrypt.TabIndex = 69;
            this.chkEncrypt.CheckedChanged += new EventHandler(this.chkEncrypt_CheckedChanged);
            this.lblEnableEncryption.AutoSize = true;
            this.lblEnableEncryption.BackColor = Color.Transparent;
            this.lblEnableEncryption.Location = new Point(35, 225);
            this.lblEnableEncryption.Name = "lblEnableEncryption";
            this.lblEnableEncryption.Size = new Size(53, 13);
            this.lblEnableEncryption.TabIndex = 59;
            this.lblEnableEncryption.Text = "Verschlüsseln ";
            this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.Location = new Point(36, 150);
            this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.Name = "MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED";
            this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.Properties.Caption = "Speicherdauer im Internet in Stunden";
            this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.Properties.GlyphAlignment = HorzAlignment.Default;
            this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.Size = new Size(88, 19);
            this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.TabIndex = 68;
            this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.CheckedChanged += new EventHandler(this.CheckEdit1_CheckedChanged);
            this.txtMAILDELIVERYOPTIONS_REPORTNAME.EditValue = "E-Mail";
            this.txtMAILDELIVERYOPTIONS_REPORTNAME.Location = new Point(132, 10);
            this.txtMAILDELIVERYOPTIONS_REPORTNAME.Name = "txtMAILDELIVERYOPTIONS_REPORTNAME";
            this.txtMAILDELIVERYOPTIONS_REPORTNAME.Size = new Size(563, 20);
            this.txtMAILDELIVERYOPTIONS_REPORTNAME.TabIndex = 9;
            this.edtRecortSubject_CHECKED.Location = new Point(36, 98);
            this.edtRecortSubject_CHECKED.Name = "edtRecortSubject_CHECKED";
            this.edtRecortSubject_CHECKED.Properties.Caption = "Sachbezeichnung";
            this.edtRecortSubject_CHECKED.Properties.GlyphAlignment = HorzAlignment.Default;
            this.edtRecortSubject_CHECKED.Size = new Size(88, 19);
            this.edtRecortSubject_CHECKED.TabIndex = 67;
            this.edtRecortSubject_CHECKED.CheckedChanged += new EventHandler(this.CheckEdit3_CheckedChanged);
            this.lblConfirmEncryption.AutoSize = true;
            this.lblConfirmEncryption.BackColor = Color.Transparent;
            this.lblConfirmEncryption.Location = new Point(35, 251);
            this.lblConfirmEncryption.Name = "lblConfirmEncryption";
            this.lblConfirmEncryption.Size = new Size(93, 13);
            this.lblConfirmEncryption.TabIndex = 62;
            this.lblConfirmEncryption.Text = "Wiederholen";
            this.edtRecortSubject.Enabled = false;
            this.edtRecortSubject.Location = new Point(130, 98);
            this.edtRecortSubject.Name = "edtRecortSubject";
            this.edtRecortSubject.Properties.MaxLength = 50;
            this.edtRecortSubject.Size = new Size(325, 20);
            this.edtRecortSubject.TabIndex = 64;
            this.txtMAILDELIVERYOPTIONS_PDF.Enabled = false;
            this.txtMAILDELIVERYOPTIONS_PDF.Location = new Point(130, 248);
            this.txtMAILDELIVERYOPTIONS_PDF.Name = "txtMAILDELIVERYOPTIONS_PDF";
            this.txtMAILDELIVERYOPTIONS_PDF.Properties.MaxLength = 50;
            this.txtMAILDELIVERYOPTIONS_PDF.Properties.PasswordChar = '*';
            this.txtMAILDELIVERYOPTIONS_PDF.Size = new Size(325, 20);
            this.txtMAILDELIVERYOPTIONS_PDF.TabIndex = 63;
            this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.Enabled = false;
            this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.Location = new Point(130, 222);
            this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.Name = "txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS";
            this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.Properties.MaxLength = 50;
            this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.Properties.PasswordChar = '*';
            this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.Size = new Size(325, 20);
            this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.TabIndex = 61;
            this.WizPag_ParameterEmail.Controls.Add(this.edtEmailFormat_CHECKED);
            this.WizPag_ParameterEmail.Controls.Add(this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1);
            this.WizPag_ParameterEmail.Name = "WizPag_ParameterEmail";
            this.WizPag_ParameterEmail.Size = new Size(720, 289);
            this.WizPag_ParameterEmail.Text = "Verteiler Eigenschaften";
            this.edtEmailFormat_CHECKED.Location = new Point(164, 61);
            this.edtEmailFormat_CHECKED.Name = "edtEmailFormat_CHECKED";
            this.edtEmailFormat_CHECKED.Properties.Caption = "Verwenden";
            this.edtEmailFormat_CHECKED.Properties.GlyphAlignment = HorzAlignment.Default;
            this.edtEmailFormat_CHECKED.Size = new Size(428, 19);
            this.edtEmailFormat_CHECKED.TabIndex = 73;
            this.edtEmailFormat_CHECKED.Visible = false;
            this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.AvailableOutputFormats = null;
            this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.Location = new Point(12, 0);
            this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.Name = "BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1";
            this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.CallingParentType = DeliveryListParentTypes.Email;
            this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.Size = new Size(696, 278);
            this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.TabIndex = 72;
            this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.ItemFormulaButtonClick += new FormulaButtonEventHandler(this.DataRequest);
            this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.ItemFormulaPrepareAction += new FormulaButtonPrepareActionEventHandler(this.DataRequest);
            this.BDIMail_EMail_DeliverySettingsSub_EDITFULLSCREEN1.DataRequest += new BDeliveryList.DataRequestHandler(this.DataRequestHandler);
            this.WizPag_DeliveryOptionsEmail.Controls.Add(this.MailDeliveryOptionsDataSource);
            this.WizPag_DeliveryOptionsEmail.Name = "WizPag_DeliveryOptionsEmail";
            this.WizPag_DeliveryOptionsEmail.Size = new Size(720, 289);
            this.WizPag_DeliveryOptionsEmail.Text = "Zustellungsoptionen";
            this.MailDeliveryOptionsDataSource.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.MailDeliveryOptionsDataSource.Appearance.BackColor = Color.Transparent;
            this.MailDeliveryOptionsDataSource.Appearance.Options.UseBackColor = true;
            this.MailDeliveryOptionsDataSource.Data = null;
            this.MailDeliveryOptionsDataSource.Location = new Point(12, 0);
            this.MailDeliveryOptionsDataSource.Name = "MailDeliveryOptionsDataSource";
            this.MailDeliveryOptionsDataSource.Size = new Size(696, 286);
            this.MailDeliveryOptionsDataSource.TabIndex = 0;
            this.MailDeliveryOptionsDataSource.ItemFormulaButtonClick += new FormulaButtonEventHandler(this.EmailData_ItemFormulaButtonClick);
            this.MailDeliveryOptionsDataSource.ItemFormulaPrepareAction += new FormulaButtonPrepareActionEventHandler(this.EmailData_ItemFormulaPrepareAction);
            this.MailDeliveryOptionsDataSource.ExpressionRequest += new ExpressionRequestEventHandler(this.EmailSettings_RequestExpression);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(720, 432);
            base.Controls.Add(this.DIWizbrd_Email);
            base.Icon = (Icon) manager.GetObject("$this.WindowIcon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.MinimumSize = new Size(728, 470);
            base.Name = "frmDIEmail";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Email Settings";
            base.Load += new EventHandler(this.frmDIEmail_Load);
            ((ISupportInitialize) this.DIWizbrd_Email).EndInit();
            this.DIWizbrd_Email.ResumeLayout(false);
            this.WizPag_TitleEmail.ResumeLayout(false);
            this.WizPag_TitleEmail.PerformLayout();
            this.MAILDELIVERYOPTIONS_RETENTIONTIME_IN_HOUR.Properties.EndInit();
            this.MAILENCRYPTIONMETHODTYPE_ID.Properties.EndInit();
            this.ENCRYPTION_OF_MAILS_CHECKED.Properties.EndInit();
            this.txtMAILDELIVERYOPTIONS_SCRIPTNAME.Properties.EndInit();
            this.chkEncrypt.Properties.EndInit();
            this.MAILDELIVERYOPTIONS_NOSTANDARDREPORT_CHECKED.Properties.EndInit();
            this.txtMAILDELIVERYOPTIONS_REPORTNAME.Properties.EndInit();
            this.edtRecortSubject_CHECKED.Properties.EndInit();
            this.edtRecortSubject.Properties.EndInit();
            this.txtMAILDELIVERYOPTIONS_PDF.Properties.EndInit();
            this.txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS.Properties.EndInit();
            this.WizPag_ParameterEmail.ResumeLayout(false);
            this.edtEmailFormat_CHECKED.Properties.EndInit();
            this.WizPag_DeliveryOptionsEmail.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

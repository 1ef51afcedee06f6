/*
 * Edits the ConnectionData of a SharePointFileData through a server URL field, an authentication
 * mode combo box, a login field, two password fields and a test button. Load calls FillData, which
 * fills the combo box, copies any existing connection values into the editors and then sets
 * _FormLoaded, so that later assignments to SharePoint update the editors at once. Choosing a mode
 * enables or disables the credential fields and clears their error marks. The test button runs
 * DoTest, which chains CheckData, UpdateData and SharePointFileData.TestConnection. Host code can
 * also call CheckData and UpdateData itself, for example before it saves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleNex;
using ZalriLor;

namespace DalviRex
{
    /// <summary>
    /// User control for entering and testing SharePoint connection settings. It raises
    /// ConnectionTest after each test and ConnectionDataChanged after any edit or mode change.
    /// </summary>
    public class Connect : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The argument is true only when validation, the write-back and TestConnection all
        /// succeeded. It is false after a failed check, a failed test or a caught exception.
        /// </summary>
        public delegate void ConnectionTestDelegate(bool success);
        public event ConnectionTestDelegate ConnectionTest;

        public delegate void ConnectionDataChangedDelegate();
        public event ConnectionDataChangedDelegate ConnectionDataChanged;

        // Fields
        private System.Exception _lastError;

        /// <summary>
        /// This is the object that FillData and the SharePoint setter read into the editors and
        /// that UpdateData writes back to. DoTest may create it when it is null.
        /// </summary>
        private SharePointFileData _SharePoint;
        /// <summary>
        /// This is false until FillData finishes and is never reset, so the editors are filled by
        /// one path or the other, never by both.
        /// </summary>
        private bool _FormLoaded = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblServer;
        private DevExpress.XtraEditors.LabelControl lblUserName;
        private DevExpress.XtraEditors.TextEdit edUserName;
        private DevExpress.XtraEditors.LabelControl lblPassWord;
        private DevExpress.XtraEditors.TextEdit edPassWord;
        private DevExpress.XtraEditors.TextEdit edPassWordConf;
        private DevExpress.XtraEditors.SimpleButton cmdConnect;
        private DevExpress.XtraEditors.ComboBoxEdit cbAuthentication;
        private DevExpress.XtraEditors.LabelControl lblAuthentication;
        private DevExpress.XtraEditors.LabelControl lblPassWordConf;
        private DevExpress.XtraEditors.TextEdit edServer;
        /// <summary>
        /// CheckData decides its result by asking this provider whether any mark remains. A mark
        /// that a mode change clears therefore no longer counts at the next check.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;

        #region Constructor

        public Connect()
        {
            InitializeComponent();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// DoTest resets this to null at the start of each test and sets it only when the test
        /// throws. A test that fails without an exception leaves it null.
        /// </summary>
        public System.Exception LastError
        {
            get { return _lastError; }
            set { _lastError = value; }
        }

        /// <summary>
        /// The host may assign this before or after the control loads. The setter and FillData
        /// together make sure the editors show the values in both cases.
        /// </summary>
        public SharePointFileData SharePoint
        {
            get { return _SharePoint; }
            set 
            {
                _SharePoint = value;
                
                // Before Load has run, the editors are filled later by FillData, so here the
                // setter only stores the reference.
                if (_FormLoaded == true)
                {
                    if (_SharePoint.ConnectionData != null)
                    {
                        this.edServer.Text = _SharePoint.ConnectionData.URL;
                        ComboBoxOp.SelectItemByStyle(cbAuthentication, SharePoint.ConnectionData.AuthenticationMode, true);
                        // Both password fields get the stored password, so the comparison in
                        // CheckData passes for unchanged loaded data.
                        this.edPassWord.Text = SharePoint.ConnectionData.Password;
                        this.edPassWordConf.Text = SharePoint.ConnectionData.Password;
                        this.edUserName.Text = SharePoint.ConnectionData.Login;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Load runs once, when the control is first created for display, so the SharePoint object
        /// should be assigned before that for FillData to pick it up.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            FillData();
        }

        private void FillData()
        {
            try
            {
                // Clearing first keeps a repeated FillData from adding a second set of items to
                // the list.
                cbAuthentication.Properties.Items.Clear();
                // The combo box is rebuilt on every load. CurrentUser is preselected so that a
                // mode is chosen even when there is no ConnectionData to copy from.
                ComboBoxOp.FillByEnum(cbAuthentication, EnumOp.GetListItems(ConnectionData.AuthenticationModeList.Anonymous));
                bool found = ComboBoxOp.SelectItemByStyle(cbAuthentication, Convert.ToInt32(ConnectionData.AuthenticationModeList.CurrentUser), true);

                // With no SharePoint set, the editors stay blank with CurrentUser selected. A
                // later DoTest then creates the target object.
                if (SharePoint != null)
                {
                    if (SharePoint.ConnectionData != null)
                    {
                        edServer.Text = SharePoint.ConnectionData.URL;
                        // The stored mode replaces the CurrentUser selection made above.
                        found = ComboBoxOp.SelectItemByStyle(cbAuthentication, Convert.ToInt32(SharePoint.ConnectionData.AuthenticationMode), true);
                        edUserName.Text = SharePoint.ConnectionData.Login;
                        edPassWord.Text = SharePoint.ConnectionData.Password;
                        edPassWordConf.Text = SharePoint.ConnectionData.Password;
                    }
                }

                // From here on, the SharePoint setter writes directly into the editors.
                _FormLoaded = true;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Unknown when nothing is selected or the selected item is not a Col.BListItem. The cast
        /// assumes the item ids equal the enum values that FillByEnum was filled with.
        /// </summary>
        private ConnectionData.AuthenticationModeList AuthenticationMode
        {
            get
            {
                // Unknown is returned unless a matching item is selected, which disables the test
                // button in cbAuthentication_SelectedIndexChanged.
                ConnectionData.AuthenticationModeList result = ConnectionData.AuthenticationModeList.Unknown;

                Col.BListItem item = cbAuthentication.SelectedItem as Col.BListItem;
                if (item != null)
                {
                    result = (ConnectionData.AuthenticationModeList)item.Value;
                }

                return result;
            }
        }

        /// <summary>
        /// Despite the name, this enables or disables the controls rather than hiding them. User
        /// name and both password fields apply only to Forms and Office 365.
        /// </summary>
        private void VisibleMode(bool on)
        {
            // Labels are disabled along with their editors, so the whole credential group appears
            // inactive together.
            lblUserName.Enabled = on;
            lblPassWord.Enabled = on;
            lblPassWordConf.Enabled = on;
            edUserName.Enabled = on;
            edPassWord.Enabled = on;
            edPassWordConf.Enabled = on;
        }

        private void cmdConnect_Click(object sender, EventArgs e)
        {
            DoTest();
        }

        private void DoConnectionDataChanged()
        {
            if (ConnectionDataChanged != null)
                ConnectionDataChanged();
        }

        /// <summary>
        /// The server, login and both password editors all share this handler, so any text change
        /// in them raises ConnectionDataChanged.
        /// </summary>
        private void edValueChanged(object sender, EventArgs e)
        {
            DoConnectionDataChanged();
        }

        /// <summary>
        /// Creates an empty target when none is set, so UpdateData has a ConnectionData to write
        /// to. Errors are shown and kept in LastError. ConnectionTest is raised in every case, and
        /// exceptions thrown by its subscribers are ignored.
        /// </summary>
        private bool DoTest()
        {
            // This stays false unless TestConnection returns true, and it is the value passed to
            // ConnectionTest.
            bool result = false;

            try
            {
                {
                    LastError = null;

                    if (SharePoint == null)
                    {
                        SharePointFileData sharePoint = new SharePointFileData();
                        sharePoint.ConnectionData = new ConnectionData();
                        // This assigns the field and bypasses the setter, because with _FormLoaded
                        // true the setter would copy the new ConnectionData into the editors and
                        // overwrite what the user typed before UpdateData reads it.
                        _SharePoint = sharePoint;
                    }
                    // When CheckData fails, UpdateData marks the fields and shows its message, and
                    // no connection attempt is made.
                    if (UpdateData(true))
                    {
                        // TestConnection works on the ConnectionData that UpdateData has just
                        // filled from the editors.
                        if (SharePoint.TestConnection())
                        {
                            result = true;
                        }
                        else
                        {
                            // The message inserts the URL, so the user sees which server was
                            // tried. No exception is raised, so LastError stays null.
                            MessageBox.Show(string.Format(ZalriLor.g.CResString2(24806, "Die Verbindung zum SharePoint-Server \"{0}\" konnte nicht hergestellt werden."), SharePoint.ConnectionData.URL));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LastError = ex;

                // The exception is both kept in LastError and shown, and execution goes on to
                // raise ConnectionTest with false.
                MessageBox.Show(ErrorInfo.GetMessageFromException(ex),
                    g.CResString(25343, "Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                if (ConnectionTest != null)
                    ConnectionTest(result);
            }
            catch (Exception) { }

            return result;
        }

        /// <summary>
        /// Copies the editor values into SharePoint.ConnectionData. Passing checkData as true
        /// runs CheckData first. A message is shown whenever nothing was
        /// written.
        /// </summary>
        public bool UpdateData(bool checkData)
        {
            bool result = false;

            // With checkData false, validation is skipped and the editor values are written
            // exactly as typed, even when the URL is empty.
            if (!checkData || CheckData())
            {
                if (SharePoint != null)
                {
                    if (SharePoint.ConnectionData != null)
                    {
                        SharePoint.ConnectionData.URL = edServer.Text;
                        SharePoint.ConnectionData.Login = edUserName.Text;
                        // Only the first password field is stored; the confirmation field is
                        // compared only in CheckData.
                        SharePoint.ConnectionData.Password = edPassWord.Text;
                        // This reads the mode from the combo box, so it becomes Unknown if nothing
                        // is selected.
                        SharePoint.ConnectionData.AuthenticationMode = AuthenticationMode;

                        result = true;
                    }
                }
            }

            if (!result)
            {
                // When DoTest fails validation, the user therefore sees both the field error marks
                // and this message.
                MessageBox.Show(g.CResString(26934));
            }

            return result;

        }

        private void cbAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clears old error marks on the credential fields, so marks from the previous mode
                // do not remain after switching.
                ErrorProviderOp.DoCheck(ref errorProvider, edUserName, "", ErrorTypes.Internal);
                ErrorProviderOp.DoCheck(ref errorProvider, edPassWord, "", ErrorTypes.Internal);
                ErrorProviderOp.DoCheck(ref errorProvider, edPassWordConf, "", ErrorTypes.Internal);

                // The event is raised before the enabled states below change, so subscribers still
                // see the controls as they were for the previous mode.
                DoConnectionDataChanged();

                // The test button stays disabled only while no mode is selected.
                cmdConnect.Enabled = true;
                switch (AuthenticationMode)
                {
                    // With no mode selected, testing is blocked, because InitClientContext would
                    // return false for Unknown.
                    case ConnectionData.AuthenticationModeList.Unknown:
                        VisibleMode(false);
                        cmdConnect.Enabled = false;
                        break;

                    // InitClientContext uses no login or password for Anonymous or CurrentUser, so
                    // these fields are disabled for both modes.
                    case ConnectionData.AuthenticationModeList.Anonymous:
                        VisibleMode(false);
                        break;

                    case ConnectionData.AuthenticationModeList.Forms:
                        VisibleMode(true);
                        break;

                    case ConnectionData.AuthenticationModeList.CurrentUser:
                        VisibleMode(false);
                        break;

                    // The Office 365 connector in InitClientContext is built from the login and
                    // password, so the fields stay enabled.
                    case ConnectionData.AuthenticationModeList.Office365:
                        VisibleMode(true);
                        break;
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Sets or clears an error mark on each field, then succeeds only if no mark remains. A
        /// server URL is always required. For Forms, a user name and matching password entries are
        /// also required. In all other modes the credential marks are cleared, so Office 365
        /// credentials are not checked here.
        /// </summary>
        public bool CheckData()
        {
            bool result = false;

            try
            {
                // IsNullOrEmpty lets a URL made only of spaces pass this check.
                if (string.IsNullOrEmpty(edServer.Text))
                {
                    ErrorProviderOp.DoCheck(ref errorProvider, edServer, g.CResString(26240, "Eine SharePoint - URL muss angegeben werden."), ErrorTypes.Stop);
                }
                else
                {
                    // An empty message with ErrorTypes.Internal is how this code removes a field's
                    // mark.
                    ErrorProviderOp.DoCheck(ref errorProvider, edServer, "", ErrorTypes.Internal);
                }

                if (AuthenticationMode == ConnectionData.AuthenticationModeList.Forms)
                {
                    if (string.IsNullOrEmpty(edUserName.Text))
                    {
                        ErrorProviderOp.DoCheck(ref errorProvider, edUserName, g.CResString(26266, "Ein Passwort muss angegeben werden."), ErrorTypes.Stop);
                    }
                    else
                    {
                        ErrorProviderOp.DoCheck(ref errorProvider, edUserName, "", ErrorTypes.Internal);
                    }

                    if (TextOp.UnEqual(edPassWord.Text, edPassWordConf.Text))
                    {
                        ErrorProviderOp.DoCheck(ref errorProvider, edPassWord, g.CResString(26266, "Ein Passwort muss angegeben werden."), ErrorTypes.Stop);
                        ErrorProviderOp.DoCheck(ref errorProvider, edPassWordConf, g.CResString(26266, "Ein Passwort muss angegeben werden."), ErrorTypes.Stop);
                    }
                    else
                    {
                        ErrorProviderOp.DoCheck(ref errorProvider, edPassWord, "", ErrorTypes.Internal);
                        ErrorProviderOp.DoCheck(ref errorProvider, edPassWordConf, "", ErrorTypes.Internal);
                    }
                }
                else
                {
                    // The credential fields are disabled in these modes, so marks left from an
                    // earlier Forms check are removed here.
                    ErrorProviderOp.DoCheck(ref errorProvider, edUserName, "", ErrorTypes.Internal);
                    ErrorProviderOp.DoCheck(ref errorProvider, edPassWord, "", ErrorTypes.Internal);
                    ErrorProviderOp.DoCheck(ref errorProvider, edPassWordConf, "", ErrorTypes.Internal);
                }

                // Only marks set or left by this pass decide the result, so one failing field is
                // enough to return false.
                result = !ErrorProviderOp.HasError(errorProvider);
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides building the layout, this wires the four text editors to edValueChanged, the
        /// combo box to cbAuthentication_SelectedIndexChanged and Load to Form_Load. Removing any
        /// of these wiring lines stops the matching events.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblServer = new DevExpress.XtraEditors.LabelControl();
            this.lblUserName = new DevExpress.XtraEditors.LabelControl();
            this.edUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblPassWord = new DevExpress.XtraEditors.LabelControl();
            this.edPassWord = new DevExpress.XtraEditors.TextEdit();
            this.edPassWordConf = new DevExpress.XtraEditors.TextEdit();
            this.cmdConnect = new DevExpress.XtraEditors.SimpleButton();
            this.cbAuthentication = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblAuthentication = new DevExpress.XtraEditors.LabelControl();
            this.lblPassWordConf = new DevExpress.XtraEditors.LabelControl();
            this.edServer = new DevExpress.XtraEditors.TextEdit();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.edUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPassWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPassWordConf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAuthentication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblServer
            // 
            this.lblServer.Location = new System.Drawing.Point(3, 3);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(39, 13);
            this.lblServer.TabIndex = 0;
            this.lblServer.Text = "Server:";
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(3, 55);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(22, 13);
            this.lblUserName.TabIndex = 2;
            this.lblUserName.Text = "Login:";
            // 
            // edUserName
            // 
            this.edUserName.Location = new System.Drawing.Point(79, 52);
            this.edUserName.Name = "edUserName";
            this.edUserName.Size = new System.Drawing.Size(175, 20);
            this.edUserName.TabIndex = 3;
            this.edUserName.EditValueChanged += new System.EventHandler(this.edValueChanged);
            // 
            // lblPassWord
            // 
            this.lblPassWord.Location = new System.Drawing.Point(3, 81);
            this.lblPassWord.Name = "lblPassWord";
            this.lblPassWord.Size = new System.Drawing.Size(46, 13);
            this.lblPassWord.TabIndex = 4;
            this.lblPassWord.Text = "Passwort:";
            // 
            // edPassWord
            // 
            this.edPassWord.Location = new System.Drawing.Point(79, 78);
            this.edPassWord.Name = "edPassWord";
            this.edPassWord.Properties.PasswordChar = '*';
            this.edPassWord.Size = new System.Drawing.Size(175, 20);
            this.edPassWord.TabIndex = 5;
            this.edPassWord.EditValueChanged += new System.EventHandler(this.edValueChanged);
            // 
            // edPassWordConf
            // 
            this.edPassWordConf.Location = new System.Drawing.Point(79, 104);
            this.edPassWordConf.Name = "edPassWordConf";
            this.edPassWordConf.Properties.PasswordChar = '*';
            this.edPassWordConf.Size = new System.Drawing.Size(175, 20);
            this.edPassWordConf.TabIndex = 6;
            this.edPassWordConf.EditValueChanged += new System.EventHandler(this.edValueChanged);
            // 
            // cmdConnect
            // 
            this.cmdConnect.Location = new System.Drawing.Point(79, 130);
            this.cmdConnect.Name = "cmdConnect";
            this.cmdConnect.Size = new System.Drawing.Size(101, 23);
            this.cmdConnect.TabIndex = 8;
            this.cmdConnect.Text = "Verbindung testen";
            this.cmdConnect.Click += new System.EventHandler(this.cmdConnect_Click);
            // 
            // cbAuthentication
            // 
            this.cbAuthentication.Location = new System.Drawing.Point(79, 26);
            this.cbAuthentication.Name = "cbAuthentication";
            this.cbAuthentication.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbAuthentication.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbAuthentication.Size = new System.Drawing.Size(175, 20);
            this.cbAuthentication.TabIndex = 9;
            this.cbAuthentication.SelectedIndexChanged += new System.EventHandler(this.cbAuthentication_SelectedIndexChanged);
            // 
            // lblAuthentication
            // 
            this.lblAuthentication.Location = new System.Drawing.Point(3, 29);
            this.lblAuthentication.Name = "lblAuthentication";
            this.lblAuthentication.Size = new System.Drawing.Size(70, 13);
            this.lblAuthentication.TabIndex = 10;
            this.lblAuthentication.Text = "Anmeldung:";
            // 
            // lblPassWordConf
            // 
            this.lblPassWordConf.Location = new System.Drawing.Point(3, 107);
            this.lblPassWordConf.Name = "lblPassWordConf";
            this.lblPassWordConf.Size = new System.Drawing.Size(37, 13);
            this.lblPassWordConf.TabIndex = 11;
            this.lblPassWordConf.Text = "Wiederholung:";
            // 
            // edServer
            // 
            this.edServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edServer.Location = new System.Drawing.Point(79, 0);
            this.edServer.Name = "edServer";
            this.edServer.Size = new System.Drawing.Size(286, 20);
            this.edServer.TabIndex = 12;
            this.edServer.EditValueChanged += new System.EventHandler(this.edValueChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // Connect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.edServer);
            this.Controls.Add(this.lblPassWordConf);
            this.Controls.Add(this.lblAuthentication);
            this.Controls.Add(this.cbAuthentication);
            this.Controls.Add(this.cmdConnect);
            this.Controls.Add(this.edPassWordConf);
            this.Controls.Add(this.edPassWord);
            this.Controls.Add(this.lblPassWord);
            this.Controls.Add(this.edUserName);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblServer);
            this.MinimumSize = new System.Drawing.Size(365, 129);
            this.Name = "Connect";
            this.Size = new System.Drawing.Size(365, 165);
            this.Load += new System.EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPassWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPassWordConf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAuthentication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Edits a domain account's username, domain and password, and stores it through DatabaseContext.
 * Load copies the username and domain from DomainUser into the text boxes, and both password boxes
 * start empty. On OK, isValidPassword checks the input, and saveUser then builds a new DomainUser,
 * writes it as XML and saves it. DomainUser is replaced only when that save succeeds. On any
 * failure the dialog stays open.
 */
namespace ZenveTro
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using App.Singletons;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using Security;
    using RTShared;

    /// <summary>
    /// Dialog that edits and stores a domain account. DomainUser must be set before the form loads
    /// and holds the saved account after OK.
    /// </summary>
    public sealed class frmDomainUser : XtraForm
    {
        private IContainer components;
        private TextEdit txtUsername;
        private TextEdit txtDomain;
        private TextEdit txtPassword;
        private Label label1;
        private Label label2;
        private Label label3;
        private SimpleButton cmdCancel;
        private SimpleButton cmdOK;
        private TextEdit txtConfirmPassword;
        private Label label4;
        /// <summary>
        /// After a successful save this refers to a new object, not the one the caller assigned, so
        /// callers must read the property again after OK.
        /// </summary>
        private DomainUser oDomainUser;
        
        public frmDomainUser()
        {
            this.InitializeComponent();
        }

        public DomainUser DomainUser
        {
            get
            {
                return this.oDomainUser;
            }
            set
            {
                this.oDomainUser = value;
            }
        }
        
        private void frmUserDomain_Load(object sender, EventArgs e)
        {
            try
            {
                // A null DomainUser throws here while the form is loading.
                this.txtUsername.Text = this.DomainUser.UserName;
                this.txtDomain.Text = this.DomainUser.Domain;
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (!this.saveUser())
            {
                // Keeps the dialog open when validation or the save fails, because the button
                // would otherwise close it with OK.
                this.DialogResult = DialogResult.None;
            }
        }
        
        /// <summary>
        /// Returns true only when validation passes and SaveData returns true. Validation problems
        /// show their own message, and exceptions go to ZalriLor.Errors.Handle.
        /// </summary>
        private bool saveUser()
        {
            bool flag = false;
            try
            {
                if (this.isValidPassword())
                {
                    // A new object is built from the text boxes and becomes DomainUser only if
                    // SaveData reports success. On failure the caller's object is left unchanged.
                    DomainUser domainUser = new DomainUser(this.txtUsername.Text, this.txtPassword.Text, this.txtDomain.Text);
                    XmlDocument doc = new XmlDocument();
                    // The account becomes the document's single root node, built for the current
                    // server type. The same resource string passed here is also the first argument
                    // to SaveData.
                    XmlNode node = doc.AppendChild(domainUser.XMLNodeGet(doc, EmbeddedResources.GetString(5509), Functions.GetServerType(), 0));
                    string xml = doc.OuterXml;
                    // SaveData's result decides the outcome directly. A false return shows no
                    // message here, while an exception is reported by the handler below.
                    flag = DatabaseContext.SaveData(EmbeddedResources.GetString(5509), xml);
                    if (flag)
                    {
                        this.DomainUser = domainUser;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and swallowed, so saveUser reports false instead of
                // throwing.
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return flag;
        }
        
        /// <summary>
        /// Collects every problem into one message, so a password mismatch and an empty username
        /// are reported together. An empty password passes when the confirmation is also empty.
        /// </summary>
        private bool isValidPassword()
        {
            try
            {
                string text = "";
                // String inequality is ordinal and case-sensitive, so passwords that differ only
                // in case count as a mismatch.
                if (this.txtPassword.Text != this.txtConfirmPassword.Text)
                {
                    text = text + Properties.Resources.PasswordsDoNotMatch + EmbeddedResources.GetString(6184);
                }
                // Only the exact empty string fails, so a username made of spaces passes. The
                // domain is never checked and may be empty.
                if (this.txtUsername.Text == "")
                {
                    text = text + Properties.Resources.UsernameRequired + EmbeddedResources.GetString(6184);
                }
                if (text.Length == 0)
                {
                    return true;
                }
                else
                {
                    ProcessMessages.ShowUserInputError(text);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any unexpected error counts as invalid input, and no message is shown.
                return false;
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Lays out the fixed dialog. Every text box is capped at 50 characters, which bounds what
        /// saveUser can receive, and both password boxes mask their input with '*'. The tab order
        /// runs label, box, label, box, from username through confirmation, then OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtPassword = new TextEdit();
            this.txtUsername = new TextEdit();
            this.txtDomain = new TextEdit();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.cmdCancel = new SimpleButton();
            this.cmdOK = new SimpleButton();
            this.txtConfirmPassword = new TextEdit();
            this.label4 = new Label();
            ((ISupportInitialize) this.txtPassword.Properties).BeginInit();
            ((ISupportInitialize) this.txtUsername.Properties).BeginInit();
            ((ISupportInitialize) this.txtDomain.Properties).BeginInit();
            ((ISupportInitialize) this.txtConfirmPassword.Properties).BeginInit();
            this.SuspendLayout();
            this.txtPassword.Location = new Point(115, 73);
            this.txtPassword.Name = EmbeddedResources.GetString(6189);
            this.txtPassword.Properties.MaxLength = 50;
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new Size(163, 20);
            this.txtPassword.TabIndex = 5;
            this.txtUsername.Location = new Point(115, 21);
            this.txtUsername.Name = EmbeddedResources.GetString(6212);
            this.txtUsername.Properties.MaxLength = 50;
            this.txtUsername.Size = new Size(163, 20);
            this.txtUsername.TabIndex = 1;
            this.txtDomain.Location = new Point(115, 47);
            this.txtDomain.Name = EmbeddedResources.GetString(6235);
            this.txtDomain.Properties.MaxLength = 50;
            this.txtDomain.Size = new Size(163, 20);
            this.txtDomain.TabIndex = 3;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(16, 50);
            this.label1.Name = EmbeddedResources.GetString(6254);
            this.label1.Size = new Size(42, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = EmbeddedResources.GetString(6269);
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(16, 24);
            this.label2.Name = EmbeddedResources.GetString(6284);
            this.label2.Size = new Size(58, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = EmbeddedResources.GetString(6299);
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(16, 76);
            this.label3.Name = EmbeddedResources.GetString(6320);
            this.label3.Size = new Size(53, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = EmbeddedResources.GetString(6335);
            this.cmdCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(294, 55);
            this.cmdCancel.Name = EmbeddedResources.GetString(5993);
            this.cmdCancel.Size = new Size(83, 29);
            this.cmdCancel.TabIndex = 9;
            this.cmdCancel.Text = EmbeddedResources.GetString(6012);
            this.cmdOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdOK.DialogResult = DialogResult.OK;
            this.cmdOK.Location = new Point(294, 20);
            this.cmdOK.Name = EmbeddedResources.GetString(6027);
            this.cmdOK.Size = new Size(83, 29);
            this.cmdOK.TabIndex = 8;
            this.cmdOK.Text = EmbeddedResources.GetString(6038);
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.txtConfirmPassword.Location = new Point(115, 99);
            this.txtConfirmPassword.Name = EmbeddedResources.GetString(6354);
            this.txtConfirmPassword.Properties.MaxLength = 50;
            this.txtConfirmPassword.Properties.PasswordChar = '*';
            this.txtConfirmPassword.Size = new Size(163, 20);
            this.txtConfirmPassword.TabIndex = 7;
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(16, 102);
            this.label4.Name = EmbeddedResources.GetString(6391);
            this.label4.Size = new Size(93, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = EmbeddedResources.GetString(6404);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(389, 147);
            this.Controls.Add(this.txtConfirmPassword);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = EmbeddedResources.GetString(6439);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = EmbeddedResources.GetString(6466);
            this.Load += new EventHandler(this.frmUserDomain_Load);
            ((ISupportInitialize) this.txtPassword.Properties).EndInit();
            ((ISupportInitialize) this.txtUsername.Properties).EndInit();
            ((ISupportInitialize) this.txtDomain.Properties).EndInit();
            ((ISupportInitialize) this.txtConfirmPassword.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

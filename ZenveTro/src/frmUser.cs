using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Col;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using ZalriLor;

namespace ZenveTro
{
    /// <summary>
    /// Dialog that adds or edits one user of the store (frmSettings' user list): names, login,
    /// password, e-mail and the user's roles. UserId -1 makes a new user.
    /// </summary>
    public sealed class frmUser : XtraForm
    {
        private readonly TextEdit txtFirstName = new TextEdit();
        private readonly TextEdit txtLastName = new TextEdit();
        private readonly TextEdit txtLogin = new TextEdit();
        private readonly TextEdit txtPassword = new TextEdit();
        private readonly TextEdit txtPasswordConfirm = new TextEdit();
        private readonly TextEdit txtEmail = new TextEdit();
        private readonly CheckedListBox lstRoles = new CheckedListBox();
        private readonly SimpleButton btnOK = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();
        private DXErrorProvider dxErrorProvider = new DXErrorProvider();
        private int userId = -1;

        public frmUser()
        {
            Text = "User";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(420, 330);
            string[] captions = { "First name", "Last name", "Login", "Password", "Confirm password", "E-mail", "Roles" };
            Control[] editors = { txtFirstName, txtLastName, txtLogin, txtPassword, txtPasswordConfirm, txtEmail, lstRoles };
            for (int i = 0; i < editors.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(12, 15 + i * 26), AutoSize = true });
                editors[i].Location = new Point(130, 12 + i * 26);
                editors[i].Width = 180;
                Controls.Add(editors[i]);
            }
            txtPassword.Properties.PasswordChar = '*';
            txtPasswordConfirm.Properties.PasswordChar = '*';
            lstRoles.Height = 140;
            lstRoles.CheckOnClick = true;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(325, 12, 83, 29);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(325, 47, 83, 29);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            dxErrorProvider.ContainerControl = this;
            Load += frmUser_Load;
        }

        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        private void frmUser_Load(object sender, EventArgs e)
        {
            try
            {
                LoadUser();
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Shows the user of UserId with the roles of the store, the user's own checked.
        /// </summary>
        private void LoadUser()
        {
            RTShared.IDBServer db = DatabaseContext.GetDatabase();
            if (UserId > -1)
            {
                foreach (DataRow row in db.UserListGet(UserId).Rows)
                {
                    if (Convert.ToInt32(row["fldUserID"]) != UserId)
                        continue;
                    txtFirstName.Text = Functions.checkNull(row["fldFirstName"]);
                    txtLastName.Text = Functions.checkNull(row["fldLastName"]);
                    txtLogin.Text = Functions.checkNull(row["fldLoginName"]);
                    txtPassword.Text = Functions.checkNull(row["fldPassword"]);
                    txtPasswordConfirm.Text = txtPassword.Text;
                    txtEmail.Text = Functions.checkNull(row["fldEmailAddress"]);
                }
                foreach (DataRow role in db.UserRolesGet(UserId).Rows)
                    lstRoles.Items.Add(new BListItem(Convert.ToString(role["RoleName"]), Convert.ToInt32(role["RoleID"])), true);
            }
            foreach (DataRow role in DatabaseContext.GetRoleList(0).Rows)
            {
                int id = Convert.ToInt32(role[0]);
                if (IndexOfRole(id) < 0)
                    lstRoles.Items.Add(new BListItem(Convert.ToString(role[1]), id), false);
            }
        }

        private int IndexOfRole(int id)
        {
            for (int i = 0; i < lstRoles.Items.Count; i++)
                if (Equals(((BListItem)lstRoles.Items[i]).Value, id))
                    return i;
            return -1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!SaveUser())
                DialogResult = DialogResult.None;
        }

        /// <summary>
        /// A login is required and the passwords must match.
        /// </summary>
        private bool CheckData()
        {
            dxErrorProvider.ClearErrors();
            if (string.IsNullOrEmpty(txtLogin.Text.Trim()))
                ElleNex.XtraEx.SetErrorProviderData(ref dxErrorProvider, txtLogin, Properties.Resources.UsernameRequired, ErrorTypes.Error);
            if (txtPassword.Text != txtPasswordConfirm.Text)
                ElleNex.XtraEx.SetErrorProviderData(ref dxErrorProvider, txtPasswordConfirm, Properties.Resources.PasswordsDoNotMatch, ErrorTypes.Error);
            return !dxErrorProvider.HasErrors;
        }

        /// <summary>
        /// Saves the user with the checked roles.
        /// </summary>
        private bool SaveUser()
        {
            bool saved = false;
            try
            {
                if (CheckData())
                {
                    XmlDocument doc = new XmlDocument();
                    XmlElement roles = doc.CreateElement("roles");
                    doc.AppendChild(roles);
                    foreach (BListItem role in lstRoles.CheckedItems)
                        roles.AppendChild(doc.CreateElement("role")).InnerText = Convert.ToString(role.Value);
                    saved = DatabaseContext.GetDatabase().UserSave(UserId, txtFirstName.Text, txtLastName.Text, txtLogin.Text, txtPassword.Text, txtEmail.Text, doc.OuterXml);
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return saved;
        }
    }
}

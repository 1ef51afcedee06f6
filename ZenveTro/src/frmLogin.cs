using System.Windows.Forms;
using BReport;

namespace ZenveTro
{
    /// <summary>
    /// The program's own login: the login name and password of a user of the store; OK only when
    /// BReport.User signs the user in (the password checked).
    /// </summary>
    internal sealed class frmLogin : Form
    {
        private readonly TextBox txtLogin = new TextBox { Left = 110, Top = 12, Width = 180 };
        private readonly TextBox txtPassword = new TextBox { Left = 110, Top = 42, Width = 180, UseSystemPasswordChar = true };
        private readonly Label lblError = new Label { Left = 12, Top = 72, Width = 280, ForeColor = System.Drawing.Color.Red };

        public frmLogin()
        {
            Text = "Login";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(304, 132);
            Button ok = new Button { Text = "OK", Left = 134, Top = 98, DialogResult = DialogResult.None };
            Button cancel = new Button { Text = "Cancel", Left = 215, Top = 98, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) =>
            {
                if (User.Init(txtLogin.Text, txtPassword.Text) != null)
                    DialogResult = DialogResult.OK;
                else
                    lblError.Text = login_ErrorMessage;
            };
            Controls.AddRange(new Control[] { new Label { Text = "Login", Left = 12, Top = 15 }, txtLogin, new Label { Text = "Password", Left = 12, Top = 45 }, txtPassword, lblError, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string CurrentLogin
        {
            get { return txtLogin.Text; }
            set { txtLogin.Text = value; }
        }

        /// <summary>The error the start found (shown under the fields, and again after a failed try).</summary>
        public string login_ErrorMessage
        {
            get { return lblError.Tag as string ?? ""; }
            set { lblError.Tag = value; lblError.Text = value; }
        }
    }
}

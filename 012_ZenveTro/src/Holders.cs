using System;
using System.Data;
using System.Security.Principal;
using System.Windows.Forms;
using App.Singletons;
using BReport;
using DevExpress.XtraBars.Ribbon;
using ZalriLor;
using ZenveTro.Licenses;

namespace ZenveTro
{
    // The numbered holders the start-up routine calls (frmMain.cs formMain_FormRender, checkLicenses,
    // loadUserRights): each does what its name and call sites say.

    internal static class InstanceHolder101 { public static void CloseForm(Form form) { form.Close(); } }
    internal static class InstanceHolder224 { public static string GetConnectionString(CurrentUserContext context) { return DatabaseContext.GetConnectionString(); } }
    internal static class SingletonHolder264 { public static string GetUserName(User user) { return user == null ? "" : user.LoginName; } }
    internal static class SingletonHolder298 { public static User GetCurrentUser() { return User.GetInstance(); } }
    internal static class StateHolder043 { public static DataTable CountLogons(int userID) { return DatabaseContext.GetDatabase().UserListGet(userID); } }
    internal static class StaticHolder326 { public static string GetConfigValue(string name) { return System.Configuration.ConfigurationManager.AppSettings[name]; } }
    internal static class StaticHolder328 { public static PermissionValues GetPermissionValues(User user) { return user == null ? new PermissionValues() : user.Permissions; } }
    internal static class StaticHolder352 { public static bool IsSettingValue(string name, string value) { return string.Equals(System.Configuration.ConfigurationManager.AppSettings[name] ?? "", value); } }
    internal static class StaticHolder423 { public static void SetProperty(string name, object value) { AppDomain.CurrentDomain.SetData(name, value); } }
    internal static class StaticHolder438 { public static void SubscribeCompleted(BWorkersCollection workers, BWorkersCollection.CompletedEventHandler handler) { workers.Completed += handler; } }
    internal static class StaticHolder440 { public static void SubscribeWillBeDestroyed(BWorkersCollection workers, BWorkersCollection.WillBeDestroyedEventHandler handler) { workers.WillBeDestroyed += handler; } }
    internal static class StaticHolder442 { public static void SubscribeProgressChanged(BWorkersCollection workers, BWorkersCollection.ProgressChangedEventHandler handler) { workers.ProgressChanged += handler; } }
    internal static class StaticHolder444 { public static BWorkersCollection CreateWorkersCollection() { return BWorkersCollection.GetInstance(); } }
    internal static class StaticHolder446 { public static WindowsIdentity GetIdentity() { return WindowsIdentity.GetCurrent(); } }
    internal static class StaticHolder448 { public static string GetName(WindowsIdentity identity) { return identity.Name; } }
    internal static class StaticHolder450 { public static int GetCount(DataTable table) { return table == null ? 0 : table.Rows.Count; } }
    internal static class StaticHolder456 { public static frmLogin CreateLoginForm() { return new frmLogin(); } }
    internal static class StaticHolder466 { public static int ValidateSession(string connectionString, string workstation, int userID) { return DatabaseContext.GetDatabase().WorkstationIDGet(workstation); } }
    internal static class StaticHolder472 { public static bool IsFlagSet(string flag) { return Array.IndexOf(Environment.GetCommandLineArgs(), flag, 1) > 0; } }

    /// <summary>
    /// The program's own login: the login name and password of a user of the store
    /// (BReport.User.Login); OK only when they match.
    /// </summary>
    internal sealed class frmLogin : Form
    {
        private readonly TextBox txtLogin = new TextBox { Left = 110, Top = 12, Width = 180 };
        private readonly TextBox txtPassword = new TextBox { Left = 110, Top = 42, Width = 180, UseSystemPasswordChar = true };
        private readonly Label lblError = new Label { Left = 12, Top = 72, Width = 280, ForeColor = System.Drawing.Color.Red };

        public frmLogin()
        {
            Text = EmbeddedResources.LookupString(18471);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(304, 132);
            Button ok = new Button { Text = "OK", Left = 134, Top = 98, DialogResult = DialogResult.None };
            Button cancel = new Button { Text = "Cancel", Left = 215, Top = 98, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) =>
            {
                if (User.Login(txtLogin.Text, txtPassword.Text) && User.Init(txtLogin.Text, txtPassword.Text) != null)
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

        public string login_ErrorMessage { get; set; } = "";
    }

    internal static class MessageUtils
    {
        public static DialogResult showWarningMessage(string text, string caption, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.OK, icon);
        }
    }

    internal static class UserAccessHelpers
    {
        /// <summary>The login the program was last started with: the account's name.</summary>
        public static string CurrentLogin
        {
            get { return CurrentUserContext.GetCurrent() == null ? "" : CurrentUserContext.GetCurrent().Name; }
        }
    }
}

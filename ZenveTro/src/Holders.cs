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
    // The holders the start-up routine calls (frmMain.cs formMain_FormRender, checkLicenses,
    // loadUserRights): each does what its name and call sites say.

    internal static class CloseFormHelper { public static void CloseForm(Form form) { form.Close(); } }
    internal static class ConnectionStringHelper { public static string GetConnectionString(CurrentUserContext context) { return DatabaseContext.GetConnectionString(); } }
    internal static partial class SingletonHolder264 { public static string GetUserName(User user) { return user == null ? "" : user.LoginName; } }
    internal static partial class SingletonHolder298 { public static User GetCurrentUser() { return User.GetInstance(); } }
    internal static partial class UserListHelper { public static DataTable GetUserList(int userID) { return DatabaseContext.GetDatabase().UserListGet(userID); } }
    /// <summary>The file in the program's data folder that keeps the named layout (the main window's close writes the dock layout there).</summary>
    internal static class LayoutPathHelper { public static string GetLayoutPath(string name) { return LayoutFiles.GetPath(name); } }
    internal static class PermissionValuesHelper { public static PermissionValues GetPermissionValues(User user) { return user == null ? new PermissionValues() : user.Permissions; } }
    internal static class AppSettingsHelper { public static bool IsSettingValue(string name, string value) { return string.Equals(System.Configuration.ConfigurationManager.AppSettings[name] ?? "", value); } }
    internal static class AppDomainDataHelper { public static void SetData(string name, object value) { AppDomain.CurrentDomain.SetData(name, value); } }
    internal static class WorkersCompletedHelper { public static void SubscribeCompleted(BWorkersCollection workers, BWorkersCollection.CompletedEventHandler handler) { workers.Completed += handler; } }
    internal static class WorkersWillBeDestroyedHelper { public static void SubscribeWillBeDestroyed(BWorkersCollection workers, BWorkersCollection.WillBeDestroyedEventHandler handler) { workers.WillBeDestroyed += handler; } }
    internal static class WorkersProgressChangedHelper { public static void SubscribeProgressChanged(BWorkersCollection workers, BWorkersCollection.ProgressChangedEventHandler handler) { workers.ProgressChanged += handler; } }
    internal static class WorkersCollectionHelper { public static BWorkersCollection GetWorkersCollection() { return BWorkersCollection.GetInstance(); } }
    internal static class CurrentIdentityHelper { public static WindowsIdentity GetIdentity() { return WindowsIdentity.GetCurrent(); } }
    internal static class IdentityNameHelper { public static string GetName(WindowsIdentity identity) { return identity.Name; } }
    internal static class RowCountHelper { public static int GetCount(DataTable table) { return table == null ? 0 : table.Rows.Count; } }
    internal static class LoginFormHelper { public static frmLogin CreateLoginForm() { return new frmLogin(); } }
    internal static class WorkstationHelper { public static int GetWorkstationID(string connectionString, string workstation, int userID) { return DatabaseContext.GetDatabase().WorkstationIDGet(workstation); } }
    internal static class CommandLineHelper { public static bool IsFlagSet(string flag) { return Array.IndexOf(Environment.GetCommandLineArgs(), flag, 1) > 0; } }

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

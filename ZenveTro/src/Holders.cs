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
    internal static partial class SingletonHolder264 { public static string GetUserName(User user) { return user == null ? "" : user.LoginName; } }
    internal static partial class SingletonHolder298 { public static User GetCurrentUser() { return User.GetInstance(); } }
    internal static partial class StateHolder043 { public static DataTable CountLogons(int userID) { return DatabaseContext.GetDatabase().UserListGet(userID); } }
    /// <summary>The file in the program's data folder that keeps the named layout (the main window's close writes the dock layout there).</summary>
    internal static class StaticHolder326 { public static string GetConfigValue(string name) { return LayoutFiles.GetPath(name); } }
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

using System;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using BReport;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using ZalriLor;

namespace ZenveTro
{
    // The helpers the main window's start-up, skin, layout and rights code
    // calls (frmMain.cs): each does what its name and call sites say.

    /// <summary>The program's user settings.</summary>
    internal static class SettingsStore { public static Properties.Settings GetCurrent() { return Properties.Settings.Default; } }

    internal static class UserSettingsHelper { public static void SaveUserSetting(Properties.Settings settings, string skin) { settings.Skin = skin; settings.Save(); } }
    internal static class ShowFormHelper { public static void ShowForm(Form form) { form.Show(); } }
    internal static class UserSettingsReloadHelper { public static void ReloadSettings(Properties.Settings settings) { settings.Reload(); } }
    internal static class WorkerRemovalHelper { public static void RemoveWorker(BWorkersCollection workers, string name) { workers.RemoveItem(name); } }
    /// <summary>
    /// A run's result window joins the main window; its Tag keeps a record of the handle its activity
    /// row knows it by (read before the move gives it a new one), which FocusMatchingWindow compares.
    /// </summary>
    internal static class MdiChildHelper
    {
        public static void AttachToOwner(Form form, Form owner)
        {
            IntPtr record = IntPtr.Zero;
            Memory.AllocStructure(ref record, form.Handle.ToInt64());
            form.Tag = record;
            form.MdiParent = owner;
        }
    }
    internal static class DoWorkHelper { public static void DetachDoWork(BackgroundWorker worker, DoWorkEventHandler handler) { worker.DoWork -= handler; } }
    internal static class SetSkinHelper { public static void SetSkin(UserLookAndFeel lookAndFeel, string skinName) { lookAndFeel.SkinName = skinName; } }
    internal static class SkinSettingHelper { public static string GetSkinName(Properties.Settings settings) { return settings.Skin; } }
    internal static class DefaultLookAndFeelHelper { public static UserLookAndFeel GetLookAndFeel() { return UserLookAndFeel.Default; } }
    internal static class LookAndFeelSkinHelper { public static string GetSkinName(UserLookAndFeel lookAndFeel) { return lookAndFeel.SkinName; } }
    internal static class LastActivityHelper { public static int GetLastActivity(Properties.Settings settings) { return settings.LastActivity; } }
    internal static class SplitterPositionHelper { public static void SetSplitterPosition(SplitContainerControl split, int position) { split.SplitterPosition = position; } }
    internal static class LeftSplitterHelper { public static int GetLeftSplitterPosition(Properties.Settings settings) { return settings.LeftSplitterPosition; } }
    internal static class DetailSplitterHelper { public static int GetDetailSplitterPosition(Properties.Settings settings) { return settings.DetailSplitterPosition; } }

    /// <summary>Restores the dock layout the main window's close saved (sizes and which panels are shown); without the file the designer's layout stays.</summary>
    internal static class DockLayoutHelper
    {
        public static void LoadDockLayout(DockManager manager, string fileName)
        {
            ElleNex.Extensions.LoadDocLayout(manager, fileName);
        }
    }

    internal static class AnyPermissionHelper
    {
        public static bool HasAnyPermission(PermissionValues values, FixedPermissions[] permissions)
        {
            return permissions.Any(p => values.Contains(p) && values[p].Value == PermissionValueList.Allowed);
        }
    }

    /// <summary>Buttons show when the user holds the permission, and stay hidden otherwise.</summary>
    internal static class PermissionHelper
    {
        public static BarItemVisibility CheckPermission(PermissionValues values, FixedPermissions permission)
        {
            return AnyPermissionHelper.HasAnyPermission(values, new FixedPermissions[] { permission }) ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        public static BarItemVisibility CombinePermissions(PermissionValues values, FixedPermissions[] permissions)
        {
            return AnyPermissionHelper.HasAnyPermission(values, permissions) ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        public static BarItemVisibility GetVisibility(PermissionValues values, FixedPermissions permission)
        {
            return CheckPermission(values, permission);
        }
    }

    internal static class LayoutHelper { public static void SetSplitterEnabled(SplitContainerControl split, bool enabled) { split.IsSplitterFixed = !enabled; } }
    internal static class CoreFunctions { public static string checkNull(object value) { return Functions.checkNull(value); } }
    internal static class TextHelper { public static string Normalize(string text) { return (text ?? "").Trim().ToUpper(); } }
    internal static class CursorHelper { public static void SetWaitCursor(bool wait, Form form) { form.Cursor = wait ? Cursors.WaitCursor : Cursors.Default; } }
    /// <summary>The id (key field) of the tree's selected row; -1 when none is selected.</summary>
    internal static class TreeHelper { public static int GetSelectedRowIndex(TreeList tree) { return tree.FocusedNode == null ? -1 : Convert.ToInt32(tree.FocusedNode.GetValue(tree.KeyFieldName)); } }
    internal static class BackgroundTasks { public static void FlushPendingWork() { Application.DoEvents(); } }
    internal static class ActivityConverter { public static int ToActivities(object tag) { return Convert.ToInt32(tag); } }

    /// <summary>The selected ribbon page stands for an activity; its Tag holds the activity.</summary>
    internal static class RibbonHelper
    {
        public static RibbonPage GetSelectedActivityRow(RibbonControl ribbon) { return ribbon.SelectedPage; }
        public static object GetPageTag(RibbonPage page) { return page.Tag; }
    }

    internal static class FunctionsUser
    {
        public static string getUserName() { return Functions.GetUserName(); }

        /// <summary>Outside the Normal security model the account is the user: it is made the current one.</summary>
        public static User getUserByName(string name) { return User.Init(name); }
    }

    internal static class IdentityHelper { public static string GetUserSid(WindowsIdentity identity) { return identity.User == null ? "" : identity.User.Value; } }

    internal static class DocMethods
    {
        public static void LoadDocumentTree(BDocumentsUI.BDocumentsTree tree, int root) { tree.LoadData(root, true, true); }
    }

    /// <summary>Server and database named by a connection string (the local store is a file on this machine).</summary>
    internal static class DataMethods
    {
        private static string Part(string connectionString, string key)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object value;
            return builder.TryGetValue(key, out value) ? Convert.ToString(value) : "";
        }

        public static string getServerName()
        {
            return Properties.Settings.Default.LocalDatabase ? Functions.GetWorkstationName() : Part(DatabaseContext.GetConnectionString(), "Data Source");
        }

        public static string getDatabaseName(string connectionString)
        {
            return Properties.Settings.Default.LocalDatabase ? Path.GetFileName(Part(connectionString, "Data Source")) : Part(connectionString, "Initial Catalog");
        }
    }

    internal static class LogFactory
    {
        /// <summary>The logger of the calling class.</summary>
        public static NLog.Logger CreateLogger()
        {
            return NLog.LogManager.GetLogger(new System.Diagnostics.StackFrame(1).GetMethod().DeclaringType.FullName);
        }
    }
}

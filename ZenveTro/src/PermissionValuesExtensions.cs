using BReport;
using DevExpress.XtraBars;

namespace ZenveTro
{
    /// <summary>
    /// The questions the main window asks a user's permissions: held or not, and the visibility of the
    /// button that needs it (frmMain.Activities.cs:683-784, 1011).
    /// </summary>
    internal static class PermissionValuesExtensions
    {
        public static bool Has(this PermissionValues values, FixedPermissions permission)
        {
            return AnyPermissionHelper.HasAnyPermission(values, new FixedPermissions[] { permission });
        }

        public static BarItemVisibility GetVisibility(this PermissionValues values, FixedPermissions permission)
        {
            return PermissionHelper.CheckPermission(values, permission);
        }
    }
}

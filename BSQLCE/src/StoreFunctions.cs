using System.Collections;
using Mono.Data.Sqlite;

namespace BSQLCE
{
    /// <summary>
    /// dbo.fnGetUserReportPermissions(reportID, userID), which ReportDataGet selects as a report's
    /// permission bits for the user (frmMain enables the report's items by bits 1, 2 and 4). The
    /// local store keeps no rights of roles on reports (the statements that save them are hidden),
    /// so a user of the store has all of them, as JobDataGet gives every job (15), and no one else
    /// has any.
    /// </summary>
    [SqliteFunction(Name = "fnGetUserReportPermissions", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class UserReportPermissionsFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            ArrayList users = CommandExt.ExecuteList("SELECT COUNT(*) FROM dbo.UserData WHERE fldUserID = @userID", null, null, args[1]);
            return users.GetIntSafe(0, 0) > 0 ? 15 : 0;
        }
    }
}

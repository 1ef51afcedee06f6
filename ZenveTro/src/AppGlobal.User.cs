using BReport;

/// <summary>
/// The logged-on user, as the main window reads it (frmMain.Activities.cs RunActivityAction, ApplyReportPermissions).
/// </summary>
public static partial class AppGlobal
{
    public static User LoggedOnUser
    {
        get { return User.GetInstance(); }
    }
}

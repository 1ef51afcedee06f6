using System.IO;

public static partial class AppGlobal
{
    /// <summary>
    /// The report file an object code names: the code itself when it is a full path, else the file
    /// of that name in the program's data folder.
    /// </summary>
    public static string GetReportFileName(string objectCode)
    {
        return Path.IsPathRooted(objectCode) ? objectCode : Path.Combine(ZenveTro.Functions.GetDataPath(), objectCode);
    }
}

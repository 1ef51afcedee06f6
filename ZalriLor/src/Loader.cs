using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Names and folders of the running program
/// </summary>
public static class Loader
{
    public const string XMLExt = ".xml";

    public static string AppName
    {
        get { return Application.ProductName; }
    }

    public static string DefaultOutputPath
    {
        get { return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments); }
    }

    public static string DefaultDocumentName(string appName)
    {
        return appName;
    }

    /// <summary>
    /// The log file of the program; empty parts take the program's data folder, its name and
    /// ".log".
    /// </summary>
    public static string CreateLogFileName(string folder, string name, string extension)
    {
        if (string.IsNullOrEmpty(folder))
            folder = ZalriLor.Functions.GetAppDataFolder();
        if (string.IsNullOrEmpty(name))
            name = AppName;
        if (string.IsNullOrEmpty(extension))
            extension = ".log";
        return Path.Combine(folder, name + extension);
    }
}

/// <summary>
/// Content of a file that marks a locked file
/// </summary>
public static class IsolateDataConst
{
    public const string XmlLockedFileRoot = "<Locked />";
}

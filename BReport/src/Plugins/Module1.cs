using System;
using NLog;

/// <summary>
/// The program folder and the error log for the plug-in scan and the report tree items
/// (called as Module1 from namespaces Plugins and BReport).
/// </summary>
internal static class Module1
{
    private static Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The folder the program runs from, where the report-type plug-ins are placed.
    /// </summary>
    public static string GetAppPath()
    {
        return AppDomain.CurrentDomain.BaseDirectory;
    }

    public static void LogError(Exception ex)
    {
        logger.Error(ex);
    }
}

using System;
using System.IO;

/// <summary>
/// What the report types (RTCrystalReports2011, RTMSSQLServer) use to name their output files.
/// </summary>
public static partial class Globals
{
    /// <summary>The value as text without spaces around it; empty for null.</summary>
    public static string Trim(object value)
    {
        return value == null || value == DBNull.Value ? "" : Convert.ToString(value).Trim();
    }

    public static bool FileExists(string file)
    {
        return !string.IsNullOrEmpty(file) && File.Exists(file);
    }

    /// <summary>The file extension of the format, without the dot; empty for a format that gives no file.</summary>
    public static string GetFileExtensionFromOutputFormat(ZalriLor.OutputFormat format)
    {
        return format == null || format.Extension == null ? "" : format.Extension.TrimStart('.');
    }
}

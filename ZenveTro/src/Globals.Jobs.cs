using System;

/// <summary>
/// Text and value helpers the job editor (frmJobData) calls.
/// </summary>
public static partial class Globals
{
    /// <summary>
    /// The value, or defaultValue when it is null or DBNull.
    /// </summary>
    public static object Nz(object value, object defaultValue)
    {
        return value == null || value == DBNull.Value ? defaultValue : value;
    }

    /// <summary>
    /// Removes a trailing text (once, or every repeat with all) from the end of data.
    /// </summary>
    public static void TrimEnd(ref string data, string text, bool all)
    {
        if (string.IsNullOrEmpty(data) || string.IsNullOrEmpty(text))
            return;
        while (data.EndsWith(text, StringComparison.Ordinal))
        {
            data = data.Substring(0, data.Length - text.Length);
            if (!all)
                break;
        }
    }

    /// <summary>
    /// The value's text between the start and end characters; with onlyIfNotEmpty an empty text
    /// stays empty.
    /// </summary>
    public static string Enclose(object value, char start, char end, bool onlyIfNotEmpty)
    {
        string text = Convert.ToString(value);
        if (onlyIfNotEmpty && string.IsNullOrEmpty(text))
            return "";
        return start + text + end;
    }
}

using System;
using System.Globalization;
using System.Text;

/// <summary>
/// Text helpers of the control library: safe text of any value, joining pieces and the
/// left/right/length forms the filter clause builder uses.
/// </summary>
public static partial class Strings
{
    /// <summary>
    /// The text of a value; null and DBNull give "".
    /// </summary>
    public static string ValidText(object value)
    {
        if (value == null || value == DBNull.Value)
            return "";
        return Convert.ToString(value);
    }

    /// <summary>
    /// The value as an int; null, DBNull and text that is no number give 0.
    /// </summary>
    public static int CheckIntegers(object value)
    {
        int result;
        if (value == null || value == DBNull.Value)
            return 0;
        if (value is string)
            return int.TryParse((string)value, out result) ? result : 0;
        return Convert.ToInt32(value);
    }

    public static bool IsNullOrEmpty(string value)
    {
        return string.IsNullOrEmpty(value);
    }

    /// <summary>
    /// The texts of the parts joined without separator.
    /// </summary>
    public static string BuildText(params object[] parts)
    {
        StringBuilder sb = new StringBuilder();
        foreach (object part in parts)
            sb.Append(ValidText(part));
        return sb.ToString();
    }

    public static string Concat(string first, string second)
    {
        return first + second;
    }

    /// <summary>
    /// The date in the given format (the current culture's short date when none is given).
    /// </summary>
    public static string GetValue(ref DateTime value, string format)
    {
        return string.IsNullOrEmpty(format) ? value.ToShortDateString() : value.ToString(format, CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// The SQL text of a bool held as a number: "1" for any non-zero value, else "0".
    /// </summary>
    public static string GetStringBoolValue(ref int value)
    {
        return value != 0 ? "1" : "0";
    }

    public static string Left(string text, int length)
    {
        text = text ?? "";
        return length >= text.Length ? text : text.Substring(0, Math.Max(length, 0));
    }

    public static string Right(string text, int length)
    {
        text = text ?? "";
        return length >= text.Length ? text : text.Substring(text.Length - Math.Max(length, 0));
    }

    public static int Len(string text)
    {
        return text == null ? 0 : text.Length;
    }
}

using System;

/// <summary>
/// The current ownership context of the delivery settings (the database, entity and parent the
/// edited settings belong to) and the casts the delivery panel uses.
/// </summary>
public static partial class Global
{
    public static string DatabaseID { get; set; } = "";

    public static string CurrentEntityID { get; set; } = "";

    public static string CurrentParentID { get; set; } = "";

    public static string CastString(object value)
    {
        return Convert.ToString(value);
    }

    public static int CastInt(object value)
    {
        return Convert.ToInt32(value);
    }
}

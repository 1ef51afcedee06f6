/// <summary>
/// Hidden strings of the report, job and document parts: each call takes the number of a string
/// kept in the program's resources. Those strings are not in the tree, so the number comes back
/// as text and whatever rests on the string does not reach its result.
/// </summary>
internal static class StringLookup
{
    public static string Get(int id)
    {
        return id.ToString();
    }

    public static string GetString(int id)
    {
        return id.ToString();
    }
}

/// <summary>
/// Hidden captions (see StringLookup): the number comes back as text.
/// </summary>
internal static class BTranslations
{
    public static string GetCaption(int id)
    {
        return id.ToString();
    }
}

/// <summary>
/// Hidden system strings (see StringLookup): the number comes back as text.
/// </summary>
internal static class BSystemsRS
{
    public static string S(int id)
    {
        return id.ToString();
    }
}

/// <summary>
/// Hidden strings of BDataManager: the text behind a number is not decoded here; the number
/// comes back as text.
/// </summary>
public static class ResourceBytes
{
    public static string GetString(int id)
    {
        return id.ToString();
    }
}

/// <summary>
/// String resources of BDataManager (their .resx is missing): each gives its own name.
/// </summary>
public static class Resource1
{
    public const string OneB = "OneB";
}

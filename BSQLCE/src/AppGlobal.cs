/// <summary>
/// Program-wide access points. LastError takes the key of a hidden string (a statement or a name
/// the store keeps in the program's resources); those strings are not in the tree, so the key
/// comes back as text.
/// </summary>
public static partial class AppGlobal
{
    public static string LastError(string key)
    {
        return key;
    }
}

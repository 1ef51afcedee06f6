namespace App.Singletons
{
    /// <summary>
    /// The hidden strings of the program, by number. They are not decoded: the number comes back
    /// as text, in 32 digits, as the designers parse some of them as Guids (control IDs). (ZenveTro's
    /// generated ResourceStrings joins this class as a partial.)
    /// </summary>
    internal sealed partial class ResourceStrings
    {
        internal static string Get(int id)
        {
            return id.ToString("D32");
        }
    }
}

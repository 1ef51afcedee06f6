namespace ElleNex
{
    /// <summary>
    /// Localized texts of the user interface by name. The resources are not in the tree, so each
    /// text comes back as its own name.
    /// </summary>
    public static class Localizer
    {
        public static string GetLocalizedResourceString(string name)
        {
            return name;
        }
    }
}

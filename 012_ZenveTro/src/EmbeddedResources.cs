namespace ZenveTro
{
    /// <summary>
    /// Hidden strings of the program: each call takes the number of a string kept in the
    /// program's resources. Those strings are not in the tree, so the number comes back as text.
    /// </summary>
    internal static class EmbeddedResources
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }

        public static string LookupString(int id)
        {
            return id.ToString();
        }

        public static string cpc(int id)
        {
            return id.ToString();
        }

        public static string GetCaption(int id)
        {
            return id.ToString();
        }
    }
}

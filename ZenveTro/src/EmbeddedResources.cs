namespace ZenveTro
{
    /// <summary>
    /// Hidden strings of the program: each call takes the number of a string kept in the
    /// program's resources. Those strings are not in the tree, so the number comes back as text,
    /// written in 32 digits: the designers parse some of them as Guids (dock panel IDs), and 32
    /// digits are the shortest text that parses as one.
    /// </summary>
    internal static class EmbeddedResources
    {
        public static string GetString(int id)
        {
            return id.ToString("D32");
        }

        public static string LookupString(int id)
        {
            return id.ToString("D32");
        }

        public static string cpc(int id)
        {
            return id.ToString("D32");
        }

        public static string GetCaption(int id)
        {
            return id.ToString("D32");
        }
    }
}

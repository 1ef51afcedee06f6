namespace Core
{
    /// <summary>
    /// Hidden strings of the report type: each call takes the number of a string kept in the
    /// library's resources. Those strings are not in the tree, so the number comes back as text,
    /// written in 32 digits: the viewer's designer parses one of them as a Guid (the chart dock
    /// panel's ID), and 32 digits are the shortest text that parses as one.
    /// </summary>
    internal static class ResourceBlob
    {
        public static string GetString(int id)
        {
            return id.ToString("D32");
        }
    }
}

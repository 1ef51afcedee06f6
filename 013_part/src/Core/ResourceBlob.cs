namespace Core
{
    /// <summary>
    /// Hidden strings of the report type: each call takes the number of a string kept in the
    /// library's resources. Those strings are not in the tree, so the number comes back as text.
    /// </summary>
    internal static class ResourceBlob
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}

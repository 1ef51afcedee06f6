namespace Holders
{
    /// <summary>
    /// Hidden strings of the store layer: each call takes the number of a string kept in the
    /// program's resources. Those strings are not in the tree, so the number comes back as text
    /// and whatever rests on the string (a statement, a name) does not reach its result.
    /// </summary>
    public static class EmbeddedResources
    {
        public static string vq(int id)
        {
            return id.ToString();
        }

        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}

namespace BSql
{
    /// <summary>
    /// Helpers of the SQL the document queries are built from.
    /// </summary>
    public static class Util
    {
        public static class Constants
        {
            /// <summary>
            /// A column or table name quoted for SQL ([name]; a closing bracket in the name is
            /// doubled).
            /// </summary>
            public static string QuoteName(string name)
            {
                return "[" + (name ?? "").Replace("]", "]]") + "]";
            }
        }
    }
}

namespace BDataManager.My
{
    /// <summary>
    /// XML names of a Command (attributes and child nodes).
    /// </summary>
    public static class Literals
    {
        public const string ID = "ID";
        public const string Returns = "Returns";
        public const string CommType = "CommType";
        public const string CacheL = "Cache";
        public const string Connection = "Connection";
        public const string ResultColumns = "ResultColumns";
        public const string DelColumns = "DelColumns";
        public const string SQLType = "SQLType";
        public const string CommandText = "CommandText";
        public const string Parameters = "Parameters";
        /// <summary>The tag column/table a result may carry; left out of result columns on request.</summary>
        public const string RTagColumn = "RTag";
        public const string RTagTable = "RTag";
    }
}

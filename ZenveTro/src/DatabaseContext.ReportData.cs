namespace ZenveTro
{
    internal static partial class DatabaseContext
    {
        /// <summary>
        /// The connection to the program's store, where saved connections are kept: the
        /// connection pickers and editors of the report wizard prepare chosen connections against it.
        /// </summary>
        public static BDataManager.ConnectionData cos()
        {
            return new BDataManager.ConnectionData(_connectionString);
        }

        /// <summary>
        /// The number of reports in the store (the licence's report limit counts them).
        /// </summary>
        public static int cov()
        {
            return _database.GetReportsCount();
        }
    }
}

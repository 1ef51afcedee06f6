namespace ZenveTro
{
    internal static partial class DatabaseContext
    {
        /// <summary>
        /// How many jobs the store holds (the job limit of a Free licence counts them).
        /// </summary>
        public static int GetJobCount()
        {
            return _database != null ? _database.GetJobsCount() : 0;
        }
    }
}

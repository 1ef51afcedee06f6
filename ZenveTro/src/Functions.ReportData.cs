using System.Data.Common;

namespace ZenveTro
{
    public sealed partial class Functions
    {
        /// <summary>
        /// The password of the program's store connection (empty when it has none): saved
        /// connections are read from the store with it.
        /// </summary>
        public static string cpe()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = DatabaseContext.GetConnectionString();
            object password;
            return builder.TryGetValue("Password", out password) ? password.ToString() : "";
        }
    }
}

// Stand-in for System.Data.SqlServerCe (SQL Server Compact), written for this project; it hands the work on to
// Mono.Data.Sqlite. SqlCeEngine makes a new, empty store file, as SQL CE's CreateDatabase does.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine() { }

        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public string LocalConnectionString { get; set; } = string.Empty;

        /// <summary>Creates the file named by Data Source; like SQL CE it fails when the file is already there.</summary>
        public void CreateDatabase()
        {
            string path = ConnectionStrings.DataSourceOf(LocalConnectionString);
            if (path.Length == 0)
                throw new ArgumentException("The connection string has no Data Source.");
            if (File.Exists(path))
                throw new SqlCeException("The database file already exists: " + path);
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            using (var c = new SqliteConnection(ConnectionStrings.ToSqlite(LocalConnectionString, failIfMissing: false)))
            {
                c.Open();
            }
        }

        public void Dispose() { }
    }
}

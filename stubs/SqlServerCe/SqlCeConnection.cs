// Stand-in for System.Data.SqlServerCe (SQL Server Compact), written for this project from the calls in
// BSQLCE. It hands the work on to Mono.Data.Sqlite: the .sdf store named in the connection string is an
// SQLite file here.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>A connection to a local store file, kept open over a SqliteConnection.</summary>
    public sealed class SqlCeConnection : DbConnection
    {
        private readonly SqliteConnection inner = new SqliteConnection();
        private string connectionString = string.Empty;

        static SqlCeConnection()
        {
            // SQL CE functions and collations the project's SQL names, bound to every SQLite connection on Open.
            SqliteFunction.RegisterFunction(typeof(GetDateFunction));
            SqliteFunction.RegisterFunction(typeof(CaseSensitiveCollation));
        }

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        internal SqliteConnection Inner => inner;

        /// <summary>The SQL CE form ("Data Source=file.sdf;…"); the SQLite form is made from it on Open.</summary>
        public override string ConnectionString
        {
            get => connectionString;
            set => connectionString = value ?? string.Empty;
        }

        public override string Database => DataSource;

        public override string DataSource => ConnectionStrings.DataSourceOf(connectionString);

        public override string ServerVersion => inner.ServerVersion;

        public override ConnectionState State => inner.State;

        /// <summary>Like SQL CE, opening a file that does not exist fails; SqlCeEngine.CreateDatabase makes it.</summary>
        public override void Open()
        {
            if (inner.State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            inner.ConnectionString = ConnectionStrings.ToSqlite(connectionString, failIfMissing: true);
            try
            {
                inner.Open();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException("Could not open the database file '" + DataSource + "': " + e.Message, e);
            }
        }

        public override void Close() => inner.Close();

        public override void ChangeDatabase(string databaseName)
            => throw new NotSupportedException("A SQL Server Compact connection has one database file.");

        public new SqlCeTransaction BeginTransaction() => BeginTransaction(IsolationLevel.Unspecified);

        public new SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            SqliteTransaction tx = isolationLevel == IsolationLevel.Unspecified
                ? inner.BeginTransaction()
                : inner.BeginTransaction(isolationLevel);
            return new SqlCeTransaction(this, tx);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => BeginTransaction(isolationLevel);

        public new SqlCeCommand CreateCommand() => new SqlCeCommand { Connection = this };

        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Turns a SQL CE connection string into the SQLite one for the same file.</summary>
    internal static class ConnectionStrings
    {
        internal static string DataSourceOf(string sqlCeConnectionString)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = sqlCeConnectionString ?? string.Empty };
            object value = null;
            if (!b.TryGetValue("Data Source", out value))
                b.TryGetValue("DataSource", out value);
            string path = Convert.ToString(value) ?? string.Empty;
            if (path.Length == 0)
                return path;

            // |DataDirectory| is the SQL CE placeholder for the application's data folder.
            if (path.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
            {
                string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string
                             ?? AppDomain.CurrentDomain.BaseDirectory;
                path = Path.Combine(dir, path.Substring("|DataDirectory|".Length).TrimStart('\\', '/'));
            }
            path = Environment.ExpandEnvironmentVariables(path);
            // Windows paths written into settings ("…\ZenveTro\RTDB.sdf") use the local separator.
            if (Path.DirectorySeparatorChar == '/')
                path = path.Replace('\\', '/');
            return path;
        }

        /// <summary>Only the file is carried over: the other SQL CE keys (Password, Max Database Size,
        /// Mode, Locale Identifier …) have no SQLite counterpart and are dropped.</summary>
        internal static string ToSqlite(string sqlCeConnectionString, bool failIfMissing)
        {
            string path = DataSourceOf(sqlCeConnectionString);
            if (path.Length == 0)
                throw new ArgumentException("The connection string has no Data Source.");
            var b = new DbConnectionStringBuilder();
            b["Data Source"] = path;
            if (failIfMissing)
                b["FailIfMissing"] = "True";
            return b.ConnectionString;
        }
    }
}

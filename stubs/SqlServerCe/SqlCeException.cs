// Stand-in for System.Data.SqlServerCe (SQL Server Compact), written for this project; it hands the work on to
// Mono.Data.Sqlite. Errors raised by SQLite reach callers as SqlCeException, with the SqliteException inside.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public sealed class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message) { }

        public SqlCeException(string message, Exception innerException) : base(message, innerException) { }
    }
}

// Stand-in for System.Data.SqlServerCe (SQL Server Compact), written for this project; it hands the work on to
// Mono.Data.Sqlite. These are the SQL CE built-ins the project's statements use that SQLite lacks, registered as
// SQLite functions so the statements run as written.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>GETDATE(): the local date and time, as SQL CE gives it.</summary>
    [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal sealed class GetDateFunction : SqliteFunction
    {
        public override object Invoke(object[] args) => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
    }

    /// <summary>COLLATE Latin1_General_CS_AS: a case-sensitive comparison.</summary>
    [SqliteFunction(Name = "Latin1_General_CS_AS", FuncType = FunctionType.Collation)]
    internal sealed class CaseSensitiveCollation : SqliteFunction
    {
        public override int Compare(string param1, string param2)
            => string.Compare(param1, param2, StringComparison.InvariantCulture);
    }
}

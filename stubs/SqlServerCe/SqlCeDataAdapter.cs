// Stand-in for System.Data.SqlServerCe (SQL Server Compact), written for this project; it hands the work on to
// Mono.Data.Sqlite. Fill runs the select command (a SqlCeCommand over SQLite) through the DbDataAdapter base.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter() { }

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public new SqlCeCommand SelectCommand
        {
            get => (SqlCeCommand)base.SelectCommand;
            set => base.SelectCommand = value;
        }
    }
}

// Stand-in for System.Data.SqlServerCe (SQL Server Compact), written for this project; it hands the work on to
// Mono.Data.Sqlite. The statement text runs on a SqliteCommand after a small dialect translation (SqlDialect).
using System.Data.Common;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;
        private string commandText = string.Empty;
        private CommandType commandType = CommandType.Text;

        public SqlCeCommand() { }

        public SqlCeCommand(string commandText) { CommandText = commandText; }

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText) { Connection = connection; }

        public override string CommandText
        {
            get => commandText;
            set => commandText = value ?? string.Empty;
        }

        public override int CommandTimeout
        {
            get => inner.CommandTimeout;
            set => inner.CommandTimeout = value;
        }

        /// <summary>Kept as set; SQL CE has no stored procedures, so running one fails (see Prepared).</summary>
        public override CommandType CommandType
        {
            get => commandType;
            set => commandType = value;
        }

        public new SqlCeConnection Connection
        {
            get => connection;
            set
            {
                connection = value;
                inner.Connection = value?.Inner;
            }
        }

        protected override DbConnection DbConnection
        {
            get => Connection;
            set => Connection = (SqlCeConnection)value;
        }

        public new SqlCeTransaction Transaction
        {
            get => transaction;
            set
            {
                transaction = value;
                inner.Transaction = value?.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get => Transaction;
            set => Transaction = (SqlCeTransaction)value;
        }

        public new SqlCeParameterCollection Parameters => parameters;

        protected override DbParameterCollection DbParameterCollection => parameters;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeParameter CreateParameter() => new SqlCeParameter();

        protected override DbParameter CreateDbParameter() => CreateParameter();

        public override void Cancel() => inner.Cancel();

        public override void Prepare() => Prepared().Prepare();

        public override int ExecuteNonQuery()
        {
            SqliteCommand c = Prepared();
            try { return c.ExecuteNonQuery(); }
            catch (SqliteException e) { throw Wrap(e); }
        }

        public override object ExecuteScalar()
        {
            SqliteCommand c = Prepared();
            try { return c.ExecuteScalar(); }
            catch (SqliteException e) { throw Wrap(e); }
        }

        public new SqlCeDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqliteCommand c = Prepared();
            try { return new SqlCeDataReader(c.ExecuteReader(behavior)); }
            catch (SqliteException e) { throw Wrap(e); }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);

        /// <summary>Puts the translated text and the current parameters on the SqliteCommand.</summary>
        private SqliteCommand Prepared()
        {
            if (commandType == CommandType.StoredProcedure)
                throw new SqlCeException("SQL Server Compact does not support stored procedures: " + commandText);
            if (commandType == CommandType.TableDirect)
                throw new NotSupportedException("CommandType.TableDirect is not supported by this stand-in.");
            inner.CommandText = SqlDialect.Translate(commandText);
            inner.Parameters.Clear();
            foreach (SqlCeParameter p in parameters)
            {
                // SQLite has no output or return values; such parameters are left unbound.
                if (p.Direction == ParameterDirection.ReturnValue || p.Direction == ParameterDirection.Output)
                    continue;
                var sp = new SqliteParameter(SqlCeParameterCollection.WithPrefix(p.ParameterName), p.DbType)
                {
                    Value = p.Value ?? DBNull.Value,
                    Size = p.Size,
                };
                inner.Parameters.Add(sp);
            }
            return inner;
        }

        private SqlCeException Wrap(SqliteException e) => new SqlCeException(e.Message + " [" + commandText + "]", e);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The few SQL Server (Compact) forms in the project's statements that SQLite reads differently:
    /// <c>@@IDENTITY</c> and <c>SCOPE_IDENTITY()</c> become <c>last_insert_rowid()</c>, and the schema prefix
    /// <c>[dbo].</c> / <c>dbo.</c> is dropped (SQLite would take it for an attached database).
    /// <c>GETDATE()</c> and <c>COLLATE Latin1_General_CS_AS</c> stay as written: they are registered with SQLite
    /// (SqlCeFunctions.cs). [Bracketed] names are SQLite syntax already. Quoted literals are left untouched.
    /// </summary>
    internal static class SqlDialect
    {
        private static readonly string[][] Replacements =
        {
            new[] { "@@IDENTITY", "last_insert_rowid()" },
            new[] { "SCOPE_IDENTITY()", "last_insert_rowid()" },
            new[] { "[dbo].", "" },
            new[] { "dbo.", "" },
        };

        internal static string Translate(string sql)
        {
            if (string.IsNullOrEmpty(sql))
                return sql;
            var sb = new StringBuilder(sql.Length);
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    // Copy a quoted literal as is ('' inside is an escaped quote).
                    int end = i + 1;
                    while (end < sql.Length)
                    {
                        if (sql[end] == '\'')
                        {
                            if (end + 1 < sql.Length && sql[end + 1] == '\'') { end += 2; continue; }
                            break;
                        }
                        end++;
                    }
                    end = Math.Min(end + 1, sql.Length);
                    sb.Append(sql, i, end - i);
                    i = end;
                    continue;
                }
                string[] hit = Match(sql, i);
                if (hit != null)
                {
                    sb.Append(hit[1]);
                    i += hit[0].Length;
                    continue;
                }
                sb.Append(c);
                i++;
            }
            return sb.ToString();
        }

        private static string[] Match(string sql, int at)
        {
            // A word-like pattern must start at a word boundary (so "xdbo." is not touched).
            if (at > 0 && (char.IsLetterOrDigit(sql[at - 1]) || sql[at - 1] == '_'))
                return null;
            foreach (string[] r in Replacements)
            {
                if (string.Compare(sql, at, r[0], 0, r[0].Length, StringComparison.OrdinalIgnoreCase) != 0)
                    continue;
                if (r[0] == "SCOPE_IDENTITY()" || r[0] == "[dbo]." || r[0] == "dbo.")
                    return r;
                // @@IDENTITY: whole word only.
                int next = at + r[0].Length;
                if (next < sql.Length && (char.IsLetterOrDigit(sql[next]) || sql[next] == '_'))
                    continue;
                return r;
            }
            return null;
        }
    }
}

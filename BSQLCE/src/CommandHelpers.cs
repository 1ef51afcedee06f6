using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using BDataDrawer;
using BDataManager;

namespace BSQLCE
{
    /// <summary>
    /// The pieces CommandExt runs a statement with: connections to the store file, the command
    /// that carries text, values and connection, and the readers and tables it fills.
    /// </summary>
    internal static class Config
    {
        /// <summary>A MySQL-style named marker (?Name); group 2 is the plain positional marker it becomes.</summary>
        internal const string FieldSearchPattern = @"((\?)\w+)";
    }

    internal static class DatabaseConnections
    {
        internal static SqlCeConnection AllocateConnection()
        {
            return new SqlCeConnection();
        }

        internal static void DeallocateConnection(SqlCeConnection cn)
        {
            if (cn != null)
                cn.Close();
        }

        internal static void GarbageCollect(SqlCeConnection cn)
        {
            if (cn != null)
                cn.Dispose();
        }
    }

    internal static class ConnectionExt
    {
        /// <summary>
        /// Points the connection at the store; it is opened by the step that readies it for use
        /// (InitializeConfirm, a transaction, the command that runs on it). A store file that is
        /// not there yet is made first, with the tables of the schema script.
        /// </summary>
        internal static void AddApplication(SqlCeConnection cnn, string connectionString)
        {
            cnn.ConnectionString = connectionString;
            StoreSchema.CreateIfMissing(connectionString);
        }
    }

    internal static class Commands
    {
        internal static Command GetCommand(DataType returns, SQLConnectionTypes sqlType)
        {
            return new Command(returns, sqlType);
        }
    }

    internal static class CommandManager
    {
        internal static void SetConnection(Command cmd, SqlCeConnection cn)
        {
            cmd.SQLConnection = cn;
        }

        internal static void SetTransaction(Command cmd, SqlCeTransaction tn)
        {
            cmd.SQLTransaction = tn;
        }

        internal static void SetStoredSQL(Command cmd, string sql)
        {
            cmd.CommandText = sql;
        }

        internal static BDataManager.Parameters GetParameters(Command cmd)
        {
            return cmd.Parameters;
        }

        internal static void AddParameter(Command cmd, string name, object value, bool isOutput)
        {
            ParameterManager.AddParameter(cmd.Parameters, name, DbTypeOf(value),
                isOutput ? ParameterDirection.Output : ParameterDirection.Input, 0, value);
        }

        /// <summary>
        /// Runs the command. Without result parameters the open reader is handed back. With them
        /// the statement is run to its end and each result parameter gets its value: @rc the rows
        /// affected, any other the value the statement selected, else the new row's id for an
        /// insert, else the rows affected.
        /// </summary>
        internal static object ExecReader(Command cmd)
        {
            SqlCeCommand c = ToSqlCe(cmd);
            // As Command does, a connection handed over closed is opened here.
            if (c.Connection.State != ConnectionState.Open)
                c.Connection.Open();
            bool hasResults = false;
            foreach (BDataManager.Parameter p in cmd.Parameters)
                if (p.Direction == ParameterDirection.ReturnValue)
                    hasResults = true;
            if (!hasResults)
                return c.ExecuteReader();

            object selected = null;
            int affected;
            using (SqlCeDataReader r = c.ExecuteReader())
            {
                if (r.FieldCount > 0 && r.Read())
                    selected = r.GetValue(0);
                while (r.NextResult()) { }
                affected = r.RecordsAffected;
            }
            object result = selected;
            if (result == null || result == DBNull.Value)
            {
                result = affected;
                if (affected > 0 && cmd.CommandText.TrimStart().StartsWith("INSERT", StringComparison.OrdinalIgnoreCase))
                {
                    SqlCeCommand id = new SqlCeCommand("SELECT @@IDENTITY", c.Connection);
                    id.Transaction = c.Transaction;
                    result = id.ExecuteScalar();
                }
            }
            foreach (BDataManager.Parameter p in cmd.Parameters)
                if (p.Direction == ParameterDirection.ReturnValue)
                    p.Value = p.Name == "@rc" ? affected : Convert.ToInt32(result);
            return null;
        }

        /// <summary>
        /// The statement as the store runs it. When every value is named by a marker of the text
        /// (@name) the values go by name; otherwise they go by position, the n-th value to the n-th
        /// marker of the text, named (@name) or plain (?), as CommandExt binds them (@p0, @p1 …).
        /// </summary>
        internal static SqlCeCommand ToSqlCe(Command cmd)
        {
            SqlCeCommand c = new SqlCeCommand(cmd.CommandText, (SqlCeConnection)cmd.SQLConnection);
            c.Transaction = (SqlCeTransaction)cmd.SQLTransaction;
            c.CommandType = cmd.Type == Command.CommandTypes.StoredProc ? CommandType.StoredProcedure : CommandType.Text;
            ArrayList markers = Markers(cmd.CommandText);
            bool byName = true;
            foreach (BDataManager.Parameter p in cmd.Parameters)
                if (p.Direction != ParameterDirection.ReturnValue && !Contains(markers, p.Name))
                    byName = false;
            int n = 0;
            foreach (BDataManager.Parameter p in cmd.Parameters)
            {
                if (p.Direction == ParameterDirection.ReturnValue)
                    continue;
                SqlCeParameter sp = p.GetParameter_SQLCE();
                if (!byName && c.CommandType == CommandType.Text && n < markers.Count)
                    sp.ParameterName = (string)markers[n];
                n++;
                c.Parameters.Add(sp);
            }
            return c;
        }

        private static bool Contains(ArrayList markers, string name)
        {
            foreach (string m in markers)
                if (string.Equals(m, name, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>The markers of the text in order, each named one once; a plain ? is an empty name.</summary>
        private static ArrayList Markers(string sql)
        {
            ArrayList list = new ArrayList();
            int i = 0;
            while (i < sql.Length)
            {
                char ch = sql[i];
                if (ch == '\'')
                {
                    i = sql.IndexOf('\'', i + 1);
                    if (i < 0) break;
                    i++;
                    continue;
                }
                if (ch == '?')
                {
                    list.Add(string.Empty);
                    i++;
                    continue;
                }
                if (ch == '@' && i + 1 < sql.Length && sql[i + 1] != '@' && (i == 0 || sql[i - 1] != '@'))
                {
                    int j = i + 1;
                    while (j < sql.Length && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_')) j++;
                    string name = sql.Substring(i, j - i);
                    if (name.Length > 1 && !Contains(list, name))
                        list.Add(name);
                    i = j;
                    continue;
                }
                i++;
            }
            return list;
        }

        internal static DbType DbTypeOf(object value)
        {
            if (value == null || value == DBNull.Value) return DbType.String;
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean: return DbType.Boolean;
                case TypeCode.Int16: return DbType.Int16;
                case TypeCode.Int32: return DbType.Int32;
                case TypeCode.Int64: return DbType.Int64;
                case TypeCode.Double: return DbType.Double;
                case TypeCode.Decimal: return DbType.Decimal;
                case TypeCode.DateTime: return DbType.DateTime;
                default: return value is byte[] ? DbType.Binary : DbType.String;
            }
        }
    }

    internal static class ParameterManager
    {
        internal static BDataManager.Parameter AddParameter(BDataManager.Parameters parameters, string name, SqlDbType type, ParameterDirection direction, int size, object value)
        {
            return parameters.Add(name, type, direction, size, value);
        }

        internal static BDataManager.Parameter AddParameter(BDataManager.Parameters parameters, string name, DbType type, ParameterDirection direction, int size, object value)
        {
            BDataManager.Parameter p = new BDataManager.Parameter(name, type, direction, size, value, SQLConnectionTypes.SQLCompact);
            parameters.Add(p);
            return p;
        }

        internal static BDataManager.Parameter GetParameter(BDataManager.Parameters parameters, string name)
        {
            return parameters.GetFirstWithName(name);
        }
    }

    internal static class ReaderManager
    {
        /// <summary>True when the reader is open and stands on a row (it moves onto the next one).</summary>
        internal static bool IsOpen(SqlCeDataReader dr)
        {
            return dr != null && !dr.IsClosed && dr.Read();
        }

        internal static int GetColumnCount(SqlCeDataReader dr)
        {
            return dr.FieldCount;
        }

        internal static void CloseReader(SqlCeDataReader dr)
        {
            dr.Close();
        }

        internal static void DisposeReader(SqlCeDataReader dr)
        {
            dr.Dispose();
        }
    }

    internal static class DataAdapters
    {
        /// <summary>Fills the table with the rows of the command; true when it holds rows.</summary>
        internal static bool SetID(Command cmd, DataTable dt, string tables)
        {
            using (SqlCeDataAdapter da = new SqlCeDataAdapter(CommandManager.ToSqlCe(cmd)))
            {
                da.Fill(dt);
            }
            return dt.Rows.Count > 0;
        }
    }

    internal static class StructureManager
    {
        internal static ArrayList GetArray()
        {
            return new ArrayList();
        }
    }

    internal static class ArrayManager
    {
        internal static void Add(ArrayList list, object value)
        {
            list.Add(value);
        }
    }

    internal static class DataTableManager
    {
        internal static DataTable GetDataTable()
        {
            return new DataTable();
        }
    }

    internal static class IntegerManager
    {
        internal static int GetInteger(object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }
    }

    internal static class ObjectManager
    {
        internal static object GetValue(BDataManager.Parameter parameter)
        {
            return parameter == null ? null : parameter.Value;
        }
    }

    /// <summary>
    /// The schema of the local store: a script shipped in the program as the resource
    /// BSQLCE.Schema.LocalStore.sql, run once on a new store file.
    /// </summary>
    public static class StoreSchema
    {
        public const string ResourceName = "BSQLCE.Schema.LocalStore.sql";

        public static string GetScript()
        {
            using (Stream s = typeof(StoreSchema).Assembly.GetManifestResourceStream(ResourceName))
            {
                if (s == null)
                    throw new FileNotFoundException("The schema script of the local store is not in the program.", ResourceName);
                using (StreamReader r = new StreamReader(s))
                    return r.ReadToEnd();
            }
        }

        /// <summary>Makes the store file with its tables when it is not there; false when it already was.</summary>
        public static bool CreateIfMissing(string connectionString)
        {
            using (SqlCeConnection probe = new SqlCeConnection(connectionString))
            {
                if (File.Exists(probe.DataSource))
                    return false;
            }
            string script = GetScript();
            using (SqlCeEngine engine = new SqlCeEngine(connectionString))
                engine.CreateDatabase();
            using (SqlCeConnection cn = new SqlCeConnection(connectionString))
            {
                cn.Open();
                SqlCeTransaction tx = cn.BeginTransaction();
                SqlCeCommand cmd = new SqlCeCommand(script, cn);
                cmd.Transaction = tx;
                cmd.ExecuteNonQuery();
                tx.Commit();
            }
            return true;
        }
    }
}

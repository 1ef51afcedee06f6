using System.Data;
using System.Data.SqlServerCe;
using BDataDrawer;
using BDataManager;

namespace BSQLCE
{
    public partial class CommandExt
    {
        internal static Command NewCommand(Command.CommandTypes type, DataType returns, SQLConnectionTypes sqlType)
        {
            return new Command(type, returns, sqlType);
        }

        internal static bool FillTable(Command cmd, DataTable dt, string tables)
        {
            return DataAdapters.SetID(cmd, dt, tables);
        }

        internal static bool FillTableFromCommand(Command cmd, bool getResultColumns, DataTable dt)
        {
            return DataAdapters.SetID(cmd, dt, "");
        }

        internal static bool FillDataTable(Command cmd, DataTable dt, string tables)
        {
            return DataAdapters.SetID(cmd, dt, tables);
        }

        internal static bool FillDataTable(Command cmd, bool getResultColumns, DataTable dt)
        {
            return DataAdapters.SetID(cmd, dt, "");
        }

        /// <summary>Makes sure the connection handed out by OpenConnection is open.</summary>
        internal static void InitializeConfirm(SqlCeConnection cn)
        {
            if (cn.State != ConnectionState.Open)
                cn.Open();
        }

        internal static SqlCeTransaction BeginTransaction(SqlCeConnection cn)
        {
            InitializeConfirm(cn);
            return cn.BeginTransaction();
        }

        internal static void CommitTransaction(SqlCeTransaction tn)
        {
            tn.Commit();
        }

        /// <summary>Hands a connection from OpenConnection back: it is closed and released.</summary>
        internal static void ReturnConnection(SqlCeConnection cn)
        {
            DatabaseConnections.DeallocateConnection(cn);
            DatabaseConnections.GarbageCollect(cn);
        }

        internal static void SQLCEDisconnect(SqlCeConnection cn)
        {
            ReturnConnection(cn);
        }
    }

    internal static class SQLTransaction
    {
        internal static SqlCeTransaction Begin(SqlCeConnection cn)
        {
            return CommandExt.BeginTransaction(cn);
        }

        internal static void Commit(SqlCeTransaction tn)
        {
            tn.Commit();
        }

        internal static void Rollback(SqlCeTransaction tn)
        {
            tn.Rollback();
        }
    }

    internal static class DBConnection
    {
        internal static void Configure(SqlCeConnection cn)
        {
            CommandExt.InitializeConfirm(cn);
        }

        internal static void Close(SqlCeConnection cn)
        {
            cn.Close();
        }
    }

    internal static class BSTM
    {
        /// <summary>Readies a connection for the statements of one method and lets it go after them.</summary>
        internal static class TransactionManager
        {
            internal static void Prepare(SqlCeConnection cn)
            {
                CommandExt.InitializeConfirm(cn);
            }

            internal static void Unprepare(SqlCeConnection cn)
            {
                cn.Close();
            }
        }
    }

    internal static class SQLParameters
    {
        internal static BDataManager.Parameter Set(BDataManager.Parameters parameters, string name, SqlDbType type, ParameterDirection direction, int size, object value)
        {
            return parameters.Add(name, type, direction, size, value);
        }

        internal static object GetValue(BDataManager.Parameters parameters, string name)
        {
            BDataManager.Parameter p = parameters.GetFirstWithName(name);
            return p == null ? null : p.Value;
        }
    }

    internal static class ParameterFactory
    {
        internal static BDataManager.Parameter Create(BDataManager.Parameters parameters, string name, SqlDbType type, ParameterDirection direction, int size, object value)
        {
            return parameters.Add(name, type, direction, size, value);
        }
    }

    internal static class DataFactory
    {
        internal static Command CreateCommand(Command.CommandTypes type, DataType returns, SQLConnectionTypes sqlType)
        {
            return new Command(type, returns, sqlType);
        }
    }

    internal static class ParametersExt
    {
        internal static BDataManager.Parameter AddNewParameter(this BDataManager.Parameters parameters, string name, SqlDbType type, ParameterDirection direction, int size, object value)
        {
            return parameters.Add(name, type, direction, size, value);
        }
    }
}

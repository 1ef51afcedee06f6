using System;
using System.Data.SqlClient;
using ZalriLor;
using u = ZalriLor.Utilities;
using c = ZalriLor.Constants;
using System.Data;

namespace BDataManager
{
    public partial class ConnectionData
    {
        #region Interface Methods and Properties

        /// <summary>
        /// Get a fully parsed datatable and the typeNames of the resultsets. Use this method only if the connection type is unkown.
        /// This is done on the connection to a SQL Server.
        /// </summary>
        /// <returns></returns>
        private DataTable ConnectionToSQLSchema()
        {
            DataTable tmpProCols = new DataTable();
            try
            {
                // The procedure schema query runs through a Command bound to this connection with
                // the cache disabled, so each call reads the server again.
                Command aCmd = new Command(Command.CommandTypes.Text, BDataDrawer.DataType.DataTable, SQLConnectionTypes.SQLClient);
                aCmd.CommandText = c.GetProcedureSchemaCommand;
                aCmd.Connection = this;
                aCmd.CacheAction = Command.Cache.DoNotUse;

                bool rcTmp = false;
                // The success flag is ignored. When execution reports failure, the table is
                // returned as it stands, possibly empty. Only SqlException is rethrown here.
                rcTmp = aCmd.Execute(false, tmpProCols);
            }
            catch (SqlException)
            {
                throw;
            }
            return tmpProCols;
        }

        public SqlConnection GetConnectionSQL()
        {
            SqlConnection conn = null;
            try
            {
                // The connection is built from the cached plain connection string.
                conn = UnmanagedCode.GetNewSqlConnection(this.GetConnectionString(false));
            }
            catch (Exception)
            {
                throw;
            }

            return conn;
        }

        /// <summary>
        /// Connects to a SQL Server provider using the thin Driver for SQL Server.
        /// </summary>
        /// <returns>Returns true if computing has enden without errors. Exceptions thrown in this method is catched</returns>
        private bool ConnectionToSQLConnectionTest()
        {
            bool returnvalue = false;

            SqlConnection Conn = null;
            try
            {
                this._testedConnectionString = this.GetConnectionString(false);
                Conn = new SqlConnection(this._testedConnectionString);
                Conn.Open();
                if ((System.Data.ConnectionState.Open == Conn.State))
                {
                    returnvalue = true;
                }
            }
            catch (Exception)
            { }
            finally
            {
                BDataManager.UnmanagedCode.SafeCloseConnection(Conn);
                BDataManager.UnmanagedCode.SafeDisposeConnection(Conn);
            }
            return returnvalue;
        }

        #endregion
    }
}

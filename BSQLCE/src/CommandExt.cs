/*
 * Runs SQL against SQL Server CE through the BDataManager command wrappers and returns one of
 * several shapes: a byte array, the columns of a row, a filled DataTable, a return code, or insert
 * results. Each executor follows the same path. It rewrites named parameters, builds a Command,
 * and opens its own connection only when the caller passes none. It binds positional values as
 * @p0, @p1 and so on, runs the command, and in finally closes the reader and releases any
 * connection it opened itself. Callers that pass a connection keep ownership of it and of the
 * transaction.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlServerCe;
using System.Text.RegularExpressions;
using System.Linq;
using BDataDrawer;
using BDataManager;

namespace BSQLCE
{
    public partial class CommandExt
    {
        #region declarations

        /// <summary>
        /// Shared by every connection that OpenConnection creates, so it should be set before any
        /// executor is called with a null connection.
        /// </summary>
        internal static string ConnectionString = string.Empty;

        #endregion

        #region scalar functions

        /// <summary>
        /// Takes a connection from the DatabaseConnections pool and applies ConnectionString to it;
        /// the caller owns the result, and each caller here hands it back with DeallocateConnection
        /// and GarbageCollect.
        /// </summary>
        internal static SqlCeConnection OpenConnection()
        {
            SqlCeConnection cnn = DatabaseConnections.AllocateConnection();
            ConnectionExt.AddApplication(cnn, ConnectionString);

            return cnn;
        }

        /// <summary>
        /// Text without an '@' is returned unchanged; otherwise every match of
        /// Config.FieldSearchPattern is replaced by its second capture group, walking the matches
        /// from last to first.
        /// </summary>
        internal static void ReplaceNamedParameters(ref string sSQL)
        {
            if (sSQL.Contains("@"))
            {
                Regex rxParams = new Regex(Config.FieldSearchPattern);
                MatchCollection params_matches = rxParams.Matches(sSQL);

                for (int i = params_matches.Count - 1; i > -1; i--)
                {
                    Match nv_match = params_matches[i];
                    // string.Replace swaps every occurrence of the matched text, not just the one
                    // at this match's position.
                    sSQL = sSQL.Replace(nv_match.Value, nv_match.Groups[2].Value);
                }
            }
        }

        /// <summary>
        /// Returns the first column of the reader as a byte array, or the initial 8-byte zero array
        /// when ReaderManager reports the reader is not open.
        /// </summary>
        internal static byte[] ExecuteBinary(string sSQL, SqlCeConnection cn, SqlCeTransaction tn, params object[] param_values)
        {
            byte[]                      drImage = new byte[8];
            SqlCeDataReader             dr = null;
            bool                        bCnOpen = false;

            try
            {
                ReplaceNamedParameters(ref sSQL);
            
                Command cmd = Commands.GetCommand(DataType.Scalar, SQLConnectionTypes.SQLServerCE);
                // A null connection means this call owns one; bCnOpen records that, so finally
                // releases only connections opened here.
                if (null == cn)
                {
                    bCnOpen = true;
                    cn = OpenConnection();
                }

                CommandManager.SetConnection(cmd, cn);
                CommandManager.SetTransaction(cmd, tn);
                CommandManager.SetStoredSQL(cmd, sSQL);
                
                // Values are bound by position, so the SQL must refer to them as @p0, @p1 and so
                // on, in argument order.
                for (Int32 i = 0; i < param_values.Length; i++)
                    CommandManager.AddParameter(cmd, "@p" + i, param_values[i], false);

                dr = (SqlCeDataReader)CommandManager.ExecReader(cmd);
                if (ReaderManager.IsOpen(dr))
                    drImage = (byte[])dr[0];
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                CloseReader(ref dr);

                if (bCnOpen)
                {
                    DatabaseConnections.DeallocateConnection(cn);
                    DatabaseConnections.GarbageCollect(cn);
                }
            }

            return drImage;
        }

        /// <summary>
        /// Collects every column value of the reader's current row into an ArrayList, in column
        /// order; the list stays empty when the reader is not open.
        /// </summary>
        internal static ArrayList ExecuteList(string sSQL, SqlCeConnection cn, SqlCeTransaction tn, params Object[] param_values)
        {
            ArrayList                   arrScalars = StructureManager.GetArray();      
            SqlCeDataReader             dr = null;
            bool                        bCnOpen = false;

            try
            {
                ReplaceNamedParameters(ref sSQL);
            
                Command cmd = Commands.GetCommand(DataType.Scalar, SQLConnectionTypes.SQLServerCE);
                if (null == cn)
                {
                    bCnOpen = true;
                    cn = OpenConnection();
                }

                CommandManager.SetConnection(cmd, cn);
                CommandManager.SetTransaction(cmd, tn);
                CommandManager.SetStoredSQL(cmd, sSQL);

                for (Int32 i = 0; i < param_values.Length; i++)
                    CommandManager.AddParameter(cmd, "@p" + i, param_values[i], false);

                dr = (SqlCeDataReader)CommandManager.ExecReader(cmd);
                if (ReaderManager.IsOpen(dr))
                    for (Int32 i = 0; i < ReaderManager.GetColumnCount(dr); i++)
                        ArrayManager.Add(arrScalars, dr[i]);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                CloseReader(ref dr);

                if (bCnOpen)
                {
                    DatabaseConnections.DeallocateConnection(cn);
                    DatabaseConnections.GarbageCollect(cn);
                }
            }

            return arrScalars;
        }
        #endregion

        #region table functions

        /// <summary>
        /// Fills dt, creating it when the caller passes null, and returns whatever
        /// DataAdapters.SetID reports; because dt is passed by ref, the caller receives the new
        /// table.
        /// </summary>
        internal static bool FillDataTable(string sSQL, SqlCeConnection cn, SqlCeTransaction tn, ref DataTable dt, params Object [] param_values)
        {
            bool                            bReturn = false;
            bool                            bCnOpen = false;

            try
            {
                ReplaceNamedParameters(ref sSQL);
            
                Command cmd = Commands.GetCommand(DataType.Table, SQLConnectionTypes.SQLServerCE);
                if (null == cn)
                {
                    bCnOpen = true;
                    cn = OpenConnection();
                }

                CommandManager.SetConnection(cmd, cn);
                CommandManager.SetTransaction(cmd, tn);
                CommandManager.SetStoredSQL(cmd, sSQL);

                for (Int32 i = 0; i < param_values.Length; i++)
                    CommandManager.AddParameter(cmd, "@p" + i, param_values[i], false);

                if (null == dt)
                    dt = DataTableManager.GetDataTable();

                // The empty string is passed as SetID's third argument unchanged; no reader is
                // created here, so finally has only a connection to release.
                Boolean b_SetID = DataAdapters.SetID(cmd, dt, "");
                bReturn = b_SetID;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (bCnOpen)
                {
                    DatabaseConnections.DeallocateConnection(cn);
                    DatabaseConnections.GarbageCollect(cn);
                }
            }

            return bReturn;
        }

        #endregion

        #region Command Executors

        internal static Int32 ExecuteReturnCode(string sSQL, SqlCeConnection cn, SqlCeTransaction tn, params Object [] param_values)
        {
            Int32                           iReturn = -1;
            SqlCeDataReader                 dr = null;
            bool                            bCnOpen = false;
       
            try
            {
                ReplaceNamedParameters(ref sSQL);

                Command cmd = Commands.GetCommand(DataType.Integer, SQLConnectionTypes.SQLServerCE);
                if (null == cn)
                {
                    bCnOpen = true;
                    cn = OpenConnection();
                }

                CommandManager.SetConnection(cmd, cn);
                CommandManager.SetTransaction(cmd, tn);
                CommandManager.SetStoredSQL(cmd, sSQL);

                for (Int32 i = 0; i < param_values.Length; i++)
                    CommandManager.AddParameter(cmd, "@p" + i, param_values[i], false);

                // iReturn is still -1 here, so @r starts with that value before execution.
                Parameter p_ReturnValue = ParameterManager.AddParameter(CommandManager.GetParameters(cmd), "@r", SqlDbType.Int, ParameterDirection.ReturnValue, 0, iReturn);

                dr = (SqlCeDataReader)CommandManager.ExecReader(cmd);
                // The reader is closed before @r is read; the CloseReader call in finally then
                // runs again on the same closed reader, and its swallowed exceptions absorb any
                // failure.
                CloseReader(ref dr);
                iReturn = IntegerManager.GetInteger(ObjectManager.GetValue(ParameterManager.GetParameter(CommandManager.GetParameters(cmd), "@r")));
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                CloseReader(ref dr);

                if (bCnOpen)
                {
                    DatabaseConnections.DeallocateConnection(cn);
                    DatabaseConnections.GarbageCollect(cn);
                }
            }

            return iReturn;
        }

        /// <summary>
        /// Runs an insert and reports through i_results the outputs chosen by the flag bits of
        /// i_type. If an exception is thrown, i_results is never assigned and the exception
        /// propagates.
        /// </summary>
        internal static void ExecuteInsert(string sSQL, SqlCeConnection cn, SqlCeTransaction tn, InsertResult i_type, out int[] i_results, params Object [] param_values)
        {
            SqlCeDataReader                 dr = null;
            bool                            bCnOpen = false;
       
            try
            {
                ReplaceNamedParameters(ref sSQL);

                Command cmd = Commands.GetCommand(DataType.Integer, SQLConnectionTypes.SQLServerCE);
                if (null == cn)
                {
                    bCnOpen = true;
                    cn = OpenConnection();
                }

                CommandManager.SetConnection(cmd, cn);
                CommandManager.SetTransaction(cmd, tn);
                CommandManager.SetStoredSQL(cmd, sSQL);

                for (Int32 i = 0; i < param_values.Length; i++)
                    CommandManager.AddParameter(cmd, "@p" + i, param_values[i], false);

                // i_outputs counts the requested outputs, giving the size of i_results: None gives
                // 0, ID or Rowcount alone gives 1, and ScopeIdentity (3) gives 2.
                int i_outputs = 0;               
                if ((i_type & InsertResult.Rowcount) == InsertResult.Rowcount)
                {
                    i_outputs += 1;
                    Parameter p_Rowcount = ParameterManager.AddParameter(CommandManager.GetParameters(cmd), "@rc", SqlDbType.Int, ParameterDirection.ReturnValue, 0, 0);
                }
                if ((i_type & InsertResult.ID) == InsertResult.ID)
                {
                    i_outputs += 1;
                    Parameter p_ID = ParameterManager.AddParameter(CommandManager.GetParameters(cmd), "@r", SqlDbType.Int, ParameterDirection.ReturnValue, 0, 0);
                }

                dr = (SqlCeDataReader)CommandManager.ExecReader(cmd);
                if (null != dr)
                    dr.Close();

                // With both flags set, i_results[0] holds @rc and i_results[1] holds @r. With only
                // one flag set, that value sits at index 0, because i_outputs - 1 is 0.
                i_results = new int[i_outputs];
                if ((i_type & InsertResult.Rowcount) == InsertResult.Rowcount)               
                    i_results[0] = IntegerManager.GetInteger(ObjectManager.GetValue(ParameterManager.GetParameter(CommandManager.GetParameters(cmd), "@rc")));
                                
                if ((i_type & InsertResult.ID) == InsertResult.ID)
                    i_results[i_outputs-1] = IntegerManager.GetInteger(ObjectManager.GetValue(ParameterManager.GetParameter(CommandManager.GetParameters(cmd), "@r")));
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                CloseReader(ref dr);

                if (bCnOpen)
                {
                    DatabaseConnections.DeallocateConnection(cn);
                    DatabaseConnections.GarbageCollect(cn);
                }
            }
        }

        /// <summary>
        /// Used as bit flags with ID = 1 and Rowcount = 2, though it has no [Flags] attribute. Most
        /// names are aliases of ID, RowCount aliases Rowcount, and ScopeIdentity (3) selects both
        /// outputs.
        /// </summary>
        public enum InsertResult
        {          
            None,
            ID,
            Rowcount,
            Id = ID,
            Identity = ID,
            ScopeIdentity = ID | Rowcount,
            AtStart = ID,
            AtEnd = ID,
            STATEMENT = ID,
            SIMPLE_ARRAY = ID,
            RowCount = Rowcount
        }
        #endregion

        #region closers

        /// <summary>
        /// Closes and then disposes the reader, each in its own try so a failed close still
        /// attempts dispose. All exceptions are swallowed, and dr is not set to null, so repeated
        /// calls reach the same reader.
        /// </summary>
        internal static void CloseReader(ref SqlCeDataReader dr)
        {
             try
            {
                if (null != dr)
                {
                    try
                    {
                        ReaderManager.CloseReader(dr);
                    }
                    catch (Exception){}

                    try
                    {
                        ReaderManager.DisposeReader(dr);
                    }
                    catch (Exception){}
                }
            }
            catch (Exception){}
        }

        #endregion
    }
}

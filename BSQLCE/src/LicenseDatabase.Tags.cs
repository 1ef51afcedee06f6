/*
 * Saves a tag by name in two steps. TagGet first checks whether a matching record exists.
 * TagUpdateSingleValue then runs if one does, and TagsInsertSingleValue with the type flag runs if
 * not. The resulting id comes back through the @id return-value parameter.
 */
using System;
using RTShared;
using BDataDrawer;
using BDataManager;
using ZalriLor;
using System.Data;
using System.Data.SqlServerCe;

namespace BSQLCE
{
    public sealed partial class LicenseDatabase : IDBServer
    {
        #region Other server-specific code

        /// <summary>
        /// Returns true only when the returned id is positive. Exceptions go to Errors.Handle and
        /// leave the result false.
        /// </summary>
        public bool TagSave(string name, int type, ref int id, ref string error) {
            bool e = false;
            SqlCeDataReader rd1 = null;
            try {
                try {
                    int isDuplicate = 0;
                    var cmd = new Command(Command.CommandTypes.Text, DataType.Reader, SQLConnectionTypes.SQLCE);
                    cmd.CommandText = "TagGet";
                    cmd.SQLConnection = CommandExt.OpenConnection();
                    cmd.Parameters.Add("@id", SqlDbType.Int, ParameterDirection.Input, 0, id);
                    cmd.Parameters.Add("@value", SqlDbType.VarChar, ParameterDirection.Input, 200, name);
                    rd1 = (SqlCeDataReader)cmd.Execute();

                    #region Check for duplicate
                    try {
                        if (rd1.Read()) {
                            // If the conversion throws, isDuplicate stays 0 and the tag is
                            // inserted. A first column of 3 leads to an update.
                            try { isDuplicate = Global.ConvertValue<int>(rd1[0]); }
                            catch (Exception) { }
                        }
                    }
                    finally {
                        // The reader is closed before the save command opens its own connection.
                        CommandExt.CloseReader(ref rd1);
                    }
                    #endregion

                    #region Save record

                    // A fresh Command is built so that the TagGet parameters are not carried into
                    // the save.
                    cmd = new Command(Command.CommandTypes.Text, DataType.NonQuery, SQLConnectionTypes.SQLCE);
                    cmd.SQLConnection = CommandExt.OpenConnection();
                    if (0 < isDuplicate) {
                        cmd.CommandText = "TagUpdateSingleValue";
                    }
                    else {
                        cmd.CommandText = "TagsInsertSingleValue";
                        // Only an insert sends the type flag. An update passes just the name and
                        // id.
                        cmd.Parameters.Add("@flag", SqlDbType.Int, ParameterDirection.Input, 0, type);
                    }
                    cmd.Parameters.Add("@value", SqlDbType.VarChar, ParameterDirection.Input, 200, name);
                    // As a ReturnValue, @id ignores the incoming id. The procedure's return value
                    // replaces it.
                    cmd.Parameters.Add("@id", SqlDbType.Int, ParameterDirection.ReturnValue, 0, id);
                    cmd.Execute();
                    id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                    e = id > 0;

                    #endregion
                }
                catch (Exception exception) {
                    Errors.Handle(exception, ErrorTypes.Error, "", false, false);
                }
            }
            finally {
                // Closes the reader if an exception escapes before the inner finally has run.
                CommandExt.CloseReader(ref rd1);
            }
            return e;
        }

        #endregion
    }
}

/*
 * Static, stateless helpers for the data layer: they map a cache flag to Command.Cache, rows and
 * views to DataRow, parameter types to DbType or SQL literals, SqlDbType to DbType and DbType to
 * System.Type, and they compare, copy and locate ConnectionData objects. Each method works only on
 * its arguments. Errors are handled per method: some log to ErrorManager, some swallow the
 * exception and return a default, and CreateAvailableConnection and GetParentConnection rethrow.
 * GetSQLParameterValue relies on GetSQLDate for date text, and GetParentConnection walks IParent
 * links until it reaches an IConnectionOwner.
 */
using System;
using Microsoft.Data;
using Microsoft.Data.ConnectionUI;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using ZalriLor;
using ZalriLor.Interfaces;
using static ZalriLor.Extensions;
using BDataManager.Interfaces;
using FilterComponents;
using static FilterComponents.Parameter;
using FilterComponents.Resolver;
using BSource;
namespace BDataManager
{
    /// <summary>
    /// Helper class for the library. Functions are concerned mainly with database connections and parameters.
    /// </summary>
    public sealed class Functions
    {
        public Functions()
        {
        }
        /// <summary>
        /// Translates the bool cache into the Data command Cach enumerator
        /// </summary>
        /// <param name="refresh"></param>
        /// <returns></returns>
        public static Command.Cache CasheActionGet(bool refresh)
        {
            Command.Cache cacheActionRet = Command.Cache.DoNotUse;
            // A true refresh flag maps to Cache.Refresh and false to Cache.Use, so both branches
            // replace the DoNotUse starting value.
            if (refresh)
            {
                cacheActionRet = Command.Cache.Refresh;
            }
            else
            {
                cacheActionRet = Command.Cache.Use;
            }
            return cacheActionRet;
        }
        /// <summary>
        /// Transforms an object into it's datarow representation
        /// </summary>
        /// <param name="obj">object to turn into a datarow</param>
        /// <returns>a datarow</returns>
        public static DataRow ObjectToDataRow(object obj)
        {
            DataRow dbR = null;
            try
            {
                // A DataRow comes back as it is and a DataRowView yields the row it wraps. Any
                // other object, null included, fails both is checks and leaves the result null.
                if (obj is DataRow)
                {
                    #pragma warning disable 219
                    dbR = (DataRow)obj;
                    #pragma warning restore 219
                }
                else if (obj is DataRowView)
                {
                    DataRowView dnew = (DataRowView)obj;
                    if (dnew != null)
                        dbR = dnew.Row;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.AddMessage(ex, ErrorTypes.Error);
            }

            return dbR;
        }
        /// <summary>
        /// Get the sql representation of a parameter
        /// </summary>
        /// <param name="value">value of the parameter</param>
        /// <param name="type">type of the parameter</param>
        /// <returns>sql string representation of the parameter</returns>
        public static string GetSQLParameterValue(object value, ParameterTypes type)
        {
            // Types not handled by the switch, such as Unknown or ValuesList, return the empty
            // string, as does any logged failure.
            string strValue = "";
            // data may be provider by parameters embedded in clausules  
            try
            {
                switch (type)
                {
                    case ParameterTypes.Boolean:
                        // Booleans become the bit literals 1 and 0, with false passed as the
                        // fallback to DefaultValue.
                        strValue = (bool)value.DefaultValue(false) ? "1" : "0";
                        break;
                    case ParameterTypes.DateTime:
                        // The SqlDateTime minimum is passed as the fallback date. The text is
                        // wrapped in CONVERT with SQL Server style 120, the yyyy-mm-dd hh:mi:ss
                        // layout, so the server reads the string in that fixed form.
                        DateTime dt = (DateTime)value.DefaultValue(System.Data.SqlTypes.SqlDateTime.MinValue.Value);
                        strValue = string.Format("CONVERT(DATETIME,'{0}', 120)", Functions.GetSQLDate(dt, false));
                        break;
                    case ParameterTypes.NumberDbl:
                        // Numbers are written unquoted through ToStringDB.
                        strValue = value.ToStringDB();
                        break;
                    case ParameterTypes.NumberInt:
                        strValue = value.ToStringDB();
                        break;
                    case ParameterTypes.Text:
                        // Text is quoted and each embedded single quote is doubled, so it's
                        // becomes 'it''s'.
                        strValue = "'" + value.DefaultValue("").ToStringDB().Replace("'", "''") + "'";
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.AddMessage(ex, ErrorTypes.Error);
            }
            return strValue;
        }
        public static string GetSQLDate(DateTime date, bool noTime)
        {
            string ret = "";
            try
            {
                // The full format is used only when time is wanted and the hour, minute or second
                // is nonzero. A value at midnight, or one whose only time part is milliseconds,
                // gets the short format even when noTime is false.
                if (!noTime && (date.Hour != 0 || date.Minute != 0 || date.Second != 0))
                    ret = date.ToString(ConstantsResolver.SQLDateFormat);
                else
                    ret = date.ToString(ConstantsResolver.SQLDateShortFormat);
            }
            catch (Exception ex)
            {
                ErrorManager.AddMessage(ex, ErrorTypes.Error);
            }

            return ret;
        }

        public static ConnectionData CreateAvailableConnection(ConnectionData sourceConnection, int parentType, string displayString, string key)
        {
            ConnectionData cncData = null;
            try
            {
                // The returned object comes from sourceConnection.Clone(), and only that copy is
                // marked Available and given the linking key, display text and parent type. Any
                // exception, such as one from a null source, is rethrown to the caller.
                cncData = (ConnectionData)sourceConnection.Clone();
                cncData.LinkedConnectionKey = key;
                cncData.DisplayString = displayString;
                cncData.OriginType = ConnectionData.enOriginType.Available;
                cncData.ParentType = parentType;
            }
            catch (Exception ex)
            {
                throw;
            }
            return cncData;
        }
        public static bool EqualConnections(ConnectionData connection1, ConnectionData connection2)
        {
            bool retFlag = false;
            try
            {
                // The result starts true, so two null connections compare equal without a branch
                // of their own. Exactly one null compares unequal.
                retFlag = true;
                if (connection1 != null && connection2 != null)
                {
                    // Two connections must first have matching connection strings, meaning
                    // EvaluateConnection returns 0, and then the same origin type.
                    retFlag = connection1.ConnectionString.EvaluateConnection(connection2.ConnectionString, true) == 0;
                    if (retFlag)
                        retFlag = connection1.OriginType == connection2.OriginType;

                    if (retFlag)
                    {
                        // Some origins add a check: Available connections must also share the
                        // parent type and Saved ones the saved provider connection string. The two
                        // Independent kinds need nothing more.
                        switch (connection1.OriginType)
                        {
                            case ConnectionData.enOriginType.IndependentFull:
                                break;
                            case ConnectionData.enOriginType.IndependentPartial:
                                break;
                            case ConnectionData.enOriginType.Available:
                                retFlag = connection1.ParentType == connection2.ParentType;
                                break;
                            case ConnectionData.enOriginType.Saved:
                                retFlag = connection1.SavedDbProviderConnectionString == connection2.SavedDbProviderConnectionString;
                                break;
                            default:
                                break;
                        }
                    }
                }
                else if (connection1 != null || connection2 != null)
                    retFlag = false;
            }
            catch (Exception ex)
            {
                // Any exception during the comparison counts as a mismatch.
                retFlag = false;
            }
            return retFlag;
        }
        /// <summary>
        /// Retrieve the parent related connection depending on the type of the object owner
        /// this is a quite confusing method because it traverses the parents chain getting the first connection owner object
        /// when found gets the connection data object
        /// </summary>
        /// <param name="owner">object to find connections</param>
        /// <returns>parent related connectionData (no logic)</returns>
        public static ConnectionData GetParentConnection(object owner)
        {
            ConnectionData connectionParent = null;
            try
            {
                // An owner that is not an IParent, or has no parent, yields null.
                if (owner is IParent)
                {
                    #pragma warning disable 219
                    IParent parent = (IParent)owner;
                    #pragma warning restore 219
                    if (parent.ParentObject != null)
                    {
                        System.Object currParent = parent.ParentObject;
                        bool cnnOwner = currParent is IConnectionOwner;
                        // Climbs one ParentObject at a time and stops at the first
                        // IConnectionOwner. When a link is not an IParent, currParent becomes null
                        // and the walk ends with nothing found, and a null ParentObject ends it
                        // the same way.
                        while (!cnnOwner && currParent != null)
                        {
                            if (currParent is IParent)
                            {
                                currParent = ((IParent)currParent).ParentObject;
                                cnnOwner = currParent is IConnectionOwner;
                            }
                            else
                                currParent = null;
                        }
                        if (currParent != null && currParent is IConnectionOwner)
                        {
                            // The result is the owner's Connection.Clone() cast with as, so a
                            // clone of another type comes back null. Exceptions are rethrown, not
                            // logged.
                            connectionParent = ((IConnectionOwner)currParent).Connection.Clone() as ConnectionData;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return connectionParent;
        }

        #region Sql Parameters

        /// <summary>
        /// Single point where parameters are created. 
        /// </summary>
        public static SqlParameter CreateSQLParameter(string name, SqlDbType type, ParameterDirection direction, int size, object value)
        {
            SqlParameter sqlParameter = null;
            try
            {
                // Name, type, size, direction and value are all set in one place. If the
                // constructor or a setter throws, the exception is swallowed and null is returned,
                // so callers must check for null.
                sqlParameter = new SqlParameter(name, type, size) { Direction = direction, Value = value };
            }
            catch (Exception ex)
            {
            }
            return sqlParameter;
        }

        /// <summary>
        /// Transform a SQLDB type into a DB type to be used either in DB specific parameters or for generic parameters
        /// </summary>
        /// <param name="type">current DB type</param>
        /// <returns>equivalent generic DB type</returns>
        public static DbType SQLDBTypeToDBType(SqlDbType type)
        {
            DbType parameterType = DbType.String;
            try
            {
                // Borrows SqlParameter's own mapping, where assigning SqlDbType updates DbType:
                // SqlDbType.Int gives DbType.Int32 and SqlDbType.NVarChar gives DbType.String. A
                // failure keeps the String default.
                SqlParameter dbParameter = new SqlParameter();
                dbParameter.SqlDbType = type;
                parameterType = dbParameter.DbType;
            }
            catch (Exception ex)
            {
            }
            return parameterType;
        }
        public static DbType ParameterTypeToDBType(ParameterTypes type)
        {
            // Unknown, ValuesList and any other type keep AnsiString, the same result as Text.
            // Doubles map to Decimal.
            DbType dataType = DbType.AnsiString;
            try
            {
                switch (type)
                {
                    case ParameterTypes.NumberInt:
                        dataType = DbType.Int32;
                        break;
                    case ParameterTypes.NumberDbl:
                        dataType = DbType.Decimal;
                        break;
                    case ParameterTypes.Text:
                        dataType = DbType.AnsiString;
                        break;
                    case ParameterTypes.Boolean:
                        dataType = DbType.Boolean;
                        break;
                    case ParameterTypes.DateTime:
                        dataType = DbType.DateTime;
                        break;
                    case ParameterTypes.Unknown:
                        break;
                    case ParameterTypes.ValuesList:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
            }

            return dataType;
        }
        /// <summary>
        /// Convert a DB generic type into a system type (used in parameters for example systems)
        /// </summary>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public static Type DBTypeToType(DbType dbType)
        {
            // Types not listed here, such as String, Int32 or DateTime, take the default branch
            // and get the system type of the same name; where none exists Type.GetType returns
            // null, so the result can be null rather than typeof(object).
            Type returnType = typeof(object);
            try
            {
                string strType = "";
                // The date and time kinds listed all map to DateTime, the string kinds listed to
                // String, Binary to a byte array and VarNumeric to Decimal.
                switch (dbType)
                {
                    case DbType.Date:
                        strType = "System.DateTime";
                        break;
                    case DbType.DateTime2:
                        strType = "System.DateTime";
                        break;
                    case DbType.DateTimeOffset:
                        strType = "System.DateTime";
                        break;
                    case DbType.Time:
                        strType = "System.DateTime";
                        break;
                    case DbType.AnsiString:
                        strType = "System.String";
                        break;
                    case DbType.AnsiStringFixedLength:
                        strType = "System.String";
                        break;
                    case DbType.StringFixedLength:
                        strType = "System.String";
                        break;
                    case DbType.Xml:
                        strType = "System.String";
                        break;
                    case DbType.Binary:
                        strType = "System.Byte[]";
                        break;
                    case DbType.VarNumeric:
                        strType = "System.Decimal";
                        break;
                    default:
                        // Other names come straight from the enum: DbType.Guid gives System.Guid
                        // and DbType.Boolean gives System.Boolean.
                        strType = "System." + dbType.ToString();
                        break;
                }
                // If an exception is thrown, the result stays typeof(object).
                returnType = Type.GetType(strType);
            }
            catch (Exception ex)
            {
            }

            return returnType;
        }

        #endregion
    }
}

/*
 * Runs a configured SQL Server Compact command and hands back its result as a DataSet, DataTable,
 * open reader, single value or affected-row count. Both Execute overloads and Fill go through
 * ExecuteCommand, which checks that a connection is available, picks the connection type and calls
 * ExecuteSqlCe. ExecuteSqlCe first tries the result cache. On a miss it builds a SqlCeCommand from
 * the declared parameters, the name/value pairs added with AddParameterWithValue and any text
 * placeholders, then runs it on the caller's connection or on one it opens itself, and stores
 * DataSet and DataTable results back in the cache. The instance fields hold the state these steps
 * share: connection data or a live connection and transaction, parameters, cache action and
 * timeout. The other members build display text, apply parameter defaults and collect
 * result-column descriptions from a returned table or set.
 */
namespace BSQLCE
{
    using BDataDrawer;
    using BDataManager;
    using ZalriLor;
    using Col;
    using FilterComponents;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlServerCe;
    using System.Text.RegularExpressions;

    public partial class Command : IDisposable
    {
        /// <summary>
        /// Chooses the result shape ExecuteSqlCe produces. Only DataSet and DataTable results take
        /// part in caching, in both StoreInCache and TryFetchFromCache.
        /// </summary>
        private DataType _returns;
        /// <summary>
        /// Backs the Type property; StoredProc and Text pick the branch in ExecuteSqlCe,
        /// GetFullText and GetSQLExecText.
        /// </summary>
        private CommandTypes _type;
        private string _commandText;
        /// <summary>
        /// Set to 60 by both constructors and passed to CacheInstanceCall.GetInstance each time the
        /// cache is read or written.
        /// </summary>
        private int _cacheTimeout;
        /// <summary>
        /// Both constructors first assign InstantTDS and then overwrite it with the sqlType
        /// argument, so the stored value is the argument.
        /// </summary>
        private SQLConnectionTypes _sqlConnectionType;
        /// <summary>
        /// Fetch makes ExecuteSqlCe look in the cache before running. Any value other than None
        /// makes it store DataSet and DataTable results afterwards, so Fetch both reads and writes.
        /// </summary>
        private BDataManager.Command.Cache _cacheAction;
        /// <summary>
        /// When null, ExecuteCommand keeps the InstantTDS path. Its string form is also the gate:
        /// if it is empty and no SQLConnection is set, nothing runs.
        /// </summary>
        private ConnectionData _connection;

        /// <summary>
        /// Created lazily by AddParameterWithValue. Its pairs are added to the SqlCeCommand after
        /// the declared parameters, and a pair whose name is already present is skipped.
        /// </summary>
        private BListCollection _parametersWithValue;
        private string _key;
        /// <summary>
        /// When ExecuteSqlCe gets a connection here, it runs on it, opens it if needed and leaves
        /// it open afterwards instead of creating and closing its own.
        /// </summary>
        private DbConnection _sqlConnection;
        /// <summary>
        /// Attached to the SqlCeCommand through an as-cast to SqlCeTransaction, so a transaction of
        /// another provider type arrives as null.
        /// </summary>
        private DbTransaction _sqlTransaction;
        private bool _hasInputForID;
        /// <summary>
        /// Created by the constructors for the same connection type. It is enumerated as
        /// BDataManager.Parameter in ExecuteSqlCe and as FilterComponents.Parameter in
        /// ApplyParameterDefaults.
        /// </summary>
        protected BDataManager.Parameters _colParameters;
        /// <summary>
        /// Replaced by a fresh collection on each GetDataTableFields or GetDataSetFields call that
        /// gets a table or set; the old collection is cleared first.
        /// </summary>
        protected BDataManager.ColumnsCollection _colResultColumns;

        /// <summary>
        /// Raised by ApplyParameterDefaults for each parameter whose value source is
        /// ValueSourceClient, with processing type WithArgData, so a handler can supply that
        /// parameter's values.
        /// </summary>
        public event FilterComponents.Parameter.ParameterProcessingRequestEventHandler ParameterProcessingRequest;

        public Command(CommandTypes type, DataType returns, SQLConnectionTypes sqlType)
        {
            this._cacheTimeout = 60;
            this._sqlConnectionType = SQLConnectionTypes.InstantTDS;
            this._returns = returns;
            this._type = type;
            this._sqlConnectionType = sqlType;
            this._colParameters = new BDataManager.Parameters(sqlType);
        }

        /// <summary>
        /// Same as the other constructor but fixes the command type to Text.
        /// </summary>
        public Command(DataType returns, SQLConnectionTypes sqlType)
        {
            this._cacheTimeout = 60;
            this._sqlConnectionType = SQLConnectionTypes.InstantTDS;
            this._returns = returns;
            this._type = CommandTypes.Text;
            this._sqlConnectionType = sqlType;
            this._colParameters = new BDataManager.Parameters(sqlType);
        }

        public Command Clone()
        {
            return null;
        }

        /// <summary>
        /// Clears the parameter collection returned for this command; the connection, transaction
        /// and added name/value pairs are left as they are.
        /// </summary>
        public void Dispose()
        {
            Holders.ClearIfListCall.Clear(Holders.CommandParametersCall.GetParameters(this));
        }

        /// <summary>
        /// Errors are passed to Errors.Handle as Critical and the method then returns false. data
        /// is passed by value, so the caller sees results only when it passed a DataSet or
        /// DataTable that is filled in place. A new table built inside is not handed back. Column
        /// collection runs only when the run succeeded, getResultColumns is set and the result is a
        /// DataTable.
        /// </summary>
        public bool Execute(bool getResultColumns, object data)
        {
            bool flag = false;
            try
            {
                flag = this.ExecuteCommand(this, this._returns, ref data);
                if (flag && (getResultColumns && (data is DataTable)))
                {
                    Holders.GetDataTableFieldsCall.GetDataTableFields(this, (DataTable)data, false, false);
                }
            }
            catch (Exception exception)
            {
                Errors.Handle(exception, ErrorTypes.Critical, "", false, false);
            }
            return flag;
        }

        /// <summary>
        /// Unlike Execute, exceptions are not handled here but thrown on to the caller. As with
        /// Execute, results reach the caller only through a DataSet or DataTable object it passed
        /// in.
        /// </summary>
        public bool Fill(object data, string tables)
        {
            bool flag = false;
            try
            {
                flag = this.ExecuteCommand(this, this._returns, ref data);
            }
            catch (Exception)
            {
                flag = false;
                throw;
            }
            return flag;
        }

        /// <summary>
        /// Returns whatever ExecuteSqlCe left in data: a fresh or cached set or table, a reader or
        /// a single value. It returns null when the gate fails or the connection type is not
        /// InstantTDS. The success flag is dropped and exceptions propagate.
        /// </summary>
        public object Execute()
        {
            object data = null;
            this.ExecuteCommand(this, this._returns, ref data);
            return data;
        }

        /// <summary>
        /// The connection checks use this instance, not the command argument; every caller here
        /// passes this, so the two are the same object.
        /// </summary>
        private bool ExecuteCommand(Command command, DataType returns, ref object data)
        {
            bool flag = false;
            bool hasConnection = !(Holders.SQLConnectionCall.GetSQLConnection(this) == null);
            // Returns false before any work only when the connection data converts to an empty
            // string and no live connection is set. A live connection alone is enough to go on.
            if (Holders.StringsEqualCall.Equal(Holders.ConvertToStringCall.ConvertToString(Holders.ValueOrDefaultCall.GetValueOrDefault(this._connection, "")), ""))
            {
                if (!hasConnection)
                {
                    return false;
                }
            }
            // InstantTDS is the default, so a command with only SQLConnection set and no
            // connection data still takes the SQL Server Compact path.
            SQLConnectionTypes sqlType = SQLConnectionTypes.InstantTDS;
            if (this._connection != null)
            {
                sqlType = Holders.ConnectionTypeCall.GetConnectionType(this._connection);
            }
            switch (sqlType)
            {
                case SQLConnectionTypes.InstantTDS:
                    flag = this.ExecuteSqlCe(command, returns, ref data);
                    break;

                // For InstantOLE and any unlisted type, flag stays false and nothing runs.
                case SQLConnectionTypes.InstantOLE:
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Steps: connection gate, cache lookup, command build, parameter mapping, open, run by
        /// result type, write back result and identity values, clean up, then cache store.
        /// Exceptions are rethrown after the finally block has done its cleanup.
        /// </summary>
        private bool ExecuteSqlCe(Command command, DataType returns, ref object data)
        {
            // hasConnection is needed again later: it decides whether this method creates, and
            // later closes, its own connection.
            bool hasConnection = !(Holders.SQLConnectionCall.GetSQLConnection(this) == null);
            if (Holders.StringsEqualCall.Equal(Holders.ConvertToStringCall.ConvertToString(Holders.ValueOrDefaultCall.GetValueOrDefault(this._connection, "")), ""))
            {
                if (!hasConnection)
                {
                    return false;
                }
            }
            string identifier = "";
            BDataDrawer.Data cachedData = null;
            try
            {
                // On a cache hit data has already been replaced with the cached object, and the
                // method returns before any connection is opened or command built.
                if (this.TryFetchFromCache(command, returns, ref cachedData, ref identifier, ref data))
                {
                    return true;
                }
                SqlCeCommand cmd = null;
                // Set only when the reader was opened with CloseConnection; it tells the finally
                // block to leave both the command and the connection to the reader.
                bool readerOwnsConnection = false;
                SqlCeConnection cntSQL = Holders.SQLConnectionCall.GetSQLConnection(this) as SqlCeConnection;
                // These hold the names of ReturnValue parameters that matched the two resource
                // strings. While empty, the result and identity follow-up steps are skipped.
                string identityParameter = string.Empty;
                string resultParameter = string.Empty;
                try
                {
                    string returnName;
                    if (!hasConnection)
                    {
                        // The connection made here from the connection string is closed and
                        // disposed in the finally block, unless a reader has taken it over.
                        cntSQL = Holders.NewSqlCeConnectionCall.Create(Holders.ConnectionStringCall.GetConnectionString(this._connection));
                    }
                    cmd = Holders.NewSqlCeCommandCall.Create();
                    Holders.SetCommandTimeoutCall.SetCommandTimeout(cmd, 0);
                    switch (Holders.CommandTypeCall.GetCommandType(command))
                    {
                        // Every parameter not in the ReturnValue direction is converted by
                        // SqlCeParameterCall and sent. ReturnValue parameters are never sent;
                        // their names are only checked against the two resource strings.
                        case CommandTypes.StoredProc:
                            Holders.SetCommandTypeCall.SetCommandType(cmd, CommandType.StoredProcedure);
                            Holders.SetCommandTextCall.SetCommandText(cmd, Holders.CommandTextCall.GetCommandText(command));
                            foreach (BDataManager.Parameter parameter in Holders.CommandParametersCall.GetParameters(command))
                            {
                                if (Holders.ParameterDirectionCall.GetDirection(parameter) != ParameterDirection.ReturnValue)
                                {
                                    SqlCeParameter sqlParameter = Holders.SqlParametersAddCall.Add(Holders.SqlParametersCall.GetParameters(cmd), Holders.SqlCeParameterCall.GetSqlCeParameter(parameter));
                                    continue;
                                }
                                // The name is lowercased before comparison. A null name is
                                // skipped, and a name matching the first string is never tested
                                // against the second. If several parameters match, the last one's
                                // name is kept.
                                returnName = Holders.ToLowerInvariantCall.ToLowerInvariant(Holders.ParameterNameCall.GetName(parameter));
                                if (returnName == null)
                                {
                                    continue;
                                }
                                if (Holders.StringsEqualCall.Equal(returnName, Holders.EmbeddedResources.vq(136)))
                                {
                                    identityParameter = Holders.ParameterNameCall.GetName(parameter);
                                }
                                else if (Holders.StringsEqualCall.Equal(returnName, Holders.EmbeddedResources.vq(143)))
                                {
                                    resultParameter = Holders.ParameterNameCall.GetName(parameter);
                                }
                            }
                            break;

                        // When declared parameters exist, they are mapped exactly as in the
                        // stored-procedure branch. Otherwise the text is scanned for placeholders.
                        case CommandTypes.Text:
                        {
                            Holders.SetCommandTypeCall.SetCommandType(cmd, CommandType.Text);
                            string text = Holders.CommandTextCall.GetCommandText(command);
                            if ((Holders.CommandParametersCall.GetParameters(command) != null) && (Holders.ParametersCountCall.GetCount(Holders.CommandParametersCall.GetParameters(command)) > 0))
                            {
                                foreach (BDataManager.Parameter parameter in Holders.CommandParametersCall.GetParameters(command))
                                {
                                    if (Holders.ParameterDirectionCall.GetDirection(parameter) != ParameterDirection.ReturnValue)
                                    {
                                        SqlCeParameter sqlParameter = Holders.SqlParametersAddCall.Add(Holders.SqlParametersCall.GetParameters(cmd), Holders.SqlCeParameterCall.GetSqlCeParameter(parameter));
                                        continue;
                                    }
                                    returnName = Holders.ToLowerInvariantCall.ToLowerInvariant(Holders.ParameterNameCall.GetName(parameter));
                                    if (returnName == null)
                                    {
                                        continue;
                                    }
                                    if (Holders.StringsEqualCall.Equal(returnName, Holders.EmbeddedResources.vq(136)))
                                    {
                                        identityParameter = Holders.ParameterNameCall.GetName(parameter);
                                    }
                                    else if (Holders.StringsEqualCall.Equal(returnName, Holders.EmbeddedResources.vq(143)))
                                    {
                                        resultParameter = Holders.ParameterNameCall.GetName(parameter);
                                    }
                                }
                            }
                            else
                            {
                                // The parser runs with InstantTDS regardless of the command's own
                                // connection type.
                                SQLParameterParser parser = Holders.NewParameterParserCall.Create(text, SQLConnectionTypes.InstantTDS);
                                // Matches are walked from last to first so that rewriting one span
                                // does not move the Index of matches earlier in the text. For "a
                                // {x} b {y}", {y} is replaced first and {x} keeps its index.
                                for (int i = Holders.MatchCountCall.GetCount(Holders.ParserMatchesCall.GetMatches(parser)) - 1; i > -1; i--)
                                {
                                    Match match = Holders.MatchAtCall.GetMatch(Holders.ParserMatchesCall.GetMatches(parser), i);
                                    // The braces are trimmed from the match value to get the name,
                                    // so "{x}" becomes "x", which is compared with each declared
                                    // parameter name.
                                    string parameterName = Holders.TrimCall.Trim(Holders.MatchValueCall.GetValue(match), '{', '}');
                                    foreach (BDataManager.Parameter parameter in Holders.CommandParametersCall.GetParameters(command))
                                    {
                                        if (Holders.StringsEqualCall.Equal(Holders.ParameterNameCall.GetName(parameter), parameterName))
                                        {
                                            // The cloned parameter is renamed from a new Guid
                                            // formatted with vq(162) and inserted at position 0.
                                            // Because of the reverse walk, the inserted parameters
                                            // end up in the order they appear in the text.
                                            if (!Holders.SqlParametersContainsCall.Contains(Holders.SqlParametersCall.GetParameters(cmd), Holders.ParameterNameCall.GetName(parameter)))
                                            {
                                                BDataManager.Parameter parameterCopy = (BDataManager.Parameter) Holders.ParameterCloneCall.Clone(parameter);
                                                Guid uid = Holders.NewGuidCall.NewGuid();
                                                Holders.SetParameterNameCall.SetName(parameterCopy, Holders.GuidToStringCall.GuidToString(ref uid, Holders.EmbeddedResources.vq(162)));
                                                SqlCeParameter sqlParameter = Holders.SqlCeParameterCall.GetSqlCeParameter(parameterCopy);
                                                Holders.SqlParametersInsertCall.Insert(Holders.SqlParametersCall.GetParameters(cmd), 0, sqlParameter);
                                            }
                                            // The match span is replaced by the parameter name
                                            // wrapped in vq(165) and vq(168), using the match's
                                            // index and length in the current text.
                                            Holders.ReplaceAtCall.ReplaceAt(ref text, Holders.MatchIndexCall.GetIndex(match), Holders.MatchLengthCall.GetLength(match), Holders.ParameterNameCall.GetName(parameter), Holders.EmbeddedResources.vq(165), Holders.EmbeddedResources.vq(168));
                                        }
                                    }
                                }
                            }
                            // Set only after all replacements, so the command gets the fully
                            // rewritten text.
                            Holders.SetCommandTextCall.SetCommandText(cmd, text);
                            break;
                        }
                    }
                    // Added after the declared parameters and skipped when the name is already in
                    // the command, so a declared parameter wins over an added pair with the same
                    // name.
                    if (this._parametersWithValue != null)
                    {
                        foreach (BListItem listItem in this._parametersWithValue)
                        {
                            if (!Holders.SqlParametersContainsCall.Contains(Holders.SqlParametersCall.GetParameters(cmd), Holders.ListItemTextCall.GetText(listItem)))
                            {
                                SqlCeParameter sqlParameter = Holders.AddWithValueCall.AddWithValue(Holders.SqlParametersCall.GetParameters(cmd), Holders.ListItemTextCall.GetText(listItem), Holders.ListItemValueCall.GetValue(listItem));
                            }
                        }
                    }
                    // The connection is attached after parameter mapping; the transaction only
                    // when one is set on this instance.
                    Holders.SetConnectionCall.SetConnection(cmd, cntSQL);
                    if (Holders.SQLTransactionCall.GetSQLTransaction(this) != null)
                    {
                        Holders.SetTransactionCall.SetTransaction(cmd, Holders.SQLTransactionCall.GetSQLTransaction(this) as SqlCeTransaction);
                    }
                    // Changed only on the SQLResult path, so a result parameter receives 0 for
                    // every other return type.
                    int result = 0;
                    // Opened only when not already open. A caller's connection stays open after
                    // the call because cleanup only closes connections created here.
                    if (Holders.ConnectionStateCall.GetState(cntSQL) != ConnectionState.Open)
                    {
                        Holders.ConnectionOpenCall.Open(cntSQL);
                    }
                    switch (returns)
                    {
                        // A DataSet passed in is reused so its existing tables receive the rows.
                        // Otherwise a new, empty set is filled.
                        case DataType.DataSet:
                        {
                            DataSet set = null;
                            if (data is DataSet)
                            {
                                set = data as DataSet;
                            }
                            else
                            {
                                set = new DataSet();
                            }
                            SqlCeDataAdapter setAdapter = Holders.NewDataAdapterCall.Create(cmd);
                            // Maps the adapter's source names to the existing table names: index 0
                            // uses vq(171) alone, later ones append the index. For a set with
                            // tables Orders and Lines, vq(171) maps to Orders and vq(171)+"1" to
                            // Lines. An empty set gets no mappings.
                            for (int j = 0; j <= (Holders.TablesCountCall.GetCount(Holders.DataSetTablesCall.GetTables(set)) - 1); j++)
                            {
                                string tableSuffix = "";
                                if (j > 0)
                                {
                                    tableSuffix = Holders.IntToStringCall.IntToString(ref j);
                                }
                                DataTableMapping mapping = Holders.TableMappingsAddCall.Add(Holders.TableMappingsCall.GetTableMappings(setAdapter), Holders.ConcatCall.Concat(Holders.EmbeddedResources.vq(171), tableSuffix), Holders.TableNameCall.GetTableName(Holders.TableAtCall.GetTable(Holders.DataSetTablesCall.GetTables(set), j)));
                            }
                            Holders.FillSetCall.Fill(setAdapter, set);
                            Holders.DisposeCall.Dispose(setAdapter);
                            data = set;
                            break;
                        }
                        // A DataTable passed in is reused and filled in place; otherwise a new one
                        // is filled. The returned row count is not used further.
                        case DataType.DataTable:
                        {
                            DataTable table = null;
                            if (data is DataTable)
                            {
                                table = data as DataTable;
                            }
                            else
                            {
                                table = new DataTable();
                            }
                            SqlCeDataAdapter tableAdapter = Holders.NewDataAdapterCall.Create(cmd);
                            int rows = Holders.FillTableCall.Fill(tableAdapter, table);
                            Holders.DisposeCall.Dispose(tableAdapter);
                            data = table;
                            break;
                        }
                        case DataType.SQLDataReader:
                            // Reader results are returned open. When this method opened the
                            // connection, the reader closes it when the reader is closed.
                            if (hasConnection)
                            {
                                data = Holders.ExecuteReaderCall.ExecuteReader(cmd);
                            }
                            else
                            {
                                data = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                                readerOwnsConnection = true;
                            }
                            break;

                        // Stores the value returned by ExecuteScalarCall in data, not a reader.
                        case DataType.SQLDataTableReader:
                            data = Holders.ExecuteScalarCall.ExecuteScalar(cmd);
                            break;

                        // Only the count is kept; data is left as it was passed in.
                        case DataType.SQLResult:
                            result = Holders.ExecuteNonQueryCall.ExecuteNonQuery(cmd);
                            break;
                    }
                    // The count from the SQLResult path, or 0, is written to the matched result
                    // parameter through SetOutputValue.
                    if (!Holders.IsNullOrEmptyCall.IsNullOrEmpty(resultParameter))
                    {
                        this.SetOutputValue(Holders.ParameterByNameCall.GetParameter(Holders.CommandParametersCall.GetParameters(command), resultParameter), result);
                    }
                    // The identity is read with a second statement on the same command and
                    // connection after the main run. This keeps it in the same session; it is a
                    // text statement with no parameters.
                    if (!Holders.IsNullOrEmptyCall.IsNullOrEmpty(identityParameter))
                    {
                        Holders.SetCommandTypeCall.SetCommandType(cmd, CommandType.Text);
                        // The command still holds the parameters from the main run, so they are
                        // cleared before its text is replaced.
                        cmd.Parameters.Clear();
                        Holders.SetCommandTextCall.SetCommandText(cmd, Holders.EmbeddedResources.vq(182));
                        object identity = Holders.ExecuteScalarCall.ExecuteScalar(cmd);
                        // The identity value reaches the parameter only if that parameter's DbType
                        // is Int16, Int32 or Int64; SetOutputValue ignores other types.
                        this.SetOutputValue(Holders.ParameterByNameCall.GetParameter(Holders.CommandParametersCall.GetParameters(command), identityParameter), identity);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // Runs on success and failure. It skips disposal while a reader holds the
                    // connection, and closes only a connection created in this call.
                    if ((cmd != null) && !readerOwnsConnection)
                    {
                        Holders.DisposeCall.Dispose(cmd);
                    }
                    if ((cntSQL != null) && !hasConnection && !readerOwnsConnection)
                    {
                        Holders.ConnectionCloseCall.Close(cntSQL);
                        Holders.ConnectionDisposeCall.Dispose(cntSQL);
                    }
                }
                // Reached only when the run did not throw, so failed runs never write to the
                // cache.
                this.StoreInCache(command, returns, cachedData, identifier, data);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Converts the value to a string, then to the integer width of the parameter's DbType. For
        /// example, an identity of 42 returned as a decimal becomes "42" and then Int32 42.
        /// Parameters of any other DbType keep their old value.
        /// </summary>
        private void SetOutputValue(BDataManager.Parameter parameter, object value)
        {
            switch (Holders.ParameterDBTypeCall.GetDBType(parameter))
            {
                case DbType.Int16:
                    Holders.SetParameterValueCall.SetValue(parameter, Holders.ToInt16Call.ToInt16(Holders.ConvertToStringCall.ConvertToString(value)));
                    return;

                case DbType.Int32:
                    Holders.SetParameterValueCall.SetValue(parameter, Holders.ToInt32Call.ToInt32(Holders.ConvertToStringCall.ConvertToString(value)));
                    return;

                case DbType.Int64:
                    Holders.SetParameterValueCall.SetValue(parameter, Holders.ToInt64Call.ToInt64(Holders.ConvertToStringCall.ConvertToString(value)));
                    return;
            }
        }

        /// <summary>
        /// Stores nothing when the cache action is None or the result type is not DataSet or
        /// DataTable. The incoming cacheData is overwritten with a fresh GetInstance call, and the
        /// AddItem result is not checked.
        /// </summary>
        private void StoreInCache(Command command, DataType returns, BDataDrawer.Data cacheData, string identifier, object result)
        {
            if (Holders.CacheActionCall.GetCacheAction(command) != BDataManager.Command.Cache.None)
            {
                object returnsValue = returns;
                object[] cachedTypes = new object[] { DataType.DataSet, DataType.DataTable };
                if (Holders.ArrayContainsCall.Contains(returnsValue, cachedTypes))
                {
                    // The identifier is empty when TryFetchFromCache did not run its lookup, for
                    // example when the cache action was not Fetch. In that case it is computed
                    // here.
                    if (Holders.StringsEqualCall.Equal(identifier, ""))
                    {
                        identifier = Holders.CommandIdentifierCall.GetIdentifier(command);
                    }
                    cacheData = Holders.CacheInstanceCall.GetInstance(this._cacheTimeout);
                    bool flag = Holders.CacheAddItemCall.AddItem(cacheData, result, identifier, returns);
                }
            }
        }

        /// <summary>
        /// Looks up only when the cache action is exactly Fetch and the result type is DataSet or
        /// DataTable. On a miss it still passes out the identifier and cache instance through ref,
        /// so StoreInCache can reuse the identifier.
        /// </summary>
        private bool TryFetchFromCache(Command command, DataType returns, ref BDataDrawer.Data cacheData, ref string identifier, ref object result)
        {
            bool flag = false;
            if (Holders.CacheActionCall.GetCacheAction(command) == BDataManager.Command.Cache.Fetch)
            {
                object returnsValue = returns;
                object[] cachedTypes = new object[] { DataType.DataSet, DataType.DataTable };
                if (Holders.ArrayContainsCall.Contains(returnsValue, cachedTypes))
                {
                    identifier = Holders.CommandIdentifierCall.GetIdentifier(command);
                    cacheData = Holders.CacheInstanceCall.GetInstance(this._cacheTimeout);
                    BDataDrawer.DataItem item = Holders.CacheItemCall.GetItem(cacheData, identifier, returns);
                    if (item != null)
                    {
                        switch (returns)
                        {
                            case DataType.DataSet:
                                result = (DataSet) Holders.DataItemCall.GetData(item);
                                break;

                            case DataType.DataTable:
                                result = (DataTable) Holders.DataItemCall.GetData(item);
                                break;

                            case DataType.SQLDataReader:
                                result = (SqlCeDataReader) Holders.DataItemCall.GetData(item);
                                break;
                        }
                        // true means an item was found and result was replaced; ExecuteSqlCe then
                        // returns without running the command.
                        flag = true;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Builds the cache key: command text plus vq(112), then for each parameter its name, '«'
        /// and its value as a string (an empty string when unset), formatted with vq(115), then the
        /// connection string and vq(112) when connection data exists. Same text, parameter values
        /// and connection give the same key. Exceptions are swallowed and return whatever was built
        /// so far.
        /// </summary>
        public static string GetIdentifier(Command cmd)
        {
            string str = "";
            try
            {
                str = Holders.ConcatCall.Concat(Holders.CommandTextCall.GetCommandText(cmd), Holders.EmbeddedResources.vq(112));
                foreach (BDataManager.Parameter parameter in Holders.CommandParametersCall.GetParameters(cmd))
                {
                    str = Holders.ConcatCall.Concat(str, Holders.FormatThreeCall.Format(Holders.EmbeddedResources.vq(115), Holders.ParameterNameCall.GetName(parameter), '«', Holders.ConvertToStringCall.ConvertToString(Holders.ParameterValueOrDefaultCall.GetValueOrDefault(parameter, ""))));
                }
                if (Holders.CommandConnectionCall.GetConnection(cmd) != null)
                {
                    str = Holders.ConcatThreeCall.Concat(str, Holders.ConnectionStringCall.GetConnectionString(Holders.CommandConnectionCall.GetConnection(cmd)), Holders.EmbeddedResources.vq(112));
                }
            }
            catch (Exception)
            {
            }
            return str;
        }

        /// <summary>
        /// With resetCollection set, earlier pairs are dropped before this one is added; otherwise
        /// pairs accumulate across calls. Errors are reported as Warning and not thrown.
        /// </summary>
        public void AddParameterWithValue(string name, object value, bool resetCollection)
        {
            try
            {
                if (resetCollection && (this._parametersWithValue != null))
                {
                    this._parametersWithValue = null;
                }
                if (this._parametersWithValue == null)
                {
                    this._parametersWithValue = new BListCollection();
                }
                BListItem item = this._parametersWithValue.Add(name, value);
            }
            catch (Exception exception)
            {
                Errors.Handle(exception, ErrorTypes.Warning, "", false, false);
            }
        }

        /// <summary>
        /// Applies defaults to this instance itself; returns false when an exception stopped the
        /// loop.
        /// </summary>
        public bool ApplyDefaultValues()
        {
            return this.ApplyParameterDefaults(this);
        }

        /// <summary>
        /// The collection set here is the one enumerated during execution, default application and
        /// Dispose.
        /// </summary>
        public BDataManager.Parameters Parameters
        {
            get
            {
                return this._colParameters;
            }
            set
            {
                this._colParameters = value;
            }
        }

        /// <summary>
        /// None disables caching; Fetch reads and stores; any other value stores without reading.
        /// </summary>
        public BDataManager.Command.Cache CacheAction
        {
            get
            {
                return this._cacheAction;
            }
            set
            {
                this._cacheAction = value;
            }
        }

        /// <summary>
        /// Passed to the cache instance on every lookup and store.
        /// </summary>
        public int CacheTimeout
        {
            get
            {
                return this._cacheTimeout;
            }
            set
            {
                this._cacheTimeout = value;
            }
        }

        public CommandTypes Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        public string CommandText
        {
            get
            {
                return this._commandText;
            }
            set
            {
                this._commandText = value;
            }
        }

        /// <summary>
        /// Its string form decides whether the command can run when no live SQLConnection is set,
        /// and its connection type picks the execution path.
        /// </summary>
        public ConnectionData Connection
        {
            get
            {
                return this._connection;
            }
            set
            {
                this._connection = value;
            }
        }

        public SQLConnectionTypes SQLConnectionType
        {
            get
            {
                return this._sqlConnectionType;
            }
        }

        public DataType Returns
        {
            get
            {
                return this._returns;
            }
            set
            {
                this._returns = value;
            }
        }

        public string Key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        /// <summary>
        /// A connection set here is used as is and left open after execution.
        /// </summary>
        public DbConnection SQLConnection
        {
            get
            {
                return this._sqlConnection;
            }
            set
            {
                this._sqlConnection = value;
            }
        }

        /// <summary>
        /// Attached to the command only if it is a SqlCeTransaction; the as-cast turns other types
        /// into null.
        /// </summary>
        public DbTransaction SQLTransaction
        {
            get
            {
                return this._sqlTransaction;
            }
            set
            {
                this._sqlTransaction = value;
            }
        }

        /// <summary>
        /// For stored procedures, appends each non-ReturnValue parameter name formatted with vq(1),
        /// then strips the last vq(12) separator. Text commands return the command text unchanged.
        /// Exceptions leave the partial or empty string.
        /// </summary>
        public string GetFullText()
        {
            string st = "";
            try
            {
                switch (Holders.CommandTypeCall.GetCommandType(this))
                {
                    case CommandTypes.StoredProc:
                        st = Holders.CommandTextCall.GetCommandText(this);
                        foreach (BDataManager.Parameter parameter in Holders.CommandParametersCall.GetParameters(this))
                        {
                            if (Holders.ParameterDirectionCall.GetDirection(parameter) != ParameterDirection.ReturnValue)
                            {
                                st = Holders.ConcatCall.Concat(st, Holders.FormatCall.Format(Holders.EmbeddedResources.vq(1), Holders.ParameterNameCall.GetName(parameter)));
                            }
                        }
                        string s = Holders.RemoveLastSeparatorCall.RemoveLastSeparator(ref st, Holders.EmbeddedResources.vq(12), false);
                        break;

                    case CommandTypes.Text:
                        st = Holders.CommandTextCall.GetCommandText(this);
                        break;
                }
            }
            catch (Exception)
            {
            }
            return st;
        }

        public bool RetrieveParameters()
        {
            bool flag = false;
            switch (Holders.ConnectionTypeCall.GetConnectionType(this._connection))
            {
                case SQLConnectionTypes.InstantTDS:
                case SQLConnectionTypes.InstantOLE:
                    break;
            }
            return flag;
        }

        public BDataManager.ColumnsCollection ResultColumns
        {
            get
            {
                return this._colResultColumns;
            }
            set
            {
                this._colResultColumns = value;
            }
        }

        /// <summary>
        /// Clears the current column collection but keeps the reference; the next Get...Fields call
        /// replaces it.
        /// </summary>
        public void ResetDataTableFields()
        {
            Holders.ClearIfListCall.Clear(this._colResultColumns);
        }

        /// <summary>
        /// With a null table and executeIfNecessary set, it calls Execute(true, null). If that run
        /// yields a DataTable, Execute calls back through GetDataTableFieldsCall with the filled
        /// table and excludeRTagColumns false, and that nested call builds the columns. The finally
        /// block has nothing to dispose here because dt is still null.
        /// </summary>
        public void GetDataTableFields(DataTable dt, bool executeIfNecessary, bool excludeRTagColumns)
        {
            bool flag = false;
            try
            {
                if ((dt == null) && executeIfNecessary)
                {
                    flag = true;
                    bool executed = this.Execute(true, dt);
                    return;
                }
                // Without a table and without executeIfNecessary, the collection is cleared and
                // not replaced.
                Holders.ClearIfListCall.Clear(this._colResultColumns);
                if (dt != null)
                {
                    this._colResultColumns = Holders.NewColumnsCollectionCall.Create();
                    Holders.SetUseParentInKeyCall.SetUseParentInKey(this._colResultColumns, false);
                    foreach (DataColumn column in Holders.TableColumnsCall.GetColumns(dt))
                    {
                        // With excludeRTagColumns set, a column whose name equals vq(15) in a
                        // case-insensitive comparison is skipped; every other column is added with
                        // its name, data type and table name.
                        if (!excludeRTagColumns || (Holders.StringCompareCall.Compare(Holders.ColumnNameCall.GetColumnName(column), Holders.EmbeddedResources.vq(15), true) != 0))
                        {
                            Holders.ColumnsAddCall.Add(this._colResultColumns, Holders.NewColumnDataCall.Create(Holders.ColumnNameCall.GetColumnName(column), Holders.ColumnDataTypeCall.GetDataType(column), Holders.TableNameCall.GetTableName(dt)));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (flag && (dt != null))
                {
                    Holders.DisposeIfSetCall.Dispose(dt);
                }
            }
        }

        /// <summary>
        /// Executes only when Returns is DataSet; for other return types a null set just clears the
        /// collection. Execute collects columns only for DataTable results, so this path does not
        /// fill the collection from the new set.
        /// </summary>
        public void GetDataSetFields(DataSet ds, bool executeIfNecessary, bool excludeRTagColumns)
        {
            bool flag = false;
            try
            {
                if ((ds == null) && executeIfNecessary)
                {
                    if (Holders.CommandReturnsCall.GetReturns(this) == DataType.DataSet)
                    {
                        flag = true;
                        bool executed = this.Execute(true, ds);
                        return;
                    }
                }
                Holders.ClearIfListCall.Clear(this._colResultColumns);
                if (ds != null)
                {
                    this._colResultColumns = Holders.NewColumnsCollectionCall.Create();
                    // Parent names are used in keys only when the set has more than one table,
                    // since column names can then repeat across tables.
                    Holders.SetUseParentInKeyCall.SetUseParentInKey(this._colResultColumns, Holders.TablesCountCall.GetCount(Holders.DataSetTablesCall.GetTables(ds)) > 1);
                    foreach (DataTable table in Holders.DataSetTablesCall.GetTables(ds))
                    {
                        // With excludeRTagColumns set, a table named vq(52) in a case-insensitive
                        // comparison is skipped whole, and columns named vq(15) are dropped in the
                        // remaining tables.
                        if (!excludeRTagColumns || (Holders.StringCompareCall.Compare(Holders.TableNameCall.GetTableName(table), Holders.EmbeddedResources.vq(52), true) != 0))
                        {
                            foreach (DataColumn column in Holders.TableColumnsCall.GetColumns(table))
                            {
                                if (!excludeRTagColumns || Holders.StringsDifferCall.Differ(Holders.ColumnNameCall.GetColumnName(column), Holders.EmbeddedResources.vq(15)))
                                {
                                    Holders.ColumnsAddCall.Add(this._colResultColumns, Holders.NewColumnDataCall.Create(Holders.ColumnNameCall.GetColumnName(column), Holders.ColumnDataTypeCall.GetDataType(column), Holders.TableNameCall.GetTableName(table)));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (flag && (ds != null))
                {
                    Holders.DisposeIfSetCall.Dispose(ds);
                }
            }
        }

        /// <summary>
        /// Applies defaults to the object returned by CommandCloneCall.Clone(this), not to this
        /// instance. For stored procedures it joins vq(101), the procedure text and each
        /// non-ReturnValue parameter as name plus value formatted with vq(1), then strips the last
        /// vq(12). Exceptions yield the partial or empty string.
        /// </summary>
        public string GetSQLExecText()
        {
            string st = "";
            try
            {
                Command cmd = Holders.CommandCloneCall.Clone(this);
                bool flag = this.ApplyParameterDefaults(cmd);
                switch (Holders.CommandTypeCall.GetCommandType(cmd))
                {
                    case CommandTypes.StoredProc:
                        st = Holders.ConcatCall.Concat(Holders.EmbeddedResources.vq(101), Holders.CommandTextCall.GetCommandText(cmd));
                        foreach (BDataManager.Parameter parameter in Holders.CommandParametersCall.GetParameters(cmd))
                        {
                            if (Holders.ParameterDirectionCall.GetDirection(parameter) != ParameterDirection.ReturnValue)
                            {
                                st = Holders.ConcatCall.Concat(st, Holders.FormatCall.Format(Holders.EmbeddedResources.vq(1), Holders.ConcatObjectsCall.Concat(Holders.ParameterNameCall.GetName(parameter), Holders.ParameterValueCall.GetValue(parameter))));
                            }
                        }
                        string s = Holders.RemoveLastSeparatorCall.RemoveLastSeparator(ref st, Holders.EmbeddedResources.vq(12), false);
                        break;

                    case CommandTypes.Text:
                        st = Holders.CommandTextCall.GetCommandText(cmd);
                        break;
                }
            }
            catch (Exception)
            {
            }
            return st;
        }

        /// <summary>
        /// For each parameter, fills its value list from its value source, then copies the first
        /// value into the same-named parameter of the command. Returns true only when every
        /// parameter was processed. An exception stops the loop, leaves earlier parameters changed,
        /// is reported as Warning and returns false.
        /// </summary>
        private bool ApplyParameterDefaults(Command command)
        {
            bool flag = false;
            try
            {
                foreach (FilterComponents.Parameter parameter in Holders.CommandParametersCall.GetParameters(command))
                {
                    switch (Holders.ValueSourceCall.GetValueSource(parameter))
                    {
                        case FilterComponents.Parameter.ValueSourceTypes.Constant:
                            // A non-empty DefaultValues list replaces the value list, with
                            // Date-typed parameters converting each default through ToDateCall.
                            // Defaults {3, 5} give values [3, 5], and 3 becomes the parameter
                            // value.
                            if ((Holders.DefaultValuesCall.GetDefaultValues(parameter) != null) && (Holders.CollectionCountCall.GetCount(Holders.DefaultValuesCall.GetDefaultValues(parameter)) > 0))
                            {
                                Holders.ListClearCall.Clear(Holders.ParameterValuesCall.GetValues(parameter));
                                SimpleTypes valueType = Holders.SimpleTypeCall.GetSimpleType(parameter);
                                foreach (object value in Holders.DefaultValuesCall.GetDefaultValues(parameter))
                                {
                                    if (valueType == SimpleTypes.Date)
                                    {
                                        int dateIndex = Holders.ListAddCall.Add(Holders.ParameterValuesCall.GetValues(parameter), Holders.ToDateCall.ToDate(value));
                                    }
                                    else
                                    {
                                        int valueIndex = Holders.ListAddCall.Add(Holders.ParameterValuesCall.GetValues(parameter), value);
                                    }
                                }
                                break;
                            }
                            // Without a DefaultValues list, the single DefaultValue is appended to
                            // the value list without clearing it first.
                            int defaultIndex = Holders.ListAddCall.Add(Holders.ParameterValuesCall.GetValues(parameter), Holders.SameValueCall.GetValue(Holders.DefaultValueCall.GetDefaultValue(parameter)));
                            break;

                        case FilterComponents.Parameter.ValueSourceTypes.ValueSourceClient:
                            // Nothing happens for client-sourced parameters unless a handler is
                            // subscribed; the handler fills the value list.
                            if (this.ParameterProcessingRequest != null)
                            {
                                FilterComponents.Parameter.ParameterProcessingEventArgs args = Holders.NewProcessingEventArgsCall.Create();
                                Holders.SetProcessingTypeCall.SetProcessingType(args, FilterComponents.Parameter.ParameterProcessingEventArgs.ParameterProcessinTypes.WithArgData);
                                Holders.ParameterProcessingRequestCall.Invoke(this.ParameterProcessingRequest, parameter, args);
                            }
                            break;

                        case FilterComponents.Parameter.ValueSourceTypes.ValueSourceGlobal:
                            break;

                        case FilterComponents.Parameter.ValueSourceTypes.ValueSourceSQLField:
                            break;
                    }
                    // Only the first value is used, looked up by name in the command's collection;
                    // an empty or null list leaves the parameter value unchanged.
                    if ((Holders.ParameterValuesCall.GetValues(parameter) != null) && (Holders.CollectionCountCall.GetCount(Holders.ParameterValuesCall.GetValues(parameter)) > 0))
                    {
                        Holders.SetParameterValueCall.SetValue(Holders.ParameterByNameCall.GetParameter(Holders.CommandParametersCall.GetParameters(command), Holders.FilterParameterNameCall.GetName(parameter)), Holders.ListItemAtCall.GetItem(Holders.ParameterValuesCall.GetValues(parameter), 0));
                    }
                }
                flag = true;
            }
            catch (Exception exception)
            {
                Errors.Handle(exception, ErrorTypes.Warning, "", false, false);
            }
            return flag;
        }

        public bool HasInputForID
        {
            get
            {
                return this._hasInputForID;
            }
            set
            {
                this._hasInputForID = value;
            }
        }

        /// <summary>
        /// StoredProc sends parameters by name with the procedure type. Text sends the text,
        /// mapping declared parameters directly and otherwise scanning the text for placeholders.
        /// </summary>
        public enum CommandTypes
        {
            StoredProc,
            Text
        }
    }
}

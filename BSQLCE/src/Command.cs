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

    /// <summary>
    /// Runs a stored procedure or a text query against a SQL Server Compact connection and returns
    /// its output in the shape chosen by Returns. It can reuse cached DataSet and DataTable
    /// results, set output parameters for row counts and identity values, and build result column
    /// lists.
    /// </summary>
    public partial class Command : IDisposable
    {
        private DataType _returns;
        private CommandTypes _type;
        private string _commandText;
        private int _cacheTimeout;
        private SQLConnectionTypes _sqlConnectionType;
        private BDataManager.Command.Cache _cacheAction;
        private ConnectionData _connection;

        private BListCollection _parametersWithValue;
        private string _key;
        private DbConnection _sqlConnection;
        private DbTransaction _sqlTransaction;
        private bool _hasInputForID;
        protected BDataManager.Parameters _colParameters;
        protected BDataManager.ColumnsCollection _colResultColumns;

        public event FilterComponents.Parameter.ParameterProcessingRequestEventHandler ParameterProcessingRequest;

        public Command(CommandTypes type, DataType returns, SQLConnectionTypes sqlType)
        {
            // The cache timeout starts at 60. It is passed unchanged to the cache store in both
            // the fetch and the store paths.
            this._cacheTimeout = 60;
            // The connection type assigned here is overwritten by sqlType two lines below, so the
            // constructor argument always wins.
            this._sqlConnectionType = SQLConnectionTypes.InstantTDS;
            this._returns = returns;
            this._type = type;
            this._sqlConnectionType = sqlType;
            this._colParameters = new BDataManager.Parameters(sqlType);
        }

        /// <summary>
        /// Builds a Text command. Only the type differs from the three-argument constructor.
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

        public void Dispose()
        {
            Holders.SingletonHolder222.ars(Holders.SingletonHolder236.asw(this));
        }

        /// <summary>
        /// Failures are reported as Critical and swallowed, so callers see false and never an
        /// exception. Result columns are read only when the fill succeeded and data is a DataTable.
        /// </summary>
        public bool Execute(bool getResultColumns, object data)
        {
            bool flag = false;
            try
            {
                // data is passed by ref, but a replacement object created inside ExecuteCommand
                // (for example a new DataTable when data was null) stays local to this method and
                // the caller never sees it.
                flag = this.ExecuteCommand(this, this._returns, ref data);
                if (flag && (getResultColumns && (data is DataTable)))
                {
                    Holders.SingletonHolder117.ajj(this, (DataTable)data, false, false);
                }
            }
            catch (Exception exception)
            {
                Errors.Handle(exception, ErrorTypes.Critical, "", false, false);
            }
            return flag;
        }

        /// <summary>
        /// Unlike Execute(bool, object), this overload rethrows. The tables argument is not used by
        /// the code shown.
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
        /// This overload rethrows and ignores the success flag, so a failed or skipped run returns
        /// null (or whatever the executor left in data).
        /// </summary>
        public object Execute()
        {
            object data = null;
            bool flag = this.ExecuteCommand(this, this._returns, ref data);
            return data;
        }

        /// <summary>
        /// Picks the executor from the connection type. Only InstantTDS runs. InstantOLE returns
        /// false without touching the database.
        /// </summary>
        private bool ExecuteCommand(Command command, DataType returns, ref object data)
        {
            bool flag = false;
            bool hasConnection = !(Holders.SingletonHolder252.aue(this) == null);
            // When the connection data comes out as an empty string and no live connection is
            // attached, there is nothing to open, so the method gives up with false.
            if (Holders.SingletonHolder210.aqu(Holders.SingletonHolder224.arw(Holders.SingletonHolder238.ata(this._connection, "")), ""))
            {
                if (!hasConnection)
                {
                    return false;
                }
            }
            // With no connection data the command falls back to InstantTDS. It can still run when
            // a live connection was supplied.
            SQLConnectionTypes sqlType = SQLConnectionTypes.InstantTDS;
            if (this._connection != null)
            {
                sqlType = Holders.SingletonHolder38.adc(this._connection);
            }
            switch (sqlType)
            {
                case SQLConnectionTypes.InstantTDS:
                    flag = this.ExecuteSqlCe(command, returns, ref data);
                    break;

                case SQLConnectionTypes.InstantOLE:
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Builds an SqlCeCommand from this command, runs it and converts the result according to
        /// returns. A connection this method opened is also closed and disposed here. A connection
        /// that was passed in stays open for its owner.
        /// </summary>
        private bool ExecuteSqlCe(Command command, DataType returns, ref object data)
        {
            bool hasConnection = !(Holders.SingletonHolder252.aue(this) == null);
            if (Holders.SingletonHolder210.aqu(Holders.SingletonHolder224.arw(Holders.SingletonHolder238.ata(this._connection, "")), ""))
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
                // A cache hit returns true without opening the connection. For reader and scalar
                // return types no cache lookup happens.
                if (this.TryFetchFromCache(command, returns, ref cachedData, ref identifier, ref data))
                {
                    return true;
                }
                SqlCeCommand cmd = null;
                bool readerOwnsConnection = false;
                SqlCeConnection cntSQL = Holders.SingletonHolder252.aue(this) as SqlCeConnection;
                string identityParameter = string.Empty;
                string resultParameter = string.Empty;
                try
                {
                    string returnName;
                    if (!hasConnection)
                    {
                        // No shared connection exists, so one is created from the connection data.
                        // It is released in the finally block.
                        cntSQL = Holders.SingletonHolder434.bnk(Holders.SingletonHolder143.all(this._connection));
                    }
                    cmd = Holders.SingletonHolder420.bme();
                    // The timeout argument is 0. Under ADO.NET conventions 0 means no time limit.
                    Holders.SingletonHolder406.bky(cmd, 0);
                    switch (Holders.SingletonHolder25.aca(command))
                    {
                        case CommandTypes.StoredProc:
                            Holders.SingletonHolder392.bjs(cmd, CommandType.StoredProcedure);
                            Holders.SingletonHolder322.azo(cmd, Holders.SingletonHolder250.aua(command));
                            // Return-value parameters are not added to the command. Their names
                            // are only checked to mark which one receives the identity value and
                            // which receives the row count once the command has run.
                            foreach (BDataManager.Parameter parameter in Holders.SingletonHolder236.asw(command))
                            {
                                if (Holders.SequenceHelper.yy(parameter) != ParameterDirection.ReturnValue)
                                {
                                    SqlCeParameter sqlParameter = Holders.SingletonHolder80.agj(Holders.SingletonHolder170.ans(cmd), Holders.SingletonHolder281.awk(parameter));
                                    continue;
                                }
                                returnName = Holders.SingletonHolder67.afj(Holders.SingletonHolder360.bgy(parameter));
                                if (returnName == null)
                                {
                                    continue;
                                }
                                if (Holders.SingletonHolder210.aqu(returnName, Holders.EmbeddedResources.vq(136)))
                                {
                                    identityParameter = Holders.SingletonHolder360.bgy(parameter);
                                }
                                else if (Holders.SingletonHolder210.aqu(returnName, Holders.EmbeddedResources.vq(143)))
                                {
                                    resultParameter = Holders.SingletonHolder360.bgy(parameter);
                                }
                            }
                            break;

                        case CommandTypes.Text:
                        {
                            Holders.SingletonHolder392.bjs(cmd, CommandType.Text);
                            string text = Holders.SingletonHolder250.aua(command);
                            // When the command already has parameters, they are copied across
                            // as-is and the text is sent unchanged. Text placeholders are only
                            // rewritten when the collection is empty.
                            if ((Holders.SingletonHolder236.asw(command) != null) && (Holders.SingletonHolder378.bim(Holders.SingletonHolder236.asw(command)) > 0))
                            {
                                foreach (BDataManager.Parameter parameter in Holders.SingletonHolder236.asw(command))
                                {
                                    if (Holders.SequenceHelper.yy(parameter) != ParameterDirection.ReturnValue)
                                    {
                                        SqlCeParameter sqlParameter = Holders.SingletonHolder80.agj(Holders.SingletonHolder170.ans(cmd), Holders.SingletonHolder281.awk(parameter));
                                        continue;
                                    }
                                    returnName = Holders.SingletonHolder67.afj(Holders.SingletonHolder360.bgy(parameter));
                                    if (returnName == null)
                                    {
                                        continue;
                                    }
                                    if (Holders.SingletonHolder210.aqu(returnName, Holders.EmbeddedResources.vq(136)))
                                    {
                                        identityParameter = Holders.SingletonHolder360.bgy(parameter);
                                    }
                                    else if (Holders.SingletonHolder210.aqu(returnName, Holders.EmbeddedResources.vq(143)))
                                    {
                                        resultParameter = Holders.SingletonHolder360.bgy(parameter);
                                    }
                                }
                            }
                            else
                            {
                                SQLParameterParser parser = Holders.SingletonHolder54.aej(text, SQLConnectionTypes.InstantTDS);
                                // Matches are walked from last to first, so replacing one match
                                // never shifts the indexes of the matches still waiting before it.
                                for (int i = Holders.SingletonHolder41.adj(Holders.SingletonHolder28.acg(parser)) - 1; i > -1; i--)
                                {
                                    Match match = Holders.SingletonHolder15.abe(Holders.SingletonHolder28.acg(parser), i);
                                    // The placeholder name is the match text with its brace
                                    // delimiters stripped.
                                    string parameterName = Holders.BufferHelper.ze(Holders.SingletonHolder2.aae(match), '{', '}');
                                    foreach (BDataManager.Parameter parameter in Holders.SingletonHolder236.asw(command))
                                    {
                                        if (Holders.SingletonHolder210.aqu(Holders.SingletonHolder360.bgy(parameter), parameterName))
                                        {
                                            // A parameter referenced several times is added to the
                                            // command only once. Every occurrence in the text is
                                            // still rewritten.
                                            if (!Holders.SingletonHolder183.aos(Holders.SingletonHolder170.ans(cmd), Holders.SingletonHolder360.bgy(parameter)))
                                            {
                                                // The parameter is changed on a copy, so the
                                                // caller's parameter is left untouched. It is
                                                // inserted at position 0.
                                                BDataManager.Parameter parameterCopy = (BDataManager.Parameter) Holders.SingletonHolder363.bhe(parameter);
                                                Guid uid = Holders.SingletonHolder323.azq();
                                                Holders.SingletonHolder295.axm(parameterCopy, Holders.SingletonHolder309.ayo(ref uid, Holders.EmbeddedResources.vq(162)));
                                                SqlCeParameter sqlParameter = Holders.SingletonHolder281.awk(parameterCopy);
                                                Holders.SingletonHolder267.avi(Holders.SingletonHolder170.ans(cmd), 0, sqlParameter);
                                            }
                                            Holders.SingletonHolder225.ary(ref text, Holders.SingletonHolder253.aug(match), Holders.SingletonHolder239.atc(match), Holders.SingletonHolder360.bgy(parameter), Holders.EmbeddedResources.vq(165), Holders.EmbeddedResources.vq(168));
                                        }
                                    }
                                }
                            }
                            Holders.SingletonHolder322.azo(cmd, text);
                            break;
                        }
                    }
                    // Extra name/value pairs are added only when no parameter with that name
                    // already exists, so the command's own parameters take priority.
                    if (this._parametersWithValue != null)
                    {
                        foreach (BListItem listItem in this._parametersWithValue)
                        {
                            if (!Holders.SingletonHolder183.aos(Holders.SingletonHolder170.ans(cmd), Holders.SingletonHolder157.amp(listItem)))
                            {
                                SqlCeParameter sqlParameter = Holders.SingletonHolder131.akl(Holders.SingletonHolder170.ans(cmd), Holders.SingletonHolder157.amp(listItem), Holders.SingletonHolder144.aln(listItem));
                            }
                        }
                    }
                    Holders.SingletonHolder118.ajl(cmd, cntSQL);
                    // The transaction is attached only when it is an SqlCeTransaction. Any other
                    // DbTransaction type becomes null after the cast.
                    if (Holders.SingletonHolder105.ail(this) != null)
                    {
                        Holders.SingletonHolder92.ahh(cmd, Holders.SingletonHolder105.ail(this) as SqlCeTransaction);
                    }
                    int result = 0;
                    // A passed-in connection that is already open is reused as-is. A closed one is
                    // opened here and is not closed afterwards.
                    if (Holders.SingletonHolder433.bni(cntSQL) != ConnectionState.Open)
                    {
                        Holders.SingletonHolder419.bmc(cntSQL);
                    }
                    switch (returns)
                    {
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
                            SqlCeDataAdapter setAdapter = Holders.SingletonHolder27.ace(cmd);
                            // Maps the adapter's source tables to the existing table names of the
                            // supplied DataSet in order. The first table gets no suffix and later
                            // ones get a suffix built from the index, so results fill the caller's
                            // tables rather than new ones.
                            for (int j = 0; j <= (Holders.SingletonHolder181.aoo(Holders.SingletonHolder168.ann(set)) - 1); j++)
                            {
                                string tableSuffix = "";
                                if (j > 0)
                                {
                                    tableSuffix = Holders.SingletonHolder391.bjq(ref j);
                                }
                                DataTableMapping mapping = Holders.SingletonHolder66.afh(Holders.SingletonHolder377.bik(setAdapter), Holders.SingletonHolder306.ayi(Holders.EmbeddedResources.vq(171), tableSuffix), Holders.SingletonHolder375.big(Holders.SingletonHolder79.agh(Holders.SingletonHolder168.ann(set), j)));
                            }
                            Holders.SingletonHolder53.aeh(setAdapter, set);
                            Holders.SingletonHolder294.axk(setAdapter);
                            data = set;
                            break;
                        }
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
                            SqlCeDataAdapter tableAdapter = Holders.SingletonHolder27.ace(cmd);
                            int rows = Holders.SingletonHolder14.abc(tableAdapter, table);
                            Holders.SingletonHolder294.axk(tableAdapter);
                            data = table;
                            break;
                        }
                        case DataType.SQLDataReader:
                            // Reader results are returned open. When this method opened the
                            // connection, the reader closes it when the reader is closed.
                            if (hasConnection)
                            {
                                data = Holders.SingletonHolder1.aac(cmd);
                            }
                            else
                            {
                                data = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                                readerOwnsConnection = true;
                            }
                            break;

                        case DataType.SQLDataTableReader:
                            data = Holders.SingletonHolder308.aym(cmd);
                            break;

                        case DataType.SQLResult:
                            // Only the SQLResult branch sets result. For every other return type a
                            // result output parameter receives 0.
                            result = Holders.StreamHelper.zc(cmd);
                            break;
                    }
                    if (!Holders.SingletonHolder362.bhc(resultParameter))
                    {
                        this.SetOutputValue(Holders.SingletonHolder321.azm(Holders.SingletonHolder236.asw(command), resultParameter), result);
                    }
                    // The identity is read with a second statement on the same command and
                    // connection after the main run. This keeps it in the same session.
                    if (!Holders.SingletonHolder362.bhc(identityParameter))
                    {
                        Holders.SingletonHolder322.azo(cmd, Holders.EmbeddedResources.vq(182));
                        object identity = Holders.SingletonHolder308.aym(cmd);
                        this.SetOutputValue(Holders.SingletonHolder321.azm(Holders.SingletonHolder236.asw(command), identityParameter), identity);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if ((cmd != null) && !readerOwnsConnection)
                    {
                        Holders.SingletonHolder294.axk(cmd);
                    }
                    if ((cntSQL != null) && !hasConnection && !readerOwnsConnection)
                    {
                        Holders.SingletonHolder280.awi(cntSQL);
                        Holders.SingletonHolder266.avg(cntSQL);
                    }
                }
                // Reached only after a successful run. Failures skip caching because the exception
                // propagates.
                this.StoreInCache(command, returns, cachedData, identifier, data);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Output values are converted only for Int16, Int32 and Int64 parameters. A parameter of
        /// any other DbType keeps its previous value.
        /// </summary>
        private void SetOutputValue(BDataManager.Parameter parameter, object value)
        {
            switch (Holders.SingletonHolder132.akn(parameter))
            {
                case DbType.Int16:
                    Holders.SingletonHolder279.awg(parameter, Holders.SingletonHolder119.ajn(Holders.SingletonHolder224.arw(value)));
                    return;

                case DbType.Int32:
                    Holders.SingletonHolder279.awg(parameter, Holders.SingletonHolder106.ain(Holders.SingletonHolder224.arw(value)));
                    return;

                case DbType.Int64:
                    Holders.SingletonHolder279.awg(parameter, Holders.SingletonHolder93.ahj(Holders.SingletonHolder224.arw(value)));
                    return;
            }
        }

        /// <summary>
        /// Stores DataSet and DataTable results unless the cache mode is None. When no fetch was
        /// attempted, the key is built here so that it matches what a later fetch would compute.
        /// </summary>
        private void StoreInCache(Command command, DataType returns, BDataDrawer.Data cacheData, string identifier, object result)
        {
            if (Holders.SingletonHolder198.apw(command) != BDataManager.Command.Cache.None)
            {
                object returnsValue = returns;
                object[] cachedTypes = new object[] { DataType.DataSet, DataType.DataTable };
                if (Holders.SingletonHolder184.aou(returnsValue, cachedTypes))
                {
                    if (Holders.SingletonHolder210.aqu(identifier, ""))
                    {
                        identifier = Holders.SingletonHolder171.anu(command);
                    }
                    cacheData = Holders.SingletonHolder158.amr(this._cacheTimeout);
                    bool flag = Holders.SingletonHolder145.alp(cacheData, result, identifier, returns);
                }
            }
        }

        /// <summary>
        /// Looks up the cache only in Fetch mode and only for DataSet and DataTable. The
        /// SQLDataReader branch is therefore never reached. A hit replaces result with the cached
        /// object.
        /// </summary>
        private bool TryFetchFromCache(Command command, DataType returns, ref BDataDrawer.Data cacheData, ref string identifier, ref object result)
        {
            bool flag = false;
            if (Holders.SingletonHolder198.apw(command) == BDataManager.Command.Cache.Fetch)
            {
                object returnsValue = returns;
                object[] cachedTypes = new object[] { DataType.DataSet, DataType.DataTable };
                if (Holders.SingletonHolder184.aou(returnsValue, cachedTypes))
                {
                    identifier = Holders.SingletonHolder171.anu(command);
                    cacheData = Holders.SingletonHolder158.amr(this._cacheTimeout);
                    BDataDrawer.DataItem item = Holders.SingletonHolder226.asa(cacheData, identifier, returns);
                    if (item != null)
                    {
                        switch (returns)
                        {
                            case DataType.DataSet:
                                result = (DataSet) Holders.SingletonHolder212.aqy(item);
                                break;

                            case DataType.DataTable:
                                result = (DataTable) Holders.SingletonHolder212.aqy(item);
                                break;

                            case DataType.SQLDataReader:
                                result = (SqlCeDataReader) Holders.SingletonHolder212.aqy(item);
                                break;
                        }
                        flag = true;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Builds the cache key from the command text, every parameter name and value, and the
        /// connection when one is set. Any error is swallowed and returns the key built so far,
        /// which may be empty.
        /// </summary>
        public static string GetIdentifier(Command cmd)
        {
            string str = "";
            try
            {
                str = Holders.SingletonHolder306.ayi(Holders.SingletonHolder250.aua(cmd), Holders.EmbeddedResources.vq(112));
                foreach (BDataManager.Parameter parameter in Holders.SingletonHolder236.asw(cmd))
                {
                    str = Holders.SingletonHolder306.ayi(str, Holders.SingletonHolder169.anq(Holders.EmbeddedResources.vq(115), Holders.SingletonHolder360.bgy(parameter), '«', Holders.SingletonHolder224.arw(Holders.SingletonHolder196.aps(parameter, ""))));
                }
                if (Holders.SingletonHolder156.amn(cmd) != null)
                {
                    str = Holders.SingletonHolder130.akj(str, Holders.SingletonHolder143.all(Holders.SingletonHolder156.amn(cmd)), Holders.EmbeddedResources.vq(112));
                }
            }
            catch (Exception)
            {
            }
            return str;
        }

        /// <summary>
        /// When resetCollection is true, all earlier pairs are discarded before this one is added.
        /// Errors are logged as warnings and not thrown.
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

        public bool ApplyDefaultValues()
        {
            return this.ApplyParameterDefaults(this);
        }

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
        /// For stored procedures this lists the procedure name followed by the names of its
        /// non-return parameters. For text it returns the raw text. Errors yield the string built
        /// so far.
        /// </summary>
        public string GetFullText()
        {
            string st = "";
            try
            {
                switch (Holders.SingletonHolder25.aca(this))
                {
                    case CommandTypes.StoredProc:
                        st = Holders.SingletonHolder250.aua(this);
                        foreach (BDataManager.Parameter parameter in Holders.SingletonHolder236.asw(this))
                        {
                            if (Holders.SequenceHelper.yy(parameter) != ParameterDirection.ReturnValue)
                            {
                                st = Holders.SingletonHolder306.ayi(st, Holders.SingletonHolder320.azk(Holders.EmbeddedResources.vq(1), Holders.SingletonHolder360.bgy(parameter)));
                            }
                        }
                        string s = Holders.SingletonHolder264.avc(ref st, Holders.EmbeddedResources.vq(12), false);
                        break;

                    case CommandTypes.Text:
                        st = Holders.SingletonHolder250.aua(this);
                        break;
                }
            }
            catch (Exception)
            {
            }
            return st;
        }

        /// <summary>
        /// Always returns false. No parameters are read for either connection type.
        /// </summary>
        public bool RetrieveParameters()
        {
            bool flag = false;
            switch (Holders.SingletonHolder38.adc(this._connection))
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

        public void ResetDataTableFields()
        {
            Holders.SingletonHolder222.ars(this._colResultColumns);
        }

        /// <summary>
        /// When dt is null and executeIfNecessary is set, this runs the command with result columns
        /// enabled and stops there. The Execute overload reads columns only when the data it is
        /// given is a DataTable, and here it is given null.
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
                // Clears the previous columns before rebuilding, so a null dt without execution
                // leaves the result columns cleared.
                Holders.SingletonHolder222.ars(this._colResultColumns);
                if (dt != null)
                {
                    this._colResultColumns = Holders.SingletonHolder129.akh();
                    Holders.SingletonHolder116.ajh(this._colResultColumns, false);
                    foreach (DataColumn column in Holders.SingletonHolder103.aig(dt))
                    {
                        // When excludeRTagColumns is set, columns whose name matches the tag
                        // comparison are skipped.
                        if (!excludeRTagColumns || (Holders.SingletonHolder417.bly(Holders.SingletonHolder403.bks(column), Holders.EmbeddedResources.vq(15), true) != 0))
                        {
                            Holders.SingletonHolder64.afd(this._colResultColumns, Holders.SingletonHolder77.agd(Holders.SingletonHolder403.bks(column), Holders.SingletonHolder389.bjm(column), Holders.SingletonHolder375.big(dt)));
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
                    Holders.SingletonHolder51.aed(dt);
                }
            }
        }

        /// <summary>
        /// Same as GetDataTableFields, but it executes only when Returns is DataSet. Tables are
        /// filtered by name and then columns by name when excludeRTagColumns is set.
        /// </summary>
        public void GetDataSetFields(DataSet ds, bool executeIfNecessary, bool excludeRTagColumns)
        {
            bool flag = false;
            try
            {
                if ((ds == null) && executeIfNecessary)
                {
                    if (Holders.SingletonHolder195.apq(this) == DataType.DataSet)
                    {
                        flag = true;
                        bool executed = this.Execute(true, ds);
                        return;
                    }
                }
                Holders.SingletonHolder222.ars(this._colResultColumns);
                if (ds != null)
                {
                    this._colResultColumns = Holders.SingletonHolder129.akh();
                    // The flag passed here is true only when the set holds more than one table.
                    Holders.SingletonHolder116.ajh(this._colResultColumns, Holders.SingletonHolder181.aoo(Holders.SingletonHolder168.ann(ds)) > 1);
                    foreach (DataTable table in Holders.SingletonHolder168.ann(ds))
                    {
                        if (!excludeRTagColumns || (Holders.SingletonHolder417.bly(Holders.SingletonHolder375.big(table), Holders.EmbeddedResources.vq(52), true) != 0))
                        {
                            foreach (DataColumn column in Holders.SingletonHolder103.aig(table))
                            {
                                if (!excludeRTagColumns || Holders.SingletonHolder155.aml(Holders.SingletonHolder403.bks(column), Holders.EmbeddedResources.vq(15)))
                                {
                                    Holders.SingletonHolder64.afd(this._colResultColumns, Holders.SingletonHolder77.agd(Holders.SingletonHolder403.bks(column), Holders.SingletonHolder389.bjm(column), Holders.SingletonHolder375.big(table)));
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
                    Holders.SingletonHolder51.aed(ds);
                }
            }
        }

        /// <summary>
        /// Builds display text from a copy of this command with defaults applied, so this command's
        /// own parameters are not changed. Stored procedures show their parameter values; text
        /// returns the raw command text.
        /// </summary>
        public string GetSQLExecText()
        {
            string st = "";
            try
            {
                Command cmd = Holders.SingletonHolder251.auc(this);
                bool flag = this.ApplyParameterDefaults(cmd);
                switch (Holders.SingletonHolder25.aca(cmd))
                {
                    case CommandTypes.StoredProc:
                        st = Holders.SingletonHolder306.ayi(Holders.EmbeddedResources.vq(101), Holders.SingletonHolder250.aua(cmd));
                        foreach (BDataManager.Parameter parameter in Holders.SingletonHolder236.asw(cmd))
                        {
                            if (Holders.SequenceHelper.yy(parameter) != ParameterDirection.ReturnValue)
                            {
                                st = Holders.SingletonHolder306.ayi(st, Holders.SingletonHolder320.azk(Holders.EmbeddedResources.vq(1), Holders.SingletonHolder209.aqs(Holders.SingletonHolder360.bgy(parameter), Holders.SingletonHolder223.aru(parameter))));
                            }
                        }
                        string s = Holders.SingletonHolder264.avc(ref st, Holders.EmbeddedResources.vq(12), false);
                        break;

                    case CommandTypes.Text:
                        st = Holders.SingletonHolder250.aua(cmd);
                        break;
                }
            }
            catch (Exception)
            {
            }
            return st;
        }

        /// <summary>
        /// Resolves each parameter's value from its source and writes the first resolved value into
        /// the matching command parameter. Returns false after logging a warning on any exception.
        /// Parameters processed before the failure keep their new values.
        /// </summary>
        private bool ApplyParameterDefaults(Command command)
        {
            bool flag = false;
            try
            {
                foreach (FilterComponents.Parameter parameter in Holders.SingletonHolder236.asw(command))
                {
                    switch (Holders.SingletonHolder432.bng(parameter))
                    {
                        case FilterComponents.Parameter.ValueSourceTypes.Constant:
                            // Constant values replace the parameter's list. Date-typed values are
                            // converted before they are added. When no constant values exist, the
                            // single default is added instead.
                            if ((Holders.SingletonHolder390.bjo(parameter) != null) && (Holders.CounterHelper.za(Holders.SingletonHolder390.bjo(parameter)) > 0))
                            {
                                Holders.SingletonHolder418.bma(Holders.SingletonHolder307.ayk(parameter));
                                SimpleTypes valueType = Holders.SingletonHolder404.bku(parameter);
                                foreach (object value in Holders.SingletonHolder390.bjo(parameter))
                                {
                                    if (valueType == SimpleTypes.Date)
                                    {
                                        int dateIndex = Holders.SingletonHolder39.adf(Holders.SingletonHolder307.ayk(parameter), Holders.SingletonHolder78.agf(value));
                                    }
                                    else
                                    {
                                        int valueIndex = Holders.SingletonHolder39.adf(Holders.SingletonHolder307.ayk(parameter), value);
                                    }
                                }
                                break;
                            }
                            int defaultIndex = Holders.SingletonHolder39.adf(Holders.SingletonHolder307.ayk(parameter), Holders.SingletonHolder52.aef(Holders.SingletonHolder65.aff(parameter)));
                            break;

                        case FilterComponents.Parameter.ValueSourceTypes.ValueSourceClient:
                            // Client-sourced values are requested through the event. With no
                            // subscriber the parameter is left as it was.
                            if (this.ParameterProcessingRequest != null)
                            {
                                FilterComponents.Parameter.ParameterProcessingEventArgs args = Holders.SingletonHolder26.acc();
                                Holders.SingletonHolder13.aba(args, FilterComponents.Parameter.ParameterProcessingEventArgs.ParameterProcessinTypes.WithArgData);
                                Holders.CacheHelper.aaa(this.ParameterProcessingRequest, parameter, args);
                            }
                            break;

                        case FilterComponents.Parameter.ValueSourceTypes.ValueSourceGlobal:
                            break;

                        case FilterComponents.Parameter.ValueSourceTypes.ValueSourceSQLField:
                            break;
                    }
                    // Only the first resolved value is applied. A parameter with no resolved
                    // values is left unchanged.
                    if ((Holders.SingletonHolder307.ayk(parameter) != null) && (Holders.CounterHelper.za(Holders.SingletonHolder307.ayk(parameter)) > 0))
                    {
                        Holders.SingletonHolder279.awg(Holders.SingletonHolder321.azm(Holders.SingletonHolder236.asw(command), Holders.SingletonHolder361.bha(parameter)), Holders.SingletonHolder293.axi(Holders.SingletonHolder307.ayk(parameter), 0));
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

        public enum CommandTypes
        {
            StoredProc,
            Text
        }
    }
}

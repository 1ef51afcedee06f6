using System;
using System.Data;
using Microsoft.Data.ConnectionUI;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.Common;
using System.Xml;
using ZalriLor;
using ZalriLor.Interfaces;
using u = ZalriLor.Utilities;
using c = ZalriLor.Constants;
using dp = System.Windows.Forms.DialogResult;

namespace BDataManager
{
    public partial class ConnectionData : IAttachedFunctionOwner,
        IIdentifiedMember,
        IParent,
        IXMLSupport,
        ICloneable
    {

        #region Private Variables

        private string _displayString = "";
        private string _connectionString = "";
        private string _connectionStringFull = "";
        private string _testedConnectionString;
        private string _server;
        private string _user;
        private string _password;
        private string _database;
        private string _provider = "";
        private string _driver = "";
        private string _dsn;
        private string _dsnFile;
        private bool _useintegratedsecurity;
        private bool _IsValid = false;
        private bool _createdFromWizzard = false;
        private DataSources _dataSource;
        private SQLConnectionTypes _type = SQLConnectionTypes.Unknown;
        private enOriginType _originType;
        private int _connectionID = 0;
        private int _availableParentType = 0;
        private object _parent = null;
        private ConnectionData _connToSavedConnDB;
        private string _key;
        private string _dataProvider = "";
        private bool _prepared = false;
        private string _datasourceName = "";
        protected Guid _imid = Guid.Empty;

        /// <summary>
        /// OLE Provider for the SQL Server in its simpliest form.
        /// </summary>
        private const string OLEDBDefaultSQLProvider = "SQLOLEDB";

        /// <summary>
        /// The Drivers standard name for 'server name' in its half SQL.
        /// </summary>
        private const string DataSourceKey = "Data Source";
        /// <summary>
        /// The Drivers standard name for 'provider' in its half SQL.
        /// </summary>
        private const string ProviderKey = "Provider";
        /// <summary>
        /// The Drivers standard name for 'driver' in its half SQL.
        /// </summary>
        private const string DriverKey = "Driver";
        /// <summary>
        /// The Drivers standard name for 'DSN' in its half SQL.
        /// </summary>
        private const string DsnKey = "Dsn";
        /// <summary>
        /// The Drivers standard name for 'database name' in its half SQL.
        /// </summary>
        private const string InitialCatalogKey = "Initial Catalog";
        /// <summary>
        /// The Drivers standard name for 'integrated security' in its half SQL.
        /// </summary>
        private const string IntegratedSecurityKey = "Integrated Security";
        /// <summary>
        /// The Drivers standard name for 'user name' in its half SQL.
        /// </summary>
        private const string UserIdKey = "User ID";
        /// <summary>
        /// The Drivers standard name for 'password' in its half SQL.
        /// </summary>
        private const string PasswordKey = "Password";

        /// <summary>
        /// The standard name for 'Data Provider' in an XML Document.
        /// </summary>
        private const string XmlDataProviderKey = "dp";
        /// <summary>
        /// The standard name for 'Data Source' in an XML Document.
        /// </summary>
        private const string XmlDataSourceKey = "ds";
        /// <summary>
        /// The standard name for 'Connection Wizard' in an XML Document.
        /// </summary>
        private const string XmlConnectionWizardKey = "cw";

        #endregion

        #region CTors
        /// <summary>
        /// Creates a Basic Connection object that only holds a connection string. Partial ctor.
        /// </summary>
        /// <param name="connectionstring">Connection string formatted in the standard .Net style. 
        /// The best way to do this is by using the <see cref="ZalriLor.Utilities.CreateConnectionString(string, string[])">Utilities.CreateConnectionString()</see> method.
        /// </param>
        public ConnectionData(string connectionstring)
        {
            // A null or empty string leaves every field at its initial value, and the display text
            // is then built on first read of DisplayString.
            if (!u.IsNullOrEmpty(connectionstring))
            {
                // The result is ignored. If parsing throws, the fields keep their values from
                // before the call.
                this.AssociateConnectionString(connectionstring);
                // This has to run after the string is parsed, because the display text is
                // formatted from the parsed server, database, user or DSN.
                this._displayString = this.ConnectionOriginID(false);
            }
        }

        /// <summary>
        /// Load all valid values from an XML-node, selecting the proper values under weird circumstances
        /// To prevent errors. This constructor is here to enable load and save of connectionstrings.
        /// </summary>
        /// <param name="node">Node containing the values to be used</param>
        public ConnectionData(XmlNode node, string password)
        {
            // Errors inside XMLNodeSet are swallowed and its result is ignored, so a bad node
            // gives a partly loaded object rather than an exception.
            this.XMLNodeSet(node, password, 0);
        }

        /// <summary>
        /// Create a valid ConnectionObject from the passed parameters. Password is a string denoting the password used.
        /// </summary>
        public ConnectionData(string server, string database,
            string User, string password, bool useIntegratedSecurity, SQLConnectionTypes type)
        {

            // The fields are written directly rather than through the Provider setter. _type
            // therefore stays exactly as passed, and _connectionString stays empty until the first
            // ConnectionString read builds it from these fields.
            this._server = server;
            this._database = database;
            this._user = User;
            this._password = password;
            this._useintegratedsecurity = useIntegratedSecurity;
            this._type = type;

            // refresh=true makes the text come from the fields just set. _dataSource is not set by
            // this constructor, so its default value picks the format branch.
            this._displayString = this.ConnectionOriginID(true);
        }

        /// <summary>
        /// Instance a ConnectionData class using a connectionstring and optionally activate the ConnectionWizard.
        /// </summary>
        /// <param name="useWizard">If true, continue execution using the ConnectionWizard.</param>
        /// <param name="connectionString">A valid connectionstring should be passed.</param>
        public ConnectionData(bool useWizard, string connectionString)
        {
            // The string is parsed before the wizard opens, so the dialog can preselect the stored
            // data source and provider.
            this.AssociateConnectionString(connectionString);

            if (useWizard)
            {
                // A cancelled dialog returns false and leaves the parsed values unchanged.
                this.ConnectionWizard();
            }
        }

        /// <summary>
        /// Instance a ConnectionData class using the ConnectionWizard.
        /// </summary>
        /// <param name="useWizard">If true, continue execution using the ConnectionWizard.</param>
        public ConnectionData(bool useWizard)
        {
            if (useWizard)
            {
                this.ConnectionWizard();
            }
        }

        public ConnectionData()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Any failure in DataControl.Clone yields null, so callers must check the result.
            object retValue = null;

            try
            {
                retValue = DataControl.Clone(this);
            }
            catch (Exception)
            {
            }

            return retValue;
        }
        
        /// <summary>
        /// Attempt to find the highest parent there is. That is done by checking up the chain of parents grabbing the ParentObject property on typed objects (itself, typed as CommanDefinition, Parameter, LoopContainer or Executor).
        /// </summary>
        /// <returns>The instance of the highest parent found.</returns>
        public object GetTopParent()
        {
            return InstanceData.GetTopParent(this);
        }

        /// <summary>
        /// Tries to find the first instance of a certain parent type. This is useful to find for example an Executor upwards the chain.
        /// </summary>
        /// <param name="type">A string denoting the type of object you seek to find.</param>
        /// <returns>The instance found upwards the chain. Otherwise returns nothing</returns>
        public object GetFirstTypeParent(string type)
        {
            return InstanceData.GetFirstTypeParent(this, type);
        }

        /// <summary>
        /// Tries to find the first instance of a certain parent type. This is useful to find for example an Executor upwards the chain.
        /// </summary>
        /// <param name="type">A the type of object you seek to find.</param>
        /// <returns>The instance found upwards the chain. Otherwise returns nothing</returns>
        public object GetFirstTypeParent(Type type)
        {
            return InstanceData.GetFirstTypeParent(this, type);
        }

        /// <summary>
        /// Get a fully parsed datatable and the typeNames of the resultsets. Use this method only if the connection type is unkown.
        /// This is done on the connection to an OleDB provider.
        /// </summary>
        /// <returns></returns>
        private DataTable ConnectionToOleDBSchema()
        {
            OleDbConnection Conn = null;
            DataTable tmpProCols = null;
            try
            {
                Conn = new OleDbConnection(this.ConnectionString);
                Conn.Open();
                // The restriction array is positional, and only the fourth restriction is given.
                // The table stays usable after the connection closes because a DataTable holds no
                // link to it.
                tmpProCols = Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Procedures, new object[] { null, null, null, "rs" });
            }
            catch (OleDbException)
            {
                throw;
            }
            finally
            {
                // This runs even when Open or the schema query throws, and the exception still
                // reaches the caller.
                BDataManager.UnmanagedCode.SafeCloseConnection(Conn);
            }

            return tmpProCols;
        }

        /// <summary>
        /// Returns the name of the highest-indexed column whose upper-cased name contains
        /// tablePattern, or "" when none does. The pattern must be upper case to match. Example:
        /// columns REMARKS and PROC_REMARK with pattern "REMARK" give "PROC_REMARK".
        /// </summary>
        private static string GetBestTableName(DataTable schemaTable, string tablePattern)
        {
            string Result = "";

            try
            {
                // Scanning backwards means the last matching column wins.
                for (int i = schemaTable.Columns.Count - 1; i > -1; i--)
                {
                    DataColumn aColumn = schemaTable.Columns[i];
                    if (aColumn.ColumnName.ToUpper().Contains(tablePattern))
                    {
                        Result = aColumn.ColumnName;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return Result;
        }

        /// <summary>
        /// Get a fully parsed datatable and the typeNames of the resultsets. Use this method only if the connection type is unkown.
        /// This is done on the connection to a ODBC DSN.
        /// </summary>
        /// <returns></returns>
        private DataTable ConnectionToODBCSchema()
        {
            OdbcConnection Conn = null;
            DataTable tmpProCols = null;

            try
            {
                Conn = new OdbcConnection(this.ConnectionString);
                Conn.Open();

                tmpProCols = Conn.GetSchema(c.OdbcSchemaProcedureColumns);

                // Both names are resolved before the loop, because the loop renames columns and
                // later lookups would see the new names.
                string remark = GetBestTableName(tmpProCols, "REMARK");
                string executer = GetBestTableName(tmpProCols, "EXECUTER");

                // The loop runs backwards because Columns.Remove shifts later columns down, which
                // would skip one per removal in a forward loop.
                for (int i = tmpProCols.Columns.Count - 1; i > -1; i--)
                {
                    DataColumn aColumn = tmpProCols.Columns[i];
                    // Executer is tested first, so a column matching both patterns becomes
                    // EXECUTER.
                    if (aColumn.ColumnName.Equals(executer))
                    {
                        aColumn.ColumnName = "EXECUTER";
                    }
                    else if (aColumn.ColumnName.Equals(remark))
                    {
                        aColumn.ColumnName = "REMARK";
                    }
                    else
                    {
                        // Every other column is dropped, so the returned table holds at most the
                        // two columns EXECUTER and REMARK.
                        tmpProCols.Columns.Remove(aColumn);
                    }
                }

            }
            catch (OdbcException)
            {
                throw;
            }
            finally
            {
                BDataManager.UnmanagedCode.SafeCloseConnection(Conn);
            }
            return tmpProCols;
        }
        
        /// <summary>
        /// [Serializeable] Base class that holds a connection to the database in which the connections are stored in an application. The ConnectionData will save and load itself from this database.
        /// </summary>
        public ConnectionData ConnectionToSavedConnectionsDatabase
        {
            set
            {
                // ChangeStatus is only called when a different instance is assigned; assigning the
                // same reference again keeps the current status.
                if (!ReferenceEquals(this._connToSavedConnDB, value))
                {
                    ChangeStatus(false);
                    this._connToSavedConnDB = value;
                }
            }
        }

        public string DataSource
        {
            get { return this._datasourceName; }
            // Writing through this setter keeps the name and the parsed enum in step; a name that
            // does not parse gives DataSources.Unknown.
            set { this._datasourceName = value; this._dataSource = (DataSources)StringRelations.EnumParse(this._datasourceName, DataSources.Unknown); }
        }

        /// <summary>
        /// Determines if the object is created manually or from a Wizard.
        /// </summary>
        public bool CreatedFromWizzard
        {
            get { return this._createdFromWizzard; }
            set { this._createdFromWizzard = value; }
        }

        /// <summary>
        /// Tells if the ConnectionData object has its own ParentType. This as informative for the user, since not all objects that support IAttachedFunction supports this.
        /// 
        /// What this does is simply to point out if the object supports the ParentType property, which uses IDs instead of the Parent.
        /// </summary>
        public int AvailableParentType
        {
            get { return this._availableParentType; }
            set
            {
                // As with ConnectionID, only a real change calls ChangeStatus.
                if (_availableParentType != value)
                {
                    ChangeStatus(false);
                    this._availableParentType = value;
                }
            }
        }

        /// <summary>
        /// Instance of the object that the ConnectionData object is attached to.
        /// </summary>
        public object ParentObject
        {
            get { return this._parent; }
            set { this._parent = value; }
        }
        /// <summary>
        /// Get/Set the ID associated with the current object. This is mainly used when Identifying objects that are saved to the GARVETEC database. Another use comes up when an object is instantiated as beeing selection-containing. The CurrentSelection then becomes the ID of the associated object.
        /// 
        /// The recognized objects are:
        /// 
        /// ConnectionData
        /// </summary>
        public int ConnectionID
        {
            get { return this._connectionID; }
            set
            {
                if (_connectionID != value)
                {
                    this._connectionID = value;

                    ChangeStatus(false);
                }
            }
        }
        /// <summary>
        /// Get/Set the OriginType of the connectionData. This is an Enum that exists of 4 options:
        /// 
        /// IndependentFull: Then the born connection only could be sent to the executor an nothing else.
        /// 
        /// IndependentPartial: Then the born connection only could be sent to the executor an nothing else. But not all is filled in.
        /// 
        /// Available: The connection is retrieved from the designated connections place. Some or no part is changed by the Executor User.
        /// 
        /// Saved: The connection is saved in the designated connections place. None part are changed by the Executor User.
        /// </summary>
        public enOriginType OriginType
        {
            get { return this._originType; }
            set { this._originType = value; }
        }

        /// <summary>
        /// Ugly connectionstring. Commonly used for ODBC, SQL Server and OleDB connections. This is a non-editable output only string.
        /// </summary>
        public string ConnectionString
        {
            // The string is cached. Setting Server, Database, User and the like does not clear it,
            // so it is only rebuilt by GetConnectionString(true), RefreshConnectionString or a new
            // parse.
            get { return this.GetConnectionString(false); }
        }
        /// <summary>
        /// Shorter ugly connectionstring. Commonly used for ODBC, SQL Server and OleDB connections. This is a non-editable output only string.
        /// </summary>
        public string ConnectionStringFull
        {
            get { return this.GetConnectionStringFull(false); }
        }
        /// <summary>
        /// Get/Set a pretty name property for the created/loaded connection. This is a editable inputstring.
        /// </summary>
        public string DisplayString
        {
            get
            {
                //Since we're not accessing the property at all times we'd like to create a dynamic update.
                if (u.IsNullOrEmpty(this._displayString))
                {
                    this._displayString = this.ConnectionOriginID(false);
                }
                return this._displayString;
            }
            set { this._displayString = value; }
        }
        /// <summary>
        /// Get/Set server name. This is a editable inputstring.
        /// </summary>
        public string Server
        {
            get { return this._server; }
            set { this._server = value; }
        }
        /// <summary>
        /// Get/Set the use integrated security if possible on the connection. This is a editable inputstring.
        /// </summary>
        public bool UseIntegratedSecurity
        {
            get { return this._useintegratedsecurity; }
            set { this._useintegratedsecurity = value; }
        }
        /// <summary>
        /// Get if the connection is valid. The connection is tested again every time the connectionstring changes.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Retests only when the current string differs from the last tested one. A retest
                // opens a real connection, so reading this property can block.
                if (u.IsNullOrEmpty(this._testedConnectionString) || StringRelations.Compare(this._testedConnectionString, this.ConnectionString, false) != 0)
                {
                    _IsValid = ConnectionStringTest();
                }
                return _IsValid;
            }
        }
        /// <summary>
        /// Get/Set a DSN (just the name). This is a editable inputstring.
        /// </summary>
        public string DSN // (of only the name)
        {
            get { return this._dsn; }
            set { this._dsn = value; }
        }
        /// <summary>
        /// Get/Set a complete path to a DSN-file. This is a editable inputstring.
        /// </summary>
        public string FileDSN
        {
            get { return this._dsnFile; }
            set { this._dsnFile = value; }
        }
        /// <summary>
        /// Get/Set user. This is a editable inputstring.
        /// </summary>
        public string User
        {
            get { return this._user; }
            set { this._user = value; }
        }
        /// <summary>
        /// Get/Set password. This is a editable inputstring.
        /// </summary>
        public string Password
        {
            get { return this._password; }
            set { this._password = value; }
        }
        /// <summary>
        /// Get/Set database. This is a editable inputstring.
        /// </summary>
        public string Database
        {
            get { return this._database; }
            set { this._database = value; }
        }
        /// <summary>
        /// Get data driver. This is a editable inputstring.
        /// </summary>
        public string DataProvider
        {
            get { return this._dataProvider; }
        }

        /// <summary>
        /// Get/Set provider. This is a editable inputstring.
        /// </summary>
        public string Provider
        {
            get { return this._provider; }
            set
            {
                this._provider = value;
                // The type is recomputed right away from the current server, DSN, driver and file
                // DSN. Set those first and Provider last, or the type reflects the old values.
                this._type = GetSQLType();
            }
        }
        /// <summary>
        /// Get/Set Driver. This is a editable inputstring.
        /// </summary>
        public string Driver
        {
            get { return this._driver; }
            set { this._driver = value; }
        }
        /// <summary>
        /// Get/Set the type of the connection. If the preset type is cannot determine the connection, this will be altered. This is a editable inputstring.
        /// </summary>
        public SQLConnectionTypes Type
        {
            get
            {
                // Unknown is not a cached result: if detection still gives Unknown, it is
                // attempted again on the next read.
                if (this._type == SQLConnectionTypes.Unknown)
                {
                    this._type = this.GetSQLType();
                }
                return this._type;
            }
        }

        private bool DetermineSQLCompactFile(string filenameGiven)
        {
            if (!u.IsNullOrEmpty(filenameGiven))
            {
                // This is a substring test, so any server text containing ".sdf" in any case
                // counts, e.g. "C:\Data\App.SDF".
                return filenameGiven.ToUpper().Contains(".SDF");
            }
            return false;
        }

        /// <summary>
        /// Tries to information from the data in order to determine what type of ConnectionO this is. This is done only in error-situations. All information that has something to say about the case will be changed, so every subsequent question to the object will provide the right answer.
        /// </summary>
        public SQLConnectionTypes GetSQLType()
        {
            SQLConnectionTypes returnvalue = SQLConnectionTypes.Unknown;
            try
            {
                // A partial connection always reports Unknown, and ConnectionStringTest accepts
                // Unknown without connecting.
                if (this.OriginType == ConnectionData.enOriginType.IndependentPartial)
                {
                    returnvalue = SQLConnectionTypes.Unknown;
                }
                else
                {
                    // Order decides precedence: a .sdf server wins over a DSN or driver, and any
                    // ODBC marker wins over a provider. Example: server "a.sdf" with a DSN set
                    // gives SQLCompact.
                    if (DetermineSQLCompactFile(this._server))
                    {
                        returnvalue = SQLConnectionTypes.SQLCompact;
                    }
                    //Dsn is preset, or/and FileDsn is preset ->> ODBC(DSN)
                    else if (!u.IsNullOrEmpty(this._dsn) || !u.IsNullOrEmpty(this._driver) || !u.IsNullOrEmpty(this._dsnFile))
                    {
                        returnvalue = SQLConnectionTypes.ODBC;
                    }

                    //If provider is null -> SQLClient
                    else if (u.IsNullOrEmpty(this._provider))
                    {
                        returnvalue = SQLConnectionTypes.SQLClient;
                    }
                    //If provider is the OLEDB Provider for SQL Server(SQLOLEDB) -> SQLClient
                    else if (StringRelations.Compare(this._provider.ToUpper(), OLEDBDefaultSQLProvider.ToUpper()) == 0)
                    {
                        returnvalue = SQLConnectionTypes.SQLClient;
                    }
                    else
                    {
                        returnvalue = SQLConnectionTypes.OleDB;
                    }
                }
            }
            catch (Exception)
            {
            }
            return returnvalue;
        }

        /// <summary>
        /// Gets a ValidationError. If errors are occured during the operation, return false. This lets you take desired actions acording to yor design.
        /// </summary>
        /// <returns></returns>
        public ValidationError GetValidationError(ConnectionData.Validations property, ErrorTypes defaultErrorType)
        {
            ValidationError returnvalue = new ValidationError(ErrorTypes.NoError);
            try
            {
                if (defaultErrorType == ErrorTypes.NoError)
                {
                    // NoError is promoted to Error so that failed checks actually record an error.
                    defaultErrorType = ErrorTypes.Error;
                }
                // Display text and user are only required for independent origins. With integrated
                // security the user check is skipped.
                if (this._originType != ConnectionData.enOriginType.Available && this._originType != ConnectionData.enOriginType.Saved)
                {
                    if ((property & Validations.DisplayValue) == Validations.DisplayValue)
                    {
                        returnvalue.IsValid(this._displayString, "Displaystring", defaultErrorType);
                    }
                    if (!this._useintegratedsecurity && (property & Validations.UserName) == Validations.UserName)
                    {
                        returnvalue.IsValid(this._user, "Username", defaultErrorType);
                    }
                }
                // Server and database are only required when the connection is fully independent.
                if (this._originType == ConnectionData.enOriginType.IndependentFull)
                {
                    if ((property & Validations.ServerName) == Validations.ServerName)
                    {
                        returnvalue.IsValid(this._server, "Server", defaultErrorType);
                    }

                    if ((property & Validations.DatabaseName) == Validations.DatabaseName)
                    {
                        returnvalue.IsValid(this._database, "Database", defaultErrorType);
                    }
                }
                // This opens a real connection, and a failure adds only a fixed message rather
                // than a field name.
                if ((property & Validations.ValidConnection) == Validations.ValidConnection)
                {
                    if (!ConnectionStringTest())
                    {
                        returnvalue.Message="Cannot connect to database";
                        returnvalue.AddErrorType(defaultErrorType);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return returnvalue;
        }

        /// <summary>
        /// Gets a ValidationError. If errors are occured during the operation, return false. This lets you take desired actions acording to yor design.
        /// </summary>
        /// <returns></returns>
        public ValidationError GetValidationError(ErrorTypes defaultErrorType)
        {
            ValidationError returnvalue = new ValidationError(ErrorTypes.NoError);
            try
            {
                if (defaultErrorType == ErrorTypes.NoError)
                {
                    defaultErrorType = ErrorTypes.Error;
                }
                // Only Unknown, SQLServer and MicrosoftAccess are checked. Any other source
                // returns the error object unchanged.
                switch (this._dataSource)
                {
                    case DataSources.Unknown:
                        returnvalue.SetInvalid("ConnectionString", defaultErrorType);
                        break;
                    case DataSources.SQLServer:
                        if (this._originType != ConnectionData.enOriginType.Available && this._originType != ConnectionData.enOriginType.Saved)
                        {
                            returnvalue.IsValid(this._displayString, "Displaystring", defaultErrorType);
                            if (!this._useintegratedsecurity)
                            {
                                returnvalue.IsValid(this._user, "Username", defaultErrorType);
                            }
                        }
                        if (this._originType == ConnectionData.enOriginType.IndependentFull)
                        {
                            returnvalue.IsValid(this._server, "Server", defaultErrorType);
                            returnvalue.IsValid(this._database, "Database", defaultErrorType);
                        }
                        if (!ConnectionStringTest())
                        {
                            returnvalue.Message = "Cannot connect to database";
                            returnvalue.AddErrorType(defaultErrorType);
                        }
                        break;
                    case DataSources.MicrosoftAccess:
                        returnvalue.IsValid(this._displayString, "Displaystring", defaultErrorType);
                        returnvalue.IsValid(this._server, "Server", defaultErrorType);
                        if (!ConnectionStringTest())
                        {
                            returnvalue.Message = "Cannot connect to database";
                            returnvalue.AddErrorType(defaultErrorType);
                        }
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return returnvalue;
        }
        /// <summary>
        /// Resets the object to a neutral state. Done for reusabilities
        /// </summary>
        public void Reset()
        {
            try
            {
                // Origin type, connection ID, parent and preparation state are not touched here;
                // Reset clears only the connection values.
                this._type = SQLConnectionTypes.Unknown;
                this._IsValid = false;
                this._useintegratedsecurity = false;
                this._database = this._user = this._password = this._server = this._provider = this._dataProvider = this._driver = this._dsn = this._dsnFile = "";
                // This goes through the property, so _dataSource is re-derived from the empty name
                // as well.
                this.DataSource = "";
                this._connectionString = "";
                this._connectionStringFull = "";
                this._displayString = "";
                this._key = "";
                this._testedConnectionString = "";
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Refresh the security properties and recreate the connectionstring.
        /// </summary>
        public void RefreshConnectionString()
        {
            DbConnectionStringBuilder tempBuilder = DataControl.GetConnectionStringBuilder();
            DbConnectionStringBuilder tempBuilder2 = DataControl.GetConnectionStringBuilder();

            DataControl.SetConnectionString(tempBuilder, this._connectionStringFull);
            // Only keys already present in _connectionStringFull are rewritten. A field with no
            // existing key is not added; e.g. with "Data Source=a;Initial Catalog=b" a set user
            // produces no User ID entry.
            foreach (string parameter in tempBuilder.Keys)
            {
                string tempKey = parameter.ToUpper();

                switch (tempKey)
                {
                    case c.SECURITYLESS:
                        // When integrated security is off, the existing key is dropped instead of
                        // being written as false.
                        if (this._useintegratedsecurity)
                        {
                            DataControl.SetDataBuilder(tempBuilder2, parameter, Constants.YES);
                        }
                        break;

                    case c.INTEGRATEDSECURITY:
                        if (this._useintegratedsecurity)
                        {
                            DataControl.SetDataBuilder(tempBuilder2, parameter, Constants.YES);
                        }
                        break;

                    case c.DATABASENAME:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._database);
                        break;

                    case c.DATABASE:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._database);
                        break;

                    case c.INITIALCATALOG:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._database);
                        break;

                    case c.PASSWORD:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._password);
                        break;

                    case c.UID:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._user);
                        break;

                    case c.SERVER:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._server);
                        break;

                    case c.DATASOURCE:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._server);
                        break;

                    case c.USERID:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._user);
                        break;

                    case c.USERNAME:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._user);
                        break;

                    case c.DSN:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._dsn);
                        break;

                    case c.PROVIDER:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._provider);
                        break;

                    case c.DRIVER:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._driver);
                        break;

                    case c.DATAPROVIDER:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this._dataProvider);
                        break;

                    case c.DATASOURCENAME:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, this.DataSource);
                        break;

                    case c.USEWIZARD:
                        DataControl.SetDataBuilder(tempBuilder2, parameter, GlobalBoolString.GetGlobalBoolString(this._createdFromWizzard));
                        break;

                    default:
                        // Keys this class does not model are copied through unchanged.
                        DataControl.SetDataBuilder(tempBuilder2, parameter, DataControl.GetDataString(tempBuilder, parameter));
                        break;
                }
            }
            // The full string is taken before the three keys below are removed, so only the full
            // string keeps the data source name, data provider and wizard flag.
            this._connectionStringFull = DataControl.GetConnectionString(tempBuilder2);
            if (DataControl.ContainsKey(tempBuilder2, c.DATAPROVIDER))
            {
                DataControl.RemovedKey(tempBuilder2, c.DATAPROVIDER);
            }
            if (DataControl.ContainsKey(tempBuilder2, c.DATASOURCENAME))
            {
                DataControl.RemovedKey(tempBuilder2, c.DATASOURCENAME);
            }
            if (DataControl.ContainsKey(tempBuilder2, c.USEWIZARD))
            {
                DataControl.RemovedKey(tempBuilder2, c.USEWIZARD);
            }
            // This runs before _connectionString is assigned, using the freshly written fields.
            this._type = this.GetSQLType();
            this._connectionString = DataControl.GetConnectionString(tempBuilder2);
        }
        /// <summary>
        /// Test if the connectionstring is valid and the connection may be resolved.
        /// </summary>
        /// <returns></returns>
        public bool ConnectionStringTest()
        {
            bool returnvalue = false;

            // Reading Type may compute the type first. Unknown passes without connecting, and
            // SQLCompact has no case and yields false.
            switch (this.Type)
            {
                case SQLConnectionTypes.Unknown:
                    returnvalue = true;
                    break;
                case SQLConnectionTypes.SQLClient:
                    returnvalue = this.ConnectionToSQLConnectionTest();
                    break;
                case SQLConnectionTypes.OleDB:
                    returnvalue = this.ConnectionToOleDBConnectionTest();
                    break;
                case SQLConnectionTypes.ODBC:
                    returnvalue = this.ConnectionToODBCConnectionTest();
                    break;
            }

            return returnvalue;
        }
        /// <summary>
        /// Get the connectionstring with bad password signigns outputted instead.
        /// </summary>
        public string ConnectionStringSafe(string passwordReplacement)
        {
            //we don't want to change the vales in the connectiondata;
            string connectionString = "";

            try
            {
                // The work is done on a copy parsed from the full string, so this object's
                // password and cached strings stay untouched.
                ConnectionData tempConnection = new ConnectionData(this._connectionStringFull);
                if (!u.IsNullOrEmpty(tempConnection.Password))
                {
                    // An empty password skips the rewrite, and the copy's string is returned as
                    // parsed. Any exception gives "".
                    tempConnection.Password = passwordReplacement;
                    tempConnection.RefreshConnectionString();
                }
                connectionString = tempConnection.ConnectionString;
            }
            catch (Exception)
            { 
            }

            return connectionString;
        }

        /// <summary>
        /// Prepare the connection. Only use this if invocation has cause problems to be a valid connection.
        /// </summary>
        public bool PrepareConnection(string password, ConnectionData connectionToSavedConnectionsDatabase, bool forcePrepare)
        {
            try
            {
                // null keeps the link already held.
                if (connectionToSavedConnectionsDatabase != null)
                {
                    this.ConnectionToSavedConnectionsDatabase = connectionToSavedConnectionsDatabase;
                }
                // Preparation runs once unless forced. Origins other than Available and Saved are
                // never prepared here, and only the current status is returned.
                if (!this._prepared || forcePrepare)
                {
                    switch (this._originType)
                    {
                        case ConnectionData.enOriginType.Available:
                            ChangeStatus(PrepareAvailableConnection());
                            break;
                        case ConnectionData.enOriginType.Saved:
                            ChangeStatus(PrepareSavedConnection(this.ConnectionID, password));
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return this._prepared;
        }
        /// <summary>
        /// Tries to find that wich is parent to the object. This is used to load connections from the SavedConnectionsLibrary, since those objects may have a different id.
        /// </summary>
        /// <returns></returns>
        public bool RetrieveParentConnectionData()
        {
            bool returnvalue = false;
            try
            {
                ConnectionData aSCDBC = this.GetParentConnectionData();
                if (aSCDBC != null)
                {
                    // The parent's plain string carries no data source name, data provider or
                    // wizard key. Because parsing resets first, those values end up empty or false
                    // here. The result is true even if parsing failed.
                    AssociateConnectionString(aSCDBC.ConnectionString);
                    returnvalue = true;
                }
            }
            catch (Exception)
            {
            }
            return returnvalue;
        }

        #endregion

        #region Private Methods

        private bool PrepareSavedConnection(int connectionID, string password)
        {
            bool returnvalue = false;

            try
            {
                Statics.SavedConnectionData allConnections = DataControl.GetDataFromConnectionID(BDataManager.UnmanagedCode.GetApplicationID());
                bool wasFound = false;
                string tmpCS = string.Empty;
                string tmpDN = string.Empty;

                if (allConnections != null)
                {
                    // tmpCS, tmpDN and wasFound are only filled when the application's saved
                    // connections could be read.
                    DataControl.GetReferenceDataFromConnectionID(allConnections, this._connToSavedConnDB, connectionID, ref tmpCS, ref tmpDN, ref wasFound);
                }

                if (wasFound)
                {
                    // The stored string is encrypted, and the same password used to save it is
                    // needed to decrypt it.
                    string connectionstring = BDataManager.UnmanagedCode.Decrypt(tmpCS, password);
                    bool tempvar = AssociateConnectionString(connectionstring);
                    // This must come after AssociateConnectionString, because Reset inside it
                    // clears the display text.
                    this._displayString = tmpDN;
                    returnvalue = tempvar;
                }
            }
            catch (Exception)
            {
            }
            return returnvalue;
        }

        /// <summary>
        /// Does the actual work needed by the BySavedConnection constructor.
        /// </summary>
        /// <param name="connectionstring">ConnectionString to be handled. This should be formatted in the standard ADO.NET connection format.</param>
        /// <returns>Returns true if computing has enden without errors.</returns>
        private bool AssociateConnectionString(string connectionstring)
        {
            bool returnValue = false;

            try
            {
                DbConnectionStringBuilder tmpConnectionBuilder = DataControl.GetConnectionStringBuilder();

                // Parsing happens before Reset, so if parsing throws, the catch leaves the
                // previous values in place.
                DataControl.SetConnectionString(tmpConnectionBuilder, connectionstring);
                this.Reset();
                // The full string keeps the input verbatim, including the data source name, data
                // provider and wizard keys.
                this._connectionStringFull = connectionstring;

                foreach (string parameter in tmpConnectionBuilder.Keys)
                {
                    // Keys are matched upper-cased, so the c.* key constants must be upper case.
                    string tmpKey = parameter.ToUpper();

                    switch (tmpKey)
                    {
                        case c.SECURITYLESS:
                            // Only YES and TRUESTRING switch integrated security on. Any other
                            // value leaves it false, as Reset set it.
                            if (StringRelations.Compare(StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter)).ToUpper(), Constants.YES) == 0)
                            {
                                this._useintegratedsecurity = true;
                            }
                            else if (StringRelations.Compare(StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter)).ToUpper(), Constants.TRUESTRING) == 0)
                            {
                                this._useintegratedsecurity = true;
                            }
                            break;

                        case c.INTEGRATEDSECURITY:
                            if (StringRelations.Compare(StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter)), Constants.INTEGRATED, true) == 0)
                            {
                                this._useintegratedsecurity = true;
                            }
                            else if (StringRelations.Compare(StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter)), Constants.YES, true) == 0)
                            {
                                this._useintegratedsecurity = true;
                            }
                            break;

                        case c.DATABASE:
                            // When a string holds both Database and Initial Catalog, whichever key
                            // is enumerated later wins. The same applies to the server and user
                            // pairs.
                            this._database = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.INITIALCATALOG:
                            this._database = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.PASSWORD:
                            this._password = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.UID:
                            this._user = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.SERVER:
                            this._server = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.DATASOURCE:
                            this._server = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.USERID:
                            this._user = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.USERNAME:
                            this._user = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.DSN:
                            this._dsn = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.FILEDSN:
                            this._dsnFile = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.PROVIDER:
                            this._provider = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.DRIVER:
                            this._driver = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.DATAPROVIDER:
                            this._dataProvider = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.DATASOURCENAME:
                            this.DataSource = StringRelations.SafeString(DataControl.GetDataString(tmpConnectionBuilder, parameter));
                            break;

                        case c.USEWIZARD:
                            // The presence of the key alone sets the flag, whatever its value.
                            this._createdFromWizzard = true;
                            break;

                    }
                }
                // The three bookkeeping keys are removed so that the plain connection string
                // passed to the providers never holds them.
                if (DataControl.ContainsKey(tmpConnectionBuilder, c.DATAPROVIDER))
                {
                    DataControl.RemovedKey(tmpConnectionBuilder, c.DATAPROVIDER);
                }
                if (DataControl.ContainsKey(tmpConnectionBuilder, c.DATASOURCENAME))
                {
                    DataControl.RemovedKey(tmpConnectionBuilder, c.DATASOURCENAME);
                }
                if (DataControl.ContainsKey(tmpConnectionBuilder, c.USEWIZARD))
                {
                    DataControl.RemovedKey(tmpConnectionBuilder, c.USEWIZARD);
                }

                this._connectionString = DataControl.GetConnectionString(tmpConnectionBuilder).Replace(c.ConnectionStringStrip, "");
                // The type must be computed before the data source, because RecalculateDataSource
                // maps from the type.
                this._type = this.GetSQLType();
                this._dataSource = RecalculateDataSource(this._type, this._dataSource);

                returnValue = true;
            }
            catch (Exception)
            {
            }
            return returnValue;
        }

        /// <summary>
        /// Maps the connection type to a data source. OleDB and Unknown keep oldSource, which is
        /// the value parsed from the data source name key, since the type alone cannot tell those
        /// sources apart.
        /// </summary>
        private DataSources RecalculateDataSource(SQLConnectionTypes newType, DataSources oldSource)
        {
            DataSources returnSource = oldSource;

            switch (newType)
            {
                case SQLConnectionTypes.SQLClient:
                    returnSource = DataSources.SQLServer;
                    break;

                case SQLConnectionTypes.OleDB:
                    returnSource = oldSource;
                    break;

                case SQLConnectionTypes.SQLCompact:
                    returnSource = DataSources.SQLCompact;
                    break;

                case SQLConnectionTypes.ODBC:
                    returnSource = DataSources.OdbcDsn;
                    break;

                case SQLConnectionTypes.Unknown:
                    //continue to use the saved value
                    break;
            }
            return returnSource;
        }

        /// <summary>
        /// Connects to an OleDB provider.
        /// </summary>
        /// <returns>Returns true if computing has enden without errors.</returns>
        private bool ConnectionToOleDBConnectionTest()
        {
            bool returnvalue = false;

            OleDbConnection Conn = null;
            try
            {
                // The tested string is recorded before Open, so IsValid does not retry a failing
                // string until the string changes.
                this._testedConnectionString = this.GetConnectionString(false);
                Conn = new OleDbConnection(this._testedConnectionString);
                Conn.Open();
                if ((ConnectionState.Open == Conn.State))
                {
                    returnvalue = true;
                }
            }
            catch (Exception ex)
            {
                // Failures are reported as warnings and give false; nothing is rethrown.
                ex.HandleException(ErrorTypes.Warning, "", false, false);
            }
            finally
            {
                BDataManager.UnmanagedCode.SafeCloseConnection(Conn);
                BDataManager.UnmanagedCode.SafeDisposeConnection(Conn);
            }
            return returnvalue;
        }

        private string ConnectionOriginID(bool refreshBool)
        {
            string returnValue = "";
            try
            {
                // A display text that is already set is returned unchanged unless refreshBool is
                // true.
                if (u.IsNullOrEmpty(this._displayString) || refreshBool)
                {
                    switch (this._dataSource)
                    {
                        case DataSources.MicrosoftAccess:
                            returnValue = this._server;
                            break;
                        case DataSources.SQLCompact:
                            // The data directory placeholder is replaced with the real directory
                            // before the data source is taken from the file name. A null server
                            // throws here and yields "".
                            string tmpUsedFilename = this._server.Replace(c.DataDirectory, DataControl.GetDataDirectory());
                            returnValue = DataControl.GetDataSource(tmpUsedFilename);
                            break;
                        case DataSources.OdbcDsn:
                            // Falls back from DSN to driver to file DSN only when the formatted
                            // text is empty.
                            returnValue = string.Format(c.ADATASOURCENAME, this.DSN);

                            if (u.IsNullOrEmpty(returnValue))
                            {
                                returnValue = string.Format(c.ADATASOURCENAME, StringRelations.SafeString(this.Driver));
                            }
                            if (u.IsNullOrEmpty(returnValue))
                            {
                                returnValue = string.Format(c.ADATASOURCENAME, StringRelations.SafeString(this.FileDSN));
                            }
                            break;
                        default:
                            if (this._useintegratedsecurity)
                            {
                                returnValue = string.Format(c.DSERVERDATABASEINTEGRATED, this._server, this._database);
                            }
                            else
                            {
                                returnValue = string.Format(c.DSERVERDATABASELOGIN, this._server, this._database, this._user);
                            }
                            break;
                    }
                }
                else
                {
                    returnValue = this._displayString;
                }
            }
            catch (Exception)
            {
            }
            return returnValue;
        }

        #endregion

    }
}

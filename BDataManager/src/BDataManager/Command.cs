using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using BDataDrawer;
using ZalriLor;
using ZalriLor.Interfaces;
using static FilterComponents.Parameter;
using BDataManager.Interfaces;
using BDataManager.My;

namespace BDataManager
{
    /// <summary>
    /// Provides a mechanism for the execution of SQL commands against SQL server, OleDb and ODBC
    /// based databases. Commands can be a stored procedure or formed from SQL text.
    /// Internally ADO.NET is used for the communication to a database. Parameters for a command are
    /// added using an instance of the Parameters class. Results from a command may be stored in a cache held
    /// locally in memory. I.e. data that does not change often and is likely to be used in a multitude of functions
    /// within a program can be saved and used repeatedly without the need to reissue the command.
    /// </summary>
    public partial class Command : IAttachedFunctionOwner, IIdentifiedMember, IXMLSupport, ITableColumnsOwner, IDisposable
    {
        /// <summary>
        /// Defines the way database command are executed
        /// </summary>
        public enum CommandTypes
        {
            /// <summary>A stored procedure is executed with parameters</summary>
            StoredProc,
            /// <summary> Text is used to form an SQL command</summary>
            Text,
            /// <summary>Names the SQL Server store (BSQL) uses: a stored procedure, and SQL text over a view</summary>
            StoredProcedure = StoredProc,
            View = Text
        }

        /// <summary>
        /// Defines the cache of results
        /// </summary>
        public enum Cache
        {
            /// <summary>The cache is not used</summary>
            DoNotUse,
            /// <summary>The cache will be used to retrieve and store data</summary>
            Use,
            /// <summary>The existing cache for this command will be removed and a fresh copy stored in the cache</summary>
            Refresh,
            /// <summary>Name the SQL Server store (BSQL) uses: the cache is left out of it</summary>
            DontControl = DoNotUse,
            /// <summary>Names the local store (BSQLCE) uses: None is DoNotUse, Fetch is Use</summary>
            None = DoNotUse,
            Fetch = Use
        }

        /// <summary>
        /// Cache lifetime in minutes.
        /// </summary>
        private int _CacheTimeout = 60;
        private SQLConnectionTypes _SQLConnectionType = SQLConnectionTypes.SQLClient;
        private string _Key;
        /// <summary>
        /// Stays empty until first read through IMID, which makes sure a GUID is present.
        /// </summary>
        protected Guid _imid;
        /// <summary>
        /// Called when evaluating the value of a parameter
        /// </summary>
        public event ParameterProcessingRequestEventHandler ParameterProcessingRequest;
        /// <summary>
        /// Return data type to be returned to the caller
        /// </summary>
        protected DataType _returns;
        /// <summary>
        /// Type of command for execution. i.e. Text or stored Proc
        /// </summary>
        protected CommandTypes _type;
        /// <summary>
        /// SQL text or stored procedure name
        /// </summary>
        protected string _strCommandName;
        /// <summary>
        /// Command result cache setting
        /// </summary>
        protected Cache _Cache;
        /// <summary>
        /// Parameters added to the command. The parameters must exist in the order expected by the database
        /// </summary>
        protected Parameters _colParameters;
        /// <summary>
        /// Fields that would be expected from a result set
        /// </summary>
        protected ColumnsCollection _colResultColumns;
        private ConnectionData _Connection;
        private string _supPassword = "";
        private ConnectionData _supConnectionData = null;
        private DbConnection _SQLConnection;
        private DbTransaction _SQLTransaction;
        private bool _hasInputForID;

        /// <summary>
        /// Creates a new instance of Command.
        /// </summary>
        /// <param name="type">CommandType for the new instance</param>
        /// <param name="returns">DataType the new instance has to return on execution</param>
        /// <param name="sqlType">SQLType of the connection that may be used. -- Note! Deprecated</param>
        public Command(CommandTypes type, DataType returns, SQLConnectionTypes sqlType)
        {
            _returns = returns;
            _type = type;
            _SQLConnectionType = sqlType;            
            _colParameters = new Parameters(sqlType);  
        }
        /// <summary>
        /// Create a new instance of Command with the source data being obtained from the supplied XML node
        /// </summary>
        /// <param name="node">Source of the instance. The node will be the collection from the GetXMLNodes function</param>
        /// <param name="password">Possible password to use if the string is encrypted</param>
        /// <param name="options">Options to use while accessing the XML source</param>
        /// <param name="supportPassword">Password to be used for connections that may be contained in the string</param>
        public Command(
            XmlNode node,
            string password,
            int options,
            string supportPassword,
            ConnectionData supportConnectionData)
        {
            try
            {
                _supPassword = supportPassword;
                _supConnectionData = supportConnectionData;
                if (!XMLNodeSet(node, password, options))
                {
                    throw new Exception("Could not set XML Data in command");
                }
            }
            catch(Exception)
            {
            }
        }
        
        /// <summary>
        /// Get a XML representation of the command
        /// </summary>
        /// <param name="password">If the source is to be encrypted. i.e. connection with security information. Password will be used to encrypt the string</param>
        /// <param name="options">Options to be used during the retrieval of the string</param>
        public XmlDocument GetXMLDoc(string password, int options)
        {
            XmlDocument xmlDoc = XMLProcessing.CreateEmpty();
            XmlElement xef1 = XMLNodeGet(
                xmlDoc, 
                "Data",
                password,
                options);
            xmlDoc.AppendChild(xef1);

            return xmlDoc;
        }

        /// <summary>
        /// Get a node to store an XML version of the currrent object 
        /// </summary>
        /// <param name="xmlDoc">The XMLDoc in which the node will exist (without the node)</param>
        /// <param name="name">Text for the Name attribute</param>
        /// <returns>A valid XML node on success, null if otherwise</returns>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement node = null;
            try
            { 
                // Bit 2 of options marks output meant for caching. Only the connection type is
                // written as an attribute, not the whole connection definition.
                bool forCaching = (options & 2) == 2;
                node = XMLProcessing.BuildNode(xmlDoc, name);
                var changed = XMLProcessing.AddOrUpdateAttribute(xmlDoc, ref node, _imid);
                changed = XMLProcessing.AddOrUpdateAttribute(xmlDoc, ref node, Literals.ID, Key);
                changed = XMLProcessing.AddOrUpdateAttribute(xmlDoc, ref node, My.Literals.Returns, EnumProcessing.GetXMLString(Returns));
                changed = XMLProcessing.AddOrUpdateAttribute(xmlDoc, ref node, My.Literals.CommType, EnumProcessing.GetXMLString(Type));
                changed = XMLProcessing.AddOrUpdateAttribute(xmlDoc, ref node, My.Literals.CacheL, EnumProcessing.GetXMLString(CacheAction));
                // Writes the full connection when not caching. When caching it writes just the
                // connection's type, or this command's own type when there is no connection.
                if (!forCaching && Connection != null)
                {
                    // The connection is always serialised with options 2, whatever options were
                    // passed in.
                    node.AppendChild(Connection.XMLNodeGet(xmlDoc, My.Literals.Connection, password, 2));
                }
                else if (Connection != null)
                    changed = XMLProcessing.AddOrUpdateAttribute(xmlDoc, ref node, Literals.SQLType, EnumProcessing.GetXMLString(Connection.Type));
                else
                    changed = XMLProcessing.AddOrUpdateAttribute(xmlDoc, ref node, Literals.SQLType, EnumProcessing.GetXMLString(SQLConnectionType));
                 
                XMLProcessing.AddOrUpdateChildNode(xmlDoc, ref node, Literals.CommandText, CommandText, true); 
                XmlElement xev = Parameters.XMLNodeGet(xmlDoc, Literals.Parameters, password, options);
                XmlNode xef = node.AppendChild(xev);
                // Both the result-columns node and the delete-columns node are written from
                // ResultColumns.
                xev = ResultColumns.XMLNodeGet(xmlDoc, My.Literals.ResultColumns, password, options);
                xef = node.AppendChild(xev);
                xev = ResultColumns.XMLNodeGet(xmlDoc, My.Literals.DelColumns, password, options);
                xef = node.AppendChild(xev); 
            }
            catch(Exception)
            {
            }
            return node;
        }

        /// <summary>
        /// Get instance data to store as XML
        /// </summary>
        /// <param name="node">XMLNode representing instance data </param>
        /// <returns>True on success, false if otherwise</returns>
        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool retVal = false;
            try
            {
                XMLProcessing.SetXMLAttributes(this, XMLProcessing.GetXMLAttributes(node));
                _type = (CommandTypes) XMLProcessing.GetAttributeText(node, My.Literals.CommType, 0);
                Key = XMLProcessing.GetAttributeText(node, Literals.ID, false);
                _returns = (DataType)XMLProcessing.GetAttributeText(node, My.Literals.Returns, 0);
                _Cache = (Cache)XMLProcessing.GetAttributeText(node, My.Literals.CacheL, 0);
                XmlNode xet = XMLProcessing.GetChildNode(node, Literals.CommandText);
                if (null != xet) CommandText = XMLProcessing.GetNodeText(xet);
                xet = XMLProcessing.GetChildNode(node, My.Literals.Connection);
                if (null != xet)
                {
                    _Connection = new ConnectionData(xet, password);
                    ConnectionData.AddFailEvent(_Connection, this);
                    // The connection is tested at load time with the supporting password and
                    // connection data set by the constructor, so those must be assigned before
                    // this method runs. The test result is not used.
                    _Connection.TestConnection(_supPassword, _supConnectionData, false);
                    _SQLConnectionType = _Connection.Type;
                }
                else
                    _SQLConnectionType = (SQLConnectionTypes) XMLProcessing.GetAttributeText(node, Literals.SQLType, 1);
                // A new parameter collection replaces any existing one, even when the XML has no
                // Parameters node.
                _colParameters = new Parameters(_SQLConnectionType);
                xet = XMLProcessing.GetChildNode(node, Literals.Parameters);
                if (null != xet)
                {
                    Parameters.AddFailEvent(_colParameters, this);
                    _colParameters.XMLNodeSet(xet, password, options);
                } 
                _colResultColumns = new ColumnsCollection();
                xet = XMLProcessing.GetChildNode(node, My.Literals.ResultColumns);
                if (null != xet)
                {
                    _colResultColumns.XMLNodeSet(xet, password, options);
                }
                retVal = true;
            }
            catch(Exception)
            {
            }
            return retVal;
        }

        /// <summary>
        /// Enforce a GUID into the IMID variable and return the variable
        /// </summary>
        public Guid IMID
        {
            get
            {
                Miscellaneous.BlankIMID(ref _imid);
                return _imid;
            }
            set
            {
                _imid = value;
            }
        }

        /// <summary>
        /// Appends all the functions names (valid for the implementer) in the sent collection
        /// </summary>
        /// <param name="attachedFunctions">The collection onto which the names must be appended</param>
        public void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {
        }
        /// <summary>
        /// Return the type of SQL being used
        /// </summary>
        public SQLConnectionTypes SQLConnectionType
        {
            get
            {
                return _SQLConnectionType;
            }
        }

        /// <summary>
        /// A key for what this command will do in a process. Set in edit mode such that the command can further
        /// be edited
        /// </summary>
        public string Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }
        /// <summary>
        /// Collection of parameters to be applied to the SQL at execution time
        /// </summary>
        public Parameters Parameters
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
        /// Should caching be used for this command. Note! If the cache is to be used, the 
        ///connection MUST have a valid ConnectionDataManager object associated. Also if the command
        ///is to use the cache then the ID MUST be provided.
        /// </summary>
        public Cache CacheAction
        {
            get
            {
                return _Cache;
            }
            set
            {
                _Cache = value;
            }
        }
        /// <summary>
        /// If the result is to be cached use this to set the longetivity of the results held in the cache.
        /// Value is in minutes. Default is 60
        /// </summary>
        public int CacheTimeout
        {
            get
            {
                return this._CacheTimeout;
            }
            set
            {
                this._CacheTimeout = value;
            }
        }

        /// <summary>
        /// Provides the type of command. i.e. whether a stored proc or direct SQL text is used to form the command
        /// </summary>
        public CommandTypes Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// The SQL text or stored proc name for this command
        /// </summary>
        public string CommandText
        {
            get
            {
                return _strCommandName;
            }
            set
            {
                _strCommandName = value;
            }
        }

        /// <summary>
        /// The connection to use for execution of this command
        /// </summary>
        public ConnectionData Connection
        {
            get
            {
                return _Connection;
            }
            set
            {
                _Connection = value;
            }
        }

        /// <summary>
        /// Indicates how the caller wants results data returned.
        /// </summary>
        public DataType Returns
        {
            get
            {
                return _returns;
            }
            set
            {
                _returns = value;
            }
        }

        /// <summary>
        /// The SQL specific connection reference to the clients connection
        /// </summary>
        public DbConnection SQLConnection
        {
            get
            {
                return _SQLConnection;
            }
            set
            {
                this._SQLConnection = value;
            }
        }

        /// <summary>
        /// The transaction to use for any execution with the sql connection
        /// </summary>
        public DbTransaction SQLTransaction
        {
            get
            {
                return _SQLTransaction;
            }
            set
            {
                this._SQLTransaction = value;
            }
        }

        /// <summary>
        /// Only the parameter collection is disposed. SQLConnection and SQLTransaction belong to
        /// the caller and are left alone.
        /// </summary>
        public void Dispose()
        {
            Miscellaneous.DisposeIfPossible(this._colParameters);
        }

        /// <summary>
        /// Provuides the full text of the command as it currently stands
        /// </summary>
        public string GetFullText()
        {
            string s = "";
            try
            {
                string txt;
                switch (this.Type) 
                {
                    case CommandTypes.StoredProc:
                    {
                        s = this.CommandText;
                        foreach (Parameter p in this._colParameters)
                        {
                            if (p.Direction != ParameterDirection.ReturnValue)
                                s += (", " + Utils.CStrSafe(p.Name));
                        }
                        txt = Utils.RemoveTermFromStart(ref s, ", ", false);
                        
                        break;
                    }
                    case CommandTypes.Text:
                    {
                        s = this.CommandText;
                        break;
                    }
                }
            }
            catch
            {
            }
            return s;
        }
        /// <summary>
        /// Retrieves parameters from a command based on the sql provided and supporting options 
        /// enumerated through the object passed. Object must be a command.
        /// </summary>
        public bool RetrieveParameters()
        {
            bool RetrieveParametersRet = false;
            switch (this.Connection.Type)
            {
                case SQLConnectionTypes.SQLClient:
                    {
                        RetrieveParametersRet = _retrieveParameters_SQLClient();
                        break;
                    }
                case SQLConnectionTypes.OleDB:
                    {
                        RetrieveParametersRet = _retrieveParameters_OleDb();
                        break;
                    }
                case SQLConnectionTypes.ODBC:
                    {
                        RetrieveParametersRet = _retrieveParameters_Odbc();
                        break;
                    }
                default:
                    break;
            }
            return RetrieveParametersRet;
        }

        /// <summary>
        /// Cleans out the defined columns to be tagged along with any results
        /// </summary>
        public void ResetDataTableFields()
        {
            Miscellaneous.DisposeIfPossible(_colResultColumns);
        }

        /// <summary>
        /// Returns all the fields from a datatable along with existing descriptors as a collection
        /// </summary>
        /// <param name="dt">Datatable from which to obtain the fields</param>
        /// <param name="executeIfNecessary">Should the table be created if not provided</param>
        /// <param name="excludeRTagColumns">Should the fields already present be excluded</param>
        public void GetDataTableFields(DataTable dt, bool executeIfNecessary, bool excludeRTagColumns)
        {
            bool createdTables = false;
            try
            {
                if (dt == null)
                {
                    if (executeIfNecessary)
                    {
                        createdTables = true;
                        Execute(true, dt);
                        return;
                    }

                }
                Miscellaneous.DisposeIfPossible(this._colResultColumns);
                if (dt != null)
                {
                    this._colResultColumns = new ColumnsCollection();
                    // A single table's column list is marked not modifiable.
                    this._colResultColumns.Modifiable = false;
                    foreach (DataColumn dc in dt.Columns)
                    {
                        // The comparison ignores case when leaving out the tag column.
                        if (!excludeRTagColumns || string.Compare(dc.ColumnName, Literals.RTagColumn, true) != 0)
                        {
                            this._colResultColumns.Add(GenericColumn.Factory(dc.ColumnName, dc.DataType, dt.TableName));
                        }
                    }
                }
            }
            catch   
            {
            }
            finally
            {
                if (createdTables)
                    dt.DisposeAndReset();
            }
        }

        /// <summary>
        /// Returns all the fields from a datatable along with existing descriptors as a collection
        /// </summary>
        /// <param name="ds">Dataset from which to obtain the fields</param>
        /// <param name="executeIfNecessary">Should the table be created if not provided</param>
        /// <param name="excludeRTagColumns">Should the fields already present be excluded</param>
        public void GetDataSetFields(DataSet ds, bool executeIfNecessary, bool excludeRTagColumns)
        {
            bool createdTables = false;
            try
            {
                if (ds == null)
                {
                    if (executeIfNecessary)
                    {
                        if (Returns == DataType.DataSet)
                        {
                            createdTables = true;
                            Execute(true, ds);
                            return;
                        }
                    }
                }
                Miscellaneous.DisposeIfPossible(this._colResultColumns);
                if (ds != null)
                {
                    this._colResultColumns = new ColumnsCollection();
                    // The list is modifiable only when the result spans more than one table.
                    this._colResultColumns.Modifiable = (ds.Tables.Count > 1);
                    foreach (DataTable dt in ds.Tables)
                    {
                        if (!excludeRTagColumns || string.Compare(dt.TableName, Literals.RTagTable, true) != 0)
                        {
                            foreach (DataColumn dc in dt.Columns)
                            {
                                if (!excludeRTagColumns || dc.ColumnName != Literals.RTagColumn)
                                {
                                    this._colResultColumns.Add(
                                        GenericColumn.Factory(dc.ColumnName, dc.DataType, dt.TableName));
                                }
                            }
                        }
                    }
                }

            }
            catch
            { }
            finally
            {
                if (createdTables)
                    ds.DisposeAndReset();
            }
        }


        /// <summary>
        /// Get the SQL for the current instance, NOT for execution
        /// </summary>
        public string GetSQLExecText()
        {
            string s = "";
            try
            {
                // The clone is made by an XML round-trip, so only what XMLNodeGet writes is
                // carried across.
                Command tempCommand = this.Clone();
                _ProcessParameters_FX_SQLClient(tempCommand);
                switch (tempCommand.Type) 
                {
                    case CommandTypes.StoredProc:
                    {
                        s = "EXECUTE " + tempCommand.CommandText;
                        foreach (Parameter p in tempCommand.Parameters)
                        {
                            if (p.Direction != ParameterDirection.ReturnValue)
                                s += (", " + Utils.CStrSafe(p.Name) + "=" + Utils.CStrSafe(p.ParameterName));
                        }
                        Utils.RemoveTermFromStart(ref s, ", ", false);                        
                        break;
                    }
                    case CommandTypes.Text:
                    {
                        s =  tempCommand.CommandText;
                        break;
                    }
                }
            }
            catch
            {
            }
            return s;
        }


        /// <summary>
        /// Sets each parameter's Value from its source before execution. NoValue uses DefaultValues
        /// when that list has items, or else the single DefaultValue as a string. Formula asks
        /// listeners through ParameterProcessingRequest to calculate the value. Parameter and
        /// RecordsetRow sources are left unchanged. Any error is reported as fatal and false is
        /// returned.
        /// </summary>
        private bool _ProcessParameters_FX_SQLClient(Command tempCommand)
        {
            bool retVal = false;
            try
            {
                foreach (Parameter p in tempCommand.Parameters)
                {
                    switch (p.ValueSource)
                    {
                        case ValueSourceTypes.NoValue:
                        {
                            if (p.DefaultValues != null)
                            {
                                if (p.DefaultValues.Count > 0)
                                {
                                    // Earlier values are cleared so repeated calls do not keep
                                    // adding defaults.
                                    p.Values.Clear();
                                    SimpleTypes joiner = p.JoinerType;
                                    foreach (object ob in p.DefaultValues)
                                    {
                                        // Free-text joiners take each default as a single
                                        // character, so every default must convert to a char or
                                        // the conversion throws.
                                        if (joiner == SimpleTypes.FreeText)
                                            p.Values.Add(Convert.ToChar(ob));
                                        else
                                            p.Values.Add(ob);
                                    }
                                    break;
                                }
                            }
                            // This is reached only when there is no non-empty DefaultValues list.
                            // It appends to Values without clearing, so the first value, which is
                            // the one used below, is whichever was added first.
                            p.Values.Add(Convert.ToString(p.DefaultValue));

                            break;
                        }
                        case ValueSourceTypes.Formula:
                        {
                            if (this.ParameterProcessingRequest != null)
                            {
                                var ev = new FilterComponents.Parameter.ParameterProcessingEventArgs();
                                ev.ParameterProcessinType =
                                    ParameterProcessingEventArgs.ParameterProcessinTypes.CalculateValue;
                                ParameterProcessingRequest(p, ev);
                            }
                            break;
                        }
                        case ValueSourceTypes.Parameter:
                        case ValueSourceTypes.RecordsetRow:
                        {
                            break;
                        }
                    }
                    // Only the first value is used as the parameter's Value. Further values stay
                    // in Values only.
                    if (p.Values != null)
                    {
                        if (p.Values.Count > 0) tempCommand.Parameters.GetFirstWithName(p.Name).Value = p.Values[0];
                    }
                }
                retVal = true;
            }
            catch (Exception ex)
            {
                ErrorModule.ReportOperationalError(ex, ErrorTypes.Fatal, "", false, false);
            }
            return retVal;
        }

        /// <summary>
        /// Apply any default values to parameters to enable correct operation. I.e. if we have controls lookingup
        /// a parameter value for over-riding formulae in the parameter instance but the command is being used in a 
        /// 'background' fetch mode, then there will be no controls to obtain the values and the parameter will be passed
        /// with a value of null. This will result in the command failing. If a default value is given, then the
        /// parameter will take on the default value and the command path will still be taken
        /// </summary>
        public bool ApplyDefaultValues()
        {
            // Works on this instance, so parameter values change permanently. GetSQLExecText does
            // the same work on a clone instead.
            return _ProcessParameters_FX_SQLClient(this);
        }


        /// <summary>
        /// Execute the command contained with the connection and return results
        /// </summary>
        /// <param name="getResultColumns">Should the results of the command be used to determine additional columns</param>
        /// <param name="data">The object to be filled. May be null in which case a return type is available</param>
        public bool Execute(bool getResultColumns, object data)
        {
            bool retVal = false;
            try
            {
                retVal = ExecuteSQL(this, Returns, ref data);
                if (retVal)
                {
                    if (getResultColumns)
                    {
                        var x = data as DataTable;
                        if (!(x == null))
                            this.GetDataTableFields(x, false, false);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorModule.ReportOperationalError(ex, ErrorTypes.Critical, "", false, false);
            }
            return retVal;
        }

        /// <summary>
        /// Executes the command but always as a FILL operation. I.e. the container is always regarded as a 
        ///result table and the data is placed within that container and may be tables, picturebox, grid, combobox, treeview, treenode etc.
        /// </summary>
        /// <param name="data">A container to which data may be appended</param>
        /// <param name="tables">Comma seperated list of expected tables</param>
        public bool Fill(object data, string tables)
        {
            // Unlike Execute, errors here are passed on to the caller rather than reported and
            // swallowed. The tables argument is not used by this method.
            bool retVal = false;
            try
            {
                retVal = ExecuteSQL(this, Returns, ref data);
            }
            catch
            { 
                retVal = false;
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Execute the command contained with the connection and return results
        /// </summary>
        public object Execute()
        {
            object retVal = null;
            ExecuteSQL(this, Returns, ref retVal);
            return retVal;
        }

        /// <summary>
        /// Builds the identifier of a command, used as the key of its cached results
        /// </summary>
        /// <param name="cmd">The command instance for which the text is required</param>
        public static string GetIdentifier(Command cmd)
        {
            string s = "";
            try
            {
                s = cmd.CommandText + "; ";
                foreach (var p in cmd.Parameters)
                {
                    s += string.Format("Set {0}= {1}{2};", p.Name, '«', Utils.CStrSafe(p.ValueAsString("")));
                }
                if (cmd.Connection != null)
                {
                    // The connection string is included so identical commands against different
                    // databases never share a cache entry.
                    s = s + cmd.Connection.ConnectionString + "; ";
                }
            }
            catch (Exception)
            {
            }
            return s;
        }


        /// <summary>
        /// Parses an OdbC style sql command, adding parameters appropriately
        /// </summary>
        private bool _retrieveParameters_Odbc()
        {
            OdbcConnection cellConnection = null;
            bool retVal = false;
            try
            {
                // Derived parameters replace the current collection entirely, so any values set
                // before are lost. Errors are shown in a message box and false is returned.
                this.Parameters.Clear();
                OdbcCommand cellCommand = new OdbcCommand();
                cellCommand.CommandText = this.CommandText;

                switch (this.Type) 
                {
                    case CommandTypes.StoredProc:
                    {
                        cellCommand.CommandType = CommandType.StoredProcedure;
                        break;
                    }
                    case CommandTypes.Text:
                    {
                        cellCommand.CommandType = CommandType.Text;
                        break;
                    }
                }
                cellConnection = new OdbcConnection(this.Connection.ConnectionString);
                cellCommand.Connection = cellConnection;
                cellConnection.Open();
                OdbcCommandBuilder.DeriveParameters(cellCommand);
                // DeriveParameters needs an open connection. The connection is closed again before
                // copying, because the parameters are already held by the provider command.
                cellConnection.Close();
                foreach (OdbcParameter SQLParam in cellCommand.Parameters)
                {
                    this.Parameters.Add(Parameter.Factory(SQLParam));
                }
                retVal = true;
            }
            catch (SystemException ex)
            {
                MessageBox.Show(ex.ToLongString(), "Error Occured on Derive Parameter: ");
            }
            finally
            {
                if (cellConnection != null)
                {
                    cellConnection.Close();
                    cellConnection.Dispose();
                }
            }
            return retVal;
        }


        /// <summary>
        /// Parses an OleDb style command, adding parameters appropriately
        /// </summary>
        private bool _retrieveParameters_OleDb()
        {
            OleDbConnection sqlCon = null;
            bool retVal = false;
            try
            {
                // Derived parameters replace the current collection entirely. Errors are shown in
                // a message box and false is returned.
                this.Parameters.Clear();                
                OleDbCommand oCommand = new OleDbCommand();
                oCommand.CommandText = this.CommandText;
                switch (this.Type) 
                {
                    case CommandTypes.StoredProc:
                    {
                        oCommand.CommandType = CommandType.StoredProcedure;
                        break;
                    }
                    case CommandTypes.Text:
                    {
                        oCommand.CommandType = CommandType.Text;
                        break;
                    }
                }
                sqlCon = new OleDbConnection(this.Connection.ConnectionString);
                oCommand.Connection = sqlCon;
                sqlCon.Open();
                OleDbCommandBuilder.DeriveParameters(oCommand);
                sqlCon.Close();
                foreach (OleDbParameter p in oCommand.Parameters)
                {
                    this.Parameters.Add(Parameter.Factory(p));
                }
                retVal = true;
            }
            catch (SystemException ex)
            {
                MessageBox.Show(ex.ToLongString(), "Error Occured on Derive Parameter: ");
            }
            finally
            {
                if (sqlCon != null)
                {
                    sqlCon.Close();
                    sqlCon.Dispose();
                }
            }
            return retVal;
        }


        /// <summary>
        /// Parses a SQLClient style command, adding parameters appropriately
        /// </summary>
        private bool _retrieveParameters_SQLClient()
        {
            SqlConnection sqlCon = null;
            bool retVal = false;
            try
            {
                // Derived parameters replace the current collection entirely. For SQL Client this
                // also includes the procedure's return-value parameter. Errors are shown in a
                // message box and false is returned.
                this.Parameters.Clear();
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.CommandText = this.CommandText;

                switch (this.Type) 
                {
                    case CommandTypes.StoredProc:
                    {
                        sqlCommand.CommandType = CommandType.StoredProcedure;
                        break;
                    }
                    case CommandTypes.Text:
                    {
                        sqlCommand.CommandType = CommandType.Text;
                        break;
                    }
                }
                sqlCon = new SqlConnection(this.Connection.ConnectionString);
                sqlCommand.Connection = sqlCon;
                sqlCon.Open();
                SqlCommandBuilder.DeriveParameters(sqlCommand);
                sqlCon.Close();
                foreach (SqlParameter sqlParam in sqlCommand.Parameters)
                {
                    this.Parameters.Add(Parameter.Factory(sqlParam));
                }
                retVal = true;
            }
            catch (SystemException ex)
            {
                MessageBox.Show(ex.ToLongString(), "Error Occured on Derive Parameter: ");
            }
            finally
            {
                if (sqlCon != null)
                {
                    sqlCon.Close();
                    sqlCon.Dispose();
                }
            }
            return retVal;
        }


        /// <summary>
        /// If a caller has passed a command object, execute it with options givenAn instance of a command 
        /// </summary>
        /// <param name="command">An instance of a command to be executed. The following instance variables are used
        ///   Connection
        ///   ConnectionString
        ///   Returns
        ///   Cache
        ///   ID
        ///   CommandType and CommandText
        ///   Parameters (any matching the SQL text will be added to the command list   
        /// </param>
        private bool ExecuteSQL(
            Command command,
            DataType returns,
            ref object data)
        {
            bool retVal = false;
            bool connInMemory = this.SQLConnection != null;
            // An empty connection string is only accepted when the caller has supplied a live
            // connection through SQLConnection. Otherwise nothing can be executed and false is
            // returned.
            if (this.Connection.GetConnectionString(false).Trim() == "")
            {
                if (!connInMemory)
                {
                    return false;
                } 
            }  
            // The provider defaults to SQL Client and otherwise follows the connection's type, not
            // the type given to the constructor.
            SQLConnectionTypes cntType = SQLConnectionTypes.SQLClient;
            if (this.Connection != null)
                cntType = this.Connection.Type;
            switch (cntType)
            {
                case SQLConnectionTypes.SQLClient:
                    {
                        retVal = ExecuteSQL_SQLClient(command, returns, ref data);
                        break;
                    }
                case SQLConnectionTypes.OleDB:
                    {
                        retVal = ExecuteSQL_OleDb(command, returns, ref data);
                        break;
                    }
                case SQLConnectionTypes.ODBC:
                    {
                        retVal = ExecuteSQL_Odbc(command, returns, ref data);
                        break;
                    }
            }   
            return retVal;
        }

        /// <summary>
        /// If a caller has passed a command object, execute it with options givenAn instance of a command 
        /// </summary>
        /// <param name="command">An instance of a command to be executed. The following instance variables are used
        ///   Connection
        ///   ConnectionString
        ///   Returns
        ///   Cache
        ///   ID
        ///   CommandType and CommandText
        ///   Parameters (any matching the SQL text will be added to the command list   
        /// </param>
        private bool ExecuteSQL_SQLClient(
            Command command,
            DataType returns,
            ref object data)
        {
            // Each provider method repeats this guard because it may be entered with an empty
            // connection string only when a connection object was supplied.
            bool connectionInCommand = this.SQLConnection != null;
            if (this.Connection.GetConnectionString(false).Trim() == "")
            {
                if (!connectionInCommand)
                {
                    return false;
                } 
            } 
            string id = "";
            Data cacheData = null;
            try
            {
                // A true result means the data was found in the cache and placed in data, and the
                // database is not contacted at all.
                if (!_processCacheRetrieval_SQLClient(command, returns, ref cacheData, ref id, ref data))
                {
                    SqlCommand oCommand = null;
                    // If the caller supplied an open or reusable connection through SQLConnection,
                    // it is used as is. Otherwise a connection is built from Connection below.
                    // Only a connection built here is closed and disposed in the finally block.
                    SqlConnection oCon = this.SQLConnection as SqlConnection;
                    try
                    {
                        if (!connectionInCommand)
                        {
                            oCon = new SqlConnection(this.Connection.ConnectionString);

                        }
                        oCommand = new SqlCommand();
                        // In ADO.NET a CommandTimeout of 0 means the command waits with no time
                        // limit.
                        oCommand.CommandTimeout = 0;
                        switch (command.Type) 
                        {
                            case CommandTypes.StoredProc:
                            {
                                oCommand.CommandType = CommandType.StoredProcedure;
                                oCommand.CommandText = command.CommandText;
                                foreach (Parameter Param1 in command.Parameters)
                                {
                                    SqlParameter SqlParam = (SqlParameter) oCommand.Parameters.Add(Param1.ToSQLClientParameter);
                                    
                                }
                                break;
                            }
                            case CommandTypes.Text:
                            {
                                oCommand.CommandType = CommandType.Text;
                                string SQL = command.CommandText;
                                // Text commands mark parameters in braces. Each match is replaced
                                // in place by the parameter's name with an "@" prefix. The loop
                                // walks the matches from last to first, so each replacement only
                                // changes text after the matches still to be visited, and their
                                // Index values stay valid.
                                SQLParameterParser p = new SQLParameterParser(SQL, SQLConnectionTypes.SQLClient);
                                for (int a = p.Splitters.Count - 1; a >= 0; a--) 
                                {
                                    Match s = p.Splitters[a];
                                    string b = s.Value.Trim('{', '}');
                                    foreach (Parameter param in command.Parameters)
                                    {
                                        if (param.Name == b)
                                        {
                                            // A parameter named in the text more than once is
                                            // meant to be added only once. Every place it appears
                                            // is still rewritten by the ReplaceAt call below.
                                            if (!oCommand.Parameters.Contains(param.Name))
                                            {
                                                // The parameter is cloned so the random
                                                // ParameterName given to the SQL parameter is never
                                                // written back onto the command's own Parameter
                                                // instance.
                                                var newParam =  (Parameter)param.Clone();
                                                newParam.ParameterName = "@t" + Utils.GenerateRandomString();
                                                SqlParameter SqlParam = newParam.ToSQLClientParameter;
                                                // Inserting at position 0 while walking matches
                                                // backwards leaves the collection in the order the
                                                // parameters first appear in the text.
                                                oCommand.Parameters.Insert(0, SqlParam);
                                            }
                                            ReplaceHelper.ReplaceAt(ref SQL, s.Index, s.Length, param.Name,"@","@");
                                        }
                                    }
                                }
                                oCommand.CommandText = SQL;
                                break;
                            }
                        }

                        oCommand.Connection = oCon;
                        // A transaction is only attached when one is set. The cast yields null if
                        // the transaction is of another provider's type.
                        if (this.SQLTransaction != null)
                        {
                            oCommand.Transaction = this.SQLTransaction as SqlTransaction;
                        }
                        // A caller-supplied connection may already be open, and opening it again
                        // would throw, so it is opened only when needed.
                        if (oCon.State != ConnectionState.Open)
                        {
                            oCon.Open();
                        }
                        switch (returns) 
                        {
                            case DataType.DataSet:
                            {
                                DataSet ds = null;
                                if (data is DataSet)
                                {
                                    ds = (data as DataSet);
                                }
                                else
                                {
                                    ds = new DataSet();
                                }
                                SqlDataAdapter Adapter = new SqlDataAdapter(oCommand);
                                int a = 0;
                                // A data adapter names successive result sets "Table", "Table1",
                                // "Table2" and so on. Mapping those names onto the tables the
                                // caller's DataSet already holds makes Fill load each result into
                                // the existing table. For example, a DataSet with tables Orders
                                // and Lines gets Table→Orders and Table1→Lines. A new or empty
                                // DataSet gets no mappings and keeps the default names.
                                while (a <= ds.Tables.Count - 1) 
                                {
                                    string b = "";
                                    if (a > 0)
                                    {
                                        b = a.ToString();
                                    }
                                    Adapter.TableMappings.Add(
                                        "Table" + b,
                                        ds.Tables[a].TableName);
                                    a++;
                                }
                                Adapter.Fill(ds);
                                Adapter.Dispose();
                                data = ds;
                                break;
                            }
                            case DataType.DataTable:
                            {
                                DataTable dt = null;
                                if (data is DataTable)
                                {
                                    dt = (data as DataTable);
                                }
                                else
                                {
                                    dt = new DataTable();
                                }
                                SqlDataAdapter Adapter = new SqlDataAdapter(oCommand);
                                Adapter.Fill(dt);
                                Adapter.Dispose();
                                data = dt;
                                break;
                            }
                            case DataType.Reader:
                            {
                                data = oCommand.ExecuteReader();
                                break;
                            }
                            case DataType.Scalar:
                            {
                                data = oCommand.ExecuteScalar();
                                break;
                            }
                            case DataType.NonQuery:
                            {
                                oCommand.ExecuteNonQuery();
                                break;
                            }
                        }

                        // After a stored procedure runs, any output, input-output or return-value
                        // parameters are copied back onto the command's Parameter objects by name.
                        // Text commands use cloned parameters with random names, so nothing is
                        // copied back for them.
                        switch (command.Type) 
                        {
                            case CommandTypes.StoredProc:
                            {
                                foreach (Parameter p in command.Parameters)
                                {
                                    if (p.Direction != ParameterDirection.Input)
                                    {
                                        p.Value = oCommand.Parameters[p.Name].Value;

                                    }
                                }
                                break;
                            }
                            case CommandTypes.Text:
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        if (oCommand != null)
                        {
                            oCommand.Dispose();
                        }
                        if (oCon != null)
                        {
                            // A connection supplied through SQLConnection belongs to the caller
                            // and is left open, so several commands can share it and its
                            // transaction.
                            if (!connectionInCommand)
                            {
                                oCon.Close();
                                oCon.Dispose();
                            }

                        }
                    }

                    // The result is stored in the cache only when it was not taken from the cache.
                    // A cache hit skips this whole block.
                    _processCacheStorage(command, returns, cacheData, id, data);
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Storage runs for both Use and Refresh, but only DataSet and DataTable results are
        /// stored. Readers, scalars and non-queries are never cached. The id worked out during
        /// retrieval is reused; under Refresh retrieval did not run, so the id is built here.
        /// </summary>
        private void _processCacheStorage(Command command, DataType returns, Data cacheData, string id, object data)
        {
            if (command.CacheAction != Cache.DoNotUse)
            {
                switch (returns) 
                {
                    case DataType.DataSet:
                    case DataType.DataTable:
                    {
                        if (id == "")
                            id = GetIdentifier(command);
                        // Entries expire after CacheTimeout minutes, 60 unless changed.
                        cacheData = Data.GetInstance(this.CacheTimeout);
                        cacheData.AddItem(data, id, returns);
                        break;
                    }
                }
             }
        }

        /// <summary>
        /// Retrieval only happens for Cache.Use. Refresh deliberately skips it, so the command runs
        /// again and the new result replaces the stored one. The method is shared by all three
        /// providers despite its name. It returns true only when a cached item was found.
        /// </summary>
        private bool _processCacheRetrieval_SQLClient(Command command, DataType returns, ref Data cacheData, ref string id, ref object data)
        {
            bool process = false;
            if (command.CacheAction == Cache.Use)
            {
                switch (returns) 
                {
                    case DataType.DataSet:
                    case DataType.DataTable:
                    {
                        // The cache key depends on the command text, every parameter value and the
                        // connection string. The same query with different values, or against
                        // another database, gets a separate entry.
                        id = GetIdentifier(command);
                        cacheData = Data.GetInstance(CacheTimeout);
                        DataItem cacheInstance = cacheData[id, returns];
                        if (cacheInstance != null)
                        {
                            switch (returns) 
                            {
                                case DataType.DataSet:
                                {
                                    // Cached tables and datasets are handed back as stored, not
                                    // copied, so a caller changing them changes what later cache
                                    // hits return.
                                    data = (DataSet)cacheInstance.Data;
                                    break;
                                }
                                case DataType.DataTable:
                                {
                                    data = (DataTable)cacheInstance.Data;
                                    break;
                                }
                                // Unreachable in practice, because the outer switch only admits
                                // DataSet and DataTable.
                                case DataType.Reader:
                                {
                                    data = (SqlDataReader)cacheInstance.Data;
                                    break;
                                }
                            }
                            process = true;
                        }
                        break;
                    }
                }
            }
            return process;
        }

        /// <summary>
        /// If a caller has passed a command object, execute it with options givenAn instance of a command 
        /// </summary>
        /// <param name="command">An instance of a command to be executed. The following instance variables are used
        ///   Connection
        ///   ConnectionString
        ///   Returns
        ///   Cache
        ///   ID
        ///   CommandType and CommandText
        ///   Parameters (any matching the SQL text will be added to the command list   
        /// </param>
        private bool ExecuteSQL_Odbc(
            Command command,
            DataType returns,
            ref object data)
        {
            bool connInCommand = this.SQLConnection != null;

            if (this.Connection.GetConnectionString(false).Trim() == "")
            {
                if (!connInCommand)
                {
                    return false;
                } 
            }  
            string id = "";
            Data cacheData = null;
            try
            {
                if (!_processCacheRetrieval_SQLClient(command, returns, ref cacheData, ref id, ref data))
                {
                    OdbcCommand oCommand = null;
                    OdbcConnection oCon = this.SQLConnection as OdbcConnection;
                    try
                    {
                        if (!connInCommand)
                        {
                        oCon = new OdbcConnection(this.Connection.ConnectionString);   

                        }                        
                        oCommand = new OdbcCommand();
                        // A CommandTimeout of 0 means no time limit on the command.
                        oCommand.CommandTimeout = 0;
                        switch (command.Type) 
                        {
                            case CommandTypes.StoredProc:
                            {
                                oCommand.CommandType = CommandType.StoredProcedure;
                                oCommand.CommandText = command.CommandText;
                                foreach (Parameter Param1 in command.Parameters)
                                {
                                    OdbcParameter OdbcParam = (OdbcParameter) oCommand.Parameters.Add(Param1.ToOdbcParameter);
                                }
                                break;
                            }
                            case CommandTypes.Text:
                            {
                                oCommand.CommandType = CommandType.Text;
                                string SQL = command.CommandText;
                                // ODBC uses positional "?" markers, so every brace match becomes
                                // "?" and needs its own parameter, even if the same name appears
                                // twice. The loop runs backwards so the Index values of the
                                // matches not yet visited stay valid after each replacement.
                                SQLParameterParser p = new SQLParameterParser(SQL, SQLConnectionTypes.ODBC);
                                for (var a = p.Splitters.Count - 1; a >= 0; a--)
                                {
                                    Match s = p.Splitters[a];
                                    ReplaceHelper.ReplaceAt(ref SQL, s.Index, s.Length, "?","?","?");
                                    string b = s.Value.Trim('{', '}');
                                    foreach (Parameter param in command.Parameters)
                                    {
                                        if (param.Name == b)
                                        {
                                            var p1 = (Parameter) param.Clone();
                                            p1.ParameterName = "@t" + Utils.GenerateRandomString();
                                            // Insert at 0 while walking backwards, so the
                                            // collection ends up in left-to-right placeholder
                                            // order. For example, text "{a} ... {b}" visits b
                                            // first, giving [b]; then a is inserted in front,
                                            // giving [a, b], which matches the two "?" markers.
                                            oCommand.Parameters.Insert(0, p1.ToOdbcParameter);
                                        }
                                    }
                                }
                                oCommand.CommandText = SQL;
                                break;
                            }
                        }
                        oCommand.Connection = oCon;
                        if (this.SQLTransaction != null)
                        {
                            oCommand.Transaction = this.SQLTransaction as OdbcTransaction;
                        }
                        if (oCon.State != ConnectionState.Open)
                        {
                            oCon.Open();
                        }
                        switch (returns) 
                        {
                            case DataType.DataSet:
                            {
                                DataSet ds = null;
                                if (data is DataSet)
                                {
                                    ds = (data as DataSet);
                                }
                                else
                                {
                                    ds = new DataSet();
                                }
                                OdbcDataAdapter Adapter = new OdbcDataAdapter(oCommand);
                                int a = 0;
                                // Maps the adapter's default result names ("Table", "Table1", ...)
                                // onto the existing table names, so results land in the caller's
                                // tables in order.
                                while (a <= ds.Tables.Count - 1)
                                {
                                    string b = "";
                                    if (a > 0)
                                    {
                                        b = a.ToString();
                                    }
                                    Adapter.TableMappings.Add(
                                        "Table" + b,
                                        ds.Tables[a].TableName);
                                    a++;
                                }
                                Adapter.Fill(ds);
                                Adapter.Dispose();
                                data = ds;
                                break;
                            }
                            case DataType.DataTable:
                            {
                                DataTable dt = null;
                                if (data is DataTable)
                                {
                                    dt = (data as DataTable);
                                }
                                else
                                {
                                    dt = new DataTable();
                                }
                                OdbcDataAdapter Adapter = new OdbcDataAdapter(oCommand);
                                Adapter.Fill(dt);
                                Adapter.Dispose();
                                data = dt;
                                break;
                            }
                            case DataType.Reader:
                            {
                                data = oCommand.ExecuteReader();
                                break;
                            }
                            case DataType.Scalar:
                            {
                                data = oCommand.ExecuteScalar();
                                break;
                            }
                            case DataType.NonQuery:
                            {
                                oCommand.ExecuteNonQuery();
                                break;
                            }
                        }
                        switch (command.Type) 
                        {
                            case CommandTypes.StoredProc:
                            {
                                foreach (Parameter p in command.Parameters)
                                {
                                    if (p.Direction != ParameterDirection.Input)
                                    {
                                        p.Value = oCommand.Parameters[p.Name].Value;
                                    }
                                }
                                break;
                            }
                            case CommandTypes.Text:
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        if (oCommand != null)
                        {
                            oCommand.Dispose();
                        }
                        if (oCon != null)
                        {
                            // A connection supplied through SQLConnection belongs to the caller
                            // and is left open. Only one created here is closed.
                            if (!connInCommand)
                            {
                                oCon.Close();
                                oCon.Dispose();
                            }
                        }
                    }

                    _processCacheStorage(command, returns, cacheData, id, data);
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// If a caller has passed a command object, execute it with options givenAn instance of a command 
        /// </summary>
        /// <param name="command">An instance of a command to be executed. The following instance variables are used
        ///   Connection
        ///   ConnectionString
        ///   Returns
        ///   Cache
        ///   ID
        ///   CommandType and CommandText
        ///   Parameters (any matching the SQL text will be added to the command list   
        /// </param>
        private bool ExecuteSQL_OleDb(
            Command command,
            DataType returns,
            ref object data)
        {
            bool connectionInCommand = this.SQLConnection != null;
            if (this.Connection.GetConnectionString(false).Trim() == "")
            {
                if (!connectionInCommand)
                {
                    return false;
                } 
            }  
            string id = "";
            Data cacheData = null;
            try
            {
                if (!_processCacheRetrieval_SQLClient(command, returns, ref cacheData, ref id, ref data))
                {
                    OleDbCommand oCommand = null;
                    OleDbConnection oCon = this.SQLConnection as OleDbConnection;
                    try
                    {
                        if (!connectionInCommand)
                        {
                            oCon = new OleDbConnection(this.Connection.ConnectionString);  
                        }
                        oCommand = new OleDbCommand();
                        // A CommandTimeout of 0 means no time limit on the command.
                        oCommand.CommandTimeout = 0;
                        switch (command.Type) 
                        {
                            case CommandTypes.StoredProc:
                            {
                                oCommand.CommandType = CommandType.StoredProcedure;
                                oCommand.CommandText = command.CommandText;
                                foreach (Parameter Param1 in command.Parameters)
                                {
                                    OleDbParameter OleDbParam = (OleDbParameter) oCommand.Parameters.Add(Param1.ToOleDbParameter);
                                }
                                break;
                            }
                            case CommandTypes.Text:
                            {
                                oCommand.CommandType = CommandType.Text;
                                string SQL = command.CommandText;
                                // OleDb text is parsed with the ODBC rules because both providers
                                // take positional "?" markers. Matches are replaced from last to
                                // first so earlier Index values stay valid.
                                SQLParameterParser p = new SQLParameterParser(SQL, SQLConnectionTypes.ODBC);
                                for (int a = p.Splitters.Count - 1; a >= 0; a--) 
                                {
                                    Match s = p.Splitters[a];
                                    ReplaceHelper.ReplaceAt(ref SQL, s.Index, s.Length, "?", "?", "?");
                                    string b = s.Value.Trim('{', '}');
                                    foreach (Parameter param in command.Parameters)
                                    {
                                        if (param.Name == b)
                                        {

                                            var p2 = (Parameter) param.Clone();
                                            p2.ParameterName = "@t" + Utils.GenerateRandomString();
                                            // As with ODBC, inserting at 0 during the backward
                                            // walk puts the parameters in the order of the "?"
                                            // markers in the final text. Each occurrence of a name
                                            // gets its own copy.
                                            oCommand.Parameters.Insert(0, p2.ToOleDbParameter);
                                        }
                                    }
                                }
                                oCommand.CommandText = SQL;
                                break;
                            }
                        }

                        oCommand.Connection = oCon;
                        if (this.SQLTransaction != null)
                        {
                            oCommand.Transaction = this.SQLTransaction as OleDbTransaction;
                        }
                        if (oCon.State != ConnectionState.Open)
                        {
                            oCon.Open();
                        }
                        switch (returns) 
                        {
                            case DataType.DataSet:
                            {
                                DataSet ds = null;
                                if (data is DataSet)
                                {
                                    ds = (data as DataSet);
                                }
                                else
                                {
                                    ds = new DataSet();
                                }
                                OleDbDataAdapter Adapter = new OleDbDataAdapter(oCommand);
                                int a = 0;
                                // Maps the adapter's default result names ("Table", "Table1", ...)
                                // onto the existing table names, so results land in the caller's
                                // tables in order.
                                while (a <= ds.Tables.Count - 1) 
                                {
                                    string b = "";
                                    if (a > 0)
                                    {
                                        b = a.ToString();
                                    }
                                    Adapter.TableMappings.Add(
                                        "Table" + b,
                                        ds.Tables[a].TableName);
                                    a++;
                                }
                                Adapter.Fill(ds);
                                Adapter.Dispose();
                                data = ds;
                                break;
                            }
                            case DataType.DataTable:
                            {
                                DataTable dt = null;
                                if (data is DataTable)
                                {
                                    dt = (data as DataTable);
                                }
                                else
                                {
                                    dt = new DataTable();
                                }
                                OleDbDataAdapter Adapter = new OleDbDataAdapter(oCommand);
                                Adapter.Fill(dt);
                                Adapter.Dispose();
                                data = dt;
                                break;
                            }
                            case DataType.Reader:
                            {
                                data = oCommand.ExecuteReader();
                                break;
                            }
                            case DataType.Scalar:
                            {
                                data = oCommand.ExecuteScalar();
                                break;
                            }
                            case DataType.NonQuery:
                            {
                                oCommand.ExecuteNonQuery();
                                break;
                            }
                        }
                        switch (command.Type) 
                        {
                            case CommandTypes.StoredProc:
                            {
                                foreach (Parameter p in command.Parameters)
                                {
                                    if (p.Direction != ParameterDirection.Input)
                                    {
                                        p.Value = oCommand.Parameters[p.Name].Value;
                                    }
                                }
                                break;
                            }
                            case CommandTypes.Text:
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        if (oCommand != null)
                        {
                            oCommand.Dispose();
                        }
                        if (oCon != null)
                        {
                            // A connection supplied through SQLConnection belongs to the caller
                            // and is left open. Only one created here is closed.
                            if (!connectionInCommand)
                            {
                                oCon.Close();
                                oCon.Dispose();
                            }
                        }
                    }

                    _processCacheStorage(command, returns, cacheData, id, data);
                }
                return true;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The returned command should be disposed off
        /// </summary>
        public Command Clone()
        {
            var xmlDoc = XMLProcessing.CreateEmpty();
            XmlElement xef1 = XMLNodeGet(
                xmlDoc,
                "Data",
                "",
                8);
            xmlDoc.AppendChild(xef1);
            Command newInstance = new Command(xef1, "", 0, _supPassword, _supConnectionData);
            return newInstance;
        }

        /// <summary>
        /// Column names as would be returned from a given command
        /// </summary>
        public ColumnsCollection ResultColumns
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
        /// Is there any input parameter which is to be used as the ID 
        /// </summary>
        public bool HasInputForID
        {
            get
            {
                return this._hasInputForID;
            }
            set
            {
                _hasInputForID = value;
            }
        }

    }

}

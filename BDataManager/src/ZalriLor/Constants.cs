namespace ZalriLor
{
    /// <summary>
    /// Connection-string keys and XML names read by BDataManager's ConnectionData (as `c`).
    /// The connection-string keys are compared with upper-cased keys, so they are upper case.
    /// </summary>
    public partial class Constants
    {
        #region connection-string keys (upper case)
        public const string SECURITYLESS = "TRUSTED_CONNECTION";
        public const string INTEGRATEDSECURITY = "INTEGRATED SECURITY";
        public const string DATABASENAME = "DATABASENAME";
        public const string DATABASE = "DATABASE";
        public const string INITIALCATALOG = "INITIAL CATALOG";
        public const string PASSWORD = "PASSWORD";
        public const string UID = "UID";
        public const string SERVER = "SERVER";
        public const string DATASOURCE = "DATA SOURCE";
        public const string USERID = "USER ID";
        public const string USERNAME = "USERNAME";
        public const string DSN = "DSN";
        public const string FILEDSN = "FILEDSN";
        public const string PROVIDER = "PROVIDER";
        public const string DRIVER = "DRIVER";
        /// <summary>Keys the program adds to a connection string for itself; stripped before use.</summary>
        public const string DATAPROVIDER = "DATAPROVIDER";
        public const string DATASOURCENAME = "DATASOURCENAME";
        public const string USEWIZARD = "USEWIZARD";
        #endregion

        #region connection-string items as written by the wizard
        public const string CONNECTIONITEM_DATASOURCE = "Data Source";
        public const string CONNECTIONITEM_DATABASE = "Initial Catalog";
        public const string CONNECTIONITEM_USERNAME = "User ID";
        public const string CONNECTIONITEM_PASSWORD = "Password";
        public const string CONNECTIONITEM_INTEGRATEDSECURITY = "Integrated Security";
        public const string CONNECTIONITEM_PROVIDER = "Provider";
        public const string CONNECTIONITEM_DSN = "Dsn";
        public const string CONNECTIONITEM_DRIVER = "Driver";
        public const string CONNECTIONITEM_DATAPROVIDER = "DataProvider";
        public const string CONNECTIONITEM_DATASOURCENAME = "DataSourceName";
        public const string CONNECTIONITEM_CONNECTIONWIZARD = "UseWizard";
        #endregion

        #region values
        public const string YES = "YES";
        public const string TRUESTRING = "TRUE";
        public const string INTEGRATED = "SSPI";
        /// <summary>Removed from a connection string before it is handed to a driver.</summary>
        public const string ConnectionStringStrip = "\"";
        public const string DataDirectory = "|DataDirectory|";
        /// <summary>Display text of an ODBC source: the DSN, driver or file DSN itself.</summary>
        public const string ADATASOURCENAME = "{0}";
        public const string DSERVERDATABASEINTEGRATED = "{0}.{1}";
        public const string DSERVERDATABASELOGIN = "{0}.{1} ({2})";
        #endregion

        #region XML names of ConnectionData
        public const string XMLOriginType = "OriginType";
        public const string XMLDisplayString = "DisplayString";
        public const string XMLAvailableParentType = "AvailableParentType";
        public const string XMLConnectionID = "ConnectionID";
        public const string XMLConnectionString = "ConnectionString";
        #endregion

        #region schema
        public const string OdbcSchemaProcedureColumns = "ProcedureColumns";
        public const string GetProcedureSchemaCommand =
            "SELECT SPECIFIC_SCHEMA AS PROCEDURE_SCHEMA, SPECIFIC_NAME AS PROCEDURE_NAME, PARAMETER_NAME, ORDINAL_POSITION, " +
            "PARAMETER_MODE, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE " +
            "FROM INFORMATION_SCHEMA.PARAMETERS ORDER BY SPECIFIC_SCHEMA, SPECIFIC_NAME, ORDINAL_POSITION";
        #endregion

        #region registry and reflection (connection wizard)
        public const string REGISTRY_SQL_CLIENT_CONFIGURATION = @"SOFTWARE\Microsoft\MSSQLServer\Client\SuperSocketNetLib";
        public const string REGISTRY_LOCAL_MACHINE_DEFAULT_SERVER = "DefaultServer";
        public const string REGISTRY_LOCAL_MACHINE_DEFAULT_DATABASE = "DefaultDatabase";
        public const string REGISTRY_LOCAL_MACHINE_DEFAULT_USER = "DefaultUser";
        public const string REFLECT_TYPE_CONNECTIONUI = "Microsoft.Data.ConnectionUI.DataConnectionDialog, Microsoft.Data.ConnectionUI.Dialog";
        public const string REFLECT_PROPERTY_CONNECTIONSTRING = "ConnectionString";
        public const string REFLECT_METHOD_BUILDCONNECTIONSTRING = "BuildConnectionString";
        #endregion
    }
}

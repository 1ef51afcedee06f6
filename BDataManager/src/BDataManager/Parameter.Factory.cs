using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace BDataManager
{
    /// <summary>
    /// The factory and property forms callers use for the constructors and GetParameter_* of
    /// Parameter.
    /// </summary>
    public partial class Parameter
    {
        public static Parameter Factory(SqlParameter param) { return new Parameter(param); }
        public static Parameter Factory(OleDbParameter param) { return new Parameter(param); }
        public static Parameter Factory(OdbcParameter param) { return new Parameter(param); }

        public SqlParameter ToSQLClientParameter { get { return GetParameter_SQL(); } }
        public OleDbParameter ToOleDbParameter { get { return GetParameter_OleDb(); } }
        public OdbcParameter ToOdbcParameter { get { return GetParameter_ODBC(); } }

        public string ValueAsString(string defaultValue) { return GetParameterValue(defaultValue); }
    }
}

using System.Data;
using System.Data.SqlServerCe;
using BDataDrawer;

namespace BSQLCE
{
    /// <summary>
    /// The setters and fill members the store's methods call on a command (LicenseDatabase*.cs).
    /// </summary>
    public partial class Command
    {
        /// <summary>Result caching asked for by the store's methods; kept on CacheAction.</summary>
        public enum Cache
        {
            None,
            Provider_Result,
            NONE = None
        }

        public void SetCommandText(string text)
        {
            this._commandText = text;
        }

        public void SetQuery(string query)
        {
            this._type = CommandTypes.Text;
            this._commandText = query;
        }

        public void SetConnection(SqlCeConnection connection)
        {
            this._sqlConnection = connection;
        }

        /// <summary>The store to open for this command when it runs (see ExecuteSqlCe).</summary>
        public void SetConnection(BDataManager.ConnectionData connection)
        {
            this._connection = connection;
        }

        public void SetCache(Cache cache)
        {
            this._cacheAction = cache == Cache.None ? BDataManager.Command.Cache.DoNotUse : BDataManager.Command.Cache.Use;
        }

        public Cache CacheBehavior
        {
            get { return this._cacheAction == BDataManager.Command.Cache.DoNotUse ? Cache.None : Cache.Provider_Result; }
            set { SetCache(value); }
        }

        public void SetDataType(DataType returns)
        {
            this._returns = returns;
        }

        public string SQLText
        {
            get { return this._commandText; }
            set { SetQuery(value); }
        }

        public BDataManager.Parameters GetParameters()
        {
            return this._colParameters;
        }

        public BDataManager.Parameters SQLParameters
        {
            get { return this._colParameters; }
        }

        /// <summary>The collection a new parameter of this command goes to (see ParameterFactory.Create).</summary>
        public BDataManager.Parameters NewParameter()
        {
            return this._colParameters;
        }

        public bool FillDataTable(DataTable dt, string tables)
        {
            return DataAdapters.SetID(this, dt, tables);
        }

        public bool FillDataTable(bool getResultColumns, DataTable dt)
        {
            return DataAdapters.SetID(this, dt, "");
        }
    }
}

using System.Data;
using ZalriLor;

namespace BDataManager
{
    /// <summary>
    /// The form the local store (BSQLCE) makes its parameters in: made on the command's
    /// collection, which it joins; and whether the value may be null, as the SQL Server Compact
    /// parameter it is copied into keeps it.
    /// </summary>
    public partial class Parameter
    {
        public Parameter(Parameters owner, string name, SqlDbType type, ParameterDirection direction, int size, object value)
            : this(name, type.GetAsDBType(), direction, size, value, owner.ConnectionType)
        {
            owner.Add(this);
        }

        public bool IsNullable { get; set; }
    }

    public partial class Parameters
    {
        /// <summary>The connection type the parameters of this collection are made for.</summary>
        internal SQLConnectionTypes ConnectionType
        {
            get { return _connectionType; }
        }
    }
}

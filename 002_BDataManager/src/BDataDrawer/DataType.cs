using BDataManager;
using System.Data;


namespace BDataDrawer
{
    /// <summary>
    /// Names the kind of result a query produces, from no result set through a single value up to a
    /// reader, table or whole data set.
    /// </summary>
    public enum DataType {NonQuery, Scalar, Reader, DataTable, DataSet};

}

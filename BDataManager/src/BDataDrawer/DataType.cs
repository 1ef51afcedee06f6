using BDataManager;
using System.Data;


namespace BDataDrawer
{
    /// <summary>
    /// Names the kind of result a query produces, from no result set through a single value up to a
    /// reader, table or whole data set.
    /// </summary>
    public enum DataType {NonQuery, Scalar, Reader, DataTable, DataSet,
        // Names the SQL Server store (BSQL) uses: Table is a DataTable, Else a command with no result set.
        Table = DataTable, Else = NonQuery,
        // Names the local store (BSQLCE) uses: its Command runs SQLDataReader as a reader,
        // SQLDataTableReader as a single value and SQLResult as a statement without rows; the other
        // names are the table, value and reader its callers fill or read.
        SQLDataReader = Reader, DataReader = Reader, CONFIGURATION = Reader,
        SQLDataTableReader = Scalar, Integer = Scalar,
        SQLResult = NonQuery, JOURNAL = NonQuery,
        Data = DataTable, Native = DataTable, EXECUTE = DataTable};

}

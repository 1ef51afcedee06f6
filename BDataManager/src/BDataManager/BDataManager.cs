using FilterComponents;
using System.ComponentModel;
using System.Windows.Forms;

namespace BDataManager
{
    /// <summary>
    /// Key is the value column and Description the display column (the names the discrete-values
    /// table editor uses); Result is a column computed from the others and DVSource a column whose
    /// values come from a data-value source.
    /// </summary>
    public enum ColumnTypes {Normal, Value, Display, Key = Value, Description = Display, Result, DVSource}

    /// <summary>
    /// Unknown stays first so that a default or unset value is never taken for a real source.
    /// </summary>
    public enum DataSources { Unknown,
        [DescriptionAttribute("MicrosoftSqlServer")]
        SQLServer,
        [DescriptionAttribute("MicrosoftAccess")]
        MicrosoftAccess,
        [DescriptionAttribute("OdbcDsn")]
        OdbcDsn,
        [DescriptionAttribute("SQLCompact")]
        SQLCompact
    };

   /// <summary>
   /// Unknown stays first so that an unset value is never taken for a real provider.
   /// </summary>
   public enum SQLConnectionTypes { Unknown, SQLClient, OleDB, ODBC , SQLCompact,
       // The program's own SQL Server database (BSQL) is reached through SQL Client.
       Internal = SQLClient,
       // Names the local store (BSQLCE) uses: its file is SQL Server Compact (SQLServerCE, SQLCE, and
       // InstantTDS, the kind its Command runs), it is the program's primary store (Primary, ZalriLor);
       // InstantOLE is OleDB.
       SQLServerCE = SQLCompact, SQLCE = SQLCompact, InstantTDS = SQLCompact, Primary = SQLCompact, ZalriLor = SQLCompact,
       InstantOLE = OleDB};
}

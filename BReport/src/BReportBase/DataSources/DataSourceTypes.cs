using BDataManager;
using ZalriLor;

namespace BReportBase.DataSources
{
  /// <summary>
  /// Defines type of the data source.
  /// </summary>
  public enum DataSourceTypes {
    /// <summary>
    /// Data source type is an XML file.
    /// </summary>
    XML = 0,
    /// <summary>
    /// Data source type is an SQL query.
    /// </summary>
    SQL = 1
  }

}

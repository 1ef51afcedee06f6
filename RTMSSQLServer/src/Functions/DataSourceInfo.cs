using System;
using System.Data;

namespace RTMSSQLServer.Functions
{
    /// <summary>What a viewer control of a layout is bound to: a table of a result DataSet, or the pivot.</summary>
    public enum DataSourceList
    {
        DataSet = 0,
        PivotGridControl = 1
    }

    /// <summary>
    /// The text a layout keeps for a control's data source, "source|data set|table" (e.g.
    /// "DataSet|Result|Table"), built from the source and member and parsed back.
    /// </summary>
    public static class DataSourceInfo
    {
        public static string Build(object dataSource, string dataMember)
        {
            if (dataSource is DevExpress.XtraPivotGrid.PivotGridControl)
                return DataSourceList.PivotGridControl + "||";
            DataSet ds = dataSource as DataSet;
            DataTable table = dataSource as DataTable;
            if (ds == null && table != null)
                ds = table.DataSet;
            string tableName = !string.IsNullOrEmpty(dataMember) ? dataMember : table != null ? table.TableName : "";
            return DataSourceList.DataSet + "|" + (ds == null ? "" : ds.DataSetName) + "|" + tableName;
        }

        public static bool Parse(string info, ref DataSourceList source, ref string dataSetName, ref string tableName)
        {
            string[] parts = (info ?? "").Split('|');
            if (parts.Length != 3)
                return false;
            source = (DataSourceList)Enum.Parse(typeof(DataSourceList), parts[0]);
            dataSetName = parts[1];
            tableName = parts[2];
            return true;
        }
    }
}

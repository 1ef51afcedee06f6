using System.Data;
using DevExpress.XtraTreeList;
using Activities = RTShared.Activities;

namespace ZenveTro
{
    /// <summary>
    /// The main window's trees load from the store: the report tree (Tag Activities.Reports) and the
    /// job tree (Tag Activities.Jobs), as frmMain joins them (JoinLayoutNames).
    /// </summary>
    internal static class TreeListData
    {
        /// <summary>
        /// Loads the tree the user may see; a tree whose module is not licensed stays empty.
        /// True when the tree was loaded.
        /// </summary>
        public static bool LoadData(this TreeList tree, bool refresh, bool filtered, bool adminMode, bool licensed)
        {
            if (!licensed)
            {
                tree.DataSource = null;
                return false;
            }
            string user = Functions.GetUserName();
            DataTable table = Equals(tree.Tag, Activities.Jobs)
                ? DatabaseContext.GetDatabase().JobTreeGet(user, refresh, adminMode)
                : DatabaseContext.GetDatabase().ReportTreeGet(user, refresh, true, adminMode);
            if (table == null || table.Columns.Count < 2)
                return false;
            tree.KeyFieldName = table.Columns[0].ColumnName;
            tree.ParentFieldName = table.Columns[1].ColumnName;
            tree.DataSource = table;
            return true;
        }
    }
}

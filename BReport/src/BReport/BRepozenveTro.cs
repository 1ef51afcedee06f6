using System.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace BReport
{
    /// <summary>
    /// The rows behind the report and job trees.
    /// </summary>
    public static class BRepozenveTro
    {
        /// <summary>
        /// The data row of a tree node, or null for an unbound node.
        /// </summary>
        public static DataRow GetRow(TreeList treeList, TreeListNode node)
        {
            if (node == null)
                return null;
            DataRowView view = node.DataRecord as DataRowView;
            return view != null ? view.Row : node.DataRecord as DataRow;
        }

        /// <summary>
        /// The data row of the tree's focused node.
        /// </summary>
        public static DataRow GetRow(TreeList treeList)
        {
            return treeList == null ? null : GetRow(treeList, treeList.FocusedNode);
        }
    }
}

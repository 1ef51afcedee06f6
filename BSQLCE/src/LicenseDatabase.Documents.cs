using System.Data;
using RTShared;

namespace BSQLCE
{
    public sealed partial class LicenseDatabase : IDBServer
    {
        /// <summary>The folders of the activity's tree, as DataTreeNodeSave keeps them.</summary>
        public DataTable DataTreeGet(Activities activity)
        {
            DataTable dt = new DataTable("TreeNodes");
            CommandExt.FillDataTable("SELECT TreeNodeID, ParentID, TreeNodeName, TreeNodeDescription, TreeNodeValue FROM TreeNodes WHERE Activity = ? ORDER BY TreeNodeName",
                null, null, ref dt, (int)activity);
            return dt;
        }
    }
}

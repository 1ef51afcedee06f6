using System.Data;

namespace BSQL
{
   public sealed partial class DB : RTShared.IDBServer
   {
      /// <summary>
      /// The folders of the activity's tree. This store keeps folders only in its report and job
      /// trees (ReportTreeGet, JobTreeGet; DataTreeNodeSave sets no procedure for another
      /// activity), so the table comes back without rows.
      /// </summary>
      public DataTable DataTreeGet(RTShared.Activities activity)
      {
         DataTable dt = new DataTable("TreeNodes");
         dt.Columns.Add("TreeNodeID", typeof(int));
         dt.Columns.Add("ParentID", typeof(int));
         dt.Columns.Add("TreeNodeName", typeof(string));
         dt.Columns.Add("TreeNodeDescription", typeof(string));
         dt.Columns.Add("TreeNodeValue", typeof(int));
         return dt;
      }
   }
}

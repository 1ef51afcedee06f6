using System.Data;

namespace RTShared
{
	public partial interface IDBServer
	{
		/// <summary>
		/// The folders of the activity's tree (TreeNodeID, ParentID, TreeNodeName,
		/// TreeNodeDescription, TreeNodeValue), as DataTreeNodeSave keeps them.
		/// </summary>
		DataTable				DataTreeGet(Activities activity);
	}
}

using BDataManager;
using ZalriLor;

namespace RTShared
{
	/// <summary>
	/// Holds app-wide static state; any caller can reassign DBTServerType.
	/// </summary>
	public class Data
	{
		/// <summary>
		/// This is the type of the current server connection.
		/// Values identical to the values in the server_type table.
		/// </summary>
		public static DBTServerTypes DBTServerType;
		
	}
}

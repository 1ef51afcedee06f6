/*
 * Lists the two database server kinds a store can be: SQL, SQLCE.
 */
using System;

namespace RTShared
{
	#region Enum : DBTServerTypes
	public enum DBTServerTypes
	{
		SQL,
		SQLCE
	}
	#endregion
}

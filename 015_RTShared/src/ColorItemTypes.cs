using System;

namespace RTShared
{
	#region Enum : ColorItemTypes
	/// <summary>
	/// Selects which colour item a schedule save writes to, a category or a marker.
	/// </summary>
	public enum ColorItemTypes
	{
		Category,
		Marker
	}
	#endregion
}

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
		Marker,
		// Names the settings dialog uses: a category is the status ('show time as') an entry has,
		// a marker its label.
		Status = Category,
		Label = Marker
	}
	#endregion
}

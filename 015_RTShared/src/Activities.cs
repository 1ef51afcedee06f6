using System;

namespace RTShared
{
	#region Enum : Activities
	/// <summary>
	/// Values are distinct powers of two, so a new member needs the next free bit to stay
	/// combinable with the others.
	/// </summary>
	public enum Activities
	{
		Reports		= 1,
		Jobs		= 2,
		Schedule	= 4,
		Documents	= 8
	}
	#endregion
}

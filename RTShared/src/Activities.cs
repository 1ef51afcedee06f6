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
		Documents	= 8,
		// Names the local store (BSQLCE) uses for a folder of the report tree and of the other (job) tree.
		ReportTreeNodeUpdate	= Reports,
		DataTreeNodeUpdate	= Jobs,
		// Names the SQL Server store (BSQL) uses to pick the tree a folder belongs to: jobs, reports
		// and the data definitions.
		JobsSave	= Jobs,
		ReportsSave	= Reports,
		DataDefinition	= 16,
		// Names the main window (frmMain) uses for its views: Processes, RTs and Journal are the report
		// tree, Diagnostics the schedule calendar, Class the data definitions; Activity and Contacts
		// are views without a tree.
		Processes	= Reports,
		RTs		= Reports,
		Diagnostics	= Schedule,
		Class		= DataDefinition,
		Journal		= Reports,
		Activity	= 64,
		Contacts	= 128
	}
	#endregion
}

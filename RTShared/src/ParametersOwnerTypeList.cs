using System;

namespace RTShared
{
	#region Enum : ParametersOwnerTypeList
	/// <summary>
	/// Values match Activities where they overlap, Reports being 2 here against 1 there, so the two
	/// enums must not be cast into each other.
	/// </summary>
	public enum ParametersOwnerTypeList
	{
		Unknown	= 0,
		Report	= 2,
		Job		= 4,
		// Names the local store (BSQLCE) uses: a job is a process there, and None is Unknown.
		Process	= Job,
		None	= Unknown,
		// Names the report part (BReport) uses: Undefined is Unknown; ReportVersion owns the
		// parameters saved for one version of a report definition.
		Undefined	= Unknown,
		ReportVersion	= 3,
		// Names the main window uses when it loads the saved parameter sets before a run: those
		// of the report itself (ReportRoot) and those of a job, which it gives its reports
		// (ReportParameters).
		ReportRoot	= Report,
		ReportParameters	= Job
	}
	#endregion
}

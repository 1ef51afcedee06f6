namespace BReport
{
	using System;

	/// <summary>
	/// The activity-list side of a journal entry: the run's instance, the schedule that started it and
	/// the kind of activity, as the main window's activity rows show them.
	/// </summary>
	public partial class JournalData
	{
		public Guid InstanceKey { get; set; }

		public string Description { get; set; }

		public int ReportID { get; set; }

		public int ScheduleID { get; set; }

		public int ActivityType { get; set; }
	}
}

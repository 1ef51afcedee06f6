using System;
using System.Data;

namespace ZenveTro
{
    /// <summary>
    /// The schedule's entries in the store (frmSchedule.cs).
    /// </summary>
    internal static partial class DatabaseContext
    {
        public static DataSet GetScheduleFront(string user)
        {
            return _database.ScheduleDataGet(user);
        }

        /// <summary>
        /// Saves an entry; a new one (id 0) gets its id back through id, which is also returned.
        /// </summary>
        public static int SaveAppointment(ref int id, int jobID, int statusID, int labelID, string subject, string description,
            DateTime startTime, DateTime endTime, bool allDay, int eventType, string location, string recurrenceInfo, string reminderInfo)
        {
            _database.ScheduleJobEventSave(ref id, jobID, statusID, labelID, subject, description, startTime, endTime, allDay, eventType,
                location, recurrenceInfo, reminderInfo);
            return id;
        }

        public static bool DelCalendarRow(int id)
        {
            return _database.ScheduleJobEventDelete(id);
        }

        /// <summary>
        /// The number the entry has among the scheduled tasks, counted in the order they were made.
        /// </summary>
        public static int GetClientNumber(int id)
        {
            return _database.GetScheduledTasksRank(id);
        }
    }
}

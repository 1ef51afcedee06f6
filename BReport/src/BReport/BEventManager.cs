using BEvents;
using BReport.Interfaces;

namespace BReport
{
    /// <summary>
    /// Raises an object's events from the host: a report runs its own handlers (IRtReport.RunEvent).
    /// </summary>
    public static class BEventManager
    {
        /// <summary>
        /// True when the owner's handler ran (for Before Run: when it cancelled; eventInformation
        /// then holds the cancel flag and its message). Owners other than reports have no handlers.
        /// </summary>
        public static bool RaiseEvent(object owner, ObjectEvents eventValue, object[] eventInformation)
        {
            IRtReport report = owner as IRtReport;
            return report != null && report.RunEvent(eventValue, eventInformation);
        }
    }
}

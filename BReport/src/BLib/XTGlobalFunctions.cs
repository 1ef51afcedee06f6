using System;

namespace BLib
{
    /// <summary>
    /// Date helpers of the notes panel.
    /// </summary>
    public static class XTGlobalFunctions
    {
        /// <summary>
        /// True when date is not earlier than from (e.g. a note created after a cutoff).
        /// </summary>
        public static bool CompareDates(DateTime from, DateTime date)
        {
            return from <= date;
        }
    }
}

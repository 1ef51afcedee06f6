using BFilter;
using ElleNex;
using BReport.Jobs;

namespace ZenveTro
{
    /// <summary>
    /// A job's parameters in the main window's filter panel: shown when the job is selected
    /// (frmMain.Activities.cs LoadFilter), read back into the job that is about to run (frmMain.Runs.cs AddFilterBar).
    /// </summary>
    internal static class JobFilterSupport
    {
        /// <summary>Shows the job's parameters in the panel; with refresh false the items already shown stay.</summary>
        public static bool LoadFilter(this Job job, FilterControl container, bool refresh)
        {
            if (!refresh)
                return true;
            return job.Parameters.ShowParameters(container, null, string.Empty, job.Connection, null, null);
        }

        /// <summary>Takes the values entered in the panel into the job's parameters.</summary>
        public static bool AddFilterBar(this Job job, FilterControl container)
        {
            return job.Parameters.SetParameterValues(container, false, -1);
        }
    }
}

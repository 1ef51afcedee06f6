namespace BSQLCE
{
    /// <summary>
    /// The statements JobDataSave and NodeParentSet run (LicenseDatabase.ReportsUsersJobs.cs). The list parts
    /// ({1} and {0} of the level statements) are the level numbers and level ids the save
    /// collects, each item written by JOB_UPDATE_REPORTS_NEXTLEVEL.
    /// </summary>
    public sealed partial class LicenseDatabase
    {
        /// <summary>One item of a list of level numbers or level ids.</summary>
        private const string JOB_UPDATE_REPORTS_NEXTLEVEL = "{0},";

        /// <summary>Drops the levels of job {0} whose level number is not in the list {1}.</summary>
        private const string JOB_UPDATE_REPORTS_FIND_FIRST = "DELETE FROM JobLevels WHERE JobID = {0} AND LevelCnt NOT IN ({1})";

        /// <summary>Marks job {0} changed when it keeps levels of the numbers in the list {1}.</summary>
        private const string JOB_UPDATE_REPORTS = "UPDATE Job SET CreatedOn = GETDATE() WHERE JobID = {0} AND EXISTS (SELECT 1 FROM JobLevels WHERE JobLevels.JobID = Job.JobID AND LevelCnt IN ({1}))";

        /// <summary>Drops the levels that belong to no job.</summary>
        private const string JOB_DELETE_REPORT_LEVELS = "DELETE FROM JobLevels WHERE JobID NOT IN (SELECT JobID FROM Job)";

        /// <summary>Drops the levels of the job (@jobID) that are not among the saved level ids {0}.</summary>
        private const string JOB_UPDATE_LEVELS_NEXTLEVEL = "DELETE FROM JobLevels WHERE JobID = @jobID AND JobLevelID NOT IN ({0})";

        /// <summary>Moves the node (@id, key column {2}) of table {0} under the parent @parentID (column {1}).</summary>
        private const string NODE_PARENT_SET = "UPDATE {0} SET {1} = @parentID WHERE {2} = @id";
    }
}

using System.Collections.Generic;

namespace BReport.Jobs
{
    public partial class Job
    {
        /// <summary>
        /// What the job works with, as the formula dialogs of its parameters list it.
        /// </summary>
        public JobMetaData JobMetaData
        {
            get { return new JobMetaData(this); }
        }
    }

    /// <summary>
    /// A job's sources of work: its steps, in order.
    /// </summary>
    public class JobMetaData
    {
        public JobMetaData(Job job)
        {
            WorkSources = new List<JobStep>(job);
        }

        public IList<JobStep> WorkSources { get; private set; }
    }
}

/*
 * Event arguments holding a job number, a job count and an untyped payload; every value is set
 * through properties after the empty constructor runs.
 */
using System;

namespace BReport.Jobs
{
    /// <summary>
    /// Job progress event arguments
    /// </summary>
    public class JobProgressEventArgs : EventArgs
    {
        private Int32 _CurrentJobNumber = 0;
        private Int32 _JobsCount = 0;
        private object _Data;
        public JobProgressEventArgs()
        {
        }

        public Int32 CurrentJobNumber
        {
            get { return _CurrentJobNumber; }
            set { _CurrentJobNumber = value; }
        }
        public Int32 JobsCount
        {
            get { return _JobsCount; }
            set { _JobsCount = value; }
        }
        /// <summary>
        /// Any object or null may be stored here; handlers must cast it themselves.
        /// </summary>
        public object Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
    }
}

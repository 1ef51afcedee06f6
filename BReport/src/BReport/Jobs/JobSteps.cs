using System.Collections.ObjectModel;

namespace BReport.Jobs
{
    /// <summary>
    /// The steps of a job in run order, keyed by step key.
    /// </summary>
    public class JobSteps : KeyedCollection<string, JobStep>
    {
        private readonly Job _job;

        public JobSteps(Job job)
        {
            _job = job;
        }

        public Job Job
        {
            get { return _job; }
        }

        protected override string GetKeyForItem(JobStep item)
        {
            return item.Key;
        }

        protected override void InsertItem(int index, JobStep item)
        {
            item.Job = _job;
            base.InsertItem(index, item);
        }

        public bool ContainsKey(string key)
        {
            return key != null && Contains(key);
        }

        /// <summary>
        /// The step after the one with this key; null after the last one or for an unknown key.
        /// enabledOnly skips disabled steps.
        /// </summary>
        public JobStep GetNextStep(string currentKey, bool enabledOnly)
        {
            if (!ContainsKey(currentKey))
                return null;
            for (int i = IndexOf(this[currentKey]) + 1; i < Count; i++)
                if (!enabledOnly || this[i].Enabled)
                    return this[i];
            return null;
        }

        public JobStep GetPreviousStep(string currentKey, bool enabledOnly)
        {
            if (!ContainsKey(currentKey))
                return null;
            for (int i = IndexOf(this[currentKey]) - 1; i >= 0; i--)
                if (!enabledOnly || this[i].Enabled)
                    return this[i];
            return null;
        }

        public JobStep GetFirstStep(string currentKey, bool enabledOnly)
        {
            for (int i = 0; i < Count; i++)
                if (!enabledOnly || this[i].Enabled)
                    return this[i];
            return null;
        }

        public JobStep GetLastStep(string currentKey, bool enabledOnly)
        {
            for (int i = Count - 1; i >= 0; i--)
                if (!enabledOnly || this[i].Enabled)
                    return this[i];
            return null;
        }
    }
}

using System;
using DevExpress.XtraEditors.Filtering;
using ElleNex;

namespace BReport.Jobs
{
    /// <summary>
    /// The filter-editor columns of the job-step condition editor.
    /// </summary>
    public static class FilterColumns
    {
        public static class Commons
        {
            /// <summary>A text variable.</summary>
            public static FilterColumn Variable(string name, string key, string description)
            {
                return Variable(name, key, description, typeof(string));
            }

            /// <summary>A yes/no variable (an action's result).</summary>
            public static FilterColumn Variable(string name, string key, string description, JobStepConditions.JobStepConditionsActions actions)
            {
                return Variable(name, key, description, typeof(bool));
            }

            /// <summary>A variable of the given data type (a result column, a parameter).</summary>
            public static FilterColumn Variable(string name, string key, string description, Type type)
            {
                return new BFilterColumn(string.IsNullOrEmpty(description) ? name : description, key, type ?? typeof(string));
            }
        }
    }
}

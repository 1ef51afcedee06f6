using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using BDataManager;
using BReport.Interfaces;
using ZalriLor;

namespace BReport.Jobs
{
    /// <summary>
    /// A job's run: its report steps executed in order (a met step condition sends the run to its
    /// goto step or ends it), each step's output handed to its deliveries, with start, progress and
    /// finish told to the host (the main window's activity list).
    /// </summary>
    public partial class Job
    {
        public event EventHandler JobStarted;

        public event EventHandler JobFinished;

        private ConnectionData _connection;

        /// <summary>Tells one run of the job from another.</summary>
        public Guid InstanceKey { get; set; }

        public ExecutionModes ExecutionMode { get; set; }

        public CultureInfo Culture { get; set; }

        public object StateObject { get; set; }

        public Form Owner { get; set; }

        public JobResults Result { get; private set; }

        /// <summary>The connection set on the job, else that of its first report step.</summary>
        public ConnectionData Connection
        {
            get
            {
                if (_connection != null)
                    return _connection;
                foreach (JobStep step in _steps)
                    if (step.Report != null && step.Report.Connection != null)
                        return step.Report.Connection;
                return null;
            }
            set { _connection = value; }
        }

        /// <summary>
        /// Runs the enabled report steps in order. A step's met condition (before it, or after it on
        /// its result) sends the run to the condition's goto step or ends it. Otherwise a step that
        /// fails or is cancelled ends the run with Failure or Interupted; else the result is Success.
        /// </summary>
        public JobResults Execute(int scheduledByID)
        {
            Result = JobResults.Unknown;
            // The host's activity list adds a row for the run from its journal entry.
            if (JobStarted != null)
            {
                User user = User.GetInstance();
                JournalData journal = new JournalData { InstanceKey = InstanceKey, Started = DateTime.Now, Name = _name, StatusID = JournalStatus.Running,
                    UserName = user != null ? user.LoginName : "", Description = _description, ActivityType = (int)RTShared.Activities.Jobs };
                JobStarted(this, new JobProgressEventArgs { Data = journal });
            }
            try
            {
                List<JobStep> steps = new List<JobStep>();
                foreach (JobStep step in _steps)
                    if (step.Enabled && step.Report != null)
                        steps.Add(step);
                Result = JobResults.Success;
                JobStep target;
                for (int i = 0; i < steps.Count; i++)
                {
                    // A met condition before the step sends the run elsewhere without running it.
                    if (steps[i].Conditions.Decide(true, Result == JobResults.Success, i, out target))
                    {
                        if (target == null || !steps.Contains(target))
                            break;
                        i = steps.IndexOf(target) - 1;
                        continue;
                    }
                    IRtReport report = steps[i].Report;
                    report.Mode = ExecutionMode;
                    ReportBase reportBase = report as ReportBase;
                    if (reportBase != null)
                    {
                        reportBase.Owner = Owner;
                        reportBase.Culture = Culture;
                    }
                    Results stepResult = report.Execute();
                    // The step's output goes through its deliveries: a file to its place in the
                    // delivery's format, any other delivery as the report type delivers it.
                    if (stepResult == Results.Success && steps[i].Delivery != null)
                        foreach (ElleNex.DeliveryData delivery in steps[i].Delivery)
                        {
                            ElleNex.LocalFileData file = delivery as ElleNex.LocalFileData;
                            string created;
                            if (file != null)
                                report.CreateFile(ReportBase.GetOutputFormat(report.AvailableOutputFormats, file.FileFormatSubType), file, null, out created);
                            else
                                report.ProcessDelivery(null, delivery);
                        }
                    if (JobProgress != null)
                        JobProgress(this, new JobProgressEventArgs { CurrentJobNumber = i, JobsCount = steps.Count });
                    // A met condition after the step (on its result) decides where the run goes on.
                    if (stepResult != Results.Cancelled && steps[i].Conditions.Decide(false, stepResult == Results.Success, i, out target))
                    {
                        if (target == null || !steps.Contains(target))
                            break;
                        i = steps.IndexOf(target) - 1;
                        continue;
                    }
                    if (stepResult == Results.Cancelled)
                    {
                        Result = JobResults.Interupted;
                        break;
                    }
                    if (stepResult == Results.Failure || stepResult == Results.Error || stepResult == Results.ErrorOutput
                        || stepResult == Results.DataSchemaError || stepResult == Results.LicenseError)
                    {
                        Result = JobResults.Failure;
                        break;
                    }
                }
            }
            catch
            {
                Result = JobResults.Failure;
                throw;
            }
            finally
            {
                if (JobFinished != null)
                    JobFinished(this, EventArgs.Empty);
            }
            return Result;
        }
    }
}

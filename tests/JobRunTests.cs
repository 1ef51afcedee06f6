using System.Collections.Generic;
using BReport;
using BReport.Jobs;
using Xunit;
using ZalriLor;

namespace Tests
{
    public class JobRunTests
    {
        private class StepReport : ReportBase
        {
            public Results Outcome;
            public int Runs;
            public override Results Execute(int format, bool show) { Runs++; return Outcome; }
        }

        private static Job JobOf(params StepReport[] reports)
        {
            Job job = new Job();
            int i = 0;
            foreach (StepReport r in reports)
                job.Add(new JobStep("s" + (++i), "s" + i, StepTypes.Report) { Report = r });
            return job;
        }

        [Fact]
        public void RunTellsStartProgressAndFinish()
        {
            StepReport a = new StepReport { Outcome = Results.Success }, b = new StepReport { Outcome = Results.Success };
            Job job = JobOf(a, b);
            List<string> told = new List<string>();
            job.JobStarted += (s, e) => told.Add("start");
            job.JobProgress += (s, e) => told.Add(e.CurrentJobNumber + "/" + e.JobsCount);
            job.JobFinished += (s, e) => told.Add("end");
            job.ExecutionMode = ExecutionModes.BackgroundWorker;

            Assert.Equal(JobResults.Completed, job.Execute(0));
            Assert.Equal(new[] { "start", "0/2", "1/2", "end" }, told);
            Assert.Equal(ExecutionModes.BackgroundWorker, a.Mode);
        }

        [Theory]
        [InlineData(Results.Error, JobResults.Errors)]
        [InlineData(Results.Cancelled, JobResults.Cancelled)]
        public void FailedOrCancelledStepEndsTheRun(Results outcome, JobResults expected)
        {
            StepReport a = new StepReport { Outcome = outcome }, b = new StepReport { Outcome = Results.Success };
            Job job = JobOf(a, b);

            Assert.Equal(expected, job.Execute(0));
            Assert.Equal(expected, job.Result);
            Assert.Equal(0, b.Runs);
        }
    }
}

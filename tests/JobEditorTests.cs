using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BFilter.Conditions;
using BReport;
using BReport.Jobs;
using BSQLCE;
using Xunit;
using ZalriLor;

namespace Tests
{
    /// <summary>
    /// Jobs as the job editor (frmJobData, frmJobStep, frmJobStepConditions) builds them, saved in a
    /// new local store, and their step conditions deciding a run.
    /// </summary>
    public class JobEditorTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "jobeditor-" + Guid.NewGuid().ToString("N"));

        private class StepReport : ReportBase
        {
            public Results Outcome;
            public int Runs;
            public override Results Execute(int format, bool show) { Runs++; return Outcome; }
        }

        public JobEditorTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private LicenseDatabase OpenStore()
        {
            LicenseDatabase store = new LicenseDatabase();
            store.SetConnectionString("Data Source=" + Path.Combine(dir, "RTDB.sdf"));
            DBTraffic.Init(store);
            return store;
        }

        /// <summary>
        /// A condition whose rule (as the condition editor stores it) is one clause on the job
        /// variable ActionResult, keyed the way FillTree keys it.
        /// </summary>
        private static JobStepCondition OnActionResult(JobStepConditions conditions, bool value, GoToStepData target, bool before)
        {
            JobStepCondition condition = conditions.CreateNew();
            Condition clause = new Condition { Key = "C1", Comparison = Comparisons.Equals };
            clause.Element = ConditionVariable.Prefix(VariableOriginTypes.Variable) + Variables.ActionResult.ToString();
            clause.Values.Add(value.ToString());
            condition.StepCondition.Add(clause);
            condition.GotoStep = target;
            condition.IsBeforeCondition = before;
            conditions.Add(condition);
            return condition;
        }

        [Fact]
        public void AMetConditionDecidesWhichStepRunsNext()
        {
            // s1 fails; its condition "ActionResult = False" sends the run to s3 instead of ending it.
            StepReport a = new StepReport { Outcome = Results.Error }, b = new StepReport { Outcome = Results.Success }, c = new StepReport { Outcome = Results.Success };
            Job job = new Job();
            job.Add(new JobStep("s1", "s1", StepTypes.Report) { Report = a });
            job.Add(new JobStep("s2", "s2", StepTypes.Report) { Report = b });
            job.Add(new JobStep("s3", "s3", StepTypes.Report) { Report = c });
            OnActionResult(job.Steps["s1"].Conditions, false, new GoToStepData("s3", FixedSteps.Unknown), false);

            Assert.Equal(JobResults.Completed, job.Execute(0));
            Assert.Equal(new[] { 1, 0, 1 }, new[] { a.Runs, b.Runs, c.Runs });

            // A condition before s3 that holds (the run so far succeeded) and exits: s3 is not run.
            a.Outcome = Results.Success;
            OnActionResult(job.Steps["s3"].Conditions, true, new GoToStepData(null, FixedSteps.Exit), true);
            job.Execute(0);
            Assert.Equal(new[] { 2, 1, 1 }, new[] { a.Runs, b.Runs, c.Runs });
        }

        [Fact]
        public void AConditionOnAnUnknownVariableOrOfADisabledListIsNotMet()
        {
            StepReport a = new StepReport { Outcome = Results.Error }, b = new StepReport { Outcome = Results.Success };
            Job job = new Job();
            job.Add(new JobStep("s1", "s1", StepTypes.Report) { Report = a });
            job.Add(new JobStep("s2", "s2", StepTypes.Report) { Report = b });
            JobStepCondition condition = OnActionResult(job.Steps["s1"].Conditions, false, new GoToStepData("s2", FixedSteps.Unknown), false);
            Condition clause = condition.StepCondition.Single();
            clause.Element = "VNoSuchVariable";

            Assert.Equal(JobResults.Errors, job.Execute(0));
            clause.Element = "VActionResult";
            job.Steps["s1"].Conditions.Enabled = false;
            Assert.Equal(JobResults.Errors, job.Execute(0));
            Assert.Equal(0, b.Runs);
        }
    }
}

using System;
using System.IO;
using System.Reflection;
using BReport;
using RTShared.RTDataSets;
using Xunit;
using ZenveTro;

namespace Tests
{
    /// <summary>
    /// The main window's report run (ExecuteReportForm, the worker's job): a report of a plug-in
    /// type runs, and its activity row ends with the run's result.
    /// </summary>
    [Collection("start")]
    public class MainReportRunTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "run-" + Guid.NewGuid().ToString("N"));
        private readonly string oldProgramData = Environment.GetEnvironmentVariable("ProgramData");

        public MainReportRunTests()
        {
            StartSignedIn(dir);
        }

        /// <summary>The program started on a new store in this folder, with a store user signed in.</summary>
        internal static void StartSignedIn(string dir)
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("ProgramData", dir);
            ZenveTro.Program.Start();
            // The store finds a user by the name given to Init in its e-mail column.
            DatabaseContext.GetDatabase().UserSave(-1, "Ann", "Lee", "ann", "pw", "ann@example.org", "<roles />");
            User.Init("ann@example.org");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ProgramData", oldProgramData);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        [Fact]
        public void ARunReportEndsItsActivityRowWithTheRunsResult()
        {
            using (frmMain form = new frmMain())
            {
                ReportBase report = (ReportBase)BReport.Report.Create("<Report Type=\"Tests.RunTestReport\" Name=\"Sales\" />", "");
                report.Connection = new BDataManager.ConnectionData();
                typeof(frmMain).GetField("currentReport", Private).SetValue(form, report);

                typeof(frmMain).GetMethod("ExecuteReportForm", Private).Invoke(form, new object[] { report, 0, false });

                dsMiscData.ActivityDataDataTable activities = (dsMiscData.ActivityDataDataTable)typeof(frmMain).GetField("activityTable", Private).GetValue(form);
                dsMiscData.ActivityDataRow row = (dsMiscData.ActivityDataRow)Assert.Single(activities.Rows);
                Assert.Equal("Sales", row.Name);
                Assert.Equal((int)JournalStatus.Success, row.Status);
                // The shown viewer's window is written to its activity row (doOnReportSchedule_Finish).
                typeof(frmMain).GetMethod("SetActivityJournalId", Private).Invoke(form, new object[] { row.ActivityID, 42L });
                Assert.Equal(42L, row.WindowHandle);
            }
        }

        [Fact]
        public void AFinishedJobEndsItsActivityRowAsSuccess()
        {
            using (frmMain form = new frmMain())
            {
                BReport.Jobs.Job job = new BReport.Jobs.Job { Name = "Nightly" };
                job.InstanceKey = Guid.NewGuid();
                typeof(frmMain).GetMethod("HandleJournalEntry", Private).Invoke(form, new object[] { new JournalData { InstanceKey = job.InstanceKey, Name = job.Name } });
                job.JobFinished += form.job_JobFinished;

                Assert.Equal(BReport.Jobs.JobResults.Completed, job.Execute(0));

                dsMiscData.ActivityDataDataTable activities = (dsMiscData.ActivityDataDataTable)typeof(frmMain).GetField("activityTable", Private).GetValue(form);
                Assert.Equal((int)JournalStatus.Success, ((dsMiscData.ActivityDataRow)Assert.Single(activities.Rows)).Status);
            }
        }
    }
}

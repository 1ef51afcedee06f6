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
    public class MainReportRunTests : ProgramStoreTests
    {
        public MainReportRunTests()
        {
            SignIn();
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

using System;
using System.ComponentModel;
using System.Threading;
using BEvents;
using BReport;
using BReport.Interfaces;
using Xunit;
using ZalriLor;

namespace Tests
{
    /// <summary>
    /// A report type of this assembly: the program finds it in its folder as it finds the
    /// report-type plug-ins.
    /// </summary>
    public class RunTestReport : ReportBase
    {
        public override Results Execute(int format, bool show)
        {
            _result = Results.Success;
            OnExecutionFinished(false);
            return _result;
        }
    }

    public class ReportRunTests
    {
        [Fact]
        public void AReportOfAPluginTypeRunsOnAWorkerOfTheCollection()
        {
            IRtReport report = BReport.Report.Create("<Report Type=\"Tests.RunTestReport\" Name=\"Sales\" />", "");
            Assert.NotNull(report);
            string error = "";
            Assert.Equal(1, ReportViewers.GetViewerType(report.ReportType, 0, 0, 0, 0, 0, ref error));
            Assert.Equal(0, ReportViewers.GetViewerType("No.Such.Report", 0, 0, 0, 0, 0, ref error));
            Assert.Equal("No.Such.Report", error);

            BWorkersCollection workers = BWorkersCollection.GetInstance();
            ManualResetEvent done = new ManualResetEvent(false);
            object result = null;
            string group = null;
            bool finished = false;
            BWorkersCollection.CompletedEventHandler completed = (key, g, w, e, cancelled) => { result = e.Result; group = g; done.Set(); };
            report.ExecutionFinished += (IRtReport r, Guid k, bool show, ref bool isShown) => finished = true;
            workers.Completed += completed;
            try
            {
                BackgroundWorker worker = workers.CreateItem(Guid.NewGuid().ToString(), "reports");
                worker.DoWork += (s, e) => e.Result = ((IRtReport)e.Argument).Execute(0, true);
                worker.RunWorkerAsync(report);
                Assert.True(done.WaitOne(20000));
            }
            finally
            {
                workers.Completed -= completed;
            }
            Assert.Equal(Results.Success, result);
            Assert.Equal("reports", group);
            Assert.True(finished);
        }

        [Fact]
        public void ABeforeRunHandlerInTheReportsCodeCancelsTheRun()
        {
            RunTestReport report = new RunTestReport { ReportID = 4711 };
            report.SourceCode = new BSource.CodeNamespace
            {
                Text = "public static class Handlers { public static void Stop(object sender, BEvents.BCancellingActionEventArgs e) { e.Cancel = true; e.Description = \"no data\"; } }"
            };
            report.SourceCode.CompilerParameters.ReferencedAssemblies.Add(typeof(BActionEventArgs).Assembly.Location);
            report.Events = new ReportEvents();
            Event beforeRun = report.Events[Event.GetKey("Report", "Before Run")];
            beforeRun.MethodName = "Stop";
            beforeRun.Enabled = true;
            object[] information = { false, string.Empty };

            Assert.True(BEventManager.RaiseEvent(report, ObjectEvents.OnBeforeRun, information));
            Assert.Equal(new object[] { true, "no data" }, information);
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BDataManager;
using BReport;
using BReport.Jobs;
using DevExpress.XtraEditors;
using ElleNex;
using RTShared.RTDataSets;
using Xunit;
using ZenveTro;

namespace Tests
{
    /// <summary>
    /// The job editor (frmJobData with its step editor frmJobStep) as a user works it, behind the
    /// licence check with a store user signed in, and the main window's run of the job.
    /// </summary>
    [Collection("start")]
    public class JobFormTests : ProgramStoreTests
    {
        private readonly List<string> messages = new List<string>();
        private readonly Timer timer = new Timer { Interval = 100 };
        /// <summary>What the open step editor is given, as the user would fill it in.</summary>
        private Action<frmJobStep> fillStep;
        /// <summary>Answers another modal window (true when it did); the rest are closed.</summary>
        private Func<Form, bool> answer = f => false;

        public JobFormTests()
        {
            SignIn();
            // A step editor opened modally is filled in; any other modal window is closed and its text kept.
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f is frmJobStep && fillStep != null)
                    {
                        Action<frmJobStep> fill = fillStep;
                        fillStep = null;
                        // Filled outside the tick, so that the timer answers the windows it opens; a failed
                        // check closes the editor, so that the test goes on to fail.
                        f.BeginInvoke(new MethodInvoker(() => { try { fill((frmJobStep)f); } catch (Exception ex) { messages.Add(ex.Message); f.Close(); } }));
                    }
                    else if (f.Modal && !(f is frmJobStep) && !answer(f))
                    {
                        // A message box keeps its text in a field of its own.
                        FieldInfo text = f.GetType().GetField("msgbox_text", Private);
                        messages.Add(text != null ? (string)text.GetValue(f) : f.Text);
                        f.Close();
                    }
            };
            timer.Start();
        }

        public override void Dispose()
        {
            timer.Dispose();
            base.Dispose();
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        private static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Private).Invoke(owner, args);
        }

        [Fact]
        public void AStepWithoutANameIsRefusedAndANamedOneIsTaken()
        {
            JobStep step = new JobStep();
            using (frmJobStep form = new frmJobStep { Data = step })
            {
                object[] args = { "" };
                Assert.False((bool)Call(form, "ValidateStart", args));
                Assert.Contains(RToolsStrs.NameNotSet, (string)args[0]);

                Field<TextEdit>(form, "edtName").Text = "Sales";
                args[0] = "";
                Assert.True((bool)Call(form, "ValidateStart", args));
                Assert.Equal("Sales", step.Name);
            }
        }

        [Fact]
        public void AJobOfTwoReportStepsIsSavedReopenedRunAndDeliversEachStepsOutputToItsFolder()
        {
            ConnectionData connection = new ConnectionData(DataManagerTests.SalesDatabase(Path.Combine(dir, "sales.db")));
            string[] regions = { "North", "South" };
            int id;
            using (frmJobData editor = new frmJobData())
            {
                editor.Show();
                Application.DoEvents();
                Field<TextEdit>(editor, "JobName").Text = "Nightly";
                Field<BConnectionData>(editor, "ConnectData_Query").ConnectionData = connection;
                Assert.True(FormHelper.SelectCBItem(Field<ComboBoxEdit>(editor, "Types"), (int)JobTypes.Report, true));
                Field<SimpleButton>(editor, "Button_Next").PerformClick();
                foreach (string region in regions)
                {
                    fillStep = step =>
                    {
                        // The report the user picks in the step's report tree (a report of the store, its
                        // query naming the step's region), and the step's connection.
                        ReportBase report = SqlQueryReportTests.SalesReport(Path.Combine(dir, region + ".db"));
                        report.DataSources[0].CommandText = "SELECT Region, Amount FROM Sales WHERE Region = '" + region + "' ORDER BY Amount";
                        report.ReportID = ReportViewTests.Store(region, report, 0);
                        step.Data.Report = report;
                        Field<TextEdit>(step, "edtName").Text = region;
                        Field<SimpleButton>(step, "btnNext").PerformClick();
                        Field<BConnectionData>(step, "mnsReportConnection").ConnectionData = report.Connection;
                        Field<SimpleButton>(step, "btnNext").PerformClick();
                        DeliveryList deliveries = new DeliveryList();
                        deliveries.Append(new LocalFileData { Name = region, FileFormatSubType = 107, FormulaForFileName = Path.Combine(dir, region), FileName = "Sales" });
                        Field<BDeliveryList>(step, "cdlvDelivery").DataSource = deliveries;
                        Field<SimpleButton>(step, "btnFinish").PerformClick();
                    };
                    Field<DevExpress.XtraBars.BarButtonItem>(editor, "BarButton_NewReport").PerformClick();
                }
                Assert.Equal(new[] { "North", "South" }, editor.Data.Select(s => s.Name).ToArray());
                Field<SimpleButton>(editor, "Button_Next").PerformClick();
                // The report job's query page.
                Field<MemoEdit>(Field<BSQLCommand>(editor, "SQLCommand_Query"), "_text").Text = "SELECT Region FROM Sales";
                Field<SimpleButton>(editor, "Button_Next").PerformClick();
                Field<SimpleButton>(editor, "Button_Next").PerformClick();
                DeliveryList jobDeliveries = new DeliveryList();
                jobDeliveries.Append(new LocalFileData { Name = "Archive" });
                Field<BDeliveryList>(editor, "Delivery_To").DataSource = jobDeliveries;
                Field<SimpleButton>(editor, "Button_Finish").PerformClick();
                // Unlicensed, Finish shows the licence page instead of saving; the job is saved as it would have been.
                Assert.Same(Field<DevExpress.XtraTab.XtraTabPage>(editor, "tab_License"), Field<DevExpress.XtraTab.XtraTabControl>(editor, "WorkTab").SelectedTabPage);
                id = ZenveTro.Functions.SaveJob(0, editor.Data.Name, editor.Data.Category, editor.Data.ToXml(2), 0, true);
            }
            Job job;
            using (frmJobData editor = new frmJobData { JobID = id })
            {
                editor.Show();
                Application.DoEvents();
                Assert.Equal(connection.ConnectionString, Field<BConnectionData>(editor, "ConnectData_Query").ConnectionData.ConnectionString);
                Assert.Equal("Archive", Assert.Single(Field<BDeliveryList>(editor, "Delivery_To").DataSource).Name);
                Assert.Equal("SELECT Region FROM Sales", editor.Data.Query.CommandText);
                job = editor.Data;
            }
            // Each step reads its report back from the store.
            Assert.Equal(regions, job.Select(s => s.Name).ToArray());
            Assert.Equal(regions, job.Select(s => s.Report.DataSources[0].CommandText.Split('\'')[1]).ToArray());
            using (frmMain main = new frmMain())
            {
                job.InstanceKey = Guid.NewGuid();
                Call(main, "RunBackgroundWork", new BackgroundWorker(), new DoWorkEventArgs(new object[] { job, 0 }));
                dsMiscData.ActivityDataDataTable activities = Field<dsMiscData.ActivityDataDataTable>(main, "activityTable");
                dsMiscData.ActivityDataRow row = Assert.Single(activities);
                Assert.Equal(new object[] { "Nightly", (int)JournalStatus.Success }, new object[] { row.Name, row.Status });
                Assert.Same(activities, Field<DevExpress.XtraGrid.GridControl>(main, "activityGrid").DataSource);
            }
            foreach (string region in regions)
                Assert.Equal(new[] { "Region\tAmount", region + "\t" + (region == "North" ? "5" : "20") }, File.ReadAllLines(Directory.GetFiles(Path.Combine(dir, region)).Single()).Take(2).ToArray());
            Assert.Empty(messages);
        }

        [Fact]
        public void AJobNeedsItsNameAndAScriptStepItsCommand()
        {
            using (frmJobData editor = new frmJobData())
            {
                editor.Show();
                Application.DoEvents();
                Field<BConnectionData>(editor, "ConnectData_Query").ConnectionData = new ConnectionData(DataManagerTests.SalesDatabase(Path.Combine(dir, "sales.db")));
                Field<SimpleButton>(editor, "Button_Next").PerformClick();
                Assert.StartsWith(ZenveTro.Properties.Resources.JobNameMissing, Assert.Single(messages));
                Assert.Same(Field<DevExpress.XtraTab.XtraTabPage>(editor, "tab_Commons"), Field<DevExpress.XtraTab.XtraTabControl>(editor, "WorkTab").SelectedTabPage);

                Field<TextEdit>(editor, "JobName").Text = "Load";
                Field<SimpleButton>(editor, "Button_Next").PerformClick();
                fillStep = step =>
                {
                    Field<SimpleButton>(step, "btnNext").PerformClick();
                    Field<SimpleButton>(step, "btnFinish").PerformClick();
                    Assert.Equal(RToolsStrs.CommandNotSelected, messages.Last());
                    // The step's connection is picked, and the command typed into its command dialog.
                    Field<BConnectionData>(step, "mnsReportConnectionData").ConnectionData = editor.Data.Connection;
                    answer = f => { BSQLCommand command = f.Controls.OfType<BSQLCommand>().FirstOrDefault(); if (command == null) return false; command.Controls[0].Text = "DELETE FROM Sales"; f.AcceptButton.PerformClick(); return true; };
                    Call(step, "bedCommand_ButtonClick", null, null);
                    Field<SimpleButton>(step, "btnFinish").PerformClick();
                };
                Field<DevExpress.XtraBars.BarButtonItem>(editor, "BarButton_NewScript").PerformClick();
                Assert.Equal("DELETE FROM Sales", Assert.Single(editor.Data).Command.CommandText);
            }
        }

        [Fact]
        public void ARunsRowItsAlertItemAndItsAlertLeadToTheWindowOfItsResult()
        {
            using (frmMain main = new frmMain())
            {
                // The user signs in at the start (the licence check's warning is closed), then opens the documents list.
                answer = f =>
                {
                    if (!(f is frmLogin)) return false;
                    AnswerLogin((frmLogin)f, "ann@example.org");
                    return true;
                };
                main.Show();
                Application.DoEvents();
                messages.Clear();
                Call(main, "SwitchActivity", RTShared.Activities.Documents, true);
                // Two runs; the worker's end (with the start-up's workers) puts each result window into the main window.
                typeof(frmMain).GetField("backgroundWorkerCollection", Private).SetValue(main, ZalriLor.BWorkersCollection.GetInstance());
                Form[] windows = new Form[2];
                for (int i = 0; i < 2; i++)
                {
                    ReportBase report = (ReportBase)BReport.Report.Create("<Report Type=\"Tests.ViewedTestReport\" Name=\"Sales\" />", "");
                    report.Connection = new ConnectionData();
                    typeof(frmMain).GetField("currentReport", Private).SetValue(main, report);
                    windows[i] = (Form)Call(main, "ExecuteReportForm", report, 0, false);
                    Call(main, "doOnReportSchedule_Finish", "run", EmbeddedResources.LookupString(17889), new BackgroundWorker(), new RunWorkerCompletedEventArgs(windows[i], null, false), false);
                }
                DevExpress.XtraGrid.Views.Grid.GridView rows = Field<DevExpress.XtraGrid.Views.Grid.GridView>(main, "activityGrid2");

                rows.FocusedRowHandle = 0;
                typeof(Control).GetMethod("OnDoubleClick", Private).Invoke(Field<DevExpress.XtraGrid.GridControl>(main, "activityGrid"), new object[] { EventArgs.Empty });
                Assert.Same(windows[0], main.ActiveMdiChild);

                rows.FocusedRowHandle = 1;
                Field<DevExpress.XtraBars.BarButtonItem>(main, "alertItem").PerformClick();
                Assert.Same(windows[1], main.ActiveMdiChild);

                // The first run's completion alert leads back to its window.
                Form alert = main.OwnedForms.First(f => f.Controls.OfType<LinkLabel>().Any());
                Assert.StartsWith(EmbeddedResources.GetString(9158), alert.Text);
                Call(alert.Controls.OfType<LinkLabel>().Single(), "OnClick", EventArgs.Empty);
                Assert.Same(windows[0], main.ActiveMdiChild);
                // The row's search says it found the window (the hidden prompt's number is its text here); the alert's says nothing.
                string found = EmbeddedResources.GetCaption(21413);
                Assert.Equal(new[] { found, found }, messages);
            }
        }
    }

    /// <summary>A report whose run shows its result in a viewer window.</summary>
    public class ViewedTestReport : ReportBase
    {
        public override ZalriLor.Results Execute(int format, bool show)
        {
            _frmViewer = new ReportViewer();
            _result = ZalriLor.Results.Success;
            return _result;
        }
    }
}

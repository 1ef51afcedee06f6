using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BDataDrawer;
using BDataManager;
using BReport;
using Xunit;
using Results = ZalriLor.Results;

namespace Tests
{
    public class SqlQueryReportTests
    {
        /// <summary>
        /// A report of the SQL query type over a new SQLite file (Sales: North 10, South 20, North 5),
        /// its query taking the region as a parameter over ODBC.
        /// </summary>
        internal static ReportBase SalesReport(string file)
        {
            string connectionString = DataManagerTests.SalesDatabase(file);

            // The report's data source: a query with a parameter over an ODBC connection.
            Command command = new Command(Command.CommandTypes.Text, DataType.DataSet, SQLConnectionTypes.ODBC);
            command.Connection = new ConnectionData(connectionString);
            command.CacheAction = Command.Cache.DoNotUse;
            command.CommandText = "SELECT Region, Amount FROM Sales WHERE Region = {region} ORDER BY Amount";
            command.Parameters.Add("region", SqlDbType.VarChar, ParameterDirection.Input, 10, "");

            ReportBase report = BReport.Report.CreateInstance("Report") as ReportBase;
            Assert.NotNull(report);
            report.DataSources = new Commands();
            report.DataSources.Add(command);
            // A command whose connection names no server runs over the report's own connection.
            report.Connection = command.Connection;
            Assert.True(report.CreateInstance(null));
            return report;
        }

        [Fact]
        public void TheSqlQueryReportTypeRunsItsQueryWithItsParameterOverOdbc()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            ReportBase report = SalesReport(file);
            Command command = report.DataSources[0];
            FilterComponents.Parameter region = report.Parameters["region"];
            Assert.True(region.AllowMultiValue);
            region.Value = "North";

            DataSet result = (DataSet)report.CacheGet(true);
            Assert.Equal(new long[] { 5, 10 }, result.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["Amount"])).ToArray());
            Assert.True(report.HasCache);
            Assert.Same(result, report.CacheGet(false));

            // The definition keeps the query: the report read back from it has the command and its
            // parameter (a saved parameter of the same name is kept, not added twice).
            ReportBase copy = BReport.Report.Create(report.GetXML(), "") as ReportBase;
            Assert.True(copy.CreateInstance(null));
            Assert.Equal(command.CommandText, copy.DataSources[0].CommandText);
            Assert.Equal(new[] { "region" }, copy.Parameters.Cast<FilterComponents.Parameter>().Select(p => p.Name).ToArray());
            // The saved parameter still gives its value to the query's parameter, also once saved again.
            copy = BReport.Report.Create(copy.GetXML(), "") as ReportBase;
            Assert.True(copy.CreateInstance(null));
            copy.Parameters["region"].Value = "South";
            DataSet south = (DataSet)copy.CacheGet(true);
            Assert.Equal(new long[] { 20 }, south.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["Amount"])).ToArray());

            File.Delete(file);
        }

        [Fact]
        public void ARunOfTheSqlQueryReportShowsItsRowsInTheViewersGridAndPivotAndExportsThemToAFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            string dir = Path.Combine(Path.GetTempPath(), "run-" + Guid.NewGuid().ToString("N"));
            string oldProgramData = Environment.GetEnvironmentVariable("ProgramData");
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("ProgramData", dir);
            var seen = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                // Any message box is closed and counted.
                timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) if (f.Modal) { seen.Add(f.Text); f.Close(); } };
                timer.Start();
                // The program's store: the viewer looks its report up there as it opens.
                ZenveTro.Program.Start();
                ReportBase report = SalesReport(file);
                report.ReportName = "Sales " + Guid.NewGuid().ToString("N");
                report.Parameters["region"].Value = "North";

                // On screen (format 0): no file; the viewer, which the host shows, has the rows in its grid.
                Assert.Equal(Results.Success, report.Execute(0, true));
                Assert.True(report.HasViewer);
                Form viewer = report.ViewerForm;
                viewer.Show();
                Application.DoEvents();
                DevExpress.XtraGrid.GridControl grid = Descendants(viewer).OfType<DevExpress.XtraGrid.GridControl>().Single();
                Assert.Equal(new[] { "North:5", "North:10" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ":" + r.Cells[1].Value).ToArray());

                // Text (format 107): the rows written to a file named after the report.
                Assert.Equal(Results.Success, report.Execute(107, false));
                string output = report.OutputFileName;
                Assert.Equal(report.ReportName + ".txt", Path.GetFileName(output));
                Assert.Equal(new[] { "Region\tAmount", "North\t5", "North\t10" }, File.ReadAllLines(output));
                File.Delete(output);

                // The view menu's pivot item: the pivot, over the same rows, takes the grid's place.
                var pivotItem = (DevExpress.XtraBars.BarCheckItem)viewer.GetType().GetField("m_chk_view_pivot", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(viewer);
                pivotItem.PerformClick();
                DevExpress.XtraPivotGrid.PivotGridControl pivot = Descendants(viewer).OfType<DevExpress.XtraPivotGrid.PivotGridControl>().Single();
                Assert.True(pivotItem.Checked && pivot.Visible && !grid.Visible);
                Assert.Equal(new[] { "Region", "Amount" }, pivot.Fields.Select(f => f.FieldName).ToArray());
                // No layout (the choice cleared): the grid is shown again.
                ((ReportViewer)viewer).LayoutLoad((ReportLayout)null);
                Assert.True(grid.Visible && !pivot.Visible);
                // The grid with its chart: the chart plots the table the grid shows.
                DataTable totals = ((DataSet)grid.DataSource).Tables.Add("Totals");
                totals.Columns.Add("Region");
                totals.Columns.Add("Amount", typeof(long));
                totals.Rows.Add("North", 15L);
                grid.DataMember = "Totals";
                ((DevExpress.XtraBars.BarCheckItem)viewer.GetType().GetField("m_chk_view_grid_chart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(viewer)).PerformClick();
                Assert.Same(totals, Descendants(viewer).OfType<DevExpress.XtraCharts.ChartControl>().Single().DataSource);
                // The pivot with its chart, chosen next: the chart plots the pivot again.
                ((DevExpress.XtraBars.BarCheckItem)viewer.GetType().GetField("m_chk_view_pivot_chart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(viewer)).PerformClick();
                Assert.Same(pivot, Descendants(viewer).OfType<DevExpress.XtraCharts.ChartControl>().Single().DataSource);
                // A layout whose grid was being customized opens the grid's customization window.
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
                view.OptionsBehavior.Editable = true;
                Core.ItemLayout item = new Core.ItemLayout { ItemType = ReportLayoutItemTypes.GridControl, LayoutXML = view.SaveLayoutToString() };
                view.OptionsBehavior.Editable = false;
                // Saved on the table the grid shows, under the viewer's own key.
                string key = (string)typeof(Core.ItemLayout).Assembly.GetType("Core.ResourceBlob").GetMethod("GetString").Invoke(null, new object[] { 2425 });
                item.DataSourceMemberInfo.AddKeyValue(key, RTMSSQLServer.Functions.DataSourceInfo.Build(grid.DataSource, grid.DataMember));
                ReportLayout layout = new ReportLayout("Customizing");
                layout.ReportLayoutItems.Add(item);
                ((ReportViewer)viewer).LayoutLoad(layout);
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.Text == "Customization");
                view.HideCustomization();
                viewer.Dispose();
            }
            // One error: the store's report lookup as the viewer opens (the report is not in the store).
            Assert.Single(seen);
            Environment.SetEnvironmentVariable("ProgramData", oldProgramData);
            Directory.Delete(dir, true);
            File.Delete(file);
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }
}

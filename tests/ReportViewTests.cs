using System;
using System.Data;
using System.IO;
using System.Linq;
using BReport;
using DevExpress.XtraTreeList;
using Xunit;
using ZenveTro;
using Activities = RTShared.Activities;

namespace Tests
{
    /// <summary>
    /// The main window's report view on a new local store: a report of the SQL query type (RTMSSQLServer,
    /// the region its parameter) stored under a folder and bound to the report tree, as the tree's
    /// load would bind it (the licensed tree statement is a hidden string). Selecting its node opens
    /// it (OnTreeNodeChanged), its run goes through the worker's path, and the import buttons act.
    /// </summary>
    [Collection("start")]
    public class ReportViewTests : MainWindowTests
    {
        private readonly string name = "Sales " + Guid.NewGuid().ToString("N");

        /// <summary>Writes a report's row into the store (the store's report save is hidden SQL) and gives its id.</summary>
        internal static int Store(string name, ReportBase report, int folder)
        {
            using (var cn = new System.Data.SqlServerCe.SqlCeConnection(DatabaseContext.GetConnectionString()))
            {
                cn.Open();
                var cmd = new System.Data.SqlServerCe.SqlCeCommand("INSERT INTO ReportData (RepName, RepType, RepParent, Active, Description, RepPath, RepData, ModifiedOn, ReportTypeID) VALUES (@name, 'Report', @parent, 1, '', '', @data, GETDATE(), 0)", cn);
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@parent", folder);
                cmd.Parameters.AddWithValue("@data", report.GetXML());
                cmd.ExecuteNonQuery();
                return Convert.ToInt32(new System.Data.SqlServerCe.SqlCeCommand("SELECT last_insert_rowid()", cn).ExecuteScalar());
            }
        }

        /// <summary>Stores the Sales report under a folder, binds both to the report tree and focuses the report's node (of another id when given).</summary>
        private void SelectReport(int? id = null)
        {
            ReportBase sales = SqlQueryReportTests.SalesReport(Path.Combine(dir, "sales.db"));
            int folder = 0;
            Assert.True(DatabaseContext.SaveTreeItem(0, ref folder, "Sales", "", Activities.Reports));
            int report = Store(name, sales, folder);
            TreeList tree = Field<TreeList>("activityTree");
            string itemColumn = Field<DevExpress.XtraTreeList.Columns.TreeListColumn>("documentDateColumn").FieldName;
            DataTable table = new DataTable();
            // Folders and reports have ids of their own: the tree's key tells them apart.
            string[] columns = { "ID", "ParentId", "Type", "Key", "ParentKey", "Name", "Description", tree.Columns[0].FieldName, itemColumn };
            for (int i = 0; i < columns.Length; i++)
                table.Columns.Add(columns[i], i < 5 ? typeof(int) : i < 8 ? typeof(string) : typeof(bool));
            table.Rows.Add(folder, 0, (int)TreeItem.Types.Folder, folder, 0, "Sales", "", "Sales", false);
            table.Rows.Add(id ?? report, folder, (int)TreeItem.Types.Item, 1000, folder, "Sales report", "", "Sales report", true);
            tree.KeyFieldName = "Key";
            tree.ParentFieldName = "ParentKey";
            tree.DataSource = table;
            tree.SetFocusedNode(tree.FindNodeByKeyID(1000));
        }

        /// <summary>Whether the layout list is still held in update mode, so its changes reach no editor.</summary>
        private bool LayoutListUpdating()
        {
            var items = Field<DevExpress.XtraEditors.Repository.RepositoryItemComboBox>("layoutComboEdit").Items;
            return (int)typeof(DevExpress.XtraEditors.Controls.NotifyingCollection<object>).GetField("updating", Private).GetValue(items) > 0;
        }

        [Fact]
        public void ASelectedReportOfTheStoreListsItsOutputFormatsItsPermissionsAndItsParameters()
        {
            SelectReport();

            ReportBase report = Field<ReportBase>("currentReport");
            Assert.NotNull(report);
            Assert.Equal(name, report.ReportName);
            Assert.Equal(15, report.Permissions);
            Assert.NotEmpty(Field<DevExpress.XtraEditors.Repository.RepositoryItemComboBox>("layoutComboEdit").Items);
            Assert.False(LayoutListUpdating());
            BFilter.ParameterBar bar = Field<BFilter.ParameterBar>("bottomParameterBar");
            Assert.Equal(new[] { "region" }, bar.Parameters.Cast<BFilter.Item>().Select(i => i.Parameter.Name).ToArray());
            Assert.Empty(seen);
        }

        [Fact]
        public void ARunOnTheWorkerGivesTheRowsOfItsParameterValue()
        {
            SelectReport();
            ReportBase report = Field<ReportBase>("currentReport");
            string file = Path.Combine(Path.GetTempPath(), name + ".txt");
            foreach (string[] rows in new[] { new[] { "North\t5", "North\t10" }, new[] { "South\t20" } })
            {
                report.Parameters["region"].Value = rows[0].Split('\t')[0];
                // StartReportRun's worker job: a clone of the selected report, in the chosen format (text).
                Call("RunBackgroundWork", new System.ComponentModel.BackgroundWorker(), new System.ComponentModel.DoWorkEventArgs(new object[] { report.Clone(), 107 }));
                Assert.Equal(new[] { "Region\tAmount" }.Concat(rows), File.ReadAllLines(file));
                File.Delete(file);
            }
            Assert.Empty(seen);
        }

        [Fact]
        public void TheReportViewsImportButtonsOpenTheirFileDialogs()
        {
            SelectReport();
            View(Activities.Processes);
            // Data into the selected report.
            Call("OnFirstModeClick", null, null);
            Assert.Equal(new[] { "DialogForm" }, seen);
            // A report file into the selected folder.
            TreeList tree = Field<TreeList>("activityTree");
            tree.SetFocusedNode(tree.Nodes[0]);
            seen.Clear();
            Call("OnSecondModeClick", null, null);
            Assert.Equal(new[] { "DialogForm" }, seen);
        }

        [Fact]
        public void ANodeOfAnUnknownReportIdOpensNoReport()
        {
            SelectReport(999);

            Assert.Null(Field<ReportBase>("currentReport"));
            Assert.Empty(Field<DevExpress.XtraEditors.Repository.RepositoryItemComboBox>("layoutComboEdit").Items);
            Assert.False(LayoutListUpdating());
            // The store's lookup reports the id it does not know.
            Assert.Equal(new[] { "MessageBoxForm" }, seen);
        }
    }
}

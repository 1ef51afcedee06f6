using System;
using System.Collections.Generic;
using System.Data;
using BReport;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;
using ZenveTro;
using Activities = RTShared.Activities;

namespace Tests
{
    /// <summary>
    /// The folders of the main window's report and job trees (frmMain's EditTreeItem,
    /// ApplyTreeSelection, ApplyRowSelection, ValidateNodeDrop, ApplySearch) on a new local store.
    /// The program runs unlicensed, so its own reload leaves the trees empty (LoadData's licence
    /// gate) and the licensed tree statement is a hidden string: the test's reload binds the
    /// store's folders (DataTreeGet) to the tree, in TreeItem's columns and the tree's text column.
    /// </summary>
    [Collection("start")]
    public class TreeFolderTests : MainWindowTests
    {
        private readonly Dictionary<TreeList, string> keyColumns = new Dictionary<TreeList, string>();

        public TreeFolderTests()
        {
            // The key column the designer gives each tree (ValidateNodeDrop reads a node's id under it).
            foreach (string name in new[] { "activityTree", "reportTree" })
                keyColumns[Tree(name)] = Tree(name).KeyFieldName;
        }

        private TreeList Tree(string name) { return Field<TreeList>(name); }

        /// <summary>The store's folders of the activity bound to the tree; inactive ones only when asked.</summary>
        private void Reload(TreeList tree, Activities activity, bool withInactive)
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "ID", "ParentId", "Type", "Name", "Description", "Active" })
                table.Columns.Add(column, column == "Name" || column == "Description" ? typeof(string) : typeof(int));
            string textColumn = tree.Columns[0].FieldName;
            if (!table.Columns.Contains(textColumn))
                table.Columns.Add(textColumn, typeof(string));
            string keyColumn = keyColumns[tree];
            if (keyColumn != "" && !table.Columns.Contains(keyColumn))
                table.Columns.Add(keyColumn, typeof(int));
            foreach (DataRow folder in DatabaseContext.GetDatabase().DataTreeGet(activity).Rows)
            {
                int active = Convert.ToInt32(folder["TreeNodeValue"]);
                if (active == 0 && !withInactive) continue;
                DataRow row = table.Rows.Add(folder["TreeNodeID"], folder["ParentID"], (int)TreeItem.Types.Folder, folder["TreeNodeName"], folder["TreeNodeDescription"], active);
                row[textColumn] = folder["TreeNodeName"];
                if (keyColumn != "") row[keyColumn] = folder["TreeNodeID"];
            }
            tree.DataSource = null;
            tree.KeyFieldName = "ID";
            tree.ParentFieldName = "ParentId";
            tree.DataSource = table;
        }

        private static TreeListNode Find(TreeListNodes nodes, string name)
        {
            foreach (TreeListNode node in nodes)
            {
                if (Equals(node.GetValue("Name"), name)) return node;
                TreeListNode child = Find(node.Nodes, name);
                if (child != null) return child;
            }
            return null;
        }

        private static int Parent(string table, int id)
        {
            using (var cn = new System.Data.SqlServerCe.SqlCeConnection(DatabaseContext.GetConnectionString()))
            {
                cn.Open();
                var cmd = new System.Data.SqlServerCe.SqlCeCommand(table == "Job" ? "SELECT ParentID FROM Job WHERE JobID = @id" : "SELECT RepParent FROM ReportData WHERE RepID = @id", cn);
                cmd.Parameters.AddWithValue("@id", id);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        private int AddFolder(int parent, string name, Activities activity)
        {
            int id = 0;
            Assert.True(DatabaseContext.SaveTreeItem(parent, ref id, name, "", activity));
            return id;
        }

        [Fact]
        public void ANewSubFolderOfTheSelectedReportFolderIsInTheTreeAfterAReload()
        {
            TreeList tree = Tree("activityTree");
            AddFolder(0, "Sales", Activities.Reports);
            View(Activities.Processes);
            Reload(tree, Activities.Reports, false);
            tree.SetFocusedNode(Find(tree.Nodes, "Sales"));

            answerName = "2024";
            Call("OpenSelectedTreeItem");

            Reload(tree, Activities.Reports, false);
            TreeListNode node = Find(tree.Nodes, "2024");
            Assert.NotNull(node);
            Assert.Equal("Sales", node.ParentNode.GetValue("Name"));
            Assert.Empty(DatabaseContext.GetDatabase().DataTreeGet(Activities.Jobs).Rows);
        }

        [Fact]
        public void ARenamedJobFolderShowsItsNewNameAfterAReload()
        {
            TreeList tree = Tree("reportTree");
            AddFolder(0, "Nightly", Activities.Jobs);
            View(Activities.Jobs);
            Reload(tree, Activities.Jobs, false);
            tree.SetFocusedNode(Find(tree.Nodes, "Nightly"));

            answerName = "Weekly";
            Call("EditSelectedJob");

            Assert.Equal("Nightly", shownName);
            Reload(tree, Activities.Jobs, false);
            Assert.Null(Find(tree.Nodes, "Nightly"));
            Assert.NotNull(Find(tree.Nodes, "Weekly"));
        }

        [Fact]
        public void AFolderSwitchedOffLeavesTheTreeAndSwitchedOnComesBackAndRemovedLeavesIt()
        {
            TreeList tree = Tree("activityTree");
            AddFolder(0, "Old", Activities.Reports);
            View(Activities.Processes);
            Reload(tree, Activities.Reports, false);
            tree.SetFocusedNode(Find(tree.Nodes, "Old"));

            Assert.True((bool)Call("ApplyTreeSelection", false));
            Reload(tree, Activities.Reports, false);
            Assert.Null(Find(tree.Nodes, "Old"));

            Reload(tree, Activities.Reports, true);
            tree.SetFocusedNode(Find(tree.Nodes, "Old"));
            Assert.True((bool)Call("ApplyTreeSelection", true));
            Reload(tree, Activities.Reports, false);
            TreeListNode node = Find(tree.Nodes, "Old");
            Assert.NotNull(node);

            tree.SetFocusedNode(node);
            Assert.True((bool)Call("ApplyRowSelection"));
            Reload(tree, Activities.Reports, false);
            Assert.Null(Find(tree.Nodes, "Old"));
        }

        [Fact]
        public void AJobOrAReportDroppedIntoAFolderOfItsTreeIsMovedThereInTheStore()
        {
            AddFolder(0, "Daily", Activities.Jobs);
            int jobFolder = AddFolder(0, "Archive", Activities.Jobs);
            int job = DatabaseContext.GetDatabase().JobDataSave(0, "Backup", "", "<job><levels /></job>", 0, true);
            Assert.True(job > 0);
            AddFolder(0, "Sales", Activities.Reports);
            int reportFolder = AddFolder(0, "Old", Activities.Reports);
            int report;
            using (var cn = new System.Data.SqlServerCe.SqlCeConnection(DatabaseContext.GetConnectionString()))
            {
                cn.Open();
                new System.Data.SqlServerCe.SqlCeCommand("INSERT INTO ReportData (RepName, RepParent, Active) VALUES ('Stock', 0, 1)", cn).ExecuteNonQuery();
                report = Convert.ToInt32(new System.Data.SqlServerCe.SqlCeCommand("SELECT last_insert_rowid()", cn).ExecuteScalar());
            }
            View(Activities.Jobs);
            foreach (var drop in new[] { Tuple.Create("reportTree", Activities.Jobs, job, jobFolder, "Job"), Tuple.Create("activityTree", Activities.Reports, report, reportFolder, "ReportData") })
            {
                TreeList tree = Tree(drop.Item1);
                Reload(tree, drop.Item2, false);
                // The dropped item's node under the folder's node, as the tree holds it after the drag;
                // ValidateNodeDrop reads the nodes' ids under the job tree's key column.
                DataTable table = (DataTable)tree.DataSource;
                DataRow row = table.Rows.Add(drop.Item3, drop.Item4, (int)TreeItem.Types.Item, "Dropped", "", 1);
                row[tree.Columns[0].FieldName] = "Dropped";
                string idColumn = keyColumns[Tree("reportTree")];
                if (!table.Columns.Contains(idColumn))
                    table.Columns.Add(idColumn, typeof(int));
                foreach (DataRow r in table.Rows)
                    r[idColumn] = r["ID"];
                tree.DataSource = null;
                tree.DataSource = table;

                seen.Clear();
                Call("ValidateNodeDrop", tree, new NodeEventArgs(Find(tree.Nodes, "Dropped")));

                Assert.Empty(seen);
                Assert.Equal(drop.Item4, Parent(drop.Item5, drop.Item3));
            }
        }

        [Fact]
        public void ASearchShowsTheMatchingFolderAndItsParentAndItsClearButtonShowsAllAgain()
        {
            TreeList tree = Tree("activityTree");
            int sales = AddFolder(0, "Sales", Activities.Reports);
            AddFolder(sales, "Quarterly", Activities.Reports);
            AddFolder(0, "Stock", Activities.Reports);
            View(Activities.RTs);
            Reload(tree, Activities.Reports, false);

            // The search box's text, then its clear button (refreshItem).
            var search = Field<DevExpress.XtraBars.BarEditItem>("searchEditItem");
            search.EditValue = "quart";
            Assert.True(Find(tree.Nodes, "Quarterly").Visible);
            Assert.True(Find(tree.Nodes, "Sales").Visible);
            Assert.False(Find(tree.Nodes, "Stock").Visible);

            Call("OnClearItemClick", null, null);
            Assert.True(Find(tree.Nodes, "Stock").Visible);

            // The show-all toggle (documentsSearchItem) on the tree as loaded.
            seen.Clear();
            Call("OnHideEmptyClick", null, null);
            Assert.Empty(seen);
        }

        [Fact]
        public void ACancelledDialogOrAReportNodeMakesNoFolderAndAMoveThatFailsIsReported()
        {
            TreeList tree = Tree("activityTree");
            AddFolder(0, "Sales", Activities.Reports);
            View(Activities.Processes);
            Reload(tree, Activities.Reports, false);
            tree.SetFocusedNode(Find(tree.Nodes, "Sales"));
            answerName = null;
            Call("OpenSelectedTreeItem");
            Assert.Contains("frmItem", seen);

            // A report (not a folder) selected: no dialog opens.
            seen.Clear();
            DataTable table = (DataTable)tree.DataSource;
            table.Rows.Add(99, 1, (int)TreeItem.Types.Item, "Report", "", 1);
            tree.DataSource = null;
            tree.DataSource = table;
            tree.SetFocusedNode(Find(tree.Nodes, "Report"));
            answerName = "New";
            Call("OpenSelectedTreeItem");
            Assert.DoesNotContain("frmItem", seen);
            Assert.Single(DatabaseContext.GetDatabase().DataTreeGet(Activities.Reports).Rows);

            // A job tree node dropped under a folder with no job of its id: the move fails and is reported.
            TreeList jobs = Tree("reportTree");
            AddFolder(0, "Archive", Activities.Jobs);
            Reload(jobs, Activities.Jobs, false);
            DataTable jobTable = (DataTable)jobs.DataSource;
            DataRow row = jobTable.Rows.Add(500, Convert.ToInt32(jobTable.Rows[0]["ID"]), (int)TreeItem.Types.Item, "Gone", "", 1);
            row[keyColumns[jobs]] = 500;
            jobs.DataSource = null;
            jobs.DataSource = jobTable;
            seen.Clear();
            Call("ValidateNodeDrop", jobs, new NodeEventArgs(Find(jobs.Nodes, "Gone")));
            Assert.NotEmpty(seen);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using App.Singletons;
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
    public class TreeFolderTests : ProgramStoreTests
    {
        private readonly frmMain form;
        private readonly Timer timer = new Timer();
        private readonly List<string> seen = new List<string>();
        private string answerName;
        private readonly Dictionary<TreeList, string> keyColumns = new Dictionary<TreeList, string>();

        public TreeFolderTests()
        {
            LicenseManager.Load("");
            SignIn();
            form = new frmMain();
            typeof(frmMain).GetMethod("JoinLayoutNames", Private).Invoke(form, null);
            // The key column the designer gives each tree (ValidateNodeDrop reads a node's id under it).
            foreach (string name in new[] { "activityTree", "reportTree" })
                keyColumns[Tree(name)] = Tree(name).KeyFieldName;
            // The item dialog gets the name answerName and OK (Cancel when null); message boxes are closed.
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                var open = new List<Form>();
                foreach (Form f in Application.OpenForms) open.Add(f);
                foreach (Form f in open)
                {
                    if (f is frmMain) continue;
                    seen.Add(f.GetType().Name);
                    frmItem item = f as frmItem;
                    if (item != null && answerName != null) { item.ItemName = answerName; f.DialogResult = DialogResult.OK; }
                    else f.DialogResult = DialogResult.Cancel;
                    f.Close();
                }
            };
            timer.Start();
        }

        public override void Dispose()
        {
            timer.Dispose();
            form.Dispose();
            base.Dispose();
        }

        private TreeList Tree(string name) { return (TreeList)typeof(frmMain).GetField(name, Private).GetValue(form); }
        private object Call(string method, params object[] args) { return typeof(frmMain).GetMethod(method, Private).Invoke(form, args); }
        private void View(Activities activity) { typeof(frmMain).GetProperty("activeView", Private).SetValue(form, activity, null); }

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

        private static int JobParent(int job)
        {
            using (var cn = new System.Data.SqlServerCe.SqlCeConnection(DatabaseContext.GetConnectionString()))
            {
                cn.Open();
                var cmd = new System.Data.SqlServerCe.SqlCeCommand("SELECT ParentID FROM Job WHERE JobID = @id", cn);
                cmd.Parameters.AddWithValue("@id", job);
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
        public void AJobDroppedIntoAFolderOfTheJobTreeIsMovedThereInTheStore()
        {
            TreeList tree = Tree("reportTree");
            AddFolder(0, "Daily", Activities.Jobs);
            int folder = AddFolder(0, "Archive", Activities.Jobs);
            int job = DatabaseContext.GetDatabase().JobDataSave(0, "Backup", "", "<job><levels /></job>", 0, true);
            Assert.True(job > 0);
            View(Activities.Jobs);
            Reload(tree, Activities.Jobs, false);
            // The dropped job's node under the folder's node, as the tree holds it after the drag.
            DataTable table = (DataTable)tree.DataSource;
            DataRow row = table.Rows.Add(job, folder, (int)TreeItem.Types.Item, "Backup", "", 1);
            row[tree.Columns[0].FieldName] = "Backup";
            row[keyColumns[tree]] = job;
            tree.DataSource = null;
            tree.DataSource = table;

            seen.Clear();
            Call("ValidateNodeDrop", tree, new NodeEventArgs(Find(tree.Nodes, "Backup")));

            Assert.Empty(seen);
            Assert.Equal(folder, JobParent(job));
        }

        [Fact]
        public void ASearchShowsTheMatchingFolderAndItsParentAndHidesTheOthers()
        {
            TreeList tree = Tree("activityTree");
            int sales = AddFolder(0, "Sales", Activities.Reports);
            AddFolder(sales, "Quarterly", Activities.Reports);
            AddFolder(0, "Stock", Activities.Reports);
            View(Activities.RTs);
            Reload(tree, Activities.Reports, false);

            Call("ApplySearch", "QUART");
            Assert.True(Find(tree.Nodes, "Quarterly").Visible);
            Assert.True(Find(tree.Nodes, "Sales").Visible);
            Assert.False(Find(tree.Nodes, "Stock").Visible);

            Call("ApplySearch", "");
            Assert.True(Find(tree.Nodes, "Stock").Visible);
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

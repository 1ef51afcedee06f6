using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Singletons;
using BDocumentsUI;
using BReport;
using RTShared;
using Xunit;
using ZenveTro;

namespace Tests
{
    /// <summary>
    /// The documents view of the main window (SwitchActivity(Documents)) with a store user signed
    /// in behind the licence check: its folders, the document list and its preview; a document's
    /// versions and notes; a document type's properties.
    /// </summary>
    [Collection("start")]
    public class DocumentsViewTests : ProgramStoreTests
    {
        private readonly frmMain form;

        public DocumentsViewTests()
        {
            LicenseManager.Load("");
            SignIn();
            DB.DocumentStorePath = Path.Combine(dir, "Documents");
            form = new frmMain();
        }

        public override void Dispose()
        {
            form.Dispose();
            base.Dispose();
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        /// <summary>A new folder with one document of this text; gives the document's ID.</summary>
        private int AddDocument(string name, string folder, string text, DB.DocumentSources source = DB.DocumentSources.ImportedFile)
        {
            int folderID = 0;
            Assert.True(DatabaseContext.SaveTreeItem(0, ref folderID, folder, "", Activities.Documents));
            string file = Path.Combine(dir, name);
            File.WriteAllText(file, text);
            int id = BDocuments.Document.Add(file, name, source, "");
            Assert.True(DB.DocumentTransactions.SetFolder(id, folderID));
            return id;
        }

        /// <summary>The documents view opened as its ribbon page opens it (its first folder focused as the
        /// tree loads), the preview on, and the second folder clicked.</summary>
        private frmDocuments OpenDocumentsView()
        {
            typeof(frmMain).GetMethod("SwitchActivity", Private).Invoke(form, new object[] { Activities.Documents, true });
            frmDocuments list = Field<frmDocuments>(form, "documentListForm");
            list.PreviewEnabled = true;
            BDocumentsTree tree = Field<BDocumentsTree>(form, "documentsTree");
            tree.FocusedNode = tree.Nodes[1];
            return list;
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

        [Fact]
        public void TheDocumentsViewOpensWithItsFoldersListsTheFocusedOnesDocumentsAndPreviewsATextDocument()
        {
            AddDocument("contract.txt", "Contracts", "text of the contract");
            AddDocument("invoice.txt", "Invoices", "text of the invoice");

            frmDocuments list = OpenDocumentsView();

            BDocumentsTree tree = Field<BDocumentsTree>(form, "documentsTree");
            Assert.Equal(new[] { "Contracts", "Invoices" }, tree.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.GetDisplayText(0)).ToArray());
            DataTable documents = (DataTable)list.bDocumentList1.BDocumentGridControl.DataSource;
            Assert.Equal("invoice.txt", ((DataRow)Assert.Single(documents.Rows))["Name"]);
            Assert.Equal("text of the invoice", Descendants(list).OfType<TextBox>().Single().Text);
        }

        [Fact]
        public void AReportDocumentPreviewsTheReportsOutputAndOneOfAnUnknownTypeItsFile()
        {
            // A report of the SQL query type (RTMSSQLServer) over an SQLite file, kept as a report document.
            ReportBase report = SqlQueryReportTests.SalesReport(Path.Combine(dir, "sales.db"));
            report.DataSources[0].CommandText = "SELECT Region, Amount FROM Sales ORDER BY Amount";
            AddDocument("sales.xml", "Reports", report.GetXML(), DB.DocumentSources.Report);
            AddDocument("old.xml", "Unknown types", "<Report Type=\"Gone\" />", DB.DocumentSources.Report);

            frmDocuments list = OpenDocumentsView();
            // A report document of a type no plug-in gives shows its file.
            Assert.Empty(Descendants(list).OfType<BReport.ReportViewer>());
            Assert.Equal("<Report Type=\"Gone\" />", Descendants(list).OfType<TextBox>().Single().Text);

            Field<BDocumentsTree>(form, "documentsTree").FocusedNode = Field<BDocumentsTree>(form, "documentsTree").Nodes[0];
            // The preview is the report type's viewer with the report's rows (as it shows them once loaded).
            BReport.ReportViewer viewer = Descendants(list).OfType<BReport.ReportViewer>().Single();
            viewer.LayoutLoad("");
            DevExpress.XtraGrid.GridControl grid = Descendants(viewer).OfType<DevExpress.XtraGrid.GridControl>().Single();
            DataTable rows = ((DataSet)grid.DataSource).Tables[grid.DataMember];
            Assert.Equal(new long[] { 5, 10, 20 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["Amount"])).ToArray());
        }

        [Fact]
        public void ACheckedInDocumentListsItsTwoVersionsAndACheckInWithoutCheckOutAddsNone()
        {
            int id = AddDocument("plan.txt", "Plans", "first plan");
            string copy;
            Assert.True(BDocuments.Document.CheckOut(id, true, out copy));
            File.WriteAllText(copy, "second plan");
            int version = 0;
            DateTime modified = DateTime.MinValue;
            Assert.True(BDocuments.Document.CheckIn(id, ref version, ref modified) > 0);
            Assert.Equal(0, BDocuments.Document.CheckIn(id, ref version, ref modified));

            DataTable versions = new BDocuments.Document(id, 0, BDocuments.DocumentDataPresentation.Viewer).VersionsDataTable;
            Assert.Equal(new[] { 1, 2 }, versions.Rows.Cast<DataRow>().Select(r => (int)r["Version"]).ToArray());
            Assert.Equal("first plan", File.ReadAllText((string)versions.Rows[0]["File"]));
        }

        [Fact]
        public void ANoteAddedInTheNotesPanelIsKeptWithItsVersionButNotForAnUnknownVersion()
        {
            int id = AddDocument("plan.txt", "Plans", "a plan");
            BDocuments.Document document = new BDocuments.Document(id, 0, BDocuments.DocumentDataPresentation.Viewer);
            using (BReport.Controls.Notes.BNotes notes = new BReport.Controls.Notes.BNotes())
            {
                notes.DocumentVersionID = 999;
                notes.DocumentID = id;
                notes.DataSource = document.NotesDataTable;
                Field<DevExpress.XtraBars.BarButtonItem>(notes, "insertItem").PerformClick();
                Field<ElleNex.Controls.BText>(notes, "noteTextEdit").Text = "check the totals";
                Field<DevExpress.XtraBars.BarButtonItem>(notes, "saveItem").PerformClick();
                Assert.Empty(document.NotesDataTable.Rows);

                notes.DocumentVersionID = document.VersionID;
                Field<DevExpress.XtraBars.BarButtonItem>(notes, "saveItem").PerformClick();
                Assert.Single(document.NotesDataTable.Rows);
            }
            BDocuments.Document read = new BDocuments.Document(id, 0, BDocuments.DocumentDataPresentation.Viewer);
            Assert.Equal("check the totals", ((DataRow)Assert.Single(read.NotesDataTable.Rows))["Note"]);
        }

        [Fact]
        public void ANoteAddedAfterAnOlderNoteWasDeletedInTheNotesPanelIsListed()
        {
            int id = AddDocument("plan.txt", "Plans", "a plan");
            BDocuments.Document document = new BDocuments.Document(id, 0, BDocuments.DocumentDataPresentation.Viewer);
            using (Timer timer = new Timer { Interval = 100 })
            using (Form host = new Form())
            using (BReport.Controls.Notes.BNotes notes = new BReport.Controls.Notes.BNotes())
            {
                // A message box the panel shows (an error) is closed.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != host).ToList().ForEach(f => f.Close());
                timer.Start();
                host.Controls.Add(notes);
                host.Show();
                notes.DocumentVersionID = document.VersionID;
                notes.DocumentID = id;
                notes.DataSource = document.NotesDataTable;
                foreach (string text in new[] { "first", "second" })
                {
                    Field<DevExpress.XtraBars.BarButtonItem>(notes, "insertItem").PerformClick();
                    Field<ElleNex.Controls.BText>(notes, "noteTextEdit").Text = text;
                    Field<DevExpress.XtraBars.BarButtonItem>(notes, "saveItem").PerformClick();
                }
                // The first note is focused and deleted (the delete button's Yes).
                DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(notes, "gridView1");
                view.FocusedRowHandle = view.FindRow(document.NotesDataTable.Select("Note = 'first'")[0]);
                typeof(BReport.Controls.Notes.BNotes).GetMethod("Delete", Private).Invoke(notes, null);

                Field<DevExpress.XtraBars.BarButtonItem>(notes, "insertItem").PerformClick();
                Field<ElleNex.Controls.BText>(notes, "noteTextEdit").Text = "third";
                Field<DevExpress.XtraBars.BarButtonItem>(notes, "saveItem").PerformClick();

                Assert.Equal(new[] { "second", "third" }, document.NotesDataTable.Rows.Cast<DataRow>()
                    .Where(r => r.RowState != DataRowState.Deleted).Select(r => (string)r["Note"]).OrderBy(n => n).ToArray());
            }
        }

        [Fact]
        public void ADocumentTypeSavesThePropertyAddedInItsDialogAndNoneWhenTheDialogIsCancelled()
        {
            // The buttons pressed in turn on the form on top: the type's dialog, the property's, and so on. The
            // message box the property's dialog opens (its tag list is a hidden store statement) is closed.
            var steps = new Queue<string>(new[] { "btnAdd", "btnOK", "btnAdd", "btnCancel", "btnOK" });
            using (Timer timer = new Timer { Interval = 100 })
            using (frmDocumentType type = new frmDocumentType { DocProperties = new BDocumentProperties() })
            {
                timer.Tick += (s, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().Last();
                    if (!(top is frmDocumentType) && !(top is frmNewDocumentProperty))
                        top.Close();
                    else if (steps.Count > 0 && top is frmDocumentType == (steps.Count % 2 == 1))
                    {
                        if (top is frmDocumentType)
                            Field<DevExpress.XtraEditors.TextEdit>(top, "txtDescription").Text = "Order";
                        else
                        {
                            Field<DevExpress.XtraEditors.TextEdit>(top, "DataSourceAlias").Text = "Customer";
                            Field<DevExpress.XtraEditors.MemoEdit>(top, "OriginalValueRTF").Text = "who ordered";
                        }
                        top.BeginInvoke(new MethodInvoker(Field<DevExpress.XtraEditors.SimpleButton>(top, steps.Dequeue()).PerformClick));
                    }
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, type.ShowFormDialog(null));
            }

            BDocumentProperties read = new BDocumentProperties();
            Assert.True(read.ReadType(BDocumentTypesAdapter.Load(false, "", false).Single().TypeID));
            Assert.Equal("Order", read.Description);
            BDocumentProperty property = read.Single();
            Assert.Equal("Customer", property.DataSourceAlias);
            Assert.Equal("who ordered", property.Comments);
        }
    }
}

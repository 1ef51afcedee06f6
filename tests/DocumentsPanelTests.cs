using System;
using System.Data;
using System.IO;
using BReport;
using BSQLCE;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using RTShared;
using Xunit;
using ZenveTro;

namespace Tests
{
    /// <summary>
    /// The main window's documents panel: the folder tree (BDocumentsTree) over the local store and
    /// the document list (frmDocuments) of the focused folder, wired as ShowDocumentsPanel wires them.
    /// </summary>
    public class DocumentsPanelTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "docpanel-" + Guid.NewGuid().ToString("N"));
        private readonly LicenseDatabase store = new LicenseDatabase();
        private readonly BDocumentsUI.BDocumentsTree tree = new BDocumentsUI.BDocumentsTree();
        private readonly frmDocuments list = new frmDocuments();

        public DocumentsPanelTests()
        {
            Directory.CreateDirectory(dir);
            string connection = "Data Source=" + Path.Combine(dir, "RTDB.sdf");
            store.SetConnectionString(connection);
            DatabaseContext.Init(store, connection);
            DBTraffic.Init(store);
            DB.DocumentStorePath = Path.Combine(dir, "Documents");
            // The tree's field names as BuildLayout gives them (hidden strings come back as numbers).
            tree.KeyFieldName = "26825";
            tree.ParentFieldName = "19283";
            tree.PreviewFieldName = "26855";
            tree.Columns.Add(new TreeListColumn { FieldName = "1", Visible = true });
            tree.Columns.Add(new TreeListColumn { FieldName = "2" });
            tree.GridControl = list.bDocumentList1.BDocumentGridControl;
            tree.DocumentDataChanged += new BDocumentsUI.BDocumentsTree.DocumentDataChangedEventHandler(list.bDocumentList1.SetDocumentFolder);
            list.Show();
        }

        public void Dispose()
        {
            list.Dispose();
            tree.Dispose();
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private int AddFolder(string name)
        {
            int id = 0;
            Assert.True(DatabaseContext.SaveTreeItem(0, ref id, name, "", Activities.Documents));
            return id;
        }

        private int AddDocument(string name, int folderID)
        {
            string file = Path.Combine(dir, name);
            File.WriteAllText(file, "text of " + name);
            int id = BDocuments.Document.Add(file, name, DB.DocumentSources.ImportedFile, "");
            Assert.True(DB.DocumentTransactions.SetFolder(id, folderID));
            return id;
        }

        private DataTable ListedDocuments()
        {
            return (DataTable)list.bDocumentList1.BDocumentGridControl.DataSource;
        }

        [Fact]
        public void ADocumentAddedToTheStoreShowsInTheListOfItsFolder()
        {
            int contracts = AddFolder("Contracts");
            int other = AddFolder("Invoices");
            int id = AddDocument("contract.txt", contracts);
            AddDocument("invoice.txt", other);

            Assert.True(tree.LoadData(0, true, true));
            Assert.Equal(2, tree.Nodes.Count);
            tree.FocusedNode = tree.FindNodeByKeyID(contracts);

            DataTable documents = ListedDocuments();
            Assert.Single(documents.Rows);
            Assert.Equal("contract.txt", documents.Rows[0]["Name"]);
            // The main window opens the document the list has focused.
            Guid key = tree.GetSelectedDocumentId(null);
            Assert.Equal(id, DB.DocumentTransactions.GetIDByKey(key));

            string file;
            Assert.True(StorageLow.CreateEIDString(id, out file));
            Assert.Equal("text of contract.txt", File.ReadAllText(file));
        }

        [Fact]
        public void AnInactiveFolderIsLeftOutOfTheTreeOutsideAdminModeAndAnUnknownDocumentHasNoFile()
        {
            int active = AddFolder("Active");
            int inactive = AddFolder("Old");
            Assert.True(DatabaseContext.ActivateItem(ref inactive, Activities.Documents));

            Assert.True(tree.LoadData(0, true, false));
            Assert.Single(tree.Nodes);
            Assert.Equal(active, tree.GetSelectedFolderId(tree.Nodes[0], -1));
            Assert.True(tree.LoadData(0, true, true));
            Assert.Equal(2, tree.Nodes.Count);
            // Without a documents licence the root is -1: no folders.
            Assert.False(tree.LoadData(-1, true, true));
            Assert.Empty(tree.Nodes);

            string file;
            Assert.False(StorageLow.CreateEIDString(999, out file));
        }
    }
}

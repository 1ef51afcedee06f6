using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BDocumentsUI;
using BFilter.Conditions;
using BReport;
using BSQLCE;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The document UI of the document store (BReport BDocumentsUI): document types and the
    /// data a new document is filed with.
    /// </summary>
    public class BDocumentsUITests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bdocui-" + Guid.NewGuid().ToString("N"));

        public BDocumentsUITests()
        {
            Directory.CreateDirectory(dir);
            LicenseDatabase store = new LicenseDatabase();
            store.SetConnectionString("Data Source=" + Path.Combine(dir, "RTDB.sdf"));
            DBTraffic.Init(store);
            DB.DocumentStorePath = Path.Combine(dir, "Documents");
        }

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private static int StoreType(string description, string attachmentName, params string[] captions)
        {
            BDocumentProperties properties = new BDocumentProperties { Description = description, AttachmentName = attachmentName };
            foreach (string caption in captions)
                properties.Add(new BDocumentProperty { Key = Guid.NewGuid().ToString(), Caption = caption, DefaultValue = caption + "-default" });
            return BDocumentTypesAdapter.Save(properties);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        [Fact]
        public void TheTypeListShowsTheTypesOfItsListAndDeletesTheFocusedOne()
        {
            int invoice = StoreType("Invoice", "{Number}", "Number", "Customer");
            int letter = StoreType("Letter", "");

            using (Form host = new Form())
            {
                BDocumentTypeListUI list = new BDocumentTypeListUI();
                host.Controls.Add(list);
                host.Show();
                list.IDList = letter.ToString();

                DataTable shown = (DataTable)Field<DevExpress.XtraGrid.GridControl>(list, "gridContainer").DataSource;
                Assert.Equal(new[] { "Letter" }, shown.Rows.Cast<DataRow>().Select(r => (string)r["Description"]).ToArray());

                Field<DevExpress.XtraGrid.Views.Grid.GridView>(list, "gridView1").FocusedRowHandle = 0;
                Call(list, "btnClose_ItemClick", null, null);
            }

            RTShared.RTDataSets.dsMiscData.DocumentTypesDataTable left = BDocumentTypesAdapter.Load(false, "", false);
            Assert.Equal(new[] { invoice }, left.Select(r => r.TypeID).ToArray());
            Assert.True(left.Single().FormulaAvailable);

            BDocumentProperties read = new BDocumentProperties();
            Assert.True(read.ReadType(invoice));
            Assert.Equal("Invoice", read.Description);
            Assert.Equal("{Number}", read.AttachmentName);
            Assert.Equal(new[] { "Number", "Customer" }, read.Select(p => p.Caption).ToArray());
            Assert.False(new BDocumentProperties().ReadType(letter));
        }
    
        [Fact]
        public void AFileTypeSavedWithItsOverwriteOnKeepsItsOwnViewer()
        {
            DocumentViewEditData data = new DocumentViewEditData { Extension = ".pdf", SystemViewerPath = "system.exe", OverwriteViewerPath = "mine.exe" };
            using (frmDocumentFileType dialog = new frmDocumentFileType { EditData = data })
            {
                dialog.Show();
                Field<DevExpress.XtraEditors.CheckEdit>(dialog, "chkOverwrite").Checked = true;
                Field<DevExpress.XtraEditors.SimpleButton>(dialog, "btnOK").PerformClick();
            }
            Assert.Equal("mine.exe", data.OverwriteViewerPath);
            Assert.Equal("system.exe", data.SystemViewerPath);
        }

        /// <summary>
        /// A folder filter of two clauses joined by AND (Customer = ACME, Year &gt; 2020).
        /// </summary>
        private static Condition TwoClauses(string element1, object value1, string element2, object value2)
        {
            Condition condition = new Condition();
            condition.Conditions = new Conditions(condition);
            Condition first = Conditions.NewCondition(condition.Conditions, true);
            first.Element = element1;
            first.Comparison = Comparisons.Equals;
            first.Values.Add(value1);
            if (element2 != null)
            {
                Condition second = Conditions.NewCondition(condition.Conditions, true);
                second.Element = element2;
                second.Comparison = Comparisons.Greater;
                second.Values.Add(value2);
            }
            return condition;
        }

        private static string[] Clauses(Condition condition)
        {
            return condition.Conditions.Select(c => c.Element + " " + c.Comparison + " " + string.Join(",", c.Values)).ToArray();
        }

        [Fact]
        public void AFolderFilterLoadedIntoTheEditorGivesBackItsConditions()
        {
            BDocumentFolderFilter filter = new BDocumentFolderFilter();
            filter.Init(new ElleNex.BFilterSourceControl(), TwoClauses("Customer", "ACME", "Year", "2020"), new BDocuments.DocumentFolder());

            Condition result = filter.ProcessFilterControl(false);
            Assert.Equal(Condition.LogicalOperators.And, result.LogicalOperator);
            Assert.Equal(new[] { "Customer Equals ACME", "Year Greater 2020" }, Clauses(result));
            Assert.Equal("Customer = ACME AND Year > 2020", Field<DevExpress.XtraEditors.LabelControl>(filter, "lDescription").Text);
        }

        [Fact]
        public void TheFolderFilesWizardGivesTheFiltersAndOptionsOnFinish()
        {
            // The wizard's Init also loads the roles, whose store statement is hidden (RoleListGet):
            // the two filter pages are set up here as Init sets them up.
            DataTable properties = new DataTable();
            properties.Columns.Add("Author", typeof(string));
            using (DevExpress.XtraGrid.GridControl grid = new DevExpress.XtraGrid.GridControl { DataSource = properties })
            using (frmDocumentFolderFiles wizard = new frmDocumentFolderFiles())
            {
                BDocuments.DocumentFolder folder = new BDocuments.DocumentFolder();
                Field<BDocumentFolderFilter>(wizard, "dockDocumentFolderFilter").Init(new ElleNex.BFilterSourceControl(), TwoClauses("Customer", "ACME", null, null), folder, new BDataManager.ColumnsCollection());
                Field<BDocumentFolderFilter>(wizard, "dockPropertyFilter").Init(grid, TwoClauses("Author", "Ann", null, null), folder);
                Field<DevExpress.XtraEditors.CheckEdit>(wizard, "CheckEdit1").Checked = true;

                System.ComponentModel.CancelEventArgs finish = new System.ComponentModel.CancelEventArgs();
                Call(wizard, "wizardControl_FinishClick", null, finish);

                Assert.False(finish.Cancel);
                Assert.Equal(new[] { "Customer Equals ACME" }, Clauses(wizard.TagCondition));
                Assert.Equal(new[] { "Author Equals Ann" }, Clauses(wizard.PropertyCondition));
                Assert.True(wizard.UseInheritedTags);
                Assert.False(wizard.AllDocumentVersions);
            }
        }
    }
}

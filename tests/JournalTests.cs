using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BSQLCE;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using ZenveTro;

namespace Tests
{
    /// <summary>The journal view's filter dialog (frmJournalDataFilter) and its filter (JournalFilter).</summary>
    public class JournalTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "journal-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void TheFilterDialogOffersTheStoresUsersAndSavesTheCheckedOperations()
        {
            string connection = "Data Source=" + Path.Combine(dir, "RTDB.sdf");
            LicenseDatabase db = new LicenseDatabase();
            db.SetConnectionString(connection);
            Assert.True(db.UserSave(-1, "Ann", "Lee", "ann", "pw", "", "<roles />"));
            DatabaseContext.Init(db, connection);

            using (frmJournalDataFilter form = new frmJournalDataFilter())
            {
                form.FilterInit();
                form.Show();

                DataTable users = (DataTable)Find<LookUpEdit>(form, "leUser").Properties.DataSource;
                Assert.Equal("ann", Assert.Single(users.Rows.Cast<DataRow>())["userName"]);
                // FilterInit's mask 14 (2|4|8) holds all the bits of Insert (4) only.
                CheckedComboBoxEdit operations = Find<CheckedComboBoxEdit>(form, "CboOperation");
                Assert.Equal(new[] { CheckState.Checked, CheckState.Unchecked, CheckState.Unchecked }, operations.Properties.Items.Select(i => i.CheckState).ToArray());

                operations.Properties.Items[2].CheckState = CheckState.Checked;
                Find<SimpleButton>(form, "BtCancel").PerformClick();

                Assert.Equal(4 | 32, form.Filter.Status);
                Assert.Equal(new DateTime(2000, 1, 1), form.Filter.StartedDateFrom.Date);
                Assert.False(form.Filter.DateActivated);
                Assert.Equal(0, form.Filter.UserID);
                form.Close();
            }
        }

        [Fact]
        public void TheDataViewerShowsWhatItIsGiven()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Runs", typeof(int));
            table.Rows.Add("Sales", 1);
            table.Rows.Add("Stock", 2);

            using (frmDataViewer form = new frmDataViewer())
            {
                form.DataSource = table;
                form.Show();
                GridView view = (GridView)form.Controls.OfType<GridControl>().Single().MainView;
                Assert.Equal(2, view.Columns.Count);
                Assert.Equal("Stock", view.GetRowCellValue(1, "Name"));
                form.Close();
            }
        }

        [Fact]
        public void AFilterTextThatFailsPartWayKeepsTheFieldsReadBeforeTheFault()
        {
            JournalFilter filter = new JournalFilter("<Filter><ID>7</ID><UserID>3</UserID><Status>20</Status><StartedDateFrom>'12.07.2007'</StartedDateFrom><DataType>6</DataType></Filter>");

            Assert.Equal(7, filter.ID);
            Assert.Equal(20, filter.Status);
            Assert.Equal(DateTime.MinValue, filter.StartedDateFrom);
            Assert.Equal(0, filter.DataType);
            Assert.Equal(0, new JournalFilter("<Filter><ID>7").ID);
        }
    }
}

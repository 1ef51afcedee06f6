using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalviRex;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ElleNex;
using Xunit;

namespace Tests
{
    public class ElleNexDeliveryTests
    {
        private static DataTable TestTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("fn_a", typeof(decimal));
            table.Columns.Add("fn_b", typeof(decimal));
            table.Rows.Add(4m, 3m);
            return table;
        }

        [Fact]
        public void ExpressionEditorEvaluatesItsFormulaOverTheRow()
        {
            BExpressionEditor editor = new BExpressionEditor();
            editor.Init(null, TestTable(), typeof(decimal), "[fn_a] * 2 + [fn_b]");
            Assert.Equal(11m, Convert.ToDecimal(editor.GetValue(0)));

            editor.ReInit(typeof(decimal), "[fn_a] - [fn_b]");
            Assert.Equal(1m, Convert.ToDecimal(editor.GetValue(0)));
        }

        [Fact]
        public void ExpressionTestShowsTheResultOfItsPresetValues()
        {
            DataTable table = TestTable();
            table.Rows.Clear();
            using (Form host = new Form())
            using (frmExpressionTest test = new frmExpressionTest())
            {
                GridControl grid = new GridControl();
                GridView view = new GridView();
                grid.MainView = view;
                view.GridControl = grid;
                host.Controls.Add(grid);
                grid.DataSource = table;
                view.PopulateColumns();
                view.Columns.Add(new GridColumn { FieldName = "col_Result", Visible = true, UnboundExpression = "[fn_a] + [fn_b]", UnboundType = DevExpress.Data.UnboundColumnType.Decimal });
                host.Show();

                test.DataTable = table;
                test.GridView = view;
                // The host answers with the grid's value of the test row.
                test.RecalculateValues += (sender, e) =>
                {
                    view.RefreshData();
                    e.Result = view.GetRowCellValue(0, view.Columns["col_Result"]);
                    e.IsCalculated = true;
                };
                test.Show();
                Application.DoEvents();

                // Each decimal input starts at 33300, so the sum is 66600.
                Assert.Equal(66600m, Convert.ToDecimal(table.Rows[0]["fn_a"]) + Convert.ToDecimal(table.Rows[0]["fn_b"]));
                Assert.Equal("66600", Field<MemoEdit>(test, "MyTextBox").Text);
            }
        }

        [Fact]
        public void SimpleEmailDialogGivesBackTheEnteredNameAndRecipient()
        {
            EmailData data = new EmailData { Name = "Monthly", To = "ann@example.org", Subject = "Report" };
            using (frmDISimpleEmail form = new frmDISimpleEmail())
            {
                form.Data = data;
                form.Show();
                Application.DoEvents();
                Assert.Equal("Monthly", Field<TextEdit>(form, "tbSubject").Text);

                Field<TextEdit>(form, "tbSubject").Text = "Weekly";
                Field<BTextBox>(Field<BEmailData>(form, "oBEmailForm1"), "txtTo").Text = "bob@example.org";
                Field<SimpleButton>(form, "btnOK").PerformClick();

                Assert.Same(data, form.Data);
                Assert.Equal("Weekly", data.Name);
                Assert.Equal("bob@example.org", data.To);
                Assert.Equal("Report", data.Subject);
            }
        }

        [Fact]
        public void EmailDialogFinishGivesBackTheNameAndTheSubjectOption()
        {
            EmailData data = new EmailData { Name = "Monthly", To = "ann@example.org" };
            using (frmDIEmail form = new frmDIEmail())
            {
                form.Data = data;
                form.Show();
                Application.DoEvents();
                Assert.Equal("Monthly", Field<TextEdit>(form, "txtMAILDELIVERYOPTIONS_REPORTNAME").Text);

                Field<TextEdit>(form, "txtMAILDELIVERYOPTIONS_REPORTNAME").Text = "Quarterly";
                Field<CheckEdit>(form, "edtRecortSubject_CHECKED").Checked = true;
                Field<TextEdit>(form, "edtRecortSubject").Text = "Figures";
                DevExpress.XtraWizard.WizardControl wizard = Field<DevExpress.XtraWizard.WizardControl>(form, "DIWizbrd_Email");
                wizard.SelectedPageIndex = wizard.Pages.Count - 1;
                // A password its confirmation does not repeat keeps the dialog open, the data as it was.
                Field<CheckEdit>(form, "chkEncrypt").Checked = true;
                Field<TextEdit>(form, "txtMAILDELIVERYOPTIONS_SCRIPTPARAMETERS").Text = "secret";
                Field<TextEdit>(form, "txtMAILDELIVERYOPTIONS_PDF").Text = "secert";
                using (Timer closer = new Timer { Interval = 50 })
                {
                    closer.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) box.Close(); };
                    closer.Start();
                    FindButton(wizard, "Finish").PerformClick();
                }
                Assert.Equal("Monthly", form.Data.Name);
                Assert.Null(form.Data.EmailSettings);
                Field<TextEdit>(form, "txtMAILDELIVERYOPTIONS_PDF").Text = "secret";
                FindButton(wizard, "Finish").PerformClick();

                Assert.Equal("secret", form.Data.EmailSettings.Password);
                Assert.Equal("Quarterly", form.Data.Name);
                Assert.Equal("ann@example.org", form.Data.To);
                Assert.True(form.Data.EmailSettings.Subject.Active);
                Assert.Equal("Figures", form.Data.EmailSettings.Subject.Value);
                Assert.NotNull(form.Data.DeliveryList);
            }
        }

        [Fact]
        public void LocalFileDialogOpensAndAsksForTheMissingName()
        {
            using (frmDILocalFile dialog = new frmDILocalFile { Data = new LocalFileData(), FileType = DeliveryFileTypes.LocalNetworkFile })
            {
                dialog.Show();
                Application.DoEvents();
                Assert.Equal(ZalriLor.ErrorTypes.ValueCannotBeNull, dialog.GetValidationErrorName().ErrorType);
            }
        }

        [Fact]
        public void SelectOutputFilesDialogListsTheFilesInTheirOrder()
        {
            DeliveryList list = new DeliveryList();
            LocalFileData first = new LocalFileData { Name = "first" };
            LocalFileData second = new HyperlinkFileData { Name = "second" };
            list.Append(second);
            list.Append(first);
            list.MoveItem(first.Key, true);
            using (frmDISelectOutputFiles form = new frmDISelectOutputFiles())
            {
                form.DataSource = list;
                form.Show();
                Application.DoEvents();
                BDeliveryList tree = Field<BDeliveryList>(form, "bDeliveryListOutputFiles1");
                Assert.Equal(new[] { "first", "second" }, new[] { tree.Tree.Nodes[0].Text, tree.Tree.Nodes[1].Text });

                tree.Tree.SelectedNode = tree.Tree.Nodes[1];
                Assert.Same(second, tree.SelectedItem);
            }
        }

        [Fact]
        public void SharePointConnectionRefusesAnEmptyAddressAndTakesAGivenOne()
        {
            using (Form host = new Form())
            {
                Connect connect = new Connect();
                SharePointFileData data = new SharePointFileData();
                connect.SharePoint = data;
                host.Controls.Add(connect);
                host.Show();
                Application.DoEvents();

                Assert.False(connect.CheckData());

                Field<TextEdit>(connect, "edServer").Text = "file:///tmp/site";
                Assert.True(connect.CheckData());
                Assert.True(connect.UpdateData(false));
                Assert.Equal("file:///tmp/site", data.ConnectionData.URL);
                Assert.Equal(DalviRex.ConnectionData.AuthenticationModeList.CurrentUser, data.ConnectionData.AuthenticationMode);
            }
        }

        private static T Field<T>(object owner, string name) where T : class
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        internal static Button FindButton(Control parent, string text)
        {
            foreach (Control child in parent.Controls)
            {
                Button found = (child as Button != null && child.Text == text) ? (Button)child : FindButton(child, text);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}

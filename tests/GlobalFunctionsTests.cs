using System.Data;
using System.Linq;
using System.Windows.Forms;
using BReport;
using BSource;
using Xunit;
using VS = FilterComponents.Parameter.ValueSourceTypes;

namespace Tests
{
    public class GlobalFunctionsTests
    {
        private class Report : ReportBase
        {
            public override ZalriLor.Results Execute(int format, bool show) { return ZalriLor.Results.Success; }
        }

        private static FilterComponents.Parameter Param(FilterComponents.Parameters owner, string name, FilterComponents.ParameterTypes type)
        {
            FilterComponents.Parameter p = new FilterComponents.Parameter(name, owner) { ParameterType = type };
            owner.Add(p);
            return p;
        }

        private static string[] Texts(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

        private static string[] Tags(TreeNode node) => node.Nodes.Cast<TreeNode>().Select(n => (string)n.Tag).ToArray();

        [Fact]
        public void NewJobScriptGetsItsUsingsTemplateAndProtectedRegionAndWrittenCodeStays()
        {
            OpenHelper.Current.FormulaGloablVariablePrefix = "G.";
            CodeNamespace job = GlobalFunctions.PrepareSourceCode(null, GlobalFunctions.GetSourceCodeType(true));

            // The resources of the template are not in the tree: each piece is its own name.
            Assert.Equal(new[] { "SDtNameSpace", "System", "BnsNameSpace", "SystemDotData", "G.PVAL", "G.PVALFilter", "G.PVALand" },
                job.CompilerParameters.ReferencedAssemblies.Cast<string>().ToArray());
            Assert.Equal("ID", job.Name);
            Assert.StartsWith("IMLIRT", job.Text);
            Assert.Contains("JTJBJS", job.Text);
            Assert.EndsWith("FUERVFLV", job.Text);
            CodeArea region = Assert.Single(job.ReadOnlyAreas.Cast<CodeArea>());
            Assert.Equal("RE", region.Name);
            Assert.Equal(job.Text.Length - "ERVFLV".Length, region.End);

            CodeNamespace folder = GlobalFunctions.PrepareSourceCode(new CodeNamespace(), GlobalFunctions.SourceCodeTypes.DocumentFolder);
            Assert.Equal("G.DR", folder.CompilerParameters.ReferencedAssemblies[5]);
            Assert.StartsWith("IMRT", folder.Text);
            Assert.DoesNotContain("JT", folder.Text);

            CodeNamespace written = new CodeNamespace { Text = "namespace N { }" };
            Assert.Same(written, GlobalFunctions.PrepareSourceCode(written, GlobalFunctions.SourceCodeTypes.Job));
            Assert.Equal(GlobalFunctions.SourceCodeTypes.Report, GlobalFunctions.GetSourceCodeType(false));
            OpenHelper.Current.FormulaGloablVariablePrefix = "";
        }

        [Fact]
        public void PickTreeListsPresetsPublicFunctionsOfTheTypeAndOtherParametersOfTheType()
        {
            Report report = new Report();
            FilterComponents.Parameter own = Param(report.Parameters, "own", FilterComponents.ParameterTypes.Text);
            Param(report.Parameters, "name", FilterComponents.ParameterTypes.Text);
            Param(report.Parameters, "count", FilterComponents.ParameterTypes.NumberInt);
            string text = "public string Title() { }\nprivate string Secret() { }\npublic int Count() { }\n";
            CodeNamespace code = new CodeNamespace { Text = text };
            code.ItemAreas.AddItem("a", "Title", 0, 25, CodeAreaTypes.UserFunctions, "System.String", "");
            code.ItemAreas.AddItem("b", "Secret", text.IndexOf("private"), 51, CodeAreaTypes.UserFunctions, "System.String", "");
            code.ItemAreas.AddItem("c", "Count", text.IndexOf("public int"), 73, CodeAreaTypes.UserFunctions, "System.Int32", "");
            report.SourceCode = code;

            using (TreeView tree = new TreeView())
            {
                GlobalFunctions.ProcessPropertyAction(report, own, null, ElleNex.BFormulaProperties.PropertyActions.FunctionList, tree, "", "",
                    PredefinedValues.PredefinedValuesList.All, null, "", false, true, false, IgnorePropertyList.NA);

                Assert.Equal(new[] { ValueSourceText.Values, ValueSourceText.Function, ValueSourceText.Parameter }, Texts(tree.Nodes));
                Assert.Equal(new[] { "»16»", "»16»" + GlobalFunctions.ParentPrefix }, Tags(tree.Nodes[0]));
                Assert.Equal(new[] { "«7»Title" }, Tags(tree.Nodes[1]));
                Assert.Equal(new[] { "«13»name" }, Tags(tree.Nodes[2]));

                // Choosing a node gives the control the source it names.
                using (ElleNex.BTextBox control = new ElleNex.BTextBox())
                {
                    GlobalFunctions.ProcessPropertyAction(report, own, control, ElleNex.BFormulaProperties.PropertyActions.FunctionChosen, tree.Nodes[0].Nodes[1], "", "",
                        PredefinedValues.PredefinedValuesList.All, null, "", false, true, false, IgnorePropertyList.NA);
                    Assert.Equal(VS.Expression, control.ValueSource.Type);
                    Assert.Equal(GlobalFunctions.ParentPrefix, control.ValueSource.Data);
                }
            }
        }

        [Fact]
        public void ParametersAndColumnsAreListedByTypeWithTheirSourceTagsAndTheChosenOneSelected()
        {
            FilterComponents.Parameters parameters = new FilterComponents.Parameters(null);
            FilterComponents.Parameter a = Param(parameters, "a", FilterComponents.ParameterTypes.Text);
            FilterComponents.Parameter b = Param(parameters, "b", FilterComponents.ParameterTypes.NumberInt);
            Param(parameters, "c", FilterComponents.ParameterTypes.Text);
            BDataManager.ColumnsCollection columns = new BDataManager.ColumnsCollection();
            columns.Add(new BDataManager.ColumnData("Id", typeof(int)));
            columns.Add(new BDataManager.ColumnData("Title", typeof(string)));

            using (TreeView tree = new TreeView())
            {
                GlobalFunctions.LoadParameters("Job", null, parameters, tree, "·String·", "c", true, "", true, false);
                GlobalFunctions.LoadCommandResultColumns("Fields", columns, tree, "·String·", "»14»Title");

                Assert.Equal(new[] { "«15»a", "«15»c" }, Tags(tree.Nodes[0]));
                Assert.Equal(new[] { "»14»Title" }, Tags(tree.Nodes[1]));
                Assert.Equal("Title", tree.SelectedNode.Name);

                // Cascading: only the parameters before the excluded one (the edited one) are listed.
                tree.Nodes.Clear();
                GlobalFunctions.LoadParameters("Report", a, parameters, tree, "", "", false, b.IMID.ToString(), false, true);
                Assert.Equal(new[] { "«13»a" }, Tags(tree.Nodes[0]));
            }
        }

        [Fact]
        public void CommandParametersAreShownOnceEachAndTheReturnValueIsLeftOut()
        {
            BDataManager.Command command = new BDataManager.Command(BDataManager.Command.CommandTypes.Text, BDataDrawer.DataType.DataTable, BDataManager.SQLConnectionTypes.ODBC);
            command.Parameters.Add("first", SqlDbType.NVarChar, ParameterDirection.Input, 10, "x");
            command.Parameters.Add("second", SqlDbType.Int, ParameterDirection.Input, 4, 1).Adjustable = false;
            command.Parameters.Add("result", SqlDbType.Int, ParameterDirection.ReturnValue, 4, 0);

            using (Form form = new Form())
            {
                BFilter.BContainer container = new BFilter.BContainer { Width = 300 };
                form.Controls.Add(container);
                form.Show();
                GlobalFunctions.ShowCommandParameters(container, command);
                GlobalFunctions.ShowCommandParameters(container, command);

                BFilter.Item[] items = container.Controls.OfType<BFilter.Item>().ToArray();
                Assert.Equal(new[] { "first", "second" }, items.Select(i => i.Caption).ToArray());
                Assert.Same(command.Parameters["second"], items[1].Parameter);
                Assert.True(items[0].Visible);
                Assert.False(items[1].Visible);

                TextBox inner = new TextBox();
                items[0].Controls.Add(inner);
                Assert.Same(items[0], GlobalFunctions.GetParentFilterItem(inner));
                Assert.Null(GlobalFunctions.GetParentFilterItem(container));
            }
        }

        [Fact]
        public void CommandValuesComeFromPresetsSiblingsAndTheReportAndAMissingReportParameterStopsTheFill()
        {
            BDataManager.Command command = new BDataManager.Command(BDataManager.Command.CommandTypes.Text, BDataDrawer.DataType.DataTable, BDataManager.SQLConnectionTypes.ODBC);
            BDataManager.Parameter preset = command.Parameters.Add("preset", SqlDbType.NVarChar, ParameterDirection.Input, 10, "old");
            preset.ValueSource = VS.Constant;
            preset.DefaultValues.Add("new");
            BDataManager.Parameter sibling = command.Parameters.Add("sibling", SqlDbType.NVarChar, ParameterDirection.Input, 10, "");
            sibling.SetValueSource("preset", VS.Query);
            BDataManager.Parameter fromReport = command.Parameters.Add("fromReport", SqlDbType.NVarChar, ParameterDirection.Input, 10, "");
            fromReport.SetValueSource("r", VS.ReportParameter);
            FilterComponents.Parameters report = new FilterComponents.Parameters(null);
            Param(report, "r", FilterComponents.ParameterTypes.Text).Values.Add("R");

            Assert.True(GlobalFunctions.CalculateValues(command, report, null, null));
            Assert.Equal("new", preset.Value);
            Assert.Equal(new object[] { "new" }, sibling.Values.ToArray());
            Assert.Equal("R", fromReport.Value);

            BDataManager.Parameter missing = command.Parameters.Add("missing", SqlDbType.NVarChar, ParameterDirection.Input, 10, "");
            missing.SetValueSource("gone", VS.ReportParameter);
            BDataManager.Parameter after = command.Parameters.Add("after", SqlDbType.NVarChar, ParameterDirection.Input, 10, "");
            after.SetValueSource("r", VS.ReportParameter);

            // The error is reported in a message box; the guard closes it.
            Timer guard = new Timer { Interval = 500 };
            guard.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().ToArray()) box.Close(); };
            guard.Start();
            bool filled = GlobalFunctions.CalculateValues(command, report, null, null);
            guard.Stop();

            Assert.False(filled);
            Assert.Empty(after.Values);
        }
        [Fact]
        public void ExpressionIsEditedWithoutItsMarksAndStoredBackAsAFormula()
        {
            string expression = "«[a] + 1»";
            string shown = null;
            Timer editor = new Timer { Interval = 300 };
            editor.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.OfType<DevExpress.XtraEditors.Design.ExpressionEditorForm>().FirstOrDefault();
                if (form == null)
                    return;
                editor.Stop();
                TextBox text = form.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TextBox>()).Single();
                shown = text.Text;
                text.Text = "[a] + 2";
                form.DialogResult = DialogResult.OK;
            };
            editor.Start();
            using (ElleNex.BTextBox control = new ElleNex.BTextBox())
                Assert.True(GlobalFunctions.EditExpression(control, typeof(string), new DataTable(), ref expression, System.Guid.Empty));

            Assert.Equal("[a] + 1", shown);
            Assert.Equal(BDataManager.ValueFromFunctionHelper.FormulaPrefix + "«[a] + 2»", expression);
        }
    }
}

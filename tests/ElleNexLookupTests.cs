using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BDataManager;
using BFilter;
using BFilter.Conditions;
using DevExpress.XtraEditors;
using ElleNex;
using FilterComponents;
using Xunit;

namespace Tests
{
    public class ElleNexLookupTests
    {
        private static DataTable Codes()
        {
            DataTable table = new DataTable("Codes");
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add(1, "One");
            table.Rows.Add(2, "Two");
            table.Rows.Add(4, "Four");
            return table;
        }

        [Fact]
        public void ComboAndListBoxFillFromATableAndGiveBackTheChosenKey()
        {
            BComboBox combo = new BComboBox();
            Assert.True(XtraEx.Combo.LoadDataView(combo, Codes().DefaultView, "ID", "Name", ""));
            XtraEx.Combo.SelectBIListItemValue(combo, 2, true);
            Assert.Equal(2, XtraEx.Combo.GetSelectedBIListItemValue(combo, -1));
            // Nothing selected gives the default back.
            combo.SelectedIndex = -1;
            Assert.Equal(-1, XtraEx.Combo.GetSelectedBIListItemValue(combo, -1));
            // A view's filter and order decide the items.
            BComboBox filtered = new BComboBox();
            Assert.True(XtraEx.Combo.LoadDataView(filtered, new DataView(Codes(), "ID > 1", "Name", DataViewRowState.CurrentRows), "ID", "Name", ""));
            Assert.Equal(new[] { "Four", "Two" }, filtered.Properties.Items.Cast<Col.BListItem>().Select(i => i.Text).ToArray());

            BListBox list = new BListBox();
            list.DataSource = Codes();
            list.DisplayMember = "Name";
            list.ValueMember = "ID";
            using (Form form = new Form())
            {
                form.Controls.Add(list);
                form.Show();
                list.SelectedValue = 4;
                Assert.Equal("Four", list.Text);
            }
        }

        [Fact]
        public void LookupsFillFromATableAndGiveBackTheChosenRow()
        {
            BLookUp lookup = new BLookUp();
            BGridLookUp grid = new BGridLookUp();
            using (Form form = new Form())
            {
                form.Controls.Add(lookup);
                form.Controls.Add(grid);
                form.Show();
                lookup.SetDataSource(Codes());
                lookup.ExternalCode = "ID";
                lookup.InternalCode = "Name";
                lookup.SetSource();
                lookup.RefreshSource();
                lookup.EditValue = 2;
                Assert.Equal("ID", lookup.ValueField);
                Assert.Equal("Two", lookup.Text);
                DataRowView row = Assert.IsType<DataRowView>(lookup.GetSelectedRow());
                Assert.Equal("Two", row["Name"]);
                lookup.EditValue = 3;
                Assert.Null(lookup.GetSelectedRow());

                // A result column with no width of its own (-1) keeps the lookup column's width,
                // and that width counts in the popup's.
                lookup.Properties.Columns.ColumnByFieldName("Name").Width = 80;
                ColumnsCollection layout = new ColumnsCollection();
                layout.Add(new ColumnData("ID", typeof(int)) { Width = 100, Visible = true });
                layout.Add(new ColumnData("Name", typeof(string)) { Visible = true });
                lookup.SetLayoutFromResultColumns(layout);
                Assert.Equal(180, lookup.Properties.PopupWidth);

                grid.SetDataSource(Codes().DefaultView, "Name", "ID");
                grid.EditValue = 4;
                Assert.Equal("Four", grid.Text);
                Assert.Equal(4, grid.EditValue);
            }
        }

        [Fact]
        public void CheckboxLookUpGivesBackTheCheckedKeysInItsScenario()
        {
            BCheckboxLookUp check = new BCheckboxLookUp();
            Assert.True(check.SetDataSource(Codes(), "", "ID", "Name"));

            // A bit mask checks one row per set bit and gives the same mask back.
            check.MultivalueScenario = MultivalueScenarios.MultiValuedInteger;
            check.Value = 5;
            Assert.Equal(new object[] { 1, 4 }, SortedKeys(check.CheckedValues));
            Assert.Equal(5, check.Value);

            // A delimited list is quoted; keys that match no row are dropped.
            check.MultivalueScenario = MultivalueScenarios.MultiValuedDelimited;
            check.Value = "2,9";
            Assert.Equal("'2'", check.Value);
        }

        private static object[] SortedKeys(ArrayList keys)
        {
            keys.Sort();
            return keys.ToArray();
        }

        [Fact]
        public void FilterDateKeepsARelativeChoiceThatResolvesToADate()
        {
            // The last day of the month before this one, chosen on the calculated-period tab.
            BFilterDate date = new BFilterDate();
            date.SetValue("-1z-1m");
            using (Form form = new Form())
            {
                form.Controls.Add(date);
                form.Show();
                Assert.True(date.UseRelativeDate);
                Assert.False(string.IsNullOrEmpty(date.RelativeDateCombo.Text));
                // The popup controls filled from the value give the same choice back.
                Assert.Equal(date.RelativeDateCombo.Text, date.GetRelativeDescription());
            }
            DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            Assert.Equal(first.AddDays(-1), ZalriLor.RelativeDate.GetAbsoluteValue(date.Value).Date);

            // A day relative to today counts calendar days, whatever the time of day.
            ZalriLor.RelativeDate day = new ZalriLor.RelativeDate();
            day.PeriodType = ZalriLor.RelativeDate.RelativeDateTypes.RelToday;
            day.Date = DateTime.Today.AddDays(3);
            Assert.Equal("3d", day.GetRelativeValue());
        }

        [Fact]
        public void DiscreteValueTableBuildsItsColumnsFromTheResultColumns()
        {
            ColumnsCollection columns = new ColumnsCollection();
            ColumnData code = new ColumnData("Code", typeof(int));
            code.ColumnType = ColumnTypes.Key;
            ColumnData label = new ColumnData("Label", typeof(string));
            label.ColumnType = ColumnTypes.Description;
            columns.Add(code);
            columns.Add(label);

            BDiscreteValueTableControl control = new BDiscreteValueTableControl();
            Assert.True(control.SetResultColumns(columns));
            BDiscreteValuesTable table = control.DataSource;
            Assert.Equal(new[] { "Code", "Label" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
            Assert.Equal(typeof(int), table.Columns["Code"].DataType);
            Assert.Equal("Code", table.ResultColumns.ValueMember);
            Assert.Equal("Label", table.ResultColumns.DisplayMember);

            // A column added in the editor keeps its default value and rejects empty cells.
            ColumnData added = table.AddColumn("Rate", typeof(double), 1.5, 80, ColumnTypes.Normal, false, "Rate");
            Assert.NotNull(added);
            Assert.False(table.Columns["Rate"].AllowDBNull);
            Assert.Equal(1.5, table.NewRow()["Rate"]);
            Assert.Null(table.AddColumn("Rate", typeof(double), null, 80, ColumnTypes.Normal, true, ""));

            // Making another column the key moves the key to it.
            Assert.True(table.ResultColumns.SetColumnType("Rate", ColumnTypes.Key));
            Assert.Equal("Rate", table.ResultColumns.ValueMember);
        }

        [Fact]
        public void DiscreteValueTableShowsItsValuesGridWithoutCategoriesOrDescription()
        {
            using (Form form = new Form())
            {
                BDiscreteValueTableControl control = new BDiscreteValueTableControl();
                form.Controls.Add(control);
                form.Show();
                BPropertyGrid grid = (BPropertyGrid)typeof(BDiscreteValueTableControl).GetField("propertyGridValues", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(control);
                Assert.False(grid.PropertyGrid.OptionsView.ShowRootCategories);
                Assert.False(((Control)typeof(BPropertyGrid).GetField("m_panelWhole", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(grid)).Visible);
            }
        }

        [Fact]
        public void FilterItemsAndConditionsBuildAFilter()
        {
            FilterComponents.Parameters parameters = new FilterComponents.Parameters(null);
            FilterComponents.Parameter name = new FilterComponents.Parameter("Customer", parameters) { ParameterName = "Customer", DataType = typeof(string) };
            parameters.Add(name);
            FilterComponents.Parameter year = new FilterComponents.Parameter("Year", parameters) { ParameterName = "Year", DataType = typeof(int) };
            parameters.Add(year);

            BContainer container = new BContainer();
            container.Width = 400;
            Item item = container.EnsureItem(name, false, false, 0);
            Assert.Same(item, container.EnsureItem(name, false, false, 0));
            Assert.Equal(ItemControlType.Text, item.ControlType);
            item.Value = "ACME";
            // A number typed into a spin editor is the item's value.
            Item yearItem = container.EnsureItem(year, false, false, 0);
            Assert.Equal(ItemControlType.Spin, yearItem.ControlType);
            ((BSpinEdit)yearItem.ValueControl).Text = "2024";

            Assert.True(parameters.SetParameterValues(container, false, -1));
            Assert.Equal(new object[] { "ACME" }, name.LowerValue.ToArray());
            Assert.Equal(2024, Convert.ToInt32(year.LowerValue[0]));
            Assert.True(container.ApplyParameters(parameters));

            // The conditions keep their switched-on state and their operator through their XML.
            Conditions conditions = new Conditions(null);
            conditions.Add(new Condition { Key = "c1", Element = "Customer", Comparison = Comparisons.Equals });
            conditions.Enabled = true;
            conditions.LogicalOperator = Conditions.LogicalOperators.OR;
            XmlDocument doc = new XmlDocument();
            XmlElement xml = conditions.XMLNodeGet(doc, "Conditions", "", 0);
            Conditions loaded = new Conditions(null) { Enabled = false };
            Assert.True(loaded.XMLNodeSet(xml, "", 0));
            Assert.True(loaded.Enabled);
            Assert.Equal(Conditions.LogicalOperators.OR, loaded.LogicalOperator);
            Assert.Equal("Customer", loaded["c1"].Element);
        }

        [Fact]
        public void TheFormulaMarkSitsAtTheRightEdgeOfTheEditorItIsAttachedTo()
        {
            using (Form form = new Form())
            {
                TextBox box = new TextBox { Width = 100 };
                form.Controls.Add(box);
                BFormulaToolbarExt toolbar = new BFormulaToolbarExt();
                toolbar.SetFormulaEditor(box);
                Control mark = (Control)typeof(BFormulaToolbarExt).GetField("_shape", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(toolbar);
                // 100 less the 5 pixel mark and its 3 pixel offset.
                Assert.Equal(92, mark.Left);
            }
        }

        [Fact]
        public void ANodeClickedInAPropertyTreeShownWithoutItsPopupIsReportedAsChosen()
        {
            BFormulaProperties properties = new BFormulaProperties();
            TreeNode node = properties.Tree.Nodes.Add("Total", "Total");
            node.Tag = "Total";
            object chosen = null;
            properties.FormulaButtonPrepareAction += (sender, action, value) => { if (action == BFormulaProperties.PropertyActions.FunctionChosen) chosen = value; };
            typeof(TreeView).GetMethod("OnNodeMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(properties.Tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
            Assert.Same(node, chosen);
        }

        [Fact]
        public void TextEditedInOneKindOfNoteEditorGoesIntoTheNextKindChosen()
        {
            ElleNex.Controls.BText text = new ElleNex.Controls.BText();
            text.ActiveEditor = ElleNex.Controls.BText.EditorTypes.HTML;
            text.HTMLText = "<b>old</b>";
            text.bHtmlEditor1.Html = "<b>new</b>";
            text.ActiveEditor = ElleNex.Controls.BText.EditorTypes.RTF;
            Assert.Equal("<b>new</b>", text.brtfEditor1.richEditControl.Text);
        }

        [Fact]
        public void AnEmptyRequiredFieldIsMarkedOnTheControl()
        {
            ZalriLor.ValidationError error = new ZalriLor.ValidationError();
            Assert.True(error.SetErrorWhenEmptyValue("  ", "Name is required", ZalriLor.ErrorTypes.Error));

            DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider provider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            TextBox box = new TextBox();
            Assert.True(XtraEx.SetErrorProviderData(ref provider, box, error));
            Assert.Equal("Name is required", provider.GetError(box));

            Assert.False(XtraEx.SetErrorProviderData(ref provider, box, "", ZalriLor.ErrorTypes.None));
            Assert.Equal("", provider.GetError(box));
        }
    }
}

// Stand-in for DevExpress XtraPivotGrid, written for this project from its callers (RTMSSQLServer/src/frmViewer.Designer.cs);
// not the vendor's code. The pivot is a grouped table shown in a DataGridView: the visible fields in the row area
// group the rows, those in the column area spread the data fields over columns, and the data fields are summed
// (counted when not numeric). Fields in the filter area, or hidden, take no part. The customization form is a
// list of the fields whose check marks show or hide them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DevExpress.XtraPivotGrid.Customization
{
    public enum CustomizationFormStyle { Simple, Excel2007 }
}

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }

    public enum PivotChartItemType { RowItem, ColumnItem, CellItem }

    public class PivotGridField
    {
        public PivotGridField() { }
        public PivotGridField(string fieldName, PivotArea area) { FieldName = fieldName; Area = area; Caption = fieldName; Name = fieldName; }
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public string Name { get; set; } = "";
        public PivotArea Area { get; set; }
        public int AreaIndex { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class PivotGridFieldCollection : Collection<PivotGridField>
    {
        internal Action Changed;
        public PivotGridField Add(string fieldName, PivotArea area)
        {
            PivotGridField field = new PivotGridField(fieldName, area) { AreaIndex = this.Count(f => f.Area == area) };
            Add(field);
            return field;
        }
        public PivotGridField this[string fieldName] => this.FirstOrDefault(f => f.FieldName == fieldName);
        protected override void InsertItem(int index, PivotGridField item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class PivotGridOptionsCustomization
    {
        public bool AllowFilterInCustomizationForm { get; set; } = true;
        public bool AllowSortInCustomizationForm { get; set; } = true;
        public Customization.CustomizationFormStyle CustomizationFormStyle { get; set; }
        public bool DeferredUpdates { get; set; }
    }

    /// <summary>The source rows behind one cell of the pivot.</summary>
    public class PivotDrillDownDataSource : DataView
    {
        public PivotDrillDownDataSource(DataTable table, string rowFilter) : base(table, rowFilter, "", DataViewRowState.CurrentRows) { }
    }

    public class PivotCellEventArgs : EventArgs
    {
        readonly DataTable source; readonly string filter;
        public PivotCellEventArgs(DataTable source, string filter, object value) { this.source = source; this.filter = filter; Value = value; }
        public object Value { get; }
        public PivotDrillDownDataSource CreateDrillDownDataSource() => new PivotDrillDownDataSource(source, filter);
    }
    public delegate void PivotCellEventHandler(object sender, PivotCellEventArgs e);

    public class PivotCustomChartDataSourceDataEventArgs : EventArgs
    {
        public PivotCustomChartDataSourceDataEventArgs(PivotChartItemType itemType, object value) { ItemType = itemType; Value = value; }
        public PivotChartItemType ItemType { get; }
        public object Value { get; set; }
    }
    public delegate void PivotCustomChartDataSourceDataEventHandler(object sender, PivotCustomChartDataSourceDataEventArgs e);

    public class PivotGridControl : UserControl, ISupportInitialize
    {
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        readonly CheckedListBox customization = new CheckedListBox { Dock = DockStyle.Right, Width = 160, Visible = false, CheckOnClick = true };
        object dataSource; string dataMember = ""; int loading; DataTable shown;
        readonly List<string> rowFilters = new List<string>();

        public PivotGridControl()
        {
            Fields.Changed = RefreshData;
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && e.RowIndex < rowFilters.Count) CellDoubleClick?.Invoke(this, new PivotCellEventArgs(SourceTable(), rowFilters[e.RowIndex], grid.Rows[e.RowIndex].Cells[Math.Max(e.ColumnIndex, 0)].Value)); };
            customization.ItemCheck += (s, e) => { Fields[e.Index].Visible = e.NewValue == CheckState.Checked; BeginInvoke((Action)RefreshData); };
            Controls.Add(grid);
            Controls.Add(customization);
        }

        public PivotGridFieldCollection Fields { get; } = new PivotGridFieldCollection();
        public PivotGridOptionsCustomization OptionsCustomization { get; } = new PivotGridOptionsCustomization();
        public event PivotCellEventHandler CellDoubleClick;
        public event PivotCustomChartDataSourceDataEventHandler CustomChartDataSourceData;
        public object DataSource { get => dataSource; set { dataSource = value; RefreshData(); } }
        public string DataMember { get => dataMember; set { dataMember = value ?? ""; RefreshData(); } }

        public void BeginInit() => loading++;
        public void EndInit() { if (loading > 0 && --loading == 0) RefreshData(); }

        public void ShowCustomization()
        {
            customization.Items.Clear();
            foreach (PivotGridField f in Fields) customization.Items.Add(string.IsNullOrEmpty(f.Caption) ? f.FieldName : f.Caption, f.Visible);
            customization.Visible = true;
        }
        public void HideCustomization() => customization.Visible = false;

        /// <summary>The rows of the data source (the table DataMember names, or the first one).</summary>
        DataTable SourceTable()
        {
            object list = dataSource == null ? null : ListBindingHelper.GetList(dataSource, dataMember);
            if (list is DataView view) return view.Table;
            if (list is DataTable t) return t;
            if (dataSource is DataSet ds && ds.Tables.Count > 0) return ds.Tables[0];
            return null;
        }

        /// <summary>The pivot as a table: a column per row field, then a column per column-field value and data field.</summary>
        public DataTable CreateSummaryDataSource()
        {
            DataTable source = SourceTable();
            DataTable result = new DataTable("Pivot");
            rowFilters.Clear();
            if (source == null) return result;
            var rowFields = Area(PivotArea.RowArea, source); var colFields = Area(PivotArea.ColumnArea, source); var dataFields = Area(PivotArea.DataArea, source);
            foreach (var f in rowFields) result.Columns.Add(Caption(f), typeof(string));
            var colKeys = source.Rows.Cast<DataRow>().Select(r => Key(r, colFields)).Distinct().OrderBy(k => k).ToList();
            var columns = new List<Tuple<string, PivotGridField, string>>();
            foreach (var ck in colKeys)
                foreach (var d in dataFields)
                {
                    string name = (ck.Length > 0 ? ck + " | " : "") + Caption(d);
                    columns.Add(Tuple.Create(ck, d, name));
                    result.Columns.Add(name, typeof(decimal));
                }
            foreach (var group in source.Rows.Cast<DataRow>().GroupBy(r => Key(r, rowFields)).OrderBy(g => g.Key))
            {
                DataRow row = result.NewRow();
                DataRow first = group.First();
                for (int i = 0; i < rowFields.Count; i++) row[i] = Convert.ToString(first[rowFields[i].FieldName]);
                foreach (var c in columns)
                {
                    var cells = group.Where(r => Key(r, colFields) == c.Item1).Select(r => r[c.Item2.FieldName]).ToList();
                    object value = cells.Count == 0 ? (object)DBNull.Value : Summary(cells, source.Columns[c.Item2.FieldName].DataType);
                    var e = new PivotCustomChartDataSourceDataEventArgs(PivotChartItemType.CellItem, value);
                    CustomChartDataSourceData?.Invoke(this, e);
                    row[c.Item3] = e.Value ?? DBNull.Value;
                }
                result.Rows.Add(row);
                rowFilters.Add(string.Join(" AND ", rowFields.Select(f => "[" + f.FieldName + "] = '" + Convert.ToString(first[f.FieldName]).Replace("'", "''") + "'")));
            }
            return result;
        }

        List<PivotGridField> Area(PivotArea area, DataTable source) =>
            Fields.Where(f => f.Visible && f.Area == area && source.Columns.Contains(f.FieldName)).OrderBy(f => f.AreaIndex).ToList();
        static string Caption(PivotGridField f) => string.IsNullOrEmpty(f.Caption) ? f.FieldName : f.Caption;
        static string Key(DataRow r, List<PivotGridField> fields) => string.Join(" | ", fields.Select(f => Convert.ToString(r[f.FieldName])));
        static object Summary(List<object> cells, Type type)
        {
            bool numeric = type == typeof(decimal) || type == typeof(double) || type == typeof(float) || type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte);
            if (!numeric) return (decimal)cells.Count(c => c != DBNull.Value);
            return cells.Where(c => c != DBNull.Value).Sum(c => Convert.ToDecimal(c));
        }

        public void RefreshData()
        {
            if (loading > 0) return;
            shown = CreateSummaryDataSource();
            grid.DataSource = shown;
        }

        /// <summary>The fields' areas, order and visibility.</summary>
        public string SaveLayoutToString() =>
            new XElement("PivotLayout", Fields.Select(f => new XElement("Field", new XAttribute("FieldName", f.FieldName), new XAttribute("Caption", f.Caption ?? ""),
                new XAttribute("Area", f.Area), new XAttribute("AreaIndex", f.AreaIndex), new XAttribute("Visible", f.Visible)))).ToString();

        public void RestoreLayoutFromString(string layout)
        {
            if (string.IsNullOrEmpty(layout)) return;
            loading++;
            Fields.Clear();
            foreach (XElement e in XElement.Parse(layout).Elements("Field"))
                Fields.Add(new PivotGridField((string)e.Attribute("FieldName"), (PivotArea)Enum.Parse(typeof(PivotArea), (string)e.Attribute("Area")))
                { Caption = (string)e.Attribute("Caption"), Name = (string)e.Attribute("Caption"), AreaIndex = (int)e.Attribute("AreaIndex"), Visible = (bool)e.Attribute("Visible") });
            loading--;
            RefreshData();
        }
    }
}

// Stand-in for DevExpress XtraGrid (column summaries, the column chooser, the view layout as text), written for this
// project from its callers (RTMSSQLServer/src/frmViewer.Designer.cs); not the vendor's code. The view has no group rows
// (it is a DataGridView), so summaries are the totals over all rows; a Custom one asks CustomSummaryCalculate.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) { SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat; }
    }

    public class GridColumnSummaryItemCollection : Collection<GridColumnSummaryItem>
    {
        public void AddRange(GridColumnSummaryItem[] items) { foreach (var i in items) Add(i); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public partial class GridColumn
    {
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsFind { public bool AlwaysVisible { get; set; } }

    public class GridOptionsPrint { public bool UsePrintStyles { get; set; } }

    public partial class GridView
    {
        Form customization;

        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public event CustomSummaryEventHandler CustomSummaryCalculate;

        public void BestFitColumns() { if (GridControl != null) GridControl.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }

        /// <summary>Shows the view again and computes its column summaries.</summary>
        public void LayoutChanged()
        {
            Sync();
            DataTable t = SourceTable;
            foreach (GridColumn c in Columns)
                foreach (GridColumnSummaryItem s in c.Summary)
                {
                    var values = t == null || !t.Columns.Contains(s.FieldName) ? new object[0] : t.Rows.Cast<DataRow>().Select(r => r[s.FieldName]).Where(v => v != DBNull.Value).ToArray();
                    switch (s.SummaryType)
                    {
                        case SummaryItemType.Count: s.SummaryValue = values.Length; break;
                        case SummaryItemType.Sum: s.SummaryValue = values.Sum(v => Convert.ToDecimal(v)); break;
                        case SummaryItemType.Min: s.SummaryValue = values.Length == 0 ? null : values.Min(v => Convert.ToDecimal(v)) as object; break;
                        case SummaryItemType.Max: s.SummaryValue = values.Length == 0 ? null : values.Max(v => Convert.ToDecimal(v)) as object; break;
                        case SummaryItemType.Average: s.SummaryValue = values.Length == 0 ? null : values.Average(v => Convert.ToDecimal(v)) as object; break;
                        case SummaryItemType.Custom:
                            var e = new CustomSummaryEventArgs(s, CustomSummaryProcess.Finalize, GridControl.InvalidRowHandle, false, null);
                            CustomSummaryCalculate?.Invoke(this, e);
                            s.SummaryValue = e.TotalValue;
                            break;
                    }
                }
        }

        /// <summary>The group summaries of a group row; the view has no group rows, so none.</summary>
        public Hashtable GetGroupSummaryValues(int rowHandle) => new Hashtable();

        /// <summary>A window listing the columns, whose check marks show or hide them.</summary>
        public void ShowCustomization()
        {
            if (customization != null) return;
            var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (GridColumn c in Columns) list.Items.Add(c.Caption, c.Visible);
            list.ItemCheck += (s, e) => Columns[e.Index].Visible = e.NewValue == CheckState.Checked;
            customization = new Form { Text = "Customization", Width = 200, Height = 300, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false };
            customization.Controls.Add(list);
            customization.FormClosed += (s, e) => customization = null;
            customization.Show(GridControl?.FindForm());
        }

        public void HideCustomization() { customization?.Close(); customization = null; }

        /// <summary>The columns (field, caption, shown, order, width) and the view options.</summary>
        public string SaveLayoutToString() =>
            new XElement("GridLayout", new XAttribute("ShowGroupPanel", OptionsView.ShowGroupPanel), new XAttribute("ShowFooter", OptionsView.ShowFooter),
                new XAttribute("Editable", OptionsBehavior.Editable), new XAttribute("FindVisible", OptionsFind.AlwaysVisible),
                Columns.Cast<GridColumn>().Select(c => new XElement("Column", new XAttribute("FieldName", c.FieldName), new XAttribute("Caption", c.Caption ?? ""),
                    new XAttribute("Visible", c.Visible), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width),
                    c.Summary.Select(s => new XElement("Summary", new XAttribute("Type", s.SummaryType), new XAttribute("FieldName", s.FieldName), new XAttribute("Format", s.DisplayFormat ?? "")))))).ToString();

        public void RestoreLayoutFromString(string layout)
        {
            if (string.IsNullOrEmpty(layout)) return;
            XElement root = XElement.Parse(layout);
            BeginUpdate();
            try
            {
                OptionsView.ShowGroupPanel = (bool)root.Attribute("ShowGroupPanel");
                OptionsView.ShowFooter = (bool)root.Attribute("ShowFooter");
                OptionsBehavior.Editable = (bool)root.Attribute("Editable");
                OptionsFind.AlwaysVisible = (bool)root.Attribute("FindVisible");
                foreach (XElement e in root.Elements("Column"))
                {
                    GridColumn c = Columns.Cast<GridColumn>().FirstOrDefault(x => x.FieldName == (string)e.Attribute("FieldName"));
                    if (c == null) continue;
                    c.Caption = (string)e.Attribute("Caption");
                    c.Visible = (bool)e.Attribute("Visible");
                    if (c.Visible) c.VisibleIndex = (int)e.Attribute("VisibleIndex");
                    c.Width = (int)e.Attribute("Width");
                    c.Summary.Clear();
                    foreach (XElement s in e.Elements("Summary"))
                        c.Summary.Add(new GridColumnSummaryItem((SummaryItemType)Enum.Parse(typeof(SummaryItemType), (string)s.Attribute("Type")), (string)s.Attribute("FieldName"), (string)s.Attribute("Format")));
                }
            }
            finally { EndUpdate(); }
        }
    }
}

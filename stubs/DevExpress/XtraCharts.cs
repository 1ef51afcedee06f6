// Stand-in for DevExpress XtraCharts, written for this project from its callers (RTMSSQLServer/src/frmViewer.Designer.cs);
// not the vendor's code. The chart is drawn plainly: each series is a line through its values (the value member of
// the rows of the data source, in row order, the argument member's text under the axis). A chart bound to a pivot
// draws one line per numeric column of the pivot's summary table. The layout string holds the series definitions.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraPivotGrid;

namespace DevExpress.XtraCharts
{
    public enum ViewType { Line, Bar, Point }

    public enum ScaleType { Auto, Qualitative, Numerical, DateTime }

    public class ScrollingRange { public bool SideMarginsEnabled { get; set; } = true; }

    public class AxisRange
    {
        public ScrollingRange ScrollingRange { get; } = new ScrollingRange();
        public bool SideMarginsEnabled { get; set; } = true;
    }

    public class AxisBase
    {
        public AxisRange Range { get; } = new AxisRange();
        public string VisibleInPanesSerializable { get; set; } = "";
    }

    public class AxisX : AxisBase { }

    public class AxisY : AxisBase { }

    public class Diagram : ISupportInitialize { public void BeginInit() { } public void EndInit() { } }

    public class XYDiagram : Diagram
    {
        public AxisX AxisX { get; } = new AxisX();
        public AxisY AxisY { get; } = new AxisY();
    }

    public class SeriesLabelBase : ISupportInitialize { public bool Visible { get; set; } = true; public void BeginInit() { } public void EndInit() { } }

    public class PointSeriesLabel : SeriesLabelBase { public bool LineVisible { get; set; } }

    public class SeriesViewBase : ISupportInitialize { public void BeginInit() { } public void EndInit() { } }

    public class LineSeriesView : SeriesViewBase { }

    public class ValueDataMemberCollection : Collection<string>
    {
        public void AddRange(string[] members) { foreach (string m in members) Add(m); }
    }

    public class SeriesBase : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public string ArgumentDataMember { get; set; }
        public SeriesLabelBase Label { get; set; } = new PointSeriesLabel();
        public SeriesViewBase View { get; set; } = new LineSeriesView();
    }

    public class Series : SeriesBase
    {
        public Series() { }
        public Series(string name, ViewType viewType) { Name = name; }
        public string Name { get; set; } = "";
        public ScaleType ArgumentScaleType { get; set; }
        public ValueDataMemberCollection ValueDataMembers { get; } = new ValueDataMemberCollection();
    }

    public class SeriesCollection : Collection<Series>
    {
        internal Action Changed;
        protected override void InsertItem(int index, Series item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class ChartControl : Control, ISupportInitialize
    {
        public void BeginInit() => SuspendLayout();
        public void EndInit() { ResumeLayout(); Invalidate(); }
        static readonly Color[] colors = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.DarkOrange, Color.MediumPurple, Color.Sienna };
        object dataSource;

        public ChartControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            Series.Changed = Invalidate;
        }

        public object DataSource { get => dataSource; set { dataSource = value; Invalidate(); } }
        public string SeriesDataMember { get; set; }
        public SeriesCollection Series { get; } = new SeriesCollection();
        public SeriesBase SeriesTemplate { get; } = new SeriesBase();
        public Diagram Diagram { get; set; } = new XYDiagram();
        public bool RefreshDataOnRepaint { get; set; } = true;
        public bool RuntimeSelection { get; set; }
        public Series[] SeriesSerializable { get => Series.ToArray(); set { Series.Clear(); foreach (Series s in value ?? new Series[0]) Series.Add(s); } }

        /// <summary>The lines drawn: each series' name with its (argument, value) points.</summary>
        public IList<KeyValuePair<string, List<KeyValuePair<string, double>>>> GetLines()
        {
            var lines = new List<KeyValuePair<string, List<KeyValuePair<string, double>>>>();
            DataTable table = dataSource is PivotGridControl pivot ? pivot.CreateSummaryDataSource()
                : dataSource is DataSet ds ? (ds.Tables.Count > 0 ? ds.Tables[0] : null)
                : dataSource is DataView dv ? dv.ToTable() : dataSource as DataTable;
            if (table == null || table.Columns.Count == 0) return lines;
            IEnumerable<Series> series = Series;
            if (dataSource is PivotGridControl)
                series = table.Columns.Cast<DataColumn>().Skip(1).Where(c => c.DataType == typeof(decimal)).Select(c =>
                { var s = new Series(c.ColumnName, ViewType.Line) { ArgumentDataMember = table.Columns[0].ColumnName }; s.ValueDataMembers.Add(c.ColumnName); return s; });
            foreach (Series s in series)
            {
                if (s.ValueDataMembers.Count == 0 || !table.Columns.Contains(s.ValueDataMembers[0])) continue;
                var points = new List<KeyValuePair<string, double>>();
                foreach (DataRow r in table.Rows)
                {
                    object v = r[s.ValueDataMembers[0]];
                    string argument = !string.IsNullOrEmpty(s.ArgumentDataMember) && table.Columns.Contains(s.ArgumentDataMember) ? Convert.ToString(r[s.ArgumentDataMember]) : "";
                    points.Add(new KeyValuePair<string, double>(argument, v == DBNull.Value ? 0 : Convert.ToDouble(v)));
                }
                lines.Add(new KeyValuePair<string, List<KeyValuePair<string, double>>>(s.Name, points));
            }
            return lines;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var lines = GetLines();
            Rectangle area = new Rectangle(40, 10, Math.Max(1, Width - 60), Math.Max(1, Height - 40));
            e.Graphics.DrawRectangle(Pens.Gray, area);
            var all = lines.SelectMany(l => l.Value).Select(p => p.Value).ToList();
            if (all.Count == 0) return;
            double min = Math.Min(0, all.Min()), max = Math.Max(all.Max(), min + 1);
            for (int i = 0; i < lines.Count; i++)
            {
                var points = lines[i].Value;
                if (points.Count == 0) continue;
                float step = points.Count > 1 ? area.Width / (float)(points.Count - 1) : 0;
                PointF[] pts = points.Select((p, j) => new PointF(area.Left + j * step, area.Bottom - (float)((p.Value - min) / (max - min) * area.Height))).ToArray();
                using (Pen pen = new Pen(colors[i % colors.Length], 2))
                    if (pts.Length > 1) e.Graphics.DrawLines(pen, pts); else e.Graphics.DrawEllipse(pen, pts[0].X - 2, pts[0].Y - 2, 4, 4);
                e.Graphics.DrawString(lines[i].Key, Font, Brushes.Black, area.Right - 100, area.Top + 14 * i);
                if (i == 0)
                    for (int j = 0; j < points.Count; j++) e.Graphics.DrawString(points[j].Key, Font, Brushes.Black, pts[j].X, area.Bottom + 2);
            }
        }

        public string SaveLayoutToString() =>
            new XElement("ChartLayout", new XAttribute("SeriesDataMember", SeriesDataMember ?? ""),
                Series.Select(s => new XElement("Series", new XAttribute("Name", s.Name ?? ""), new XAttribute("Argument", s.ArgumentDataMember ?? ""),
                    s.ValueDataMembers.Select(v => new XElement("Value", v))))).ToString();

        public void RestoreLayoutFromString(string layout)
        {
            if (string.IsNullOrEmpty(layout)) return;
            XElement root = XElement.Parse(layout);
            SeriesDataMember = (string)root.Attribute("SeriesDataMember");
            Series.Clear();
            foreach (XElement e in root.Elements("Series"))
            {
                Series s = new Series((string)e.Attribute("Name"), ViewType.Line) { ArgumentDataMember = (string)e.Attribute("Argument") };
                s.ValueDataMembers.AddRange(e.Elements("Value").Select(v => v.Value).ToArray());
                Series.Add(s);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using BReport;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid;

namespace Core
{
    /// <summary>Named values of a layout item (what its data source was).</summary>
    public class KeyValueInfo
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public void AddKeyValue(string key, string value)
        {
            _values[key] = value;
        }

        /// <summary>The value of the key; empty when there is none.</summary>
        public string GetKeyValue(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : "";
        }
    }

    /// <summary>The layout of one control of the viewer (a grid, pivot or chart) in a report layout.</summary>
    public class ItemLayout
    {
        public ReportLayoutItemTypes ItemType { get; set; }

        /// <summary>The name of the control.</summary>
        public string ItemName { get; set; }

        /// <summary>The control's own layout (its SaveLayoutToString).</summary>
        public string LayoutXML { get; set; }

        public KeyValueInfo DataSourceMemberInfo { get; } = new KeyValueInfo();

        public static ReportLayoutItemTypes GetItemType(object control)
        {
            if (control is PivotGridControl)
                return ReportLayoutItemTypes.PivotGridControl;
            if (control is ChartControl)
                return ReportLayoutItemTypes.ChartControl;
            if (control is GridControl)
                return ReportLayoutItemTypes.GridControl;
            throw new ArgumentException("The control is no grid, pivot or chart.", "control");
        }
    }
}

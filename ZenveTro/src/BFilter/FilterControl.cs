using System;
using ElleNex;

namespace BFilter
{
    /// <summary>
    /// The filter panel of the main window's report and document views: a BContainer of the
    /// selected item's filter parameters, with the layout settings the designer gives it.
    /// FilterChanged is raised when the items are cleared or rebuilt.
    /// </summary>
    public class FilterControl : BContainer
    {
        public int ButtonWidth { get; set; }
        public bool HorizontalLayout { get; set; }
        public int HorizontalSpacing { get { return HorizontalSpace; } set { HorizontalSpace = value; } }
        public int VerticalSpacing { get { return VerticalDistance; } set { VerticalDistance = value; } }
        public bool IsReadOnly { get; set; }
        public FormulaButonType FormulaButtonType { get { return UseFormulaButton; } set { UseFormulaButton = value; } }
        public event EventHandler FilterChanged;

        /// <summary>Removes the filter's items; true when done.</summary>
        public bool Clear()
        {
            Controls.Clear();
            Parameters?.Clear();
            FilterChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>A container is worth showing when it holds items.</summary>
        public static bool CanShow(BContainer container)
        {
            return container != null && container.Controls.Count > 0;
        }
    }

    /// <summary>
    /// The bar of the selected report's parameters (above and below the report tree): one item per
    /// parameter of the report, editable when the user may edit reports.
    /// </summary>
    public class ParameterBar : BContainer
    {
        private BReport.ReportBase _report;

        public bool AllowEdit { get; set; }
        public object Template { get; set; }

        public void SetReport(BReport.ReportBase report)
        {
            _report = report;
        }

        /// <summary>Rebuilds the items from the report's parameters.</summary>
        public void RefreshParameters()
        {
            Reset();
            if (_report == null || _report.Parameters == null)
                return;
            foreach (FilterComponents.Parameter parameter in _report.Parameters)
                EnsureItem(parameter, true, !AllowEdit, ItemHeight);
        }
    }
}

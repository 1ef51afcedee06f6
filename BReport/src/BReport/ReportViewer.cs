using System.Data;
using System.Windows.Forms;
using BReport.Interfaces;

namespace BReport
{
    /// <summary>
    /// The window a report type shows its result in (the plug-ins' frmViewer derives from it):
    /// it holds the report, takes the result data and loads saved layouts.
    /// </summary>
    public partial class ReportViewer : DevExpress.XtraEditors.XtraForm, IReportViewer
    {
        private IRtReport _report;
        private DataSet[] _data;

        public IRtReport Report
        {
            get { return _report; }
            set { _report = value; }
        }

        /// <summary>
        /// The result data last handed to the viewer.
        /// </summary>
        public DataSet[] Data
        {
            get { return _data; }
        }

        public virtual void SetData(DataSet[] arr)
        {
            _data = arr;
        }

        public virtual void LayoutLoad(ReportLayout layout)
        {
        }

        /// <summary>
        /// Loads the report's layout with this name; false when the report has none by it.
        /// </summary>
        public virtual bool LayoutLoad(string layoutName)
        {
            ReportBase report = _report as ReportBase;
            if (report == null || report.ReportLayouts == null || !report.ReportLayouts.Contains(layoutName))
                return false;
            LayoutLoad(report.ReportLayouts[layoutName]);
            return true;
        }

        public virtual string ExportTo(string path, string format, bool show, bool manageAutoWidth)
        {
            return null;
        }
    }

    /// <summary>
    /// The viewer of grid results (the grid report types' frmViewer).
    /// </summary>
    public class GridViewer : ReportViewer
    {
    }
}

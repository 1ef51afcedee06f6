// Stand-in for the Reporting Services WinForms ReportViewer (Microsoft.Reporting.WinForms), written for this
// project from its callers (RTReportingServices2008); not the vendor's code. No report is rendered (there
// is no report server): RefreshReport shows which server report the viewer was pointed at.
using System;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local, Remote }

    /// <summary>The report on a report server the viewer shows.</summary>
    public class ServerReport
    {
        public Uri ReportServerUrl { get; set; }

        public string ReportPath { get; set; } = "";
    }

    public class ReportViewer : UserControl
    {
        private readonly Label _label = new Label();

        public ReportViewer()
        {
            ServerReport = new ServerReport();
            ProcessingMode = ProcessingMode.Remote;
            _label.Dock = DockStyle.Fill;
            Controls.Add(_label);
        }

        public ProcessingMode ProcessingMode { get; set; }

        public ServerReport ServerReport { get; private set; }

        /// <summary>What the viewer shows after RefreshReport.</summary>
        public string ShownText
        {
            get { return _label.Text; }
        }

        public void RefreshReport()
        {
            _label.Text = ServerReport.ReportServerUrl + " " + ServerReport.ReportPath;
        }
    }
}

// Stand-in for the Crystal Reports WinForms viewer (CrystalDecisions.Windows.Forms), written for this project
// from its callers (RTCrystalReports2011/src/frmViewer.cs); not the vendor's code. No report is rendered:
// the viewer lists the report file, its parameter values and the record-selection formula of the
// ReportDocument it was given, and its Refresh button raises the Refresh event the host handles.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    public class ViewerEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public delegate void RefreshEventHandler(object source, ViewerEventArgs e);

    public class CrystalReportViewer : UserControl
    {
        private readonly TextBox _text = new TextBox();
        private readonly ToolStrip _tools = new ToolStrip();
        private object _reportSource;

        public CrystalReportViewer()
        {
            _text.Multiline = true;
            _text.ReadOnly = true;
            _text.ScrollBars = ScrollBars.Both;
            _text.Dock = DockStyle.Fill;
            ToolStripButton refresh = new ToolStripButton("Refresh");
            refresh.Click += delegate { RefreshReport(); };
            _tools.Items.Add(refresh);
            Controls.Add(_text);
            Controls.Add(_tools);
        }

        /// <summary>Raised before the report is shown again; a handler that sets Handled does the refresh itself.</summary>
        public new event RefreshEventHandler Refresh;

        public int ActiveViewIndex { get; set; }

        public bool ReuseParameterValuesOnRefresh { get; set; }

        public string SelectionFormula { get; set; } = "";

        public string ViewTimeSelectionFormula { get; set; } = "";

        public ToolPanelViewType ToolPanelView { get; set; }

        /// <summary>The report shown: a ReportDocument, or the name of a report file.</summary>
        public object ReportSource
        {
            get { return _reportSource; }
            set
            {
                _reportSource = value;
                ShowReport();
            }
        }

        /// <summary>What the viewer shows for its report source.</summary>
        public string ShownText
        {
            get { return _text.Text; }
        }

        public void RefreshReport()
        {
            ViewerEventArgs e = new ViewerEventArgs();
            if (Refresh != null)
                Refresh(this, e);
            if (!e.Handled)
                ShowReport();
        }

        private void ShowReport()
        {
            StringBuilder text = new StringBuilder();
            ReportDocument document = _reportSource as ReportDocument;
            if (document != null)
            {
                text.AppendLine("Report: " + document.FileName);
                foreach (var parameter in document.ParameterValues)
                    text.AppendLine(parameter.Key + " = " + Convert.ToString(parameter.Value));
                string formula = string.IsNullOrEmpty(SelectionFormula) ? document.RecordSelectionFormula : SelectionFormula;
                text.AppendLine("Record selection: " + formula);
            }
            else if (_reportSource != null)
            {
                text.AppendLine("Report: " + _reportSource);
            }
            _text.Text = text.ToString();
        }
    }
}

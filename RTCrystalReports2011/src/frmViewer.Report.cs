using CrystalDecisions.Windows.Forms;

public sealed partial class frmViewer
{
    /// <summary>Shows the report's document (its file, parameter values and record-selection formula).</summary>
    public void ShowReport(CrystalDecisions.CrystalReports.Engine.ReportDocument document)
    {
        m_reportToPreview.ReportSource = document;
    }

    /// <summary>The viewer control the report is shown in.</summary>
    public CrystalReportViewer ReportViewerControl
    {
        get { return m_reportToPreview; }
    }
}

/*
 * Windows Forms viewer form that hosts a Crystal Reports viewer control filling the whole form.
 * Refresh requests from the control are intercepted: the handler marks the event handled and runs
 * the base viewer's ProcessReport instead. Any exception from that processing goes to
 * Errors.Handle rather than being thrown. ReportViewerSource is a plain property that callers set
 * and read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BReport;

using ZalriLor;
using NLog;
using CrystalDecisions.Windows.Forms;
using Report = RTCrystalReports2011.Report;

public sealed partial class frmViewer : BReport.ReportViewer
{
    private System.ComponentModel.IContainer components;
    private CrystalDecisions.Windows.Forms.CrystalReportViewer m_reportToPreview;
    /// <summary>
    /// Stays null until a caller assigns ReportViewerSource.
    /// </summary>
    private Report m_reportViewerSource = null;

    public frmViewer()
    {
        InitializeComponents();
    }

    #region Properties
    public Report ReportViewerSource
    {
        get { return m_reportViewerSource; }
        set { m_reportViewerSource = value; }
    }
    #endregion
           
    private void ProcessReport(object sender, ViewerEventArgs e)
    {
        try
        {
            // Handled is set before processing, so the control's own refresh is suppressed even
            // when ProcessReport throws.
            e.Handled = true;
            Results results = ProcessReport(SourceButton, 0, true);
        }
        catch (Exception err)
        {
            Errors.Handle(err, ErrorTypes.Error, "", false, false);
        }
    }
    
    /// <summary>
    /// The designer container is released only when disposing is true, that is, when Dispose is
    /// called explicitly rather than from a finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
           if (components != null)
           {
               components.Dispose();
           }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponents()
    {
        m_reportToPreview = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
        // Layout is suspended while the viewer is configured and added, so it runs once at
        // ResumeLayout.
        SuspendLayout();
        m_reportToPreview.ActiveViewIndex = -1;
        m_reportToPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        m_reportToPreview.Cursor = System.Windows.Forms.Cursors.Default;
        m_reportToPreview.Dock = System.Windows.Forms.DockStyle.Fill;
        m_reportToPreview.Location = new System.Drawing.Point(0, 0);
        m_reportToPreview.Name = "m_reportToPreview";
        // On refresh the viewer reuses the parameter values already entered instead of prompting
        // for them again.
        m_reportToPreview.ReuseParameterValuesOnRefresh = true;
        m_reportToPreview.SelectionFormula = "";
        m_reportToPreview.Size = new System.Drawing.Size(633, 432);
        m_reportToPreview.TabIndex = 0;
        m_reportToPreview.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
        m_reportToPreview.ViewTimeSelectionFormula = "";
        // Routes the control's Refresh event to ProcessReport, which replaces the default refresh.
        m_reportToPreview.Refresh += new CrystalDecisions.Windows.Forms.RefreshEventHandler(ProcessReport);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(633, 432);
        this.Controls.Add(m_reportToPreview);
        Name = "frmUniversalCrystalReportViewer";
        Text = "Bizagi UCRV Viewer";
        ResumeLayout(false);
    }
}

/*
 * A form derived from BReport.ReportViewer that hosts a WinForms ReportViewer filling its client
 * area and renders the report when the form loads.
 */
using BReport;
using ZalriLor;
using Microsoft.Reporting.WinForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class frmViewer : BReport.ReportViewer
{
    private IContainer components;
    public Microsoft.Reporting.WinForms.ReportViewer Viewer;

    public frmViewer()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Wired to Load in InitializeComponent, so the report renders just before the form is first
    /// shown.
    /// </summary>
    private void frmViewer_Load(object sender, EventArgs e)
    {
        Viewer.RefreshReport();
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.Viewer = new Microsoft.Reporting.WinForms.ReportViewer();

        SuspendLayout();
        Viewer.Dock = DockStyle.Fill;
        Viewer.Location = new Point(0, 0);
        Viewer.Name="viewer";
        Viewer.Size = new Size(292, 266);
        Viewer.TabIndex = 0;
        AutoScaleDimensions=new SizeF(6F, 13F);
        AutoScaleMode=AutoScaleMode.Font;
        ClientSize=new Size(292, 266);
        Controls.Add(Viewer);
        
        Name="frmViewer";
        Text="Report Viewer";
        Load+=new EventHandler(frmViewer_Load);

        ResumeLayout(false);
    }
}

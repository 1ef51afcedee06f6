/*
 * A dialog for picking one report from a report server. The load handler fills the server and
 * login fields from ReportAddress. Get List shows a busy picture and starts an asynchronous load
 * through ReportsTreeList, and PrepareCompleted hides the picture when that load ends. Focusing a
 * report node enables OK, and btnOK_Click replaces ReportAddress with the server, login and chosen
 * path. ReportAddress carries settings into the dialog and the chosen report out of it.
 */
using BReport;
using ZalriLor;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NLog;
using RTReportingServices2008;
using Report = RTReportingServices2008.Report;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

public sealed class frmChooseReport : XtraForm
{
    private IContainer components;
    private TextEdit txtServerName;
    private SimpleButton btnOK;
    private SimpleButton btnCancel;
    private LabelControl lblServerName;
    private LabelControl lblLoginName;
    private TextEdit txtLoginName;
    private LabelControl lblPassword;
    private TextEdit txtPassword;
    private LabelControl lblReportName;
    private SimpleButton cmdGetList;
    private DevExpress.XtraTreeList.TreeList treReports;
    private TreeListColumn colName;
    private TreeListColumn colType;
    private ImageCollection imageCollection;
    private PictureBox pictureEdit;
    private AdditionalData reportAddress;
    private static Logger logger = LogManager.GetCurrentClassLogger();

    public frmChooseReport()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Fills the login fields from settings passed in before the dialog is shown; with no settings
    /// the fields stay empty.
    /// </summary>
    private void frmCaptionReport_Load(object sender, EventArgs e)
    {
        if (this.ReportAddress != null)
        {
            this.txtServerName.Text = Report.GetServerAddress(this.ReportAddress);
            // Any domain in the settings is not read back, since the dialog has no domain field.
            this.txtLoginName.Text = Report.GetDatabaseUser(this.ReportAddress);
            this.txtPassword.Text = Report.GetDatabasePassword(this.ReportAddress);
        }
    }

    /// <summary>
    /// OK is enabled only while a report node is focused; the settings are replaced by a new object
    /// holding server, user, password and report path.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        string reportPath;
        if (this.GetSelectedReport(out reportPath))
        {
            // No value from the earlier settings object is passed to the new one, so only the four
            // values set below are written into it.
            this.ReportAddress = Report.CreateCaptionReportAddress();
            Report.SetDatabaseServer(this.ReportAddress, Report.GetServerAddress(this.txtServerName.Text), "");
            Report.SetDatabaseUser(this.ReportAddress, this.txtLoginName.Text, "");
            Report.SetDatabasePassword(this.ReportAddress, this.txtPassword.Text, "");
            Report.SetReportPath(this.ReportAddress, reportPath, "");
        }
    }

    /// <summary>
    /// Returns as soon as the request is started; the tree is filled later on the completion path.
    /// Each click creates a separate ReportsTreeList. A load already running is not stopped, and
    /// each completion clears and rebuilds treReports.
    /// </summary>
    private void cmdGetList_Click_h(object sender, EventArgs e)
    {
        try
        {
            logger.Trace("attempting to create a reporting service");
            this.pictureEdit.Visible = true;
            // The short sleep comes before the busy picture's next repaint, so it may not show
            // until the handler returns.
            Thread.Sleep(10);
            logger.Trace("Creating ReportsTreeList object");
            // The domain is passed as null, so a named login uses no domain.
            ReportsTreeList ReportTree = new ReportsTreeList(this.treReports, Report.GetServerAddress(this.txtServerName.Text), this.txtLoginName.Text, this.txtPassword.Text, null);
            logger.Trace("Hooking into TreeReportCompleted event");

            // The handler is attached before Prepare so that it is in place whenever the
            // completion arrives.
            ReportTree.TreePrepareCompleted += new ReportsTreeList.TreePrepareCompletedEventHandler(this.PrepareCompleted);
            logger.Trace("Calling Prepare()");
            // The return value is not used. Setup errors thrown by Prepare land in the catch
            // below, while errors from the server call go through
            // ReportsTreeList.ListChildrenCompleted.
            ReportTree.Prepare();

        }
        catch (Exception ex)
        {
            // When the exception comes from here, TreePrepareCompleted is never raised, so the
            // busy picture stays visible.
            Errors.Handle(ex, ErrorTypes.Error, "", false, false);	
        }
    }

    /// <summary>
    /// OK is disabled first so that moving to a folder, or to no node, leaves it off.
    /// </summary>
    private void treReports_FocusedNodeChanged(object sender, NodeEventArgs e)
    {
        this.btnOK.Enabled = false;
        string text;
        if (this.GetSelectedReport(out text))
        {
            this.btnOK.Enabled = true;
        }
    }

    /// <summary>
    /// True only when the focused node's Type (second column) is 1 and it carries a Tag, that is, a
    /// report node built by Buildnodes; the out value then holds the full report path.
    /// </summary>
    private bool GetSelectedReport(out string SelectedReport)
    {
        bool retValue = false;
        try
        {
            logger.Trace("setting SelectedReport to null");
            // Set before any check so that every normal return leaves it null unless a report node
            // is found.
            SelectedReport = null;
            logger.Trace("setting TreeListNode to treReports.FocusedNode");
            TreeListNode node = this.treReports.FocusedNode;
            if (node != null)
            {
                logger.Trace("node is not null");
                logger.Trace("getting row object");
                object obj2 = this.treReports.GetDataRecordByNode(node);
                // With PopulateServiceColumns on, the record of an unbound node is its column
                // values as an ArrayList in column order: Text, then Type.
                if ((obj2 != null) && (obj2 is ArrayList))
                {
                    logger.Trace("obj2 is not null and is an ArrayList");
                    ArrayList list = (ArrayList)obj2;
                    // A folder node stores Type 0 and fails this test. A report node stores 1, and
                    // Convert.ToInt32 turns the boxed value back into 1.
                    if (Convert.ToInt32(list[1]) == 1)
                    {
                        logger.Trace("list[1] == 1. list[1] has the indicator that a report was picked from the list");
                        logger.Trace("node.Tag is {0}", node.Tag);
                        // Only Buildnodes' report branch sets Tag, so this second test also
                        // rejects a Type 1 node that has no path.
                        if (node.Tag != null)
                        {
                            logger.Trace("Setting out value to node.Tag");
                            SelectedReport = node.Tag.ToString();
                            retValue = true;
                            logger.Trace("SelectedReport is {0}", SelectedReport);
                        }
                    }
                }
            }                
        }
        catch
        {
            throw;
        }
        return retValue;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// btnOK and btnCancel carry DialogResult values, so clicking either one closes the dialog when
    /// it is shown modally; btnOK_Click runs before the close and fills ReportAddress. The tree's
    /// SelectImageList is imageCollection, whose images 0 and 1 are the ones Buildnodes assigns to
    /// folders and reports.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(frmChooseReport));
        this.txtServerName = new TextEdit();
        this.btnOK = new SimpleButton();
        this.btnCancel = new SimpleButton();
        this.lblServerName = new LabelControl();
        this.lblLoginName = new LabelControl();
        this.txtLoginName = new TextEdit();
        this.lblPassword = new LabelControl();
        this.txtPassword = new TextEdit();
        this.lblReportName = new LabelControl();
        this.cmdGetList = new SimpleButton();
        this.treReports = new DevExpress.XtraTreeList.TreeList();
        this.colName = new TreeListColumn();
        this.colType = new TreeListColumn();
        this.imageCollection = new ImageCollection();
        this.pictureEdit = new PictureBox();

        this.txtServerName.Properties.BeginInit();
        this.txtLoginName.Properties.BeginInit();
        this.txtPassword.Properties.BeginInit();
        this.treReports.BeginInit();
        this.imageCollection.BeginInit();
        ((ISupportInitialize)this.pictureEdit).BeginInit();
        this.SuspendLayout();

        this.txtServerName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.txtServerName.EditValue="";
        this.txtServerName.Location = new Point(102, 24);
        this.txtServerName.Name="txtServerName";
        this.txtServerName.Size = new Size(352, 20);
        this.txtServerName.TabIndex = 47;

        this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnOK.DialogResult = DialogResult.OK;
        this.btnOK.Enabled = false;
        this.btnOK.Location = new Point(357, 376);
        this.btnOK.Name="btnOK";
        this.btnOK.Size = new Size(79, 29);
        this.btnOK.TabIndex = 48;
        this.btnOK.Text="OK";
        this.btnOK.Click+=new EventHandler(this.btnOK_Click);
        
        this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Location = new Point(442, 376);
        this.btnCancel.Name="btnCancel";
        this.btnCancel.Size = new Size(79, 29);
        this.btnCancel.TabIndex = 49;
        this.btnCancel.Text="Cancel";
        this.lblServerName.Location = new Point(28, 27);
        this.lblServerName.Name="lblServerName";
        this.lblServerName.Size = new Size(68, 13);
        this.lblServerName.TabIndex = 50;
        this.lblServerName.Text="&Server Address";
        this.lblLoginName.Location = new Point(28, 53);
        this.lblLoginName.Name="lblLoginName";
        this.lblLoginName.Size = new Size(22, 13);
        this.lblLoginName.TabIndex = 52;
        this.lblLoginName.Text="User";
        this.txtLoginName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.txtLoginName.EditValue="";
        this.txtLoginName.Location = new Point(102, 50);
        this.txtLoginName.Name="txtLoginName";
        this.txtLoginName.Size = new Size(352, 20);
        this.txtLoginName.TabIndex = 51;
        this.lblPassword.Location = new Point(28, 79);
        this.lblPassword.Name="lblPassword";
        this.lblPassword.Size = new Size(46, 13);
        this.lblPassword.TabIndex = 54;
        this.lblPassword.Text="Pa&ssword";
        this.txtPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.txtPassword.EditValue="";
        this.txtPassword.Location = new Point(102, 76);
        this.txtPassword.Name="txtPassword";
        this.txtPassword.Properties.PasswordChar='*';
        this.txtPassword.Size = new Size(352, 20);
        this.txtPassword.TabIndex = 53;
        this.lblReportName.Visible = false;
        this.lblReportName.Location = new Point(28, 118);
        this.lblReportName.Name="lblReportName";
        this.lblReportName.Size = new Size(38, 13);
        this.lblReportName.TabIndex = 56;
        this.lblReportName.Text="Reports";
        this.cmdGetList.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.cmdGetList.Location = new Point(463, 24);
        this.cmdGetList.Name="cmdGetList";
        this.cmdGetList.Size = new Size(58, 29);
        this.cmdGetList.TabIndex = 58;
        this.cmdGetList.Text="&Get List";
        this.cmdGetList.Click+=new EventHandler(this.cmdGetList_Click_h);
        this.treReports.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.treReports.BackgroundImageLayout = ImageLayout.None;
        this.treReports.Columns.AddRange(new TreeListColumn[] { this.colName, this.colType });
        this.treReports.Location = new Point(102, 118);
        this.treReports.Name="treReports";
        this.treReports.OptionsBehavior.Editable = false;
        this.treReports.OptionsBehavior.PopulateServiceColumns = true;
        this.treReports.OptionsView.ShowColumns = false;
        this.treReports.OptionsView.ShowHorzLines = false;
        this.treReports.OptionsView.ShowIndicator = false;
        this.treReports.OptionsView.ShowVertLines = false;
        this.treReports.SelectImageList=this.imageCollection;
        this.treReports.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
        this.treReports.Size = new Size(419, 242);
        this.treReports.TabIndex = 59;
        this.treReports.FocusedNodeChanged+=new FocusedNodeChangedEventHandler(this.treReports_FocusedNodeChanged);
        this.treReports.CustomDrawNodeCell +=new CustomDrawNodeCellEventHandler(treReports_CustomDrawNodeCell);
        this.colName.Caption=this.lblReportName.Text;
        this.colName.FieldName="Text";
        this.colName.MinWidth = 33;
        this.colName.Name="colName";
        this.colName.Visible = true;
        this.colName.VisibleIndex = 0;
        this.colType.Caption="Type";
        this.colType.FieldName="Type";
        this.colType.Name="colType";
        this.imageCollection.ImageStream=((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
        this.imageCollection.Images.SetKeyName(0, "open-folder2.png");
        this.imageCollection.Images.SetKeyName(1, "Chartreports.jpg");
        this.pictureEdit.BackgroundImage=App.Resources2.BallImage;
        this.pictureEdit.Location = new Point(477, 62);
        this.pictureEdit.Name="pictureEdit";
        this.pictureEdit.Size = new Size(33, 30);
        this.pictureEdit.TabIndex = 60;
        this.pictureEdit.TabStop=false;
        this.pictureEdit.Visible=false;

        AutoScaleDimensions=new SizeF(6F, 13F);
        AutoScaleMode=AutoScaleMode.Font;
        ClientSize=new Size(551, 425);
        Controls.Add(pictureEdit);
        Controls.Add(treReports);
        Controls.Add(cmdGetList);
        Controls.Add(lblReportName);
        Controls.Add(lblPassword);
        Controls.Add(txtPassword);
        Controls.Add(lblLoginName);
        Controls.Add(txtLoginName);
        Controls.Add(lblServerName);
        Controls.Add(txtServerName);
        Controls.Add(btnOK);
        Controls.Add(btnCancel);
        
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        this.Name="frmChooseReport";
        this.StartPosition = FormStartPosition.CenterParent;
        Text="Choose Report";
        base.Load+=new EventHandler(frmCaptionReport_Load);

        this.txtServerName.Properties.EndInit();
        this.txtLoginName.Properties.EndInit();
        this.txtPassword.Properties.EndInit();
        this.treReports.EndInit();
        this.imageCollection.EndInit();
        ((ISupportInitialize)this.pictureEdit).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// The Type column holds 0 or 1; anything other than 0 is shown as "Report". The cast assumes
    /// an int cell value, as SetValue stores.
    /// </summary>
    void treReports_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
        if (e.Column.FieldName=="Type")
        {
            // This is a direct unboxing cast, so a Type cell holding a non-int value would throw
            // here.
            int val=(int)e.CellValue;
            e.CellText=val==0?"Folder":"Report";
        }
    }

    /// <summary>
    /// Read in frmCaptionReport_Load to prefill the fields and replaced in btnOK_Click; a null
    /// value leaves the fields as they are.
    /// </summary>
    public AdditionalData ReportAddress
    {
        get
        {
            return this.reportAddress;
        }
        set
        {
            this.reportAddress = value;
        }
    }

    /// <summary>
    /// Raised from ReportsTreeList on success or failure; it hides the busy picture either way.
    /// </summary>
    private void PrepareCompleted(object Sender, EventArgs e)
    {
        // Runs on the tree's thread, because ReportsTreeList raises the event after BuildTree has
        // marshalled to it, or from the completion callback on failure.
        this.pictureEdit.Visible=false;
        this.lblReportName.Visible=true;
        this.treReports.Visible=true;
        // On failure the tree is not rebuilt, so it keeps whatever nodes it held before, and the
        // columns are fitted to those nodes.
        this.treReports.BestFitColumns();
    }
}

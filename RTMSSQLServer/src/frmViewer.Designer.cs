using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using BReport;
using BReport.Interfaces;
using ZalriLor;
using static ZalriLor.Extensions;
using BSource;
using ElleNex;
using BDataManager;
using Core;
using RTMSSQLServer.Functions;

public sealed class frmViewer : ReportViewer
{
    #region Internal Variables
    private DataSet[] _Result;
    private Hashtable ht_grid_result;
    private Hashtable ht_ctv_result;
    private BReport.Expressions.DataTable tblField;
    private BReport.Expressions.DataTable tblDecimalField;
    private Hashtable sa_grid;
    private Hashtable ss_grid;
    private Domain m_domain;
    private bool m_reportlayoutchanging;
    private bool m_is_grid = true;
    private string m_s_grid = "";
    private string m_layout_name = "";

    private IContainer components;
    private GridControl m_ctrl_grid;
    private GridView m_view_grid;
    private BarManager m_bar_manager;
    private Bar m_bar_main;
    private Bar m_bar_status;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarSubItem m_btn_export;
    private BarCheckItem m_chk_group_panel;
    private BarCheckItem m_chk_footer;
    private BarButtonItem m_btn_export_1;
    private BarButtonItem m_btn_export_2;
    private BarButtonItem m_btn_export_3;
    private BarButtonItem m_btn_export_4;
    private BarButtonItem m_btn_export_5;
    private BarButtonItem m_btn_export_6;
    private BarButtonItem m_btn_export_7;
    private BarButtonItem m_btn_export_8;
    private BarLinkContainerItem m_link_container;
    private ImageList m_image_list;
    private PrintingSystem m_printing_system;
    private PrintableComponentLink m_pl;
    private BarButtonItem m_btn_print;
    private Bar m_bar_view;
    private BarButtonItem m_btn_grid_mode;
    private BarButtonItem m_btn_pivot_mode;
    private BarButtonItem m_btn_extra;
    private ChartControl m_ctrl_chart;
    private PivotGridControl m_ctrl_pivot;
    private BarButtonItem m_btn_chart;
    private BarButtonItem m_btn_edit_layout;
    private BarButtonItem m_btn_open_excel;
    private BarButtonItem m_btn_find;
    private BarEditItem m_edt_bar_layout;
    private RepositoryItemComboBox m_cbo_layout;
    private BarButtonItem m_btn_save_layout;
    private BarButtonItem m_btn_save_layout_as;
    private BarButtonItem m_btn_delete_layout;
    private BarSubItem m_btn_layout_menu;
    private BarButtonItem m_btn_default_layout;
    private BarCheckItem m_chk_customize;
    private BarSubItem m_btn_view_mode;
    private BarButtonItem m_btn_item_1;
    private BarButtonItem m_btn_item_3;
    private BarButtonItem m_btn_item_2;
    private BarButtonItem m_btn_item_4;
    private BarListItem m_lst_items;
    private BarCheckItem m_chk_item;
    private BarCheckItem m_chk_view_grid;
    private BarCheckItem m_chk_view_grid_chart;
    private BarCheckItem m_chk_view_pivot;
    private BarCheckItem m_chk_view_pivot_chart;
    private DockManager m_dock_menu;
    private DockPanel m_dock_chart;
    private ControlContainer m_dock_chart_container;
    private BarButtonItem m_btn_reset_panels;
    #endregion

    #region Public Methods

    public frmViewer()
    {
        InitializeComponent();
    }

    public void SetData(PivotDrillDownDataSource data)
    {
        try
        {
            m_btn_layout_menu.Visibility = BarItemVisibility.Never;
            m_edt_bar_layout.Visibility = BarItemVisibility.Never;

            if (m_is_grid)
            {
                if (m_ctrl_grid.DataSource == null)
                {
                    m_view_grid.OptionsView.ColumnAutoWidth = false;
                    m_ctrl_grid.DataSource = data;
                    m_ctrl_grid.RefreshDataSource();
                    m_view_grid.BestFitColumns();
                    m_view_grid.OptionsView.EnableAppearanceEvenRow = true;
                }
            }
            else
            {
                if (m_ctrl_pivot.DataSource == null)
                    m_ctrl_pivot.DataSource = data;

                if (m_ctrl_chart.Visible)
                    if (m_ctrl_chart.DataSource == null)
                        m_ctrl_chart.DataSource = m_ctrl_pivot;
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
    }

    public override void SetData(DataSet[] arr)
    {
        try
        {
            _Result = arr;
        }
        catch (Exception)
        {
            throw;
        }
    }

    public override string ExportTo(string path, string format, bool show, bool manageAutoWidth)
    {
        string fullpath = "";
        try
        {
            if (m_is_grid)
            {
                fullpath = ExportSettings.Export((GridView)m_ctrl_grid.MainView, path, format, show, manageAutoWidth);
            }
            else
            {
                fullpath = ExportSettings.Export(m_ctrl_pivot, path, format, show, manageAutoWidth);
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }

        return fullpath;
    }

    public override bool LayoutLoad(string layoutname)
    {
        bool result = false;
        try
        {
            if (m_ctrl_grid.DataSource == null)
                SetData();

            if (Report != null)
                if (Report.ReportLayouts != null)
                {
                    if (string.IsNullOrEmpty(layoutname))
                        if (!string.IsNullOrEmpty(Report.ReportLayouts.DefaultLayout))
                            layoutname = Report.ReportLayouts.DefaultLayout;
                    if (!string.IsNullOrEmpty(layoutname))
                    {
                        layoutname = layoutname.Trim();
                        if (Report.ReportLayouts.Contains(layoutname))
                        {
                            LayoutLoad(Report.ReportLayouts[layoutname]);
                            result = true;
                        }
                    }
                }
            if (!result)
                SetData();
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
        return result;
    }

    public override void LayoutLoad(ReportLayout layout)
    {
        bool grid = layout == null;
        bool ctv = false;
        bool chart = false;
        try
        {
            try
            {
                if (layout != null)
                {
                    m_dock_menu.BeginUpdate();
                    if (!string.IsNullOrEmpty(layout.FormLayout))
                        m_dock_menu.RestoreLayoutFromString(layout.FormLayout);

                    SetLayoutButtonsEnabled(false);
                    SetViewMode(grid, ctv, chart);
                    if (layout.ReportLayoutItems != null)
                    {
                        foreach (ItemLayout item in layout.ReportLayoutItems)
                        {
                            DataSourceList source = DataSourceList.DataSet;
                            string result_key = "";
                            string oldtablename = "";
                            string datasetname = "";
                            string newtablename = "";
                            int resultid = 0;
                            switch (item.ItemType)
                            {
                                case ReportLayoutItemTypes.GridControl:
                                    // The view is the grid's already, so the customize check
                                    // below works on the grid.
                                    m_is_grid = grid = true;
                                    oldtablename = DataSourceInfo.Build(m_ctrl_grid.DataSource, m_ctrl_grid.DataMember);
                                    result_key = item.DataSourceMemberInfo.GetKeyValue(ResourceBlob.GetString(2425));
                                    if (GetDataSource(oldtablename, result_key, ref source, ref resultid, ref datasetname, ref newtablename))
                                    {
                                        if (!string.IsNullOrEmpty(newtablename))
                                        {
                                            m_ctrl_grid.DataSource = _Result[resultid];
                                            m_ctrl_grid.DataMember = newtablename;
                                        }
                                        else
                                        {
                                            XtraMessageBox.Show(ResourceBlob.GetString(2434));
                                        }
                                    }

                                    GridView view = (GridView)m_ctrl_grid.MainView;
                                    view.PopulateColumns();
                                    tblDecimalField = null;
                                    view.RestoreLayoutFromString(item.LayoutXML);

                                    CreateGroupSummaryTable();
                                    m_chk_customize.Checked = view.OptionsBehavior.Editable;
                                    m_chk_footer.Checked = view.OptionsView.ShowFooter;
                                    m_chk_group_panel.Checked = view.OptionsView.ShowGroupPanel;
                                    m_btn_find.Down = view.OptionsFind.AlwaysVisible;
                                    view.LayoutChanged();
                                    break;

                                case ReportLayoutItemTypes.PivotGridControl:
                                    ctv = true;
                                    oldtablename = DataSourceInfo.Build(m_ctrl_pivot.DataSource, m_ctrl_pivot.DataMember);
                                    result_key = item.DataSourceMemberInfo.GetKeyValue(ResourceBlob.GetString(2425));
                                    if (GetDataSource(oldtablename, result_key, ref source, ref resultid, ref datasetname, ref newtablename))
                                    {
                                        if (!string.IsNullOrEmpty(newtablename))
                                        {
                                            m_ctrl_pivot.DataSource = _Result[resultid];
                                            m_ctrl_pivot.DataMember = newtablename;
                                        }
                                        else
                                        {
                                            XtraMessageBox.Show(ResourceBlob.GetString(2434));
                                        }
                                    }
                                    m_ctrl_pivot.RestoreLayoutFromString(item.LayoutXML);
                                    break;

                                case ReportLayoutItemTypes.ChartControl:
                                    chart = true;
                                    m_ctrl_chart.RestoreLayoutFromString(item.LayoutXML);
                                    oldtablename = DataSourceInfo.Build(m_ctrl_chart.DataSource, m_ctrl_chart.SeriesDataMember);
                                    result_key = item.DataSourceMemberInfo.GetKeyValue(ResourceBlob.GetString(2425));
                                    if (string.Compare(oldtablename, result_key) != 0)
                                    {
                                        DataSourceInfo.Parse(result_key, ref source, ref datasetname, ref newtablename);
                                        if (source == DataSourceList.PivotGridControl)
                                        {
                                            m_ctrl_chart.DataSource = m_ctrl_pivot;
                                        }
                                        else if (!string.IsNullOrEmpty(datasetname))
                                        {
                                            for (int i = 0; i < _Result.Length; i++)
                                            {
                                                if (string.Compare(_Result[i].DataSetName, datasetname) == 0)
                                                {
                                                    resultid = i;
                                                    break;
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(newtablename))
                                            {
                                                m_ctrl_chart.DataSource = _Result[resultid];
                                                m_ctrl_chart.SeriesDataMember = newtablename;
                                            }
                                            else
                                            {
                                                XtraMessageBox.Show(ResourceBlob.GetString(2434));
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        grid = true;
                    }
                    SetLayoutButtonsEnabled(true);
                }
            }
            catch (Exception ex)
            {
                m_btn_delete_layout.Enabled = m_edt_bar_layout.EditValue != null;
                Errors.Handle(ex, ErrorTypes.Application, "", false, false);
            }
        }
        finally
        {
            SetViewMode(grid, ctv, chart);
            if (layout != null)
                m_dock_menu.EndUpdate();
        }
    }

    public ReportLayout GetReportLayout()
    {
        ReportLayout layout = new ReportLayout();

        try
        {
            Col.BListCollection repitem = GetListItems();
            foreach (Col.BListItem item in repitem)
            {
                ReportLayoutItemTypes ctrltype = ItemLayout.GetItemType(item.Value);
                ItemLayout repitemlayout = new ItemLayout();
                repitemlayout.ItemType = ctrltype;
                repitemlayout.ItemName = Convert.ToString(item.Tag);
                switch (ctrltype)
                {
                    case ReportLayoutItemTypes.GridControl:
                        GridControl gc = item.Value as GridControl;
                        repitemlayout.LayoutXML = ((GridView)gc.MainView).SaveLayoutToString();
                        repitemlayout.DataSourceMemberInfo.AddKeyValue(ResourceBlob.GetString(2425), DataSourceInfo.Build(gc.DataSource, gc.DataMember));
                        break;
                    case ReportLayoutItemTypes.PivotGridControl:
                        PivotGridControl pc = item.Value as PivotGridControl;
                        repitemlayout.LayoutXML = pc.SaveLayoutToString();
                        repitemlayout.DataSourceMemberInfo.AddKeyValue(ResourceBlob.GetString(2425), DataSourceInfo.Build(pc.DataSource, pc.DataMember));
                        break;
                    case ReportLayoutItemTypes.ChartControl:
                        ChartControl chart = item.Value as ChartControl;
                        repitemlayout.LayoutXML = chart.SaveLayoutToString();
                        repitemlayout.DataSourceMemberInfo.AddKeyValue(ResourceBlob.GetString(2425), DataSourceInfo.Build(chart.DataSource, chart.SeriesDataMember));
                        break;
                }

                layout.ReportLayoutItems.Add(repitemlayout);
            }

            layout.FormLayout = m_dock_menu.SaveLayoutToString();
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
        return layout;
    }
    #endregion

    #region Private Methods

    private void SetData()
    {
        try
        {
            if (_Result != null)
                foreach (DataSet ds in _Result)
                    if (ds.Tables != null)
                        if (ds.Tables.Count > 0)
                        {
                            if (m_is_grid)
                            {
                                if (m_ctrl_grid.DataSource == null)
                                {
                                    m_view_grid.OptionsView.ColumnAutoWidth = false;
                                    m_ctrl_grid.DataSource = ds;
                                    m_ctrl_grid.DataMember = ds.Tables[0].TableName;
                                    m_ctrl_grid.RefreshDataSource();
                                    m_view_grid.BestFitColumns();
                                    m_view_grid.OptionsView.EnableAppearanceEvenRow = true;
                                }
                            }
                            else
                            {
                                if (m_ctrl_pivot.DataSource == null)
                                {
                                    m_ctrl_pivot.DataSource = ds;
                                    m_ctrl_pivot.DataMember = ds.Tables[0].TableName;

                                    foreach (DataColumn cc in ds.Tables[0].Columns)
                                    {
                                        PivotGridField f = m_ctrl_pivot.Fields.Add(cc.ColumnName, PivotArea.FilterArea);
                                        string field_caption = string.Format(ResourceBlob.GetString(2412), cc.ColumnName);
                                        f.Caption = field_caption;
                                        f.Name = field_caption;
                                        f.Visible = false;
                                    }
                                }

                                if (m_ctrl_chart.Visible)
                                    if (m_ctrl_chart.DataSource == null)
                                        m_ctrl_chart.DataSource = m_ctrl_pivot;
                            }
                        }
        }
        catch (Exception)
        {
            throw;
        }
    }

    private void m_chk_group_panel_CheckedChanged(object s, ItemClickEventArgs e)
    {
        if (m_reportlayoutchanging)
            return;

        m_view_grid.OptionsView.ShowGroupPanel = m_chk_group_panel.Checked;
    }

    private void m_chk_footer_CheckedChanged(object s, ItemClickEventArgs e)
    {
        if (m_reportlayoutchanging)
            return;

        m_view_grid.OptionsView.ShowFooter = m_chk_footer.Checked;
    }

    private void m_btn_export_ItemClick(object s, ItemClickEventArgs e)
    {
        try
        {
            if (m_is_grid)
            {
                string str = ExportSettings.Export(m_view_grid, "", e.Item.Caption.Trim(), true, true);
            }
            else
            {
                string str = ExportSettings.Export(m_ctrl_pivot, "", e.Item.Caption.Trim(), true, true);
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
    }

    private void m_btn_print_ItemClick(object s, ItemClickEventArgs e)
    {
        try
        {
            if (m_is_grid)
                m_pl.Component = m_ctrl_grid;
            else
                m_pl.Component = m_ctrl_pivot;

            m_pl.ShowPreview();
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
    }

    private void m_btn_chart_ItemClick(object s, ItemClickEventArgs e)
    {
        ShowChart(m_btn_chart.Down);
    }

    private DevExpress.XtraLayout.Utils.LayoutVisibility GetVisibility(bool value)
    {
        DevExpress.XtraLayout.Utils.LayoutVisibility result = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        if (value)
            result = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        return result;
    }

    private Col.BListCollection GetListItems()
    {
        Col.BListCollection result = new Col.BListCollection();
        GetVisibleItems(this.Controls, ref result);

        foreach (DockPanel dc in m_dock_menu.Panels)
        {
            GetVisibleItems(dc.Controls, ref result);
        }

        return result;
    }

    private void GetVisibleItems(Control.ControlCollection conList, ref Col.BListCollection reportitems)
    {
        foreach (Control c in conList)
        {
            if (c.Name.StartsWith(ResourceBlob.GetString(1)))
            {
                bool tf = c.Visible;
                if (tf)
                    if (c.Parent != null)
                        if (c.Parent.Parent is DockPanel)
                        {
                            DockPanel dock = c.Parent.Parent as DockPanel;
                            tf = !(dock.Visibility == DockVisibility.Hidden);
                        }

                if (tf)
                {
                    Col.BListItem item = new Col.BListItem(Convert.ToString(c.Name), c, c.Name);
                    if (!reportitems.Contains(item.Text))
                        reportitems.Add(item);
                }
            }
            else if (c.Controls != null)
            {
                GetVisibleItems(c.Controls, ref reportitems);
            }
        }
    }

    private void m_btn_edit_layout_ItemClick(object s, ItemClickEventArgs e)
    {
        try
        {
            LayoutEditor.frmFormatGrid dial = new LayoutEditor.frmFormatGrid();
            dial.LayoutEditor.DataSets = _Result;
            Col.BListCollection items = GetListItems();
            dial.LayoutEditor.ReportItems = items;
            dial.LayoutEditor.Viewer = this;
            dial.LayoutEditor.ReportLayout = CurrentReportLayout();
            if (dial.ShowDialog() == DialogResult.OK)
            {
                ReportLayout layout = dial.LayoutEditor.ReportLayout;
                LayoutLoad(layout);
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
    }

    private bool GetDataSource(string oldinfo, string newinfo, ref DataSourceList source, ref int resultid, ref string datasetname, ref string tablename)
    {
        bool result = false;
        try
        {
            if (string.Compare(oldinfo, newinfo) != 0)
            {
                result = true;
                DataSourceInfo.Parse(newinfo, ref source, ref datasetname, ref tablename);
                if (!string.IsNullOrEmpty(datasetname))
                {
                    for (int i = 0; i < _Result.Length; i++)
                    {
                        DataSet ds = _Result[i];
                        if (string.Compare(ds.DataSetName, datasetname) == 0)
                        {
                            resultid = i;
                            break;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
        return result;
    }

    private void m_btn_open_excel_ItemClick(object s, ItemClickEventArgs e)
    {
        OpenInExcel();
    }

    private bool OpenInExcel()
    {
        bool result = false;
        try
        {
            string path = string.Empty;
            if (m_is_grid)
            {
                path = ExportSettings.Export(m_view_grid, "", ResourceBlob.GetString(1947), false, true);
            }
            else
            {
                path = ExportSettings.Export(m_ctrl_pivot, "", ResourceBlob.GetString(1947), false, true);
            }
            Process process = new Process();
            process.StartInfo.FileName = path;
            process.StartInfo.Verb = ResourceBlob.GetString(180);
            process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            process.Start();
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
        return result;
    }

    private void BindChartToPivot()
    {
        try
        {
            m_ctrl_chart.DataSource = null;
            m_ctrl_chart.SeriesDataMember = null;
            m_ctrl_chart.SeriesTemplate.ArgumentDataMember = null;
            m_ctrl_chart.Series.Clear();
            m_ctrl_chart.DataSource = m_ctrl_pivot;
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
    }

    private void BindChartToGrid()
    {
        try
        {
            m_ctrl_chart.DataSource = null;
            m_ctrl_chart.SeriesDataMember = null;
            m_ctrl_chart.Series.Clear();
            m_ctrl_chart.RuntimeSelection = false;
            m_ctrl_chart.RefreshDataOnRepaint = true;
            int i = 1;
            while (i < m_view_grid.Columns.Count)
            {
                try
                {
                    MajorTypes type = m_view_grid.Columns[i].ColumnType.GetMajorType();
                    if (type == MajorTypes.Decimal || type == MajorTypes.Integer)
                    {
                        Series series = new Series(m_view_grid.Columns[i].FieldName, ViewType.Line);
                        series.ArgumentDataMember = m_view_grid.Columns[0].FieldName;
                        series.ValueDataMembers.AddRange(new string[] { m_view_grid.Columns[i].FieldName });
                        series.Label.Visible = false;
                        series.ArgumentScaleType = ScaleType.Qualitative;
                        m_ctrl_chart.Series.Add(series);
                    }
                }
                catch (Exception)
                {
                }
                i++;
            }
            // The chart takes the table the grid shows: its data member, or the first table.
            DataTable table = null;
            if (m_ctrl_grid.DataSource is DataSet)
                table = string.IsNullOrEmpty(m_ctrl_grid.DataMember) ? ((DataSet)m_ctrl_grid.DataSource).Tables[0] : ((DataSet)m_ctrl_grid.DataSource).Tables[m_ctrl_grid.DataMember];
            m_ctrl_chart.DataSource = table;
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
    }

    private void ShowChart(bool value)
    {
        try
        {
            if (value)
            {
                m_dock_chart.Visibility = DockVisibility.Visible;
                if (m_is_grid)
                    BindChartToGrid();
                else
                    BindChartToPivot();
            }
            else
            {
                m_dock_chart.Visibility = DockVisibility.Hidden;
                m_ctrl_chart.DataSource = null;
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
    }

    private void m_ctrl_pivot_CustomChartDataSourceData(object sender, PivotCustomChartDataSourceDataEventArgs e)
    {
        if (e.ItemType == PivotChartItemType.CellItem)
            if (e.Value == DBNull.Value)
                e.Value = 0;
    }

    private void m_btn_save_layout_as_ItemClick(object s, ItemClickEventArgs e)
    {
        CreateNewLayout();
    }

    private void frmViewer_Load(object sender, EventArgs e)
    {
        try
        {
            ReloadReport();
            FillLayoutList(false);
            SetLayoutButtonsEnabled(false);
            if (Report != null && Report.ReportLayouts != null && !string.IsNullOrEmpty(Report.ReportLayouts.DefaultLayout))
                m_edt_bar_layout.EditValue = Report.ReportLayouts.DefaultLayout;
            else
                SetViewMode(true, false, false);
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
    }

    private void m_edt_bar_layout_EditValueChanged(object sender, EventArgs e)
    {
        try
        {
            if (!m_reportlayoutchanging)
            {
                ReportLayout layout = CurrentReportLayout();
                LayoutLoad(layout);
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
    }

    private ReportLayout CurrentReportLayout()
    {
        ReportLayout result = null;
        try
        {
            if (m_edt_bar_layout.EditValue != null)
                result = Report.ReportLayouts[Convert.ToString(m_edt_bar_layout.EditValue).Trim()];
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
        return result;
    }

    private void m_btn_save_layout_ItemClick(object s, ItemClickEventArgs e)
    {
        SaveLayout();
    }

    private void LoadDomain()
    {
        if (m_domain == null)
        {
            int report_id = Report.ReportID;
            Report.GetAppDomain(ref m_domain, string.Concat(ResourceBlob.GetString(2512), report_id.ToString()), false);
        }
    }

    private void CreateGroupSummaryTable()
    {
        ht_ctv_result = new Hashtable();
        tblField = new BReport.Expressions.DataTable();
        ColumnsCollection columns = new ColumnsCollection();
        DataTable schema = new DataTable();
        foreach (GridGroupSummaryItem sumitem in m_view_grid.GroupSummary)
        {
            if (sumitem.SummaryType != SummaryItemType.Custom && sumitem.SummaryType != SummaryItemType.None)
            {
                string fieldname = string.Format(ResourceBlob.GetString(2497), sumitem.SummaryType, sumitem.FieldName);
                DataColumn column = new DataColumn();
                column.ColumnName = fieldname;
                column.DataType = typeof(decimal);
                if (!schema.Columns.Contains(column.ColumnName))
                {
                    schema.Columns.Add(column);
                    ColumnData cdata = new ColumnData();
                    cdata.Name = fieldname;
                    cdata.Type = typeof(decimal);
                    columns.Add(cdata);
                }
            }
        }

        tblField.Load(schema.CreateDataReader());
        tblField.AddColumnsCollection(columns, ResolveTypes.Resolve);
        tblField.AddSourceOwnerData(Report, ResolveTypes.Resolve);
        LoadDomain();
        tblField.AppDomain = m_domain;

        foreach (GridGroupSummaryItem sumitem in m_view_grid.GroupSummary)
        {
            if (sumitem.SummaryType == SummaryItemType.Custom)
            {
                string col_name = sumitem.FieldName.ToUpper().Trim();
                tblField.AddFormula(col_name, false, ResolveTypes.None, ResourceBlob.GetString(2515));
                ht_ctv_result.Add(sumitem.FieldName, col_name);
            }
        }
    }

    private void CreateTotalSummaryTable()
    {
        tblDecimalField = new BReport.Expressions.DataTable();
        sa_grid = new Hashtable();
        ss_grid = new Hashtable();
        ColumnsCollection columns = new ColumnsCollection();
        DataTable schema = new DataTable();
        foreach (GridColumn gc in m_view_grid.Columns)
        {
            foreach (GridColumnSummaryItem sumitem in gc.Summary)
            {
                if (sumitem.SummaryType != SummaryItemType.Custom && sumitem.SummaryType != SummaryItemType.None)
                {
                    string fieldname = string.Format(ResourceBlob.GetString(2497), sumitem.SummaryType, sumitem.FieldName);
                    DataColumn column = new DataColumn();
                    column.ColumnName = fieldname;
                    column.DataType = typeof(decimal);
                    if (!schema.Columns.Contains(column.ColumnName))
                    {
                        schema.Columns.Add(column);
                        ColumnData cdata = new ColumnData();
                        cdata.Name = fieldname;
                        cdata.Type = typeof(decimal);
                        columns.Add(cdata);
                        sa_grid.Add(fieldname, sumitem);
                    }
                }
            }
        }

        tblDecimalField.Load(schema.CreateDataReader());
        tblDecimalField.AddColumnsCollection(columns, ResolveTypes.Resolve);
        tblDecimalField.AddSourceOwnerData(Report, ResolveTypes.Resolve);
        LoadDomain();
        tblDecimalField.AppDomain = m_domain;
        ht_grid_result = new Hashtable();

        foreach (GridColumn gc in m_view_grid.Columns)
        {
            foreach (GridColumnSummaryItem sumitem in gc.Summary)
            {
                if (sumitem.SummaryType == SummaryItemType.Custom)
                {
                    string col_name = sumitem.FieldName.ToUpper().Trim();
                    tblDecimalField.AddFormula(col_name, false, ResolveTypes.None, ResourceBlob.GetString(2515));
                    if (!ss_grid.ContainsKey(col_name))
                    {
                        ss_grid.Add(col_name, sumitem);
                        ht_grid_result.Add(sumitem.FieldName, col_name);
                    }
                }
            }
        }
    }

    private void m_view_grid_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
    {
        try
        {
            if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                if (!m_reportlayoutchanging)
                {
                    GridView view = (GridView)sender;
                    string fieldname = "";
                    GridSummaryItem item = e.Item as GridSummaryItem;
                    if (item != null)
                        fieldname = Convert.ToString(item.FieldName);

                    if (e.IsGroupSummary)
                    {
                        Hashtable values = view.GetGroupSummaryValues(e.GroupRowHandle);
                        foreach (DictionaryEntry entry in values)
                        {
                            GridGroupSummaryItem sumitem = entry.Key as GridGroupSummaryItem;
                            if (sumitem.SummaryType != SummaryItemType.Custom && sumitem.SummaryType != SummaryItemType.None)
                            {
                                string name = string.Format(ResourceBlob.GetString(2497), sumitem.SummaryType, sumitem.FieldName);
                                tblField.SetDataRowFieldValue(name, entry.Value);
                            }
                        }
                        tblField.CalculateValues(true);
                        e.TotalValue = Convert.ToDecimal(tblField.DataRow[Convert.ToString(ht_ctv_result[fieldname])]);
                    }

                    if (e.IsTotalSummary)
                    {
                        if (tblDecimalField == null || string.Compare(m_s_grid, fieldname) != 0)
                        {
                            m_s_grid = fieldname;
                            CreateTotalSummaryTable();
                        }
                        // The summaries' current values are taken and calculated on every pass,
                        // so a filter or regrouping after the first one is reflected.
                        foreach (DictionaryEntry entry in sa_grid)
                        {
                            GridSummaryItem sumitem = entry.Value as GridSummaryItem;
                            if (sumitem != null)
                                if (sumitem.SummaryValue != null)
                                    tblDecimalField.SetDataRowFieldValue(Convert.ToString(entry.Key), sumitem.SummaryValue);
                        }
                        tblDecimalField.CalculateValues(true);
                        e.TotalValue = Convert.ToDecimal(tblDecimalField.DataRow[Convert.ToString(ht_grid_result[fieldname])]);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
    }

    private void m_chk_customize_CheckedChanged(object s, ItemClickEventArgs e)
    {
        try
        {
            if (m_reportlayoutchanging)
                return;

            if (m_is_grid)
            {
                m_view_grid.OptionsBehavior.Editable = m_chk_customize.Checked;
                if (m_chk_customize.Checked)
                    m_view_grid.ShowCustomization();
                else
                    m_view_grid.HideCustomization();
            }
            else if (m_chk_customize.Checked)
            {
                m_ctrl_pivot.ShowCustomization();
            }
            else
            {
                m_ctrl_pivot.HideCustomization();
            }
        }
        catch (Exception)
        {
        }
    }

    private void m_btn_find_DownChanged(object s, ItemClickEventArgs e)
    {
        try
        {
            if (m_reportlayoutchanging)
                return;

            m_view_grid.OptionsFind.AlwaysVisible = m_btn_find.Down;
        }
        catch (Exception)
        {
        }
    }

    private void m_btn_delete_layout_ItemClick(object s, ItemClickEventArgs e)
    {
        DeleteLayout();
    }

    private void m_btn_default_layout_ItemClick(object s, ItemClickEventArgs e)
    {
        SetDefaultLayout();
    }

    private bool ReloadReport()
    {
        bool result = false;
        try
        {
            if (Report != null)
            {
                int n_pos = 0;
                IRtReport report = null;
                RepozenveTro.GetReport(Report.ReportID, ref n_pos, ref report, Modes.View, true, null);
                if (report != null)
                {
                    Report = report;
                    result = true;
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
        return result;
    }

    private void SetLayoutButtonsEnabled(bool value)
    {
        m_btn_default_layout.Enabled = value;
        m_btn_save_layout.Enabled = value;
        m_btn_delete_layout.Enabled = value;
    }

    private int SaveReport()
    {
        return RepozenveTro.SaveReport(Report.ReportID, Report.ReportName, Report.ReportType, !string.IsNullOrEmpty(Report.ReportPath), Report.ReportDescription, Report.GetXML(), Report.DefaultOutputFormat, -1, true, Report.ReportPath, null);
    }

    private bool CreateNewLayout()
    {
        bool result = false;
        try
        {
            if (ReloadReport())
            {
                frmItem dial = new frmItem();
                dial.ItemType = frmItem.ItemTypes.Layout;
                dial.DataExchange += new frmItem.DataExchangeEventHandler(LayoutDialog_DataExchange);
                if (dial.ShowDialog() == DialogResult.OK)
                {
                    if (Report.ReportLayouts == null)
                        Report.ReportLayouts = new ReportLayouts();
                    if (!Report.ReportLayouts.Contains(m_layout_name.Trim()))
                    {
                        ReportLayout layout = GetReportLayout();
                        layout.Name = m_layout_name;
                        Report.ReportLayouts.Add(layout);
                        int report_id = Report.ReportID;
                        result = SaveReport() == report_id;
                        FillLayoutList(false);
                        SelectLayout(m_layout_name);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
        return result;
    }

    private void LayoutDialog_DataExchange(string name, ref object value, ref object error)
    {
        try
        {
            if (name != null && name == ResourceBlob.GetString(2544))
            {
                string layout_name = "";
                try
                {
                    layout_name = Convert.ToString(value);
                }
                catch (Exception)
                {
                }
                if (string.IsNullOrEmpty(layout_name))
                {
                    ValidationError err = new ValidationError(ErrorTypes.Validation);
                    err.Message = ResourceBlob.GetString(2553);
                    error = err;
                }
                if (Report.ReportLayouts != null)
                {
                    if (Report.ReportLayouts.Contains(layout_name.Trim()))
                    {
                        ValidationError err = new ValidationError(ErrorTypes.Validation);
                        err.Message = string.Format(ResourceBlob.GetString(2594), layout_name);
                        error = err;
                        return;
                    }
                }
                m_layout_name = layout_name;
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
    }

    private bool SetDefaultLayout()
    {
        bool result = false;
        try
        {
            if (m_edt_bar_layout.EditValue != null)
            {
                if (ReloadReport())
                {
                    Report.ReportLayouts.DefaultLayout = Convert.ToString(m_edt_bar_layout.EditValue).Trim();
                    int report_id = Report.ReportID;
                    result = SaveReport() == report_id;
                }
            }
            else
            {
                throw new Exception(ResourceBlob.GetString(2647));
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
        return result;
    }

    private void FillLayoutList(bool reselect)
    {
        try
        {
            try
            {
                m_reportlayoutchanging = true;
                Col.BListItem selected = m_edt_bar_layout.EditValue as Col.BListItem;
                m_cbo_layout.Items.Clear();
                if (Report != null)
                {
                    if (Report.ReportLayouts != null)
                    {
                        foreach (ReportLayout layout in Report.ReportLayouts)
                        {
                            Col.BListItem item = new Col.BListItem();
                            item.Text = layout.Name;
                            item.Value = layout.Name;
                            m_cbo_layout.Items.Add(item);
                        }
                        if (reselect && selected != null)
                            SelectLayout(selected.Text);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        finally
        {
            m_reportlayoutchanging = false;
        }
    }

    private void SelectLayout(string layoutname)
    {
        try
        {
            m_edt_bar_layout.EditValue = layoutname;
            bool found = false;
            foreach (Col.BListItem item in m_cbo_layout.Items)
            {
                if (string.Compare(item.Text, layoutname) == 0)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
                m_edt_bar_layout.EditValue = null;
        }
        catch (Exception)
        {
        }
    }

    private bool DeleteLayout()
    {
        bool result = false;
        try
        {
            if (m_edt_bar_layout.EditValue != null)
            {
                string layout_name = Convert.ToString(m_edt_bar_layout.EditValue).Trim();
                if (ReloadReport())
                {
                    if (Report.ReportLayouts != null && Report.ReportLayouts.Contains(layout_name))
                    {
                        Report.ReportLayouts.Remove(layout_name);
                        if (string.Compare(Report.ReportLayouts.DefaultLayout, layout_name, true) == 0)
                            Report.ReportLayouts.DefaultLayout = "";
                        int report_id = Report.ReportID;
                        result = SaveReport() == report_id;
                        FillLayoutList(true);
                    }
                    else
                    {
                        throw new Exception(string.Format(ResourceBlob.GetString(2694), layout_name));
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
        return result;
    }

    private bool SaveLayout()
    {
        bool result = false;
        try
        {
            if (m_edt_bar_layout.EditValue != null)
            {
                if (ReloadReport())
                {
                    string layout_name = Convert.ToString(m_edt_bar_layout.EditValue);
                    if (Report.ReportLayouts == null)
                        Report.ReportLayouts = new ReportLayouts();

                    ReportLayout layout = GetReportLayout();
                    if (Report.ReportLayouts.Contains(layout_name.Trim()))
                    {
                        Report.ReportLayouts[layout_name.Trim()].ReportLayoutItems = layout.ReportLayoutItems;
                        Report.ReportLayouts[layout_name.Trim()].FormLayout = layout.FormLayout;
                    }
                    else
                    {
                        layout.Name = layout_name;
                        Report.ReportLayouts.Add(layout);
                    }
                    int report_id = Report.ReportID;
                    result = SaveReport() == report_id;
                    FillLayoutList(true);
                }
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Application, "", false, false);
        }
        return result;
    }

    private void ApplyViewMode()
    {
        if (m_chk_view_grid.Checked)
        {
            SetViewMode(true, false, false);
            return;
        }
        if (m_chk_view_grid_chart.Checked)
        {
            SetViewMode(true, false, true);
            BindChartToGrid();
            return;
        }
        if (m_chk_view_pivot.Checked)
        {
            SetViewMode(false, true, false);
            return;
        }
        SetViewMode(false, true, true);
        BindChartToPivot();
    }

    private void SetViewMode(bool grid, bool pivot, bool chart)
    {
        m_is_grid = grid;
        m_reportlayoutchanging = true;
        m_ctrl_grid.Visible = grid;
        m_ctrl_pivot.Visible = pivot;
        if (chart)
            m_dock_chart.Visibility = DockVisibility.Visible;
        else
            m_dock_chart.Visibility = DockVisibility.Hidden;

        if (grid || pivot || chart)
            SetData();

        if (pivot && chart)
            m_chk_view_pivot_chart.Checked = true;
        else if (pivot)
            m_chk_view_pivot.Checked = true;
        else if (grid && chart)
            m_chk_view_grid_chart.Checked = true;
        else
            m_chk_view_grid.Checked = true;

        BarItemVisibility visibility = BarItemVisibility.Never;
        if (m_is_grid)
            visibility = BarItemVisibility.Always;
        m_chk_group_panel.Visibility = visibility;
        m_chk_footer.Visibility = visibility;
        m_btn_find.Visibility = visibility;
        m_btn_export_5.Visibility = visibility;
        m_reportlayoutchanging = false;
    }

    private void m_chk_view_CheckedChanged(object s, ItemClickEventArgs e)
    {
        if (!m_reportlayoutchanging)
            ApplyViewMode();
    }

    private void m_btn_reset_panels_ItemClick(object s, ItemClickEventArgs e)
    {
        try
        {
            foreach (DockPanel panel in m_dock_menu.Panels)
            {
                panel.FloatLocation = new Point(0, 0);
            }
        }
        catch (Exception)
        {
        }
    }

    private void m_ctrl_pivot_CellDoubleClick(object sender, PivotCellEventArgs e)
    {
        try
        {
            frmViewer viewer = new frmViewer();
            PivotDrillDownDataSource data = e.CreateDrillDownDataSource();
            viewer.SetData(data);
            viewer.ShowDialog();
            viewer.Dispose();
        }
        catch (Exception)
        {
        }
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        GridLevelNode gridLevelNode1 = new GridLevelNode();
        SuperToolTip superToolTip1 = new SuperToolTip();
        ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
        SuperToolTip superToolTip2 = new SuperToolTip();
        ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();
        SuperToolTip superToolTip3 = new SuperToolTip();
        ToolTipTitleItem toolTipTitleItem3 = new ToolTipTitleItem();
        XYDiagram xyDiagram1 = new XYDiagram();
        Series series1 = new Series();
        PointSeriesLabel pointSeriesLabel1 = new PointSeriesLabel();
        LineSeriesView lineSeriesView1 = new LineSeriesView();
        PointSeriesLabel pointSeriesLabel2 = new PointSeriesLabel();
        LineSeriesView lineSeriesView2 = new LineSeriesView();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(frmViewer));
        this.m_ctrl_grid = new GridControl();
        this.m_view_grid = new GridView();
        this.m_bar_manager = new BarManager(this.components);
        this.m_bar_main = new Bar();
        this.m_btn_export = new BarSubItem();
        this.m_btn_export_1 = new BarButtonItem();
        this.m_btn_export_2 = new BarButtonItem();
        this.m_btn_export_3 = new BarButtonItem();
        this.m_btn_export_4 = new BarButtonItem();
        this.m_btn_export_5 = new BarButtonItem();
        this.m_btn_export_6 = new BarButtonItem();
        this.m_btn_export_7 = new BarButtonItem();
        this.m_btn_export_8 = new BarButtonItem();
        this.m_btn_print = new BarButtonItem();
        this.m_btn_grid_mode = new BarButtonItem();
        this.m_btn_pivot_mode = new BarButtonItem();
        this.m_btn_chart = new BarButtonItem();
        this.m_bar_status = new Bar();
        this.m_bar_view = new Bar();
        this.m_btn_open_excel = new BarButtonItem();
        this.m_chk_group_panel = new BarCheckItem();
        this.m_chk_customize = new BarCheckItem();
        this.m_chk_footer = new BarCheckItem();
        this.m_btn_find = new BarButtonItem();
        this.m_btn_extra = new BarButtonItem();
        this.m_btn_layout_menu = new BarSubItem();
        this.m_btn_edit_layout = new BarButtonItem();
        this.m_btn_default_layout = new BarButtonItem();
        this.m_btn_reset_panels = new BarButtonItem();
        this.m_btn_save_layout = new BarButtonItem();
        this.m_btn_save_layout_as = new BarButtonItem();
        this.m_btn_delete_layout = new BarButtonItem();
        this.m_btn_view_mode = new BarSubItem();
        this.m_chk_view_grid = new BarCheckItem();
        this.m_chk_view_grid_chart = new BarCheckItem();
        this.m_chk_view_pivot = new BarCheckItem();
        this.m_chk_view_pivot_chart = new BarCheckItem();
        this.m_edt_bar_layout = new BarEditItem();
        this.m_cbo_layout = new RepositoryItemComboBox();
        this.barDockControlTop = new BarDockControl();
        this.barDockControlBottom = new BarDockControl();
        this.barDockControlLeft = new BarDockControl();
        this.barDockControlRight = new BarDockControl();
        this.m_dock_menu = new DockManager(this.components);
        this.m_dock_chart = new DockPanel();
        this.m_dock_chart_container = new ControlContainer();
        this.m_ctrl_chart = new ChartControl();
        this.m_image_list = new ImageList(this.components);
        this.m_link_container = new BarLinkContainerItem();
        this.m_lst_items = new BarListItem();
        this.m_btn_item_1 = new BarButtonItem();
        this.m_btn_item_2 = new BarButtonItem();
        this.m_btn_item_3 = new BarButtonItem();
        this.m_btn_item_4 = new BarButtonItem();
        this.m_chk_item = new BarCheckItem();
        this.m_printing_system = new PrintingSystem(this.components);
        this.m_pl = new PrintableComponentLink(this.components);
        this.m_ctrl_pivot = new PivotGridControl();
        ((ISupportInitialize)(this.m_ctrl_grid)).BeginInit();
        ((ISupportInitialize)(this.m_view_grid)).BeginInit();
        ((ISupportInitialize)(this.m_bar_manager)).BeginInit();
        ((ISupportInitialize)(this.m_cbo_layout)).BeginInit();
        ((ISupportInitialize)(this.m_dock_menu)).BeginInit();
        this.m_dock_chart.SuspendLayout();
        this.m_dock_chart_container.SuspendLayout();
        ((ISupportInitialize)(this.m_ctrl_chart)).BeginInit();
        ((ISupportInitialize)(xyDiagram1)).BeginInit();
        ((ISupportInitialize)(series1)).BeginInit();
        ((ISupportInitialize)(pointSeriesLabel1)).BeginInit();
        ((ISupportInitialize)(lineSeriesView1)).BeginInit();
        ((ISupportInitialize)(pointSeriesLabel2)).BeginInit();
        ((ISupportInitialize)(lineSeriesView2)).BeginInit();
        ((ISupportInitialize)(this.m_printing_system)).BeginInit();
        ((ISupportInitialize)(this.m_ctrl_pivot)).BeginInit();
        this.SuspendLayout();
        // 
        // m_ctrl_grid
        // 
        this.m_ctrl_grid.Dock = DockStyle.Fill;
        gridLevelNode1.RelationName = ResourceBlob.GetString(2747);
        this.m_ctrl_grid.LevelTree.Nodes.AddRange(new GridLevelNode[] { gridLevelNode1 });
        this.m_ctrl_grid.Location = new Point(0, 31);
        this.m_ctrl_grid.MainView = this.m_view_grid;
        this.m_ctrl_grid.Name = ResourceBlob.GetString(2760);
        this.m_ctrl_grid.Size = new Size(918, 619);
        this.m_ctrl_grid.TabIndex = 1;
        this.m_ctrl_grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.m_view_grid });
        // 
        // m_view_grid
        // 
        this.m_view_grid.GridControl = this.m_ctrl_grid;
        this.m_view_grid.Name = ResourceBlob.GetString(2781);
        this.m_view_grid.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
        this.m_view_grid.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
        this.m_view_grid.OptionsBehavior.AutoExpandAllGroups = true;
        this.m_view_grid.OptionsBehavior.AllowIncrementalSearch = false;
        this.m_view_grid.OptionsBehavior.ReadOnly = true;
        this.m_view_grid.OptionsPrint.UsePrintStyles = true;
        this.m_view_grid.OptionsSelection.MultiSelect = true;
        this.m_view_grid.OptionsCustomization.AllowRowSizing = true;
        this.m_view_grid.OptionsView.ColumnAutoWidth = false;
        this.m_view_grid.OptionsView.ShowGroupPanel = false;
        this.m_view_grid.OptionsView.ShowIndicator = false;
        this.m_view_grid.CustomSummaryCalculate += new CustomSummaryEventHandler(this.m_view_grid_CustomSummaryCalculate);
        // 
        // m_bar_manager
        // 
        this.m_bar_manager.AllowQuickCustomization = false;
        this.m_bar_manager.Bars.AddRange(new Bar[] { this.m_bar_main, this.m_bar_status, this.m_bar_view });
        this.m_bar_manager.DockControls.Add(this.barDockControlTop);
        this.m_bar_manager.DockControls.Add(this.barDockControlBottom);
        this.m_bar_manager.DockControls.Add(this.barDockControlLeft);
        this.m_bar_manager.DockControls.Add(this.barDockControlRight);
        this.m_bar_manager.DockManager = this.m_dock_menu;
        this.m_bar_manager.Form = this;
        this.m_bar_manager.Images = this.m_image_list;
        this.m_bar_manager.Items.AddRange(new BarItem[] {
            this.m_btn_export,
            this.m_chk_group_panel,
            this.m_chk_footer,
            this.m_btn_export_1,
            this.m_btn_export_2,
            this.m_btn_export_3,
            this.m_btn_export_4,
            this.m_btn_export_5,
            this.m_btn_export_6,
            this.m_btn_export_7,
            this.m_btn_export_8,
            this.m_link_container,
            this.m_btn_print,
            this.m_btn_extra,
            this.m_btn_grid_mode,
            this.m_btn_pivot_mode,
            this.m_btn_chart,
            this.m_btn_edit_layout,
            this.m_btn_open_excel,
            this.m_btn_find,
            this.m_edt_bar_layout,
            this.m_btn_save_layout,
            this.m_btn_save_layout_as,
            this.m_btn_delete_layout,
            this.m_btn_layout_menu,
            this.m_btn_default_layout,
            this.m_chk_customize,
            this.m_btn_view_mode,
            this.m_lst_items,
            this.m_btn_item_1,
            this.m_btn_item_2,
            this.m_btn_item_3,
            this.m_btn_item_4,
            this.m_chk_item,
            this.m_chk_view_grid,
            this.m_chk_view_grid_chart,
            this.m_chk_view_pivot,
            this.m_chk_view_pivot_chart,
            this.m_btn_reset_panels});
        this.m_bar_manager.MaxItemId = 43;
        this.m_bar_manager.MdiMenuMergeStyle = BarMdiMenuMergeStyle.Never;
        this.m_bar_manager.RepositoryItems.AddRange(new RepositoryItem[] { this.m_cbo_layout });
        this.m_bar_manager.StatusBar = this.m_bar_status;
        // 
        // m_bar_main
        // 
        this.m_bar_main.BarName = ResourceBlob.GetString(2798);
        this.m_bar_main.DockCol = 0;
        this.m_bar_main.DockRow = 0;
        this.m_bar_main.DockStyle = BarDockStyle.Top;
        this.m_bar_main.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.m_btn_export),
            new LinkPersistInfo(this.m_btn_print),
            new LinkPersistInfo(this.m_btn_grid_mode, true),
            new LinkPersistInfo(this.m_btn_pivot_mode),
            new LinkPersistInfo(this.m_btn_chart, true)});
        this.m_bar_main.OptionsBar.AllowQuickCustomization = false;
        this.m_bar_main.OptionsBar.DisableClose = true;
        this.m_bar_main.OptionsBar.MultiLine = true;
        this.m_bar_main.OptionsBar.DrawDragBorder = false;
        this.m_bar_main.Text = ResourceBlob.GetString(2798);
        // 
        // m_btn_export
        // 
        this.m_btn_export.Caption = ResourceBlob.GetString(2817);
        this.m_btn_export.Id = 0;
        this.m_btn_export.ImageIndex = 1;
        this.m_btn_export.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.m_btn_export_1),
            new LinkPersistInfo(this.m_btn_export_2),
            new LinkPersistInfo(this.m_btn_export_3),
            new LinkPersistInfo(this.m_btn_export_4),
            new LinkPersistInfo(this.m_btn_export_5),
            new LinkPersistInfo(this.m_btn_export_6),
            new LinkPersistInfo(this.m_btn_export_7),
            new LinkPersistInfo(this.m_btn_export_8)});
        this.m_btn_export.Name = ResourceBlob.GetString(2830);
        this.m_btn_export.PaintStyle = BarItemPaintStyle.CaptionInMenu;
        toolTipTitleItem1.Text = ResourceBlob.GetString(2817);
        superToolTip1.Items.Add(toolTipTitleItem1);
        this.m_btn_export.SuperTip = superToolTip1;
        // 
        // m_btn_export_1
        // 
        this.m_btn_export_1.Caption = ResourceBlob.GetString(2847);
        this.m_btn_export_1.Id = 5;
        this.m_btn_export_1.Name = ResourceBlob.GetString(2854);
        this.m_btn_export_1.ItemClick += new ItemClickEventHandler(this.m_btn_export_ItemClick);
        // 
        // m_btn_export_2
        // 
        this.m_btn_export_2.Caption = ResourceBlob.GetString(2881);
        this.m_btn_export_2.Id = 6;
        this.m_btn_export_2.Name = ResourceBlob.GetString(2890);
        this.m_btn_export_2.ItemClick += new ItemClickEventHandler(this.m_btn_export_ItemClick);
        // 
        // m_btn_export_3
        // 
        this.m_btn_export_3.Caption = ResourceBlob.GetString(2919);
        this.m_btn_export_3.Id = 7;
        this.m_btn_export_3.Name = ResourceBlob.GetString(2940);
        this.m_btn_export_3.ItemClick += new ItemClickEventHandler(this.m_btn_export_ItemClick);
        // 
        // m_btn_export_4
        // 
        this.m_btn_export_4.Caption = ResourceBlob.GetString(2975);
        this.m_btn_export_4.Id = 8;
        this.m_btn_export_4.Name = ResourceBlob.GetString(2996);
        this.m_btn_export_4.ItemClick += new ItemClickEventHandler(this.m_btn_export_ItemClick);
        // 
        // m_btn_export_5
        // 
        this.m_btn_export_5.Caption = ResourceBlob.GetString(3021);
        this.m_btn_export_5.Id = 9;
        this.m_btn_export_5.Name = ResourceBlob.GetString(3028);
        this.m_btn_export_5.ItemClick += new ItemClickEventHandler(this.m_btn_export_ItemClick);
        // 
        // m_btn_export_6
        // 
        this.m_btn_export_6.Caption = ResourceBlob.GetString(3051);
        this.m_btn_export_6.Id = 10;
        this.m_btn_export_6.Name = ResourceBlob.GetString(3058);
        this.m_btn_export_6.ItemClick += new ItemClickEventHandler(this.m_btn_export_ItemClick);
        // 
        // m_btn_export_7
        // 
        this.m_btn_export_7.Caption = ResourceBlob.GetString(3081);
        this.m_btn_export_7.Id = 11;
        this.m_btn_export_7.Name = ResourceBlob.GetString(3088);
        this.m_btn_export_7.ItemClick += new ItemClickEventHandler(this.m_btn_export_ItemClick);
        // 
        // m_btn_export_8
        // 
        this.m_btn_export_8.Caption = ResourceBlob.GetString(3111);
        this.m_btn_export_8.Id = 12;
        this.m_btn_export_8.Name = ResourceBlob.GetString(3120);
        this.m_btn_export_8.ItemClick += new ItemClickEventHandler(this.m_btn_export_ItemClick);
        // 
        // m_btn_print
        // 
        this.m_btn_print.Caption = ResourceBlob.GetString(3145);
        this.m_btn_print.Id = 15;
        this.m_btn_print.ImageIndex = 3;
        this.m_btn_print.Name = ResourceBlob.GetString(3172);
        this.m_btn_print.ItemClick += new ItemClickEventHandler(this.m_btn_print_ItemClick);
        // 
        // m_btn_grid_mode
        // 
        this.m_btn_grid_mode.ButtonStyle = BarButtonStyle.Check;
        this.m_btn_grid_mode.Caption = ResourceBlob.GetString(3201);
        this.m_btn_grid_mode.Down = true;
        this.m_btn_grid_mode.GroupIndex = 1;
        this.m_btn_grid_mode.Id = 17;
        this.m_btn_grid_mode.ImageIndex = 8;
        this.m_btn_grid_mode.Name = ResourceBlob.GetString(3210);
        this.m_btn_grid_mode.Visibility = BarItemVisibility.Never;
        // 
        // m_btn_pivot_mode
        // 
        this.m_btn_pivot_mode.ButtonStyle = BarButtonStyle.Check;
        this.m_btn_pivot_mode.Caption = ResourceBlob.GetString(3225);
        this.m_btn_pivot_mode.Hint = ResourceBlob.GetString(3248);
        this.m_btn_pivot_mode.GroupIndex = 1;
        this.m_btn_pivot_mode.Id = 18;
        this.m_btn_pivot_mode.ImageIndex = 6;
        this.m_btn_pivot_mode.Name = ResourceBlob.GetString(3291);
        this.m_btn_pivot_mode.Visibility = BarItemVisibility.Never;
        // 
        // m_btn_chart
        // 
        this.m_btn_chart.ButtonStyle = BarButtonStyle.Check;
        this.m_btn_chart.Caption = ResourceBlob.GetString(3308);
        this.m_btn_chart.Id = 19;
        this.m_btn_chart.ImageIndex = 7;
        this.m_btn_chart.Name = ResourceBlob.GetString(3319);
        this.m_btn_chart.Visibility = BarItemVisibility.Never;
        this.m_btn_chart.ItemClick += new ItemClickEventHandler(this.m_btn_chart_ItemClick);
        // 
        // m_bar_status
        // 
        this.m_bar_status.BarName = ResourceBlob.GetString(3336);
        this.m_bar_status.CanDockStyle = BarCanDockStyle.Bottom;
        this.m_bar_status.DockCol = 0;
        this.m_bar_status.DockRow = 0;
        this.m_bar_status.DockStyle = BarDockStyle.Bottom;
        this.m_bar_status.OptionsBar.AllowQuickCustomization = false;
        this.m_bar_status.OptionsBar.DrawDragBorder = false;
        this.m_bar_status.OptionsBar.UseWholeRow = true;
        this.m_bar_status.Text = ResourceBlob.GetString(3336);
        this.m_bar_status.Visible = false;
        // 
        // m_bar_view
        // 
        this.m_bar_view.BarName = ResourceBlob.GetString(3357);
        this.m_bar_view.DockCol = 1;
        this.m_bar_view.DockRow = 0;
        this.m_bar_view.DockStyle = BarDockStyle.Top;
        this.m_bar_view.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.m_btn_open_excel),
            new LinkPersistInfo(this.m_chk_group_panel, true),
            new LinkPersistInfo(this.m_chk_customize),
            new LinkPersistInfo(this.m_chk_footer),
            new LinkPersistInfo(this.m_btn_find, true),
            new LinkPersistInfo(this.m_btn_extra, true),
            new LinkPersistInfo(this.m_btn_layout_menu, true),
            new LinkPersistInfo(this.m_edt_bar_layout)});
        this.m_bar_view.OptionsBar.AllowQuickCustomization = false;
        this.m_bar_view.OptionsBar.DisableClose = true;
        this.m_bar_view.OptionsBar.MultiLine = true;
        this.m_bar_view.OptionsBar.DrawDragBorder = false;
        this.m_bar_view.Text = ResourceBlob.GetString(3357);
        // 
        // m_btn_open_excel
        // 
        this.m_btn_open_excel.Caption = ResourceBlob.GetString(3374);
        this.m_btn_open_excel.Hint = ResourceBlob.GetString(3401);
        this.m_btn_open_excel.Id = 21;
        this.m_btn_open_excel.ImageIndex = 4;
        this.m_btn_open_excel.Name = ResourceBlob.GetString(3456);
        this.m_btn_open_excel.ItemClick += new ItemClickEventHandler(this.m_btn_open_excel_ItemClick);
        // 
        // m_chk_group_panel
        // 
        this.m_chk_group_panel.Caption = ResourceBlob.GetString(3473);
        this.m_chk_group_panel.Id = 3;
        this.m_chk_group_panel.ImageIndex = 0;
        this.m_chk_group_panel.Name = ResourceBlob.GetString(3490);
        toolTipTitleItem2.Text = ResourceBlob.GetString(3511);
        superToolTip2.Items.Add(toolTipTitleItem2);
        this.m_chk_group_panel.SuperTip = superToolTip2;
        this.m_chk_group_panel.CheckedChanged += new ItemClickEventHandler(this.m_chk_group_panel_CheckedChanged);
        // 
        // m_chk_customize
        // 
        this.m_chk_customize.Caption = ResourceBlob.GetString(3522);
        this.m_chk_customize.Id = 30;
        this.m_chk_customize.Name = ResourceBlob.GetString(3535);
        this.m_chk_customize.CheckedChanged += new ItemClickEventHandler(this.m_chk_customize_CheckedChanged);
        // 
        // m_chk_footer
        // 
        this.m_chk_footer.Caption = ResourceBlob.GetString(3552);
        this.m_chk_footer.Id = 4;
        this.m_chk_footer.ImageIndex = 2;
        this.m_chk_footer.Name = ResourceBlob.GetString(3565);
        toolTipTitleItem3.Text = ResourceBlob.GetString(3582);
        superToolTip3.Items.Add(toolTipTitleItem3);
        this.m_chk_footer.SuperTip = superToolTip3;
        this.m_chk_footer.CheckedChanged += new ItemClickEventHandler(this.m_chk_footer_CheckedChanged);
        // 
        // m_btn_find
        // 
        this.m_btn_find.ButtonStyle = BarButtonStyle.Check;
        this.m_btn_find.Caption = ResourceBlob.GetString(3603);
        this.m_btn_find.Id = 22;
        this.m_btn_find.ImageIndex = 9;
        this.m_btn_find.Name = ResourceBlob.GetString(3612);
        this.m_btn_find.DownChanged += new ItemClickEventHandler(this.m_btn_find_DownChanged);
        // 
        // m_btn_extra
        // 
        this.m_btn_extra.Caption = ResourceBlob.GetString(3627);
        this.m_btn_extra.Id = 16;
        this.m_btn_extra.ImageIndex = 5;
        this.m_btn_extra.Name = ResourceBlob.GetString(3642);
        this.m_btn_extra.Visibility = BarItemVisibility.Never;
        // 
        // m_btn_layout_menu
        // 
        this.m_btn_layout_menu.Caption = ResourceBlob.GetString(3663);
        this.m_btn_layout_menu.Id = 27;
        this.m_btn_layout_menu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.m_btn_edit_layout),
            new LinkPersistInfo(this.m_btn_default_layout),
            new LinkPersistInfo(this.m_btn_reset_panels),
            new LinkPersistInfo(this.m_btn_save_layout, true),
            new LinkPersistInfo(this.m_btn_save_layout_as),
            new LinkPersistInfo(this.m_btn_delete_layout, true),
            new LinkPersistInfo(this.m_btn_view_mode)});
        this.m_btn_layout_menu.Name = ResourceBlob.GetString(3678);
        // 
        // m_btn_edit_layout
        // 
        this.m_btn_edit_layout.Caption = ResourceBlob.GetString(3695);
        this.m_btn_edit_layout.Id = 20;
        this.m_btn_edit_layout.ImageIndex = 10;
        this.m_btn_edit_layout.Name = ResourceBlob.GetString(3716);
        this.m_btn_edit_layout.ItemClick += new ItemClickEventHandler(this.m_btn_edit_layout_ItemClick);
        // 
        // m_btn_default_layout
        // 
        this.m_btn_default_layout.Caption = ResourceBlob.GetString(3735);
        this.m_btn_default_layout.Id = 28;
        this.m_btn_default_layout.Name = ResourceBlob.GetString(3764);
        this.m_btn_default_layout.ItemClick += new ItemClickEventHandler(this.m_btn_default_layout_ItemClick);
        // 
        // m_btn_reset_panels
        // 
        this.m_btn_reset_panels.Caption = ResourceBlob.GetString(3795);
        this.m_btn_reset_panels.Id = 42;
        this.m_btn_reset_panels.Name = ResourceBlob.GetString(3806);
        this.m_btn_reset_panels.ItemClick += new ItemClickEventHandler(this.m_btn_reset_panels_ItemClick);
        // 
        // m_btn_save_layout
        // 
        this.m_btn_save_layout.Caption = ResourceBlob.GetString(3835);
        this.m_btn_save_layout.Id = 24;
        this.m_btn_save_layout.Name = ResourceBlob.GetString(3844);
        this.m_btn_save_layout.ItemClick += new ItemClickEventHandler(this.m_btn_save_layout_ItemClick);
        // 
        // m_btn_save_layout_as
        // 
        this.m_btn_save_layout_as.Caption = ResourceBlob.GetString(3859);
        this.m_btn_save_layout_as.Id = 25;
        this.m_btn_save_layout_as.Name = ResourceBlob.GetString(3882);
        this.m_btn_save_layout_as.ItemClick += new ItemClickEventHandler(this.m_btn_save_layout_as_ItemClick);
        // 
        // m_btn_delete_layout
        // 
        this.m_btn_delete_layout.Caption = ResourceBlob.GetString(3901);
        this.m_btn_delete_layout.Id = 26;
        this.m_btn_delete_layout.Name = ResourceBlob.GetString(3914);
        this.m_btn_delete_layout.ItemClick += new ItemClickEventHandler(this.m_btn_delete_layout_ItemClick);
        // 
        // m_btn_view_mode
        // 
        this.m_btn_view_mode.Caption = ResourceBlob.GetString(3933);
        this.m_btn_view_mode.Id = 31;
        this.m_btn_view_mode.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.m_chk_view_grid),
            new LinkPersistInfo(this.m_chk_view_grid_chart),
            new LinkPersistInfo(this.m_chk_view_pivot),
            new LinkPersistInfo(this.m_chk_view_pivot_chart)});
        this.m_btn_view_mode.Name = ResourceBlob.GetString(3956);
        // 
        // m_chk_view_grid
        // 
        this.m_chk_view_grid.Caption = ResourceBlob.GetString(3979);
        this.m_chk_view_grid.Checked = true;
        this.m_chk_view_grid.GroupIndex = 1;
        this.m_chk_view_grid.Id = 38;
        this.m_chk_view_grid.Name = ResourceBlob.GetString(3990);
        this.m_chk_view_grid.CheckedChanged += new ItemClickEventHandler(this.m_chk_view_CheckedChanged);
        // 
        // m_chk_view_grid_chart
        // 
        this.m_chk_view_grid_chart.Caption = ResourceBlob.GetString(4007);
        this.m_chk_view_grid_chart.GroupIndex = 1;
        this.m_chk_view_grid_chart.Id = 39;
        this.m_chk_view_grid_chart.Name = ResourceBlob.GetString(4034);
        this.m_chk_view_grid_chart.CheckedChanged += new ItemClickEventHandler(this.m_chk_view_CheckedChanged);
        // 
        // m_chk_view_pivot
        // 
        this.m_chk_view_pivot.Caption = ResourceBlob.GetString(4061);
        this.m_chk_view_pivot.GroupIndex = 1;
        this.m_chk_view_pivot.Id = 40;
        this.m_chk_view_pivot.Name = ResourceBlob.GetString(4084);
        this.m_chk_view_pivot.CheckedChanged += new ItemClickEventHandler(this.m_chk_view_CheckedChanged);
        // 
        // m_chk_view_pivot_chart
        // 
        this.m_chk_view_pivot_chart.Caption = ResourceBlob.GetString(4111);
        this.m_chk_view_pivot_chart.GroupIndex = 1;
        this.m_chk_view_pivot_chart.Id = 41;
        this.m_chk_view_pivot_chart.Name = ResourceBlob.GetString(4150);
        this.m_chk_view_pivot_chart.CheckedChanged += new ItemClickEventHandler(this.m_chk_view_CheckedChanged);
        // 
        // m_edt_bar_layout
        // 
        this.m_edt_bar_layout.Caption = ResourceBlob.GetString(4187);
        this.m_edt_bar_layout.Edit = this.m_cbo_layout;
        this.m_edt_bar_layout.Id = 23;
        this.m_edt_bar_layout.Name = ResourceBlob.GetString(4212);
        this.m_edt_bar_layout.Width = 210;
        this.m_edt_bar_layout.EditValueChanged += new EventHandler(this.m_edt_bar_layout_EditValueChanged);
        // 
        // m_cbo_layout
        // 
        this.m_cbo_layout.AutoHeight = false;
        this.m_cbo_layout.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.m_cbo_layout.Name = ResourceBlob.GetString(4233);
        this.m_cbo_layout.TextEditStyle = TextEditStyles.DisableTextEditor;
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = DockStyle.Top;
        this.barDockControlTop.Location = new Point(0, 0);
        this.barDockControlTop.Size = new Size(918, 31);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = DockStyle.Bottom;
        this.barDockControlBottom.Location = new Point(0, 650);
        this.barDockControlBottom.Size = new Size(918, 23);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = DockStyle.Left;
        this.barDockControlLeft.Location = new Point(0, 31);
        this.barDockControlLeft.Size = new Size(0, 619);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = DockStyle.Right;
        this.barDockControlRight.Location = new Point(918, 31);
        this.barDockControlRight.Size = new Size(0, 619);
        // 
        // m_dock_menu
        // 
        this.m_dock_menu.Form = this;
        this.m_dock_menu.MenuManager = this.m_bar_manager;
        this.m_dock_menu.RootPanels.AddRange(new DockPanel[] { this.m_dock_chart });
        this.m_dock_menu.TopZIndexControls.AddRange(new string[] {
            ResourceBlob.GetString(4256),
            ResourceBlob.GetString(4325),
            ResourceBlob.GetString(4414),
            ResourceBlob.GetString(4475),
            ResourceBlob.GetString(4560)});
        // 
        // m_dock_chart
        // 
        this.m_dock_chart.Controls.Add(this.m_dock_chart_container);
        this.m_dock_chart.Dock = DockingStyle.Bottom;
        this.m_dock_chart.FloatSize = new Size(443, 241);
        this.m_dock_chart.FloatVertical = true;
        this.m_dock_chart.ID = new Guid(ResourceBlob.GetString(4641));
        this.m_dock_chart.Location = new Point(0, 371);
        this.m_dock_chart.Name = ResourceBlob.GetString(4714);
        this.m_dock_chart.OriginalSize = new Size(200, 279);
        this.m_dock_chart.Size = new Size(918, 279);
        this.m_dock_chart.Text = ResourceBlob.GetString(3308);
        // 
        // m_dock_chart_container
        // 
        this.m_dock_chart_container.Controls.Add(this.m_ctrl_chart);
        this.m_dock_chart_container.Location = new Point(4, 23);
        this.m_dock_chart_container.Name = ResourceBlob.GetString(4729);
        this.m_dock_chart_container.Size = new Size(910, 252);
        this.m_dock_chart_container.TabIndex = 0;
        // 
        // m_ctrl_chart
        // 
        xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
        xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
        xyDiagram1.AxisX.VisibleInPanesSerializable = ResourceBlob.GetString(4770);
        xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
        xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
        xyDiagram1.AxisY.VisibleInPanesSerializable = ResourceBlob.GetString(4770);
        this.m_ctrl_chart.Diagram = xyDiagram1;
        this.m_ctrl_chart.Dock = DockStyle.Fill;
        this.m_ctrl_chart.Location = new Point(0, 0);
        this.m_ctrl_chart.Name = ResourceBlob.GetString(4775);
        pointSeriesLabel1.LineVisible = true;
        series1.Label = pointSeriesLabel1;
        series1.Name = ResourceBlob.GetString(4796);
        series1.View = lineSeriesView1;
        this.m_ctrl_chart.SeriesSerializable = new Series[] { series1 };
        pointSeriesLabel2.LineVisible = true;
        this.m_ctrl_chart.SeriesTemplate.Label = pointSeriesLabel2;
        this.m_ctrl_chart.SeriesTemplate.View = lineSeriesView2;
        this.m_ctrl_chart.Size = new Size(910, 252);
        this.m_ctrl_chart.TabIndex = 5;
        // 
        // m_image_list
        // 
        this.m_image_list.ImageStream = ((ImageListStreamer)(resources.GetObject(ResourceBlob.GetString(4813))));
        this.m_image_list.TransparentColor = Color.Transparent;
        this.m_image_list.Images.SetKeyName(0, ResourceBlob.GetString(4858));
        this.m_image_list.Images.SetKeyName(1, ResourceBlob.GetString(4883));
        this.m_image_list.Images.SetKeyName(2, ResourceBlob.GetString(4904));
        this.m_image_list.Images.SetKeyName(3, ResourceBlob.GetString(4925));
        this.m_image_list.Images.SetKeyName(4, ResourceBlob.GetString(4948));
        this.m_image_list.Images.SetKeyName(5, ResourceBlob.GetString(4967));
        this.m_image_list.Images.SetKeyName(6, ResourceBlob.GetString(4990));
        this.m_image_list.Images.SetKeyName(7, ResourceBlob.GetString(5009));
        this.m_image_list.Images.SetKeyName(8, ResourceBlob.GetString(5028));
        this.m_image_list.Images.SetKeyName(9, ResourceBlob.GetString(5059));
        this.m_image_list.Images.SetKeyName(10, ResourceBlob.GetString(5076));
        // 
        // m_link_container
        // 
        this.m_link_container.Caption = ResourceBlob.GetString(5093);
        this.m_link_container.Id = 14;
        this.m_link_container.Name = ResourceBlob.GetString(5102);
        // 
        // m_lst_items
        // 
        this.m_lst_items.Caption = ResourceBlob.GetString(5145);
        this.m_lst_items.Id = 32;
        this.m_lst_items.Name = ResourceBlob.GetString(5145);
        // 
        // m_btn_item_1
        // 
        this.m_btn_item_1.Caption = ResourceBlob.GetString(3201);
        this.m_btn_item_1.Id = 33;
        this.m_btn_item_1.Name = ResourceBlob.GetString(5170);
        // 
        // m_btn_item_2
        // 
        this.m_btn_item_2.Caption = ResourceBlob.GetString(4061);
        this.m_btn_item_2.Id = 34;
        this.m_btn_item_2.Name = ResourceBlob.GetString(5199);
        // 
        // m_btn_item_3
        // 
        this.m_btn_item_3.Caption = ResourceBlob.GetString(5228);
        this.m_btn_item_3.Id = 35;
        this.m_btn_item_3.Name = ResourceBlob.GetString(5253);
        // 
        // m_btn_item_4
        // 
        this.m_btn_item_4.Caption = ResourceBlob.GetString(4111);
        this.m_btn_item_4.Id = 36;
        this.m_btn_item_4.Name = ResourceBlob.GetString(5282);
        // 
        // m_chk_item
        // 
        this.m_chk_item.Caption = ResourceBlob.GetString(3201);
        this.m_chk_item.Id = 37;
        this.m_chk_item.Name = ResourceBlob.GetString(5311);
        // 
        // m_printing_system
        // 
        this.m_printing_system.Links.AddRange(new object[] { this.m_pl });
        // 
        // m_pl
        // 
        this.m_pl.Component = this.m_ctrl_grid;
        this.m_pl.ImageCollection.ImageStream = ((ImageCollectionStreamer)(resources.GetObject(ResourceBlob.GetString(5338))));
        this.m_pl.PrintingSystem = this.m_printing_system;
        this.m_pl.PrintingSystemBase = this.m_printing_system;
        // 
        // m_ctrl_pivot
        // 
        this.m_ctrl_pivot.Dock = DockStyle.Fill;
        this.m_ctrl_pivot.Location = new Point(0, 31);
        this.m_ctrl_pivot.Name = ResourceBlob.GetString(5441);
        this.m_ctrl_pivot.OptionsCustomization.AllowFilterInCustomizationForm = true;
        this.m_ctrl_pivot.OptionsCustomization.AllowSortInCustomizationForm = true;
        this.m_ctrl_pivot.OptionsCustomization.CustomizationFormStyle = DevExpress.XtraPivotGrid.Customization.CustomizationFormStyle.Excel2007;
        this.m_ctrl_pivot.OptionsCustomization.DeferredUpdates = true;
        this.m_ctrl_pivot.Size = new Size(918, 340);
        this.m_ctrl_pivot.TabIndex = 4;
        this.m_ctrl_pivot.CustomChartDataSourceData += new PivotCustomChartDataSourceDataEventHandler(this.m_ctrl_pivot_CustomChartDataSourceData);
        this.m_ctrl_pivot.CellDoubleClick += new PivotCellEventHandler(this.m_ctrl_pivot_CellDoubleClick);
        // 
        // frmViewer
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(918, 673);
        this.Controls.Add(this.m_ctrl_pivot);
        this.Controls.Add(this.m_dock_chart);
        this.Controls.Add(this.m_ctrl_grid);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Name = ResourceBlob.GetString(5472);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = ResourceBlob.GetString(5491);
        this.Load += new EventHandler(this.frmViewer_Load);
        ((ISupportInitialize)(this.m_ctrl_grid)).EndInit();
        ((ISupportInitialize)(this.m_view_grid)).EndInit();
        ((ISupportInitialize)(this.m_bar_manager)).EndInit();
        ((ISupportInitialize)(this.m_cbo_layout)).EndInit();
        ((ISupportInitialize)(this.m_dock_menu)).EndInit();
        this.m_dock_chart.ResumeLayout(false);
        this.m_dock_chart_container.ResumeLayout(false);
        ((ISupportInitialize)(xyDiagram1)).EndInit();
        ((ISupportInitialize)(pointSeriesLabel1)).EndInit();
        ((ISupportInitialize)(lineSeriesView1)).EndInit();
        ((ISupportInitialize)(series1)).EndInit();
        ((ISupportInitialize)(pointSeriesLabel2)).EndInit();
        ((ISupportInitialize)(lineSeriesView2)).EndInit();
        ((ISupportInitialize)(this.m_ctrl_chart)).EndInit();
        ((ISupportInitialize)(this.m_printing_system)).EndInit();
        ((ISupportInitialize)(this.m_ctrl_pivot)).EndInit();
        this.ResumeLayout(false);
    }
}

// Stand-in for DevExpress WinForms (namespaces DevExpress.XtraGrid, .Columns, .Views.Base, .Views.Grid,
// .Views.Grid.ViewInfo and DevExpress.XtraEditors.Design), written for this project from its callers; not the
// vendor's code. GridControl is a DataGridView; its MainView (a GridView) maps its columns onto the
// DataGridView's columns and row handles onto DataGridView row indexes, and raises the view events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        /// <summary>The row handle of "no row".</summary>
        public const int InvalidRowHandle = int.MinValue;
        BaseView mainView;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            BackgroundColor = SystemColors.Window;
        }
        public BaseView MainView
        {
            get => mainView;
            set { mainView = value; if (value != null) { value.GridControl = this; if (!ViewCollection.Contains(value)) ViewCollection.Add(value); } }
        }
        internal GridView MainGridView => mainView as GridView;
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public GridControlNavigator EmbeddedNavigator { get; } = new GridControlNavigator();
        public bool UseEmbeddedNavigator { get; set; }
        public object MenuManager { get; set; }
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public new object DataSource
        {
            get => base.DataSource;
            set { base.DataSource = value; MainGridView?.OnDataSourceChanged(); }
        }
        public new string DataMember
        {
            get => base.DataMember;
            set { base.DataMember = value; MainGridView?.OnDataSourceChanged(); }
        }
        public void BeginInit() => ((ISupportInitialize)this).BeginInit();
        public void EndInit() { ((ISupportInitialize)this).EndInit(); MainGridView?.Sync(); }
        public void ForceInitialize() => MainGridView?.Sync();
        public void RefreshDataSource() { var cm = DataSource == null || BindingContext == null ? null : BindingContext[DataSource, DataMember] as CurrencyManager; cm?.Refresh(); MainGridView?.Sync(); Refresh(); }
    }

    public class GridControlNavigator { public string Text { get; set; } = ""; public bool Visible { get; set; } }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
        public new int Add(BaseView view) { base.Add(view); return Count - 1; }
    }

    public class GridLevelNode
    {
        public string RelationName { get; set; } = "";
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }
    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (var n in nodes) Add(n); }
    }
    public class GridLevelTree : GridLevelNode { }

    public class GridSummaryItem
    {
        public string FieldName { get; set; } = "";
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string DisplayFormat { get; set; } = "";
        /// <summary>The value the summary came to (GridView.LayoutChanged computes it).</summary>
        public object SummaryValue { get; internal set; }
    }
    public class GridGroupSummaryItem : GridSummaryItem { }
    public class GridGroupSummaryItemCollection : Collection<GridGroupSummaryItem>
    {
        public void AddRange(GridGroupSummaryItem[] items) { foreach (var i in items) Add(i); }
    }

    public class OptionsLayoutColumns
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreLayout { get; set; } = true;
    }
    public class OptionsLayoutGrid : OptionsLayoutBase
    {
        public OptionsLayoutColumns Columns { get; } = new OptionsLayoutColumns();
        public bool StoreAppearance { get; set; }
        public bool StoreAllOptions { get; set; }
        public bool StoreDataSettings { get; set; } = true;
        public bool StoreVisualOptions { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        internal Action Changed;
        bool allowEdit = true, readOnly;
        public bool AllowEdit { get => allowEdit; set { allowEdit = value; Changed?.Invoke(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowShowHide { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
    }
    public class OptionsColumnFilter { public bool AllowFilter { get; set; } = true; public bool AllowAutoFilter { get; set; } = true; }

    /// <summary>A column of a grid view; shown as a DataGridView column while Visible.</summary>
    public partial class GridColumn : Component
    {
        string caption, fieldName = "", unboundExpression = "";
        bool visible; int visibleIndex = -1, width = 75;
        UnboundColumnType unboundType = UnboundColumnType.Bound;
        internal DataGridViewColumn GridColumnCore;
        public GridColumn() { OptionsColumn.Changed = Changed; }
        internal ColumnView OwnerView;
        void Changed() => OwnerView?.ColumnChanged(this);
        public string Name { get; set; } = "";
        public string Caption { get => caption ?? fieldName; set { caption = value; Changed(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public bool Visible { get => visible; set { if (visible == value) return; visible = value; if (value && visibleIndex < 0) visibleIndex = int.MaxValue; if (!value) visibleIndex = -1; Changed(); } }
        public int VisibleIndex { get => visible ? visibleIndex : -1; set { visibleIndex = value; visible = value >= 0; Changed(); } }
        public int Width { get => width; set { width = value; Changed(); } }
        public int MaxWidth { get; set; }
        public StringAlignment ImageAlignment { get; set; }
        public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }
        public int MinWidth { get; set; }
        public int VisibleWidth => visible ? (GridColumnCore?.Width ?? width) : 0;
        public int AbsoluteIndex => OwnerView == null ? -1 : OwnerView.Columns.IndexOf(this);
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public UnboundColumnType UnboundType { get => unboundType; set { unboundType = value; Changed(); } }
        public string UnboundExpression { get => unboundExpression; set { unboundExpression = value ?? ""; Changed(); } }
        public bool ShowUnboundExpressionMenu { get; set; }
        public BaseView View => OwnerView;
        /// <summary>The type of the values: the data column's type, or the unbound type.</summary>
        public Type ColumnType
        {
            get
            {
                switch (unboundType)
                {
                    case UnboundColumnType.Integer: return typeof(int);
                    case UnboundColumnType.Decimal: return typeof(decimal);
                    case UnboundColumnType.DateTime: return typeof(DateTime);
                    case UnboundColumnType.String: return typeof(string);
                    case UnboundColumnType.Boolean: return typeof(bool);
                    case UnboundColumnType.Object: return typeof(object);
                }
                var t = OwnerView?.SourceTable;
                return t != null && t.Columns.Contains(fieldName) ? t.Columns[fieldName].DataType : typeof(object);
            }
        }
        public override string ToString() => Caption;
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }
        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName) ?? ColumnByName(fieldName);
        public GridColumn ColumnByFieldName(string fieldName) { foreach (var c in this) if (c.FieldName == fieldName) return c; return null; }
        public GridColumn ColumnByName(string name) { foreach (var c in this) if (c.Name == name) return c; return null; }
        public new int Add(GridColumn column) { base.Add(column); return Count - 1; }
        public GridColumn AddField(string fieldName) { var c = new GridColumn { FieldName = fieldName }; Add(c); return c; }
        public GridColumn AddVisible(string fieldName) { var c = new GridColumn { FieldName = fieldName, Visible = true }; Add(c); return c; }
        public void AddRange(GridColumn[] columns) { view.BeginUpdate(); try { foreach (var c in columns) Add(c); } finally { view.EndUpdate(); } }
        protected override void InsertItem(int index, GridColumn item) { item.OwnerView = view; base.InsertItem(index, item); view.ColumnsChanged(); }
        protected override void RemoveItem(int index) { this[index].OwnerView = null; base.RemoveItem(index); view.ColumnsChanged(); }
        protected override void ClearItems() { foreach (var c in this) c.OwnerView = null; base.ClearItems(); view.ColumnsChanged(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; } public GridColumn Column { get; } public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class ColumnEventArgs : EventArgs { public ColumnEventArgs(GridColumn column) { Column = column; } public GridColumn Column { get; } }
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prev, int focused) { PrevFocusedRowHandle = prev; FocusedRowHandle = focused; }
        public int PrevFocusedRowHandle { get; } public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prev, GridColumn focused) { PrevFocusedColumn = prev; FocusedColumn = focused; }
        public GridColumn PrevFocusedColumn { get; } public GridColumn FocusedColumn { get; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetData, object row)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; IsGetData = isGetData; Row = row; }
        public GridColumn Column { get; } public int ListSourceRowIndex { get; } public object Value { get; set; }
        public bool IsGetData { get; } public bool IsSetData => !IsGetData; public object Row { get; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }

    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText) { RowHandle = rowHandle; Row = row; ErrorText = errorText; }
        public int RowHandle { get; } public object Row { get; } public string ErrorText { get; set; }
        public string WindowCaption { get; set; } = "";
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; } public object Row { get; }
        public bool Valid { get; set; } = true; public string ErrorText { get; set; } = "";
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow, bool visible) { ListSourceRow = listSourceRow; Visible = visible; }
        public int ListSourceRow { get; } public bool Visible { get; set; } public bool Handled { get; set; }
    }
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public class UnboundExpressionEditorEventArgs : EventArgs
    {
        public UnboundExpressionEditorEventArgs(XtraEditors.Design.ExpressionEditorForm form, GridColumn column) { ExpressionEditorForm = form; Column = column; }
        public XtraEditors.Design.ExpressionEditorForm ExpressionEditorForm { get; }
        public GridColumn Column { get; }
        public bool ShowExpressionEditor { get; set; } = true;
    }
    public delegate void UnboundExpressionEditorEventHandler(object sender, UnboundExpressionEditorEventArgs e);

    /// <summary>A view of a grid control.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl grid;
        public GridControl GridControl { get => grid; set { if (grid == value) return; grid = value; OnGridControlChanged(); } }
        protected virtual void OnGridControlChanged() { }
        public string Name { get; set; } = "";
        public string ViewCaption { get; set; } = "";
        public string LevelName { get; internal set; } = "";
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public abstract void SaveLayoutToStream(Stream stream, OptionsLayoutBase options);
        public abstract void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options);
        public void SaveLayoutToStream(Stream stream) => SaveLayoutToStream(stream, new OptionsLayoutGrid());
        public void RestoreLayoutFromStream(Stream stream) => RestoreLayoutFromStream(stream, new OptionsLayoutGrid());
        public void SaveLayoutToXml(string file) => SaveLayoutToXml(file, new OptionsLayoutGrid());
        public void SaveLayoutToXml(string file, OptionsLayoutBase options) { using (var f = File.Create(file)) SaveLayoutToStream(f, options); }
        public void RestoreLayoutFromXml(string file) => RestoreLayoutFromXml(file, new OptionsLayoutGrid());
        public void RestoreLayoutFromXml(string file, OptionsLayoutBase options) { using (var f = File.OpenRead(file)) RestoreLayoutFromStream(f, options); }
    }

    /// <summary>A view with columns and rows; row handles are the DataGridView's row indexes.</summary>
    public abstract class ColumnView : BaseView
    {
        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            DataController = new BaseGridController(() => CloseEditor(), () => GridControl?.RefreshDataSource());
        }
        public GridColumnCollection Columns { get; }
        public BaseGridController DataController { get; }
        internal DataTable SourceTable
        {
            get
            {
                object ds = GridControl?.DataSource;
                if (ds is DataSet set) ds = string.IsNullOrEmpty(GridControl.DataMember) ? (set.Tables.Count > 0 ? set.Tables[0] : null) : set.Tables[GridControl.DataMember];
                if (ds is DataView dv) return dv.Table;
                if (ds is BindingSource bs && bs.List is DataView bdv) return bdv.Table;
                return ds as DataTable;
            }
        }
        protected int updating;
        public void BeginUpdate() => updating++;
        public void EndUpdate() { if (updating > 0 && --updating == 0) Sync(); }
        public override void BeginInit() => BeginUpdate();
        public override void EndInit() => EndUpdate();
        internal virtual void ColumnChanged(GridColumn c) { if (updating == 0) Sync(); }
        internal virtual void ColumnsChanged() { if (updating == 0) Sync(); }
        internal abstract void Sync();
        public abstract int FocusedRowHandle { get; set; }
        public abstract GridColumn FocusedColumn { get; set; }
        public abstract void CloseEditor();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public class GridOptionsBehavior
    {
        internal Action Changed;
        bool editable = true, readOnly;
        public bool Editable { get => editable; set { editable = value; Changed?.Invoke(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AlignGroupSummaryInGroupRow { get; set; } = DefaultBoolean.Default;
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool AutoExpandAllGroups { get; set; }
    }
    public class GridOptionsCustomization { public bool AllowColumnMoving { get; set; } = true; public bool AllowGroup { get; set; } = true; public bool AllowFilter { get; set; } = true; public bool AllowSort { get; set; } = true; public bool AllowRowSizing { get; set; } }
    public class GridOptionsDetail { public bool EnableMasterViewMode { get; set; } = true; }
    public class GridOptionsSelection { internal Action Changed; bool multi; public bool MultiSelect { get => multi; set { multi = value; Changed?.Invoke(); } } public bool EnableAppearanceFocusedCell { get; set; } = true; }
    public class GridOptionsView
    {
        internal Action Changed;
        bool autoWidth = true, indicator = true;
        public bool ColumnAutoWidth { get => autoWidth; set { autoWidth = value; Changed?.Invoke(); } }
        public bool ShowIndicator { get => indicator; set { indicator = value; Changed?.Invoke(); } }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowVertLines { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public DefaultBoolean ShowHorizontalLines { get; set; } = DefaultBoolean.Default;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowPreview { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public DevExpress.XtraGrid.Views.Base.GridAnimationType AnimationType { get; set; }
    }
    /// <summary>The appearances of a grid view's parts.</summary>
    public class GridViewAppearances { public AppearanceObject Row { get; } = new AppearanceObject(); }

    /// <summary>A table view of the grid control's DataGridView.</summary>
    public partial class GridView : ColumnView
    {
        bool syncing, wired;
        int lastRow = GridControl.InvalidRowHandle;
        GridColumn lastColumn;

        public GridView()
        {
            OptionsBehavior.Changed = OptionsView.Changed = OptionsSelection.Changed = () => { if (updating == 0) Sync(); };
        }
        public GridView(GridControl grid) : this() { GridControl = grid; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public string PreviewFieldName { get; set; } = "";
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public event EventHandler DataSourceChanged;
        /// <summary>The handle of the first row from startRowHandle on whose column holds value, or InvalidRowHandle.</summary>
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (int r = Math.Max(0, startRowHandle); r < RowCount; r++)
                if (Equals(Convert.ToString(GetRowCellValue(r, column)), Convert.ToString(value))) return r;
            return GridControl.InvalidRowHandle;
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event ColumnEventHandler ColumnWidthChanged;
        public event EventHandler ColumnPositionChanged;
        public event CustomColumnDataEventHandler CustomColumnData;
        /// <summary>The same event under the name the main window uses.</summary>
        public event CustomColumnDataEventHandler CustomUnboundColumnData { add => CustomColumnData += value; remove => CustomColumnData -= value; }
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event MouseEventHandler MouseUp;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event ValidateRowEventHandler ValidateRow;
        public event RowFilterEventHandler RowFilter;
        public event UnboundExpressionEditorEventHandler UnboundExpressionEditor;
        public event KeyEventHandler KeyDown;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        DataGridView Dgv => GridControl;

        protected override void OnGridControlChanged()
        {
            wired = false;
            if (GridControl != null && GridControl.MainView == null) GridControl.MainView = this;
            Sync();
        }

        void Wire()
        {
            var g = Dgv;
            if (wired || g == null || (GridControl.MainView != null && GridControl.MainView != this)) return;
            wired = true;
            g.CurrentCellChanged += (s, e) => RaiseFocusChanges();
            g.CellValueChanged += (s, e) =>
            {
                if (syncing || e.RowIndex < 0 || e.ColumnIndex < 0) return;
                var col = ColumnOf(g.Columns[e.ColumnIndex]);
                if (col != null && col.UnboundType != UnboundColumnType.Bound)
                    CustomColumnData?.Invoke(this, new CustomColumnDataEventArgs(col, e.RowIndex, g.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, false, g.Rows[e.RowIndex].DataBoundItem));
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, col, g.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            };
            g.CurrentCellDirtyStateChanged += (s, e) => { if (g.CurrentCell is DataGridViewCheckBoxCell) g.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            g.ColumnWidthChanged += (s, e) => { if (syncing) return; var c = ColumnOf(e.Column); if (c != null) { c.GridColumnCore = e.Column; ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(c)); } };
            g.ColumnDisplayIndexChanged += (s, e) => { if (!syncing) ColumnPositionChanged?.Invoke(this, EventArgs.Empty); };
            g.RowValidating += (s, e) =>
            {
                if (syncing || e.RowIndex < 0 || e.RowIndex >= g.Rows.Count || !g.IsCurrentRowDirty) return;
                if (!CheckRow(e.RowIndex)) e.Cancel = true;
            };
            g.DataError += (s, e) =>
            {
                var ie = new InvalidRowExceptionEventArgs(e.RowIndex, e.RowIndex >= 0 && e.RowIndex < g.Rows.Count ? g.Rows[e.RowIndex].DataBoundItem : null, e.Exception?.Message ?? "");
                InvalidRowException?.Invoke(this, ie);
                if (ie.ExceptionMode == ExceptionMode.DisplayError) MessageBox.Show(ie.ErrorText);
                e.ThrowException = ie.ExceptionMode == ExceptionMode.ThrowException;
            };
            g.DataBindingComplete += (s, e) => AfterBinding();
            g.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            g.Click += (s, e) => Click?.Invoke(this, e);
            g.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            g.MouseUp += (s, e) => MouseUp?.Invoke(this, e);
            g.CellFormatting += (s, e) =>
            {
                if (CustomColumnDisplayText == null || e.ColumnIndex < 0 || e.RowIndex < 0) return;
                var col = Columns[g.Columns[e.ColumnIndex].DataPropertyName];
                if (col == null) return;
                var args = new CustomColumnDisplayTextEventArgs(col, e.Value, Convert.ToString(e.Value));
                CustomColumnDisplayText(this, args);
                e.Value = args.DisplayText; e.FormattingApplied = true;
            };
            g.CellPainting += (s, e) =>
            {
                if (CustomDrawCell == null || e.ColumnIndex < 0 || e.RowIndex < 0) return;
                var col = ColumnOf(g.Columns[e.ColumnIndex]);
                if (col == null) return;
                e.PaintBackground(e.CellBounds, (e.State & DataGridViewElementStates.Selected) != 0);
                var args = new RowCellCustomDrawEventArgs(e.RowIndex, col, e.Value, e.CellBounds, e.Graphics);
                CustomDrawCell(this, args);
                e.Handled = args.Handled;
            };
        }

        /// <summary>Raises ValidateRow (and InvalidRowException when refused); false when the row is to stay.</summary>
        bool CheckRow(int rowIndex)
        {
            var row = Dgv.Rows[rowIndex].DataBoundItem;
            var v = new ValidateRowEventArgs(rowIndex, row);
            ValidateRow?.Invoke(this, v);
            if (v.Valid) return true;
            var ie = new InvalidRowExceptionEventArgs(rowIndex, row, v.ErrorText);
            InvalidRowException?.Invoke(this, ie);
            if (ie.ExceptionMode == ExceptionMode.DisplayError) MessageBox.Show(ie.ErrorText, ie.WindowCaption);
            else if (ie.ExceptionMode == ExceptionMode.ThrowException) throw new InvalidOperationException(ie.ErrorText);
            return ie.ExceptionMode == ExceptionMode.Ignore;
        }

        GridColumn ColumnOf(DataGridViewColumn c) { foreach (var gc in Columns) if (gc.GridColumnCore == c) return gc; return null; }

        void RaiseFocusChanges()
        {
            if (syncing) return;
            int row = FocusedRowHandle;
            var col = FocusedColumn;
            if (row != lastRow) { int prev = lastRow; lastRow = row; FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, row)); }
            if (col != lastColumn) { var prev = lastColumn; lastColumn = col; FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, col)); }
        }

        internal void OnDataSourceChanged()
        {
            if (Columns.Count == 0 && SourceTable != null) PopulateColumns();
            else Sync();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Makes one visible column per field of the data source.</summary>
        public void PopulateColumns() { var t = SourceTable; if (t != null) PopulateColumns(t); else Sync(); }
        public void PopulateColumns(DataTable table)
        {
            BeginUpdate();
            try
            {
                Columns.Clear();
                int i = 0;
                foreach (DataColumn dc in table.Columns)
                    Columns.Add(new GridColumn { Name = "col" + dc.ColumnName, FieldName = dc.ColumnName, Caption = dc.Caption, Visible = true, VisibleIndex = i++ });
            }
            finally { EndUpdate(); }
        }

        /// <summary>Brings the DataGridView's columns and settings in line with this view.</summary>
        internal override void Sync()
        {
            var g = Dgv;
            if (g == null || updating > 0 || (GridControl.MainView != null && GridControl.MainView != this)) return;
            Wire();
            syncing = true;
            try
            {
                g.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
                g.RowHeadersVisible = OptionsView.ShowIndicator;
                g.MultiSelect = OptionsSelection.MultiSelect;
                g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                var visible = new List<GridColumn>();
                foreach (var c in Columns) if (c.Visible) visible.Add(c);
                visible.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
                var wanted = new HashSet<DataGridViewColumn>();
                for (int i = 0; i < visible.Count; i++)
                {
                    var c = visible[i];
                    var type = c.ColumnType;
                    if (c.GridColumnCore == null || (c.GridColumnCore is DataGridViewCheckBoxColumn) != (type == typeof(bool)))
                        c.GridColumnCore = type == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    var dc = c.GridColumnCore;
                    dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                    dc.HeaderText = c.Caption;
                    dc.DataPropertyName = c.UnboundType == UnboundColumnType.Bound ? c.FieldName : "";
                    dc.ReadOnly = !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || (c.UnboundType != UnboundColumnType.Bound && !string.IsNullOrEmpty(c.UnboundExpression));
                    if (!OptionsView.ColumnAutoWidth) dc.Width = Math.Max(5, c.Width);
                    if (!string.IsNullOrEmpty(c.DisplayFormat.FormatString)) dc.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                    wanted.Add(dc);
                    if (dc.DataGridView == null) g.Columns.Add(dc);
                    dc.DisplayIndex = Math.Min(i, g.Columns.Count - 1);
                }
                for (int i = g.Columns.Count - 1; i >= 0; i--) if (!wanted.Contains(g.Columns[i])) g.Columns.RemoveAt(i);
            }
            finally { syncing = false; }
            AfterBinding();
        }

        DataTable exprTable; string exprKey;
        /// <summary>Fills unbound columns (from UnboundExpression or CustomColumnData) and applies RowFilter.</summary>
        void AfterBinding()
        {
            var g = Dgv;
            if (g == null || syncing) return;
            syncing = true;
            try
            {
                exprTable = null; exprKey = null;
                foreach (var c in Columns)
                {
                    if (c.UnboundType == UnboundColumnType.Bound || c.GridColumnCore?.DataGridView != g) continue;
                    int ci = c.GridColumnCore.Index;
                    for (int r = 0; r < g.Rows.Count; r++)
                    {
                        if (g.Rows[r].IsNewRow) continue;
                        g.Rows[r].Cells[ci].Value = GetUnboundValue(c, r);
                    }
                }
                if (RowFilter != null && g.Rows.Count > 0)
                {
                    var cm = g.DataSource == null ? null : g.BindingContext?[g.DataSource, g.DataMember] as CurrencyManager;
                    cm?.SuspendBinding();
                    try
                    {
                        for (int r = 0; r < g.Rows.Count; r++)
                        {
                            if (g.Rows[r].IsNewRow) continue;
                            var a = new RowFilterEventArgs(r, true);
                            RowFilter(this, a);
                            if (a.Handled) try { g.Rows[r].Visible = a.Visible; } catch (InvalidOperationException) { }
                        }
                    }
                    finally { cm?.ResumeBinding(); }
                }
            }
            finally { syncing = false; }
        }

        object GetUnboundValue(GridColumn c, int rowHandle)
        {
            var row = Dgv.Rows[rowHandle].DataBoundItem;
            if (!string.IsNullOrEmpty(c.UnboundExpression) && row is DataRowView drv)
            {
                try
                {
                    string key = c.UnboundExpression + "|" + c.UnboundType;
                    if (exprKey != key)
                    {
                        exprTable = drv.DataView.ToTable();
                        exprTable.Columns.Add("__expr" + Guid.NewGuid().ToString("N"), c.ColumnType == typeof(object) ? typeof(string) : c.ColumnType, c.UnboundExpression);
                        exprKey = key;
                    }
                    int i = ((System.Collections.IList)drv.DataView).IndexOf(drv);
                    return i >= 0 && i < exprTable.Rows.Count ? exprTable.Rows[i][exprTable.Columns.Count - 1] : null;
                }
                catch (Exception) { exprKey = null; return null; }
            }
            var e = new CustomColumnDataEventArgs(c, rowHandle, null, true, row);
            CustomColumnData?.Invoke(this, e);
            return e.Value;
        }

        // ---- rows
        public int RowCount { get { var g = Dgv; if (g == null) return 0; int n = g.Rows.Count; if (g.AllowUserToAddRows && n > 0 && g.Rows[n - 1].IsNewRow) n--; return n; } }
        bool IsValid(int h) => Dgv != null && h >= 0 && h < Dgv.Rows.Count && !Dgv.Rows[h].IsNewRow;
        public bool IsValidRowHandle(int rowHandle) => IsValid(rowHandle);
        public override int FocusedRowHandle
        {
            get { var c = Dgv?.CurrentCell; return c == null ? GridControl.InvalidRowHandle : c.RowIndex; }
            set
            {
                var g = Dgv;
                if (g == null || !IsValid(value)) return;
                int col = g.CurrentCell?.ColumnIndex ?? FirstVisibleColumnIndex();
                if (col >= 0) try { g.CurrentCell = g.Rows[value].Cells[col]; } catch (InvalidOperationException) { }
                RaiseFocusChanges();
            }
        }
        int FirstVisibleColumnIndex() { foreach (DataGridViewColumn c in Dgv.Columns) if (c.Visible) return c.Index; return -1; }
        public override GridColumn FocusedColumn
        {
            get { var c = Dgv?.CurrentCell; return c == null ? null : ColumnOf(Dgv.Columns[c.ColumnIndex]); }
            set
            {
                var g = Dgv;
                if (g == null || value?.GridColumnCore?.DataGridView != g) return;
                int row = g.CurrentCell?.RowIndex ?? (g.Rows.Count > 0 ? 0 : -1);
                if (row >= 0) try { g.CurrentCell = g.Rows[row].Cells[value.GridColumnCore.Index]; } catch (InvalidOperationException) { }
                RaiseFocusChanges();
            }
        }
        public object GetRow(int rowHandle) => IsValid(rowHandle) ? Dgv.Rows[rowHandle].DataBoundItem : null;
        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;
        public object GetFocusedRow() => GetRow(FocusedRowHandle);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);
        public DataRow GetFocusedDataRow() => GetDataRow(FocusedRowHandle);
        public int GetRowHandle(int listSourceRowIndex) => listSourceRowIndex;
        public int GetDataSourceRowIndex(int rowHandle) => rowHandle;
        public int GetVisibleRowHandle(int visibleIndex)
        {
            int n = -1;
            for (int r = 0; Dgv != null && r < Dgv.Rows.Count; r++) if (Dgv.Rows[r].Visible && !Dgv.Rows[r].IsNewRow && ++n == visibleIndex) return r;
            return GridControl.InvalidRowHandle;
        }
        public int FindRow(object row)
        {
            for (int r = 0; r < RowCount; r++) { var b = GetRow(r); if (Equals(b, row) || (b is DataRowView v && ReferenceEquals(v.Row, row))) return r; }
            return GridControl.InvalidRowHandle;
        }
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var c = Columns.ColumnByFieldName(fieldName);
            if (c != null) return GetRowCellValue(rowHandle, c);
            var row = GetRow(rowHandle);
            return row is DataRowView v && v.Row.Table.Columns.Contains(fieldName) ? v[fieldName] : null;
        }
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (!IsValid(rowHandle) || column == null) return null;
            if (column.UnboundType != UnboundColumnType.Bound)
                return column.GridColumnCore?.DataGridView == Dgv ? Dgv.Rows[rowHandle].Cells[column.GridColumnCore.Index].Value : GetUnboundValue(column, rowHandle);
            var row = GetRow(rowHandle);
            if (row is DataRowView v && v.Row.Table.Columns.Contains(column.FieldName)) return v[column.FieldName];
            return column.GridColumnCore?.DataGridView == Dgv ? Dgv.Rows[rowHandle].Cells[column.GridColumnCore.Index].Value : null;
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName), value);
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValid(rowHandle) || column == null) return;
            if (column.GridColumnCore?.DataGridView == Dgv) Dgv.Rows[rowHandle].Cells[column.GridColumnCore.Index].Value = value ?? DBNull.Value;
            else if (GetRow(rowHandle) is DataRowView v) v[column.FieldName] = value ?? DBNull.Value;
        }
        /// <summary>Adds a row to the data source and focuses it.</summary>
        public void AddNewRow()
        {
            var g = Dgv;
            if (g?.DataSource == null) return;
            var cm = g.BindingContext[g.DataSource, g.DataMember] as CurrencyManager;
            if (cm == null) return;
            cm.AddNew();
            FocusedRowHandle = cm.Position;
        }
        public void DeleteRow(int rowHandle) { if (GetRow(rowHandle) is DataRowView v) v.Delete(); }
        public void DeleteSelectedRows()
        {
            var g = Dgv;
            if (g == null) return;
            var rows = new List<DataRowView>();
            foreach (DataGridViewRow r in g.SelectedRows) if (r.DataBoundItem is DataRowView v) rows.Add(v);
            if (rows.Count == 0) foreach (DataGridViewCell c in g.SelectedCells) if (g.Rows[c.RowIndex].DataBoundItem is DataRowView v && !rows.Contains(v)) rows.Add(v);
            if (rows.Count == 0 && GetFocusedRow() is DataRowView f) rows.Add(f);
            foreach (var v in rows) v.Delete();
        }
        public override void CloseEditor() { if (Dgv != null && Dgv.IsCurrentCellInEditMode) Dgv.EndEdit(); }
        public bool PostEditor() { if (Dgv == null) return true; return !Dgv.IsCurrentCellInEditMode || Dgv.EndEdit(); }
        /// <summary>Ends editing of the focused row and stores it in the data source (ValidateRow may refuse).</summary>
        public bool UpdateCurrentRow()
        {
            var g = Dgv;
            if (g == null) return true;
            if (!g.EndEdit()) return false;
            if (g.IsCurrentRowDirty && g.CurrentCell != null && !CheckRow(g.CurrentCell.RowIndex)) return false;
            if (g.DataSource != null) (g.BindingContext[g.DataSource, g.DataMember] as CurrencyManager)?.EndCurrentEdit();
            return true;
        }
        public void RefreshData() => GridControl?.RefreshDataSource();
        public GridHitInfo CalcHitInfo(Point pt) => CalcHitInfo(pt.X, pt.Y);
        public GridHitInfo CalcHitInfo(int x, int y)
        {
            var info = new GridHitInfo();
            if (Dgv == null) return info;
            var h = Dgv.HitTest(x, y);
            info.RowHandle = h.RowIndex >= 0 ? h.RowIndex : GridControl.InvalidRowHandle;
            info.Column = h.ColumnIndex >= 0 ? ColumnOf(Dgv.Columns[h.ColumnIndex]) : null;
            info.InColumn = h.Type == DataGridViewHitTestType.ColumnHeader;
            info.InRowCell = h.Type == DataGridViewHitTestType.Cell;
            return info;
        }
        /// <summary>Opens the expression editor for an unbound column; UnboundExpressionEditor lets the caller
        /// adjust the form first.</summary>
        public void ShowUnboundExpressionEditor(GridColumn column)
        {
            using (var form = new XtraEditors.Design.ExpressionEditorForm(column.UnboundExpression))
            {
                var e = new UnboundExpressionEditorEventArgs(form, column);
                UnboundExpressionEditor?.Invoke(this, e);
                if (!e.ShowExpressionEditor) return;
                if (form.ShowDialog(GridControl?.FindForm()) == DialogResult.OK) { column.UnboundExpression = form.Expression; Sync(); }
            }
        }

        // ---- layout: column order, visibility and widths as XML
        public override void SaveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            var doc = new XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("GridViewLayout"));
            foreach (var c in Columns)
            {
                var e = (XmlElement)root.AppendChild(doc.CreateElement("Column"));
                e.SetAttribute("Name", c.Name); e.SetAttribute("FieldName", c.FieldName);
                e.SetAttribute("Caption", c.Caption ?? ""); e.SetAttribute("VisibleIndex", c.VisibleIndex.ToString());
                e.SetAttribute("Width", (c.GridColumnCore?.Width ?? c.Width).ToString());
                e.SetAttribute("UnboundType", c.UnboundType.ToString()); e.SetAttribute("UnboundExpression", c.UnboundExpression);
            }
            doc.Save(stream);
        }
        public override void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options)
        {
            var grid = options as OptionsLayoutGrid ?? new OptionsLayoutGrid();
            var doc = new XmlDocument();
            doc.Load(stream);
            BeginUpdate();
            try
            {
                var seen = new HashSet<GridColumn>();
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("Column"))
                {
                    string name = e.GetAttribute("Name"), field = e.GetAttribute("FieldName");
                    var c = (string.IsNullOrEmpty(name) ? null : Columns.ColumnByName(name)) ?? Columns.ColumnByFieldName(field);
                    if (c == null)
                    {
                        if (!grid.Columns.AddNewColumns) continue;
                        c = new GridColumn { Name = name, FieldName = field };
                        Columns.Add(c);
                    }
                    seen.Add(c);
                    c.Caption = e.GetAttribute("Caption");
                    c.VisibleIndex = int.Parse(e.GetAttribute("VisibleIndex"));
                    if (int.TryParse(e.GetAttribute("Width"), out int w)) c.Width = w;
                    if (Enum.TryParse(e.GetAttribute("UnboundType"), out UnboundColumnType ut)) c.UnboundType = ut;
                    if (e.HasAttribute("UnboundExpression")) c.UnboundExpression = e.GetAttribute("UnboundExpression");
                }
                if (grid.Columns.RemoveOldColumns)
                    for (int i = Columns.Count - 1; i >= 0; i--) if (!seen.Contains(Columns[i])) Columns.RemoveAt(i);
            }
            finally { EndUpdate(); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public bool InColumn { get; internal set; }
        public bool InRowCell { get; internal set; }
        public bool InRow => RowHandle != GridControl.InvalidRowHandle;
    }
}

namespace DevExpress.XtraEditors.Design
{
    /// <summary>A dialog to edit an expression, with OK and Cancel.</summary>
    public class ExpressionEditorForm : XtraForm
    {
        readonly TextBox text = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, AcceptsReturn = true };
        public readonly SimpleButton buttonOK = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        public readonly SimpleButton buttonCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        public ExpressionEditorForm() : this("") { }
        public ExpressionEditorForm(string expression)
        {
            Text = "Expression Editor";
            ClientSize = new Size(480, 280);
            StartPosition = FormStartPosition.CenterParent;
            var top = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8, 8, 8, 44) };
            top.Controls.Add(text);
            buttonOK.SetBounds(ClientSize.Width - 176, ClientSize.Height - 36, 80, 26);
            buttonCancel.SetBounds(ClientSize.Width - 88, ClientSize.Height - 36, 80, 26);
            Controls.Add(buttonOK); Controls.Add(buttonCancel); Controls.Add(top);
            AcceptButton = buttonOK; CancelButton = buttonCancel;
            text.Text = expression ?? "";
        }
        public string Expression => text.Text;
    }
}

// Stand-in for DevExpress WinForms (namespaces DevExpress.XtraVerticalGrid, .Rows, .Events), written for this
// project from its callers; not the vendor's code. A vertical grid is a DataGridView with one line per row
// (caption | value); PropertyGridControl fills the rows from the properties of SelectedObject.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        internal BaseRow Row;
        object value; bool readOnly;
        public string FieldName { get; set; } = "";
        public string Caption { get; set; }
        public object Value { get => value; set { this.value = value; Row?.Owner?.RowValueSet(Row); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Row?.Owner?.RefreshRows(); } }
        public RepositoryItem RowEdit { get; set; }
        public string ToolTip { get; set; }
        internal PropertyDescriptor Descriptor;
    }

    public class BaseRow
    {
        internal VGridControlBase Owner;
        public BaseRow() { Properties = new RowProperties { Row = this }; ChildRows = new VGridRows(this); }
        public string Name { get; set; } = "";
        public RowProperties Properties { get; }
        public VGridRows ChildRows { get; }
        public BaseRow ParentRow { get; internal set; }
        public bool Visible { get; set; } = true;
        public bool Expanded { get; set; } = true;
        public bool HasChildren => ChildRows.Count > 0;
        internal string DisplayCaption => Properties.Caption ?? Properties.FieldName;
    }
    public class EditorRow : BaseRow { public EditorRow() { } public EditorRow(string fieldName) { Properties.FieldName = fieldName; } }
    public class CategoryRow : BaseRow { public CategoryRow() { } public CategoryRow(string caption) { Properties.Caption = caption; } }

    public class VGridRows : Collection<BaseRow>
    {
        readonly BaseRow parent;
        internal VGridControlBase Owner;
        internal VGridRows(BaseRow parent) { this.parent = parent; }
        internal VGridRows(VGridControlBase owner) { Owner = owner; }
        VGridControlBase Grid => Owner ?? parent?.Owner;
        public BaseRow this[string name]
        {
            get { foreach (var r in this) if (r.Name == name || r.Properties.FieldName == name) return r; return null; }
        }
        public new int Add(BaseRow row) { base.Add(row); return Count - 1; }
        public void AddRange(BaseRow[] rows) { foreach (var r in rows) Add(r); }
        protected override void InsertItem(int index, BaseRow item) { item.ParentRow = parent; SetOwner(item, Grid); base.InsertItem(index, item); Grid?.RefreshRows(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Grid?.RefreshRows(); }
        protected override void ClearItems() { base.ClearItems(); Grid?.RefreshRows(); }
        internal static void SetOwner(BaseRow r, VGridControlBase g) { r.Owner = g; foreach (var c in r.ChildRows) SetOwner(c, g); }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, object value) { Row = row; Value = value; }
        public BaseRow Row { get; } public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(BaseRow row, BaseRow oldRow) { Row = row; OldRow = oldRow; }
        public BaseRow Row { get; } public BaseRow OldRow { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraVerticalGrid
{
    public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowOnlyInEditor, ShowForFocusedCell }

    public class DefaultEditor
    {
        public DefaultEditor(Type editingType, RepositoryItem edit) { EditingType = editingType; Edit = edit; }
        public Type EditingType { get; } public RepositoryItem Edit { get; }
    }
    public class DefaultEditorCollection : Collection<DefaultEditor>
    {
        public void AddRange(DefaultEditor[] editors) { foreach (var e in editors) Add(e); }
        public RepositoryItem this[Type type] { get { foreach (var e in this) if (e.EditingType == type) return e.Edit; return null; } }
    }
    public class VGridOptionsView { internal Action Changed; bool roots = true; public bool ShowRootCategories { get => roots; set { roots = value; Changed?.Invoke(); } } }

    /// <summary>Common part of the vertical grids: the rows shown as a two-column DataGridView.</summary>
    public class VGridControlBase : DataGridView
    {
        readonly List<BaseRow> shown = new List<BaseRow>();
        bool filling;
        BaseRow lastFocused;

        public VGridControlBase()
        {
            Rows = new VGridRows(this);
            OptionsView.Changed = RefreshRows;
            AllowUserToAddRows = false; AllowUserToDeleteRows = false; AllowUserToResizeRows = false;
            RowHeadersVisible = false; ColumnHeadersVisible = false; MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            BackgroundColor = SystemColors.Window;
            base.Columns.Add(new DataGridViewTextBoxColumn { Name = "Caption", ReadOnly = true, FillWeight = 40 });
            base.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", FillWeight = 60 });
            base.Columns[0].DefaultCellStyle.BackColor = SystemColors.Control;
        }
        public new VGridRows Rows { get; }
        public DefaultEditorCollection DefaultEditors { get; } = new DefaultEditorCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public VGridOptionsView OptionsView { get; } = new VGridOptionsView();
        public new event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler ShownEditor;
        public BaseRow FocusedRow
        {
            get { var c = CurrentCell; return c == null || c.RowIndex >= shown.Count ? null : shown[c.RowIndex]; }
            set { int i = shown.IndexOf(value); if (i >= 0) CurrentCell = base.Rows[i].Cells[1]; }
        }
        public void CloseEditor() { if (IsCurrentCellInEditMode) EndEdit(); }
        public void BeginUpdate() { filling = true; }
        public void EndUpdate() { filling = false; RefreshRows(); }

        /// <summary>Shows the rows again (after rows or values changed).</summary>
        internal void RefreshRows()
        {
            if (filling) return;
            filling = true;
            try
            {
                base.Rows.Clear();
                shown.Clear();
                foreach (var r in Rows) AddShown(r, 0);
            }
            finally { filling = false; }
        }
        void AddShown(BaseRow r, int level)
        {
            if (!r.Visible) return;
            bool isRootCategory = r is CategoryRow && r.ParentRow == null;
            if (!isRootCategory || OptionsView.ShowRootCategories)
            {
                int i = base.Rows.Add();
                var gr = base.Rows[i];
                shown.Add(r);
                gr.Cells[0].Value = new string(' ', level * 2) + r.DisplayCaption;
                var edit = EditorFor(r);
                if (edit is RepositoryItemCheckEdit) gr.Cells[1] = new DataGridViewCheckBoxCell();
                gr.Cells[1].Value = r.Properties.Value;
                gr.Cells[1].ReadOnly = r is CategoryRow || r.Properties.ReadOnly || (r.Properties.Descriptor?.IsReadOnly ?? false);
                if (r is CategoryRow) gr.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
                level++;
            }
            if (r.Expanded) foreach (var c in r.ChildRows) AddShown(c, level);
        }
        RepositoryItem EditorFor(BaseRow r)
        {
            if (r.Properties.RowEdit != null) return r.Properties.RowEdit;
            var t = r.Properties.Descriptor?.PropertyType ?? r.Properties.Value?.GetType();
            return t == null ? null : DefaultEditors[t];
        }
        internal void RowValueSet(BaseRow row)
        {
            int i = shown.IndexOf(row);
            if (i >= 0 && !filling) { filling = true; try { base.Rows[i].Cells[1].Value = row.Properties.Value; } finally { filling = false; } }
        }
        /// <summary>Stores an edited value; PropertyGridControl passes it on to the selected object.</summary>
        protected virtual void CommitValue(BaseRow row, object value) => row.Properties.Value = value;

        protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
        {
            base.OnCurrentCellDirtyStateChanged(e);
            var r = FocusedRow;
            if (r != null && IsCurrentCellDirty) CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(r, CurrentCell.EditedFormattedValue));
            if (CurrentCell is DataGridViewCheckBoxCell) CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (filling || e.RowIndex < 0 || e.RowIndex >= shown.Count || e.ColumnIndex != 1) return;
            var r = shown[e.RowIndex];
            object v = base.Rows[e.RowIndex].Cells[1].Value;
            filling = true;
            try { CommitValue(r, v); } finally { filling = false; }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(r, r.Properties.Value));
        }
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            var r = FocusedRow;
            if (r != lastFocused && !filling) { var old = lastFocused; lastFocused = r; FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(r, old)); }
        }
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e) { base.OnEditingControlShowing(e); ShownEditor?.Invoke(this, EventArgs.Empty); }
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; base.OnDataError(false, e); }
    }

    public class VGridControl : VGridControlBase
    {
        public LayoutViewStyle LayoutStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
    }

    /// <summary>Shows the browsable properties of SelectedObject under one category row, and writes edits back.</summary>
    public class PropertyGridControl : VGridControlBase
    {
        object selected;
        public object SelectedObject
        {
            get => selected;
            set { selected = value; Fill(); }
        }
        void Fill()
        {
            BeginUpdate();
            try
            {
                Rows.Clear();
                if (selected == null) return;
                var root = new CategoryRow(TypeDescriptor.GetClassName(selected) ?? "") { Name = "root" };
                foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(selected, new Attribute[] { BrowsableAttribute.Yes }))
                {
                    var r = new EditorRow(p.Name) { Name = p.Name };
                    r.Properties.Caption = p.DisplayName;
                    r.Properties.Descriptor = p;
                    r.Properties.ToolTip = p.Description;
                    try { r.Properties.Value = p.GetValue(selected); } catch (Exception) { }
                    root.ChildRows.Add(r);
                }
                Rows.Add(root);
            }
            finally { EndUpdate(); }
        }
        public PropertyDescriptor GetPropertyDescriptor(BaseRow row) => row?.Properties.Descriptor;
        protected override void CommitValue(BaseRow row, object value)
        {
            var p = row.Properties.Descriptor;
            if (p != null && selected != null && !p.IsReadOnly)
            {
                object v = value;
                if (v != null && v != DBNull.Value && !p.PropertyType.IsInstanceOfType(v))
                {
                    var conv = p.Converter;
                    if (conv != null && conv.CanConvertFrom(v.GetType())) v = conv.ConvertFrom(v);
                    else v = Convert.ChangeType(v, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
                }
                p.SetValue(selected, v);
                value = p.GetValue(selected);
            }
            base.CommitValue(row, value);
        }
        public override void Refresh()
        {
            if (selected != null) foreach (var r in Rows) RefreshValues(r);
            base.Refresh();
        }
        void RefreshValues(BaseRow r)
        {
            if (r.Properties.Descriptor != null) try { r.Properties.Value = r.Properties.Descriptor.GetValue(selected); } catch (Exception) { }
            foreach (var c in r.ChildRows) RefreshValues(c);
        }
    }
}

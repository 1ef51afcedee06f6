// Stand-in for DevExpress WinForms (namespaces DevExpress.XtraEditors.Repository, DevExpress.XtraEditors.Controls,
// DevExpress.XtraEditors.Mask, DevExpress.XtraEditors.DXErrorProvider), written for this project from its callers;
// not the vendor's code. Repository items are settings holders; an editor that owns one applies its settings
// when they change (RepositoryItem.Changed).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Ellipsis, Close, Right, Left, Up, Down, OK, Plus, Minus, Undo, Redo, Search, Clear, Delete, Glyph, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, DropDown }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum CheckStyles { Standard, Radio, UserDefined }
    public enum WeekNumberRule { Default, FirstDay, FirstFullWeek, FirstFourDayWeek }

    /// <summary>A button shown at the right of a button editor.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind; Caption = caption; width_ = width; Enabled = enabled; Visible = visible; IsLeft = isLeft;
            Image = image; ToolTip = toolTip; Tag = tag;
        }
        int width_ = -1;
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        /// <summary>The set width, or the default button width (the system scroll-bar width) when none is set.</summary>
        public int Width { get => width_ > 0 ? width_ : SystemInformation.VerticalScrollBarWidth + 1; set => width_ = value; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public Image Image { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int Index { get; internal set; }
        internal string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.Down: case ButtonPredefines.DropDown: return "\u25BE";
                    case ButtonPredefines.Up: return "\u25B4";
                    case ButtonPredefines.Delete: case ButtonPredefines.Close: case ButtonPredefines.Clear: return "\u00D7";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Glyph: return "";
                    default: return "...";
                }
            }
        }
    }

    /// <summary>Base for the editor collections below: a list that reports changes to its owner.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        internal event Action Changed;
        int updating;
        protected void OnChanged() { if (updating == 0) Changed?.Invoke(); }
        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if (updating > 0 && --updating == 0) OnChanged(); }
        public void AddRange(IEnumerable<T> items) { BeginUpdate(); try { foreach (var i in items) Add(i); } finally { EndUpdate(); } }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) => base.AddRange(buttons);
        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); Renumber(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Renumber(); }
        void Renumber() { for (int i = 0; i < Count; i++) this[i].Index = i; }
    }

    public class ComboBoxItemCollection : NotifyingCollection<object>
    {
        public new int Add(object item) { base.Add(item); return Count - 1; }
        public void AddRange(object[] items) => base.AddRange(items);
    }

    public class ListBoxItemCollection : NotifyingCollection<object>
    {
        public new int Add(object item) { base.Add(item); return Count - 1; }
        public void AddRange(object[] items) => base.AddRange(items);
    }

    /// <summary>A column shown in the drop-down of a lookup editor.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; Caption = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width) { Visible = visible; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public bool Visible { get; set; } = true;
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    }

    public class LookUpColumnInfoCollection : NotifyingCollection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) => base.AddRange(columns);
        public LookUpColumnInfo ColumnByFieldName(string fieldName)
        {
            foreach (var c in this) if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ProcessNewValueEventArgs : EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue) { DisplayValue = displayValue; }
        public object DisplayValue { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

    public class QueryDisplayTextEventArgs : EventArgs
    {
        public QueryDisplayTextEventArgs(object editValue, string displayText) { EditValue = editValue; DisplayText = displayText; }
        public object EditValue { get; }
        public string DisplayText { get; set; }
    }
    public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);

    public class QueryResultValueEventArgs : EventArgs
    {
        public QueryResultValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
    }
    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Mask;

    /// <summary>Settings of an editor (what an editor's Properties returns, or an in-place editor of a grid).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        /// <summary>Raised when a setting an owning editor applies has changed.</summary>
        internal event Action Changed;
        protected void OnChanged() { if (initCount == 0) Changed?.Invoke(); }
        int initCount;
        bool readOnly;
        string nullText = "";
        public string Name { get; set; } = "";
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }
        public string NullText { get => nullText; set { nullText = value ?? ""; OnChanged(); } }
        public object Tag { get; set; }
        public event EventHandler EditValueChanged;
        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0 && --initCount == 0) OnChanged(); }
        public virtual string GetDisplayText(object value) => value == null || value == DBNull.Value ? "" : value.ToString();
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength; char passwordChar; CharacterCasing casing;
        public int MaxLength { get => maxLength; set { maxLength = value; OnChanged(); } }
        public char PasswordChar { get => passwordChar; set { passwordChar = value; OnChanged(); } }
        public CharacterCasing CharacterCasing { get => casing; set { casing = value; OnChanged(); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public MaskProperties Mask { get; } = new MaskProperties();
        public bool AllowFocused { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public override string GetDisplayText(object value) => DisplayFormat.Format(value);
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles style;
        public RepositoryItemButtonEdit() { Buttons.Changed += OnChanged; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => style; set { style = value; OnChanged(); } }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) => ButtonClick?.Invoke(sender, e);
        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) => ButtonPressed?.Invoke(sender, e);
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        internal bool RaiseQueryPopUp(object sender) { var e = new CancelEventArgs(); QueryPopUp?.Invoke(sender, e); return !e.Cancel; }
        internal void RaisePopup(object sender) => Popup?.Invoke(sender, EventArgs.Empty);
        public Size PopupFormSize { get; set; }
    }

    public class RepositoryItemPopupBaseAutoSearchEdit : RepositoryItemPopupBase { }

    public class RepositoryItemComboBox : RepositoryItemPopupBaseAutoSearchEdit
    {
        public RepositoryItemComboBox() { Items.Changed += OnChanged; }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public bool AutoComplete { get; set; } = true;
        public void BeginUpdate() => Items.BeginUpdate();
        public void EndUpdate() => Items.EndUpdate();
    }

    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        public RepositoryItemFontEdit() { foreach (var f in FontFamily.Families) Items.Add(f.Name); }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBaseAutoSearchEdit
    {
        object dataSource; string displayMember = "", valueMember = "";
        public object DataSource { get => dataSource; set { dataSource = value; OnChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; OnChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; OnChanged(); } }

        /// <summary>The rows of the data source as a list (DataTable/DataView/IList).</summary>
        internal IList GetList()
        {
            object ds = DataSource;
            if (ds is DataSet set && set.Tables.Count > 0) ds = set.Tables[0];
            if (ds is IListSource ls) return ls.GetList();
            return ds as IList;
        }
        internal static object GetField(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            if (row is DataRowView drv) return drv.Row.Table.Columns.Contains(member) ? drv[member] : null;
            if (row is DataRow dr) return dr.Table.Columns.Contains(member) ? dr[member] : null;
            var p = TypeDescriptor.GetProperties(row)[member];
            return p == null ? null : p.GetValue(row);
        }
        internal object GetRowByValue(object value)
        {
            var list = GetList();
            if (list == null) return null;
            foreach (var r in list) if (Equals(GetField(r, ValueMember), value) || (value != null && Convert.ToString(GetField(r, ValueMember)) == Convert.ToString(value) && value is string)) return r;
            return null;
        }
        public object GetKeyValueByDisplayText(string displayText)
        {
            var list = GetList();
            if (list == null) return null;
            foreach (var r in list) if (Convert.ToString(GetField(r, DisplayMember)) == displayText) return GetField(r, ValueMember);
            return null;
        }
        public override string GetDisplayText(object value)
        {
            var r = GetRowByValue(value);
            return r == null ? base.GetDisplayText(value) : Convert.ToString(GetField(r, DisplayMember));
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        /// <summary>The data source row whose value field holds keyValue, or null.</summary>
        public object GetDataSourceRowByKeyValue(object keyValue) => GetRowByValue(keyValue);
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public int PopupWidth { get; set; }
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public DefaultBoolean AllowNullInput { get; set; }
        public void ForceInitialize() => OnChanged();
        /// <summary>Makes one column per field of the data source.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            var list = GetList();
            if (list is ITypedList tl) foreach (PropertyDescriptor p in tl.GetItemProperties(null)) Columns.Add(new LookUpColumnInfo(p.Name));
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        DevExpress.XtraGrid.Views.Grid.GridView view;
        public DevExpress.XtraGrid.Views.Grid.GridView View { get => view ?? (view = new DevExpress.XtraGrid.Views.Grid.GridView()); set => view = value; }
        public bool HideSelection { get; set; }
        public bool ValidateOnEnterKey { get; set; }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }
        public bool ShowPopupCloseButton { get; set; } = true;
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get => caption; set { caption = value ?? ""; OnChanged(); } }
        public CheckStyles CheckStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public bool AllowGrayed { get; set; }
        public bool AutoWidth { get; set; }
    }

    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        bool isFloat = true; decimal min, max, increment = 1;
        public bool IsFloatValue { get => isFloat; set { isFloat = value; OnChanged(); } }
        public decimal MinValue { get => min; set { min = value; OnChanged(); } }
        public decimal MaxValue { get => max; set { max = value; OnChanged(); } }
        public decimal Increment { get => increment; set { increment = value; OnChanged(); } }
    }

    public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit { }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public bool ShowWeekNumbers { get; set; }
    }

    public class RepositoryItemCalcEdit : RepositoryItemPopupBase { }
    public class RepositoryItemColorEdit : RepositoryItemPopupBase { }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    /// <summary>An ErrorProvider that also keeps the error type of each control.</summary>
    public class DXErrorProvider : ErrorProvider
    {
        readonly Dictionary<Control, ErrorType> errors = new Dictionary<Control, ErrorType>();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) : base(container) { }
        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None) { errors.Remove(control); base.SetError(control, ""); }
            else { errors[control] = errorType; base.SetError(control, errorText); }
        }
        public new void SetError(Control control, string errorText) => SetError(control, errorText, string.IsNullOrEmpty(errorText) ? ErrorType.None : ErrorType.Default);
        public ErrorType GetErrorType(Control control) => errors.TryGetValue(control, out var t) ? t : ErrorType.None;
        public bool HasErrors
        {
            get { foreach (var t in errors.Values) if (t == ErrorType.Critical || t == ErrorType.Default) return true; return false; }
        }
        public bool HasErrorsOfType(ErrorType type) => errors.ContainsValue(type);
        public void ClearErrors()
        {
            foreach (var c in new List<Control>(errors.Keys)) base.SetError(c, "");
            errors.Clear();
        }
    }
}

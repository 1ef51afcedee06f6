// Stand-in for DevExpress WinForms (namespace DevExpress.XtraEditors), written for this project from its callers;
// not the vendor's code. Each editor sits on the closest System.Windows.Forms control (TextEdit on TextBox,
// ComboBoxEdit/LookUpEdit on ComboBox, CheckEdit on CheckBox, SpinEdit on NumericUpDown, DateEdit on
// DateTimePicker, ...), keeps an EditValue and raises EditValueChanged when it changes.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
    }

    public class XtraForm : Form
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>Mono's finalizer of an undisposed form (Form.Dispose(false)) unlinks it from its owner and lays the owner out on
        /// the finalizer thread, whose fonts may be finalized already: a GDI+ error there ends the process. A closed form and the
        /// forms it owns (Mono's message boxes register with the dialog they are shown over) are therefore left to the GC unfinalized.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            GC.SuppressFinalize(this);
            foreach (Form owned in OwnedForms) GC.SuppressFinalize(owned);
        }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { Appearance = new AppearanceObject(this); }
        public void BeginInit() { }
        public void EndInit() { }
        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
            set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl() { Appearance = new AppearanceObject(this); }
        public void BeginInit() { }
        public void EndInit() { }
        public AppearanceObject Appearance { get; }
        public Locations CaptionLocation { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class PopupContainerControl : Panel, ISupportInitialize
    {
        public PopupContainerEdit OwnerEdit { get; internal set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelControl : Label
    {
        public LabelControl() { Appearance = new AppearanceObject(this); base.AutoSize = true; }
        public AppearanceObject Appearance { get; }
        LabelAutoSizeMode mode = LabelAutoSizeMode.Default;
        public new LabelAutoSizeMode AutoSizeMode { get => mode; set { mode = value; base.AutoSize = value != LabelAutoSizeMode.None; } }
        public LabelLineOrientation LineOrientation { get; set; }
        public bool AllowHtmlString { get; set; }
        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
            set => base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { Appearance = new AppearanceObject(this); }
        public new AppearanceObject Appearance { get; }
        public object StyleController { get; set; }
        public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
        readonly ToolTip tip = new ToolTip();
        string toolTip = "";
        public string ToolTip { get => toolTip; set { toolTip = value ?? ""; tip.SetToolTip(this, toolTip); } }
    }

    public class CheckButton : CheckBox
    {
        public CheckButton() { base.Appearance = System.Windows.Forms.Appearance.Button; TextAlign = ContentAlignment.MiddleCenter; }
    }

    // ---------------------------------------------------------------- text editors (TextBox)

    /// <summary>A one-line text editor. EditValue holds the value last set or typed; the box shows it through
    /// Properties.DisplayFormat.</summary>
    public class TextEdit : TextBox
    {
        object editValue;
        bool settingText;
        protected readonly RepositoryItem fProperties;

        public TextEdit()
        {
            fProperties = CreateProperties();
            fProperties.Changed += ApplyProperties;
            ApplyProperties();
        }
        protected virtual RepositoryItem CreateProperties() => new RepositoryItemTextEdit();
        public RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)fProperties;
        public object StyleController { get; set; }
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;

        protected virtual void ApplyProperties()
        {
            var p = Properties;
            MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            PasswordChar = p.PasswordChar;
            CharacterCasing = p.CharacterCasing;
            ReadOnly = p.ReadOnly;
        }

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                settingText = true;
                try { Text = fProperties.GetDisplayText(value); } finally { settingText = false; }
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!settingText && !Equals(Convert.ToString(editValue), Text))
            {
                editValue = Text;
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            EditValueChanged?.Invoke(this, e);
            fProperties.RaiseEditValueChanged(this);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; ScrollBars = ScrollBars.Vertical; AcceptsReturn = true; WordWrap = true; }
        protected override RepositoryItem CreateProperties() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)fProperties;
    }

    /// <summary>A text editor with the buttons of Properties.Buttons shown at its right edge; pressing one
    /// raises ButtonPressed, releasing it raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel;

        public ButtonEdit()
        {
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(buttonPanel);
            RebuildButtons();
        }
        protected override RepositoryItem CreateProperties() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)fProperties;
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Properties.TextEditStyle != TextEditStyles.Standard) ReadOnly = true;
            RebuildButtons();
        }

        void RebuildButtons()
        {
            if (buttonPanel == null) return;
            buttonPanel.Controls.Clear();
            foreach (EditorButton b in Properties.Buttons)
            {
                if (!b.Visible) continue;
                var eb = b;
                var btn = new Button { Text = b.DisplayText, Image = b.Image, Width = b.Width, Height = Math.Max(ClientSize.Height, 16), Enabled = b.Enabled, Margin = Padding.Empty, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Default, TabStop = false };
                btn.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) OnButtonPressed(new ButtonPressedEventArgs(eb)); };
                btn.Click += (s, e) => OnButtonClick(new ButtonPressedEventArgs(eb));
                buttonPanel.Controls.Add(btn);
            }
        }

        protected virtual void OnButtonPressed(ButtonPressedEventArgs e)
        {
            ButtonPressed?.Invoke(this, e);
            Properties.RaiseButtonPressed(this, e);
        }
        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }
        public void PerformClick(EditorButton button) => OnButtonClick(new ButtonPressedEventArgs(button));
    }

    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit() { ForeColor = Color.Blue; Font = new Font(Font, FontStyle.Underline); Cursor = Cursors.Hand; }
        public event EventHandler OpenLink;
        protected override void OnClick(EventArgs e) { base.OnClick(e); OpenLink?.Invoke(this, e); }
    }

    /// <summary>A button editor with a drop-down; the drop-down button (Combo/Down/DropDown) opens it.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemPopupBase();
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)fProperties;
        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event EventHandler Closed;
        public bool IsPopupOpen { get; protected set; }

        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            base.OnButtonClick(e);
            var k = e.Button.Kind;
            if (k == ButtonPredefines.Combo || k == ButtonPredefines.Down || k == ButtonPredefines.DropDown)
            { if (IsPopupOpen) ClosePopup(); else ShowPopup(); }
        }
        public virtual void ShowPopup()
        {
            var ce = new CancelEventArgs();
            QueryPopUp?.Invoke(this, ce);
            if (ce.Cancel || !Properties.RaiseQueryPopUp(this)) return;
            if (DoShowPopup()) { IsPopupOpen = true; Popup?.Invoke(this, EventArgs.Empty); Properties.RaisePopup(this); }
        }
        public virtual void ClosePopup()
        {
            if (!IsPopupOpen) return;
            IsPopupOpen = false;
            DoClosePopup();
            Closed?.Invoke(this, EventArgs.Empty);
        }
        protected virtual bool DoShowPopup() => false;
        protected virtual void DoClosePopup() { }
    }

    /// <summary>Shows Properties.PopupControl in a drop-down under the box. When it closes, QueryResultValue
    /// gives the new EditValue and QueryDisplayText the text shown.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        ToolStripDropDown dropDown;
        public PopupContainerEdit() { if (Properties.Buttons.Count == 0) Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
        protected override RepositoryItem CreateProperties() => new RepositoryItemPopupContainerEdit();
        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)fProperties;
        public event QueryDisplayTextEventHandler QueryDisplayText;
        public event QueryResultValueEventHandler QueryResultValue;
        readonly ToolTip tip = new ToolTip();
        string toolTip = "";
        public string ToolTip { get => toolTip; set { toolTip = value ?? ""; tip.SetToolTip(this, toolTip); } }

        protected override bool DoShowPopup()
        {
            var pc = Properties.PopupControl;
            if (pc == null) return false;
            pc.OwnerEdit = this;
            pc.Visible = true;
            dropDown = DropDownHost.Create(pc);
            dropDown.Closed += (s, e) => { if (IsPopupOpen) ClosePopup(); };
            dropDown.Show(this, new Point(0, Height));
            return true;
        }
        protected override void DoClosePopup()
        {
            DropDownHost.Close(ref dropDown);
            var r = new QueryResultValueEventArgs(EditValue);
            QueryResultValue?.Invoke(this, r);
            EditValue = r.Value;
            RefreshDisplayText();
        }
        /// <summary>Asks QueryDisplayText for the text that shows the current EditValue.</summary>
        public void RefreshDisplayText()
        {
            var d = new QueryDisplayTextEventArgs(EditValue, Convert.ToString(EditValue));
            QueryDisplayText?.Invoke(this, d);
            if (Text != d.DisplayText) Text = d.DisplayText;
        }
    }

    // ---------------------------------------------------------------- list editors (ComboBox)

    /// <summary>A drop-down list of Properties.Items. EditValue is the selected item, or the typed text.</summary>
    public class ComboBoxEdit : ComboBox
    {
        protected readonly RepositoryItem fProperties;
        object editValue;
        bool syncing;

        public ComboBoxEdit()
        {
            fProperties = CreateProperties();
            fProperties.Changed += ApplyProperties;
            ApplyProperties();
        }
        protected virtual RepositoryItem CreateProperties() => new RepositoryItemComboBox();
        public RepositoryItemComboBox Properties => (RepositoryItemComboBox)fProperties;
        public object StyleController { get; set; }
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        public event CancelEventHandler QueryPopUp;
        public bool IsPopupOpen => DroppedDown;
        public void ShowPopup() => DroppedDown = true;
        public void ClosePopup() => DroppedDown = false;

        protected virtual void ApplyProperties()
        {
            var p = (RepositoryItemButtonEdit)fProperties;
            DropDownStyle = p.TextEditStyle == TextEditStyles.Standard && !p.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (fProperties is RepositoryItemComboBox cb && !(this is LookUpEditBase))
            {
                syncing = true;
                try
                {
                    object sel = editValue;
                    BeginUpdate();
                    base.Items.Clear();
                    foreach (var i in cb.Items) base.Items.Add(i);
                    EndUpdate();
                    int idx = sel == null ? -1 : base.Items.IndexOf(sel);
                    if (idx >= 0) SelectedIndex = idx;
                }
                finally { syncing = false; }
            }
        }

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                syncing = true;
                try { editValue = value; SelectValue(value); }
                finally { syncing = false; }
                OnEditValueChanged(EventArgs.Empty);
            }
        }
        /// <summary>Shows value in the box (selects its item, or puts it in the text part).</summary>
        protected virtual void SelectValue(object value)
        {
            int idx = value == null ? -1 : base.Items.IndexOf(value);
            if (idx >= 0) SelectedIndex = idx;
            else { SelectedIndex = -1; if (DropDownStyle != ComboBoxStyle.DropDownList) Text = Convert.ToString(value); }
        }
        /// <summary>The EditValue that the selected item stands for.</summary>
        protected virtual object ValueOfSelection() => SelectedItem;
        /// <summary>Whether typed text (with no item selected) becomes the EditValue.</summary>
        protected virtual bool TextIsValue => DropDownStyle == ComboBoxStyle.DropDown;
        protected void SetEditValueFromUI(object value)
        {
            if (syncing || Equals(editValue, value)) return;
            editValue = value;
            OnEditValueChanged(EventArgs.Empty);
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndex >= 0) SetEditValueFromUI(ValueOfSelection());
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (SelectedIndex < 0 && TextIsValue) SetEditValueFromUI(Text);
        }
        protected override void OnDropDown(EventArgs e)
        {
            var ce = new CancelEventArgs();
            QueryPopUp?.Invoke(this, ce);
            if (ce.Cancel || !((RepositoryItemPopupBase)fProperties).RaiseQueryPopUp(this)) { BeginInvokeClose(); return; }
            base.OnDropDown(e);
            ((RepositoryItemPopupBase)fProperties).RaisePopup(this);
        }
        void BeginInvokeClose() { if (IsHandleCreated) BeginInvoke((Action)(() => DroppedDown = false)); }
        protected virtual void OnEditValueChanged(EventArgs e)
        {
            EditValueChanged?.Invoke(this, e);
            fProperties.RaiseEditValueChanged(this);
        }
        protected void RaiseButton(EditorButton b, bool click)
        {
            var e = new ButtonPressedEventArgs(b);
            var p = (RepositoryItemButtonEdit)fProperties;
            if (click) { ButtonClick?.Invoke(this, e); p.RaiseButtonClick(this, e); }
            else { ButtonPressed?.Invoke(this, e); p.RaiseButtonPressed(this, e); }
        }
    }

    /// <summary>Common part of LookUpEdit and GridLookUpEdit: a ComboBox bound to Properties.DataSource;
    /// EditValue is the ValueMember of the selected row.</summary>
    public abstract class LookUpEditBase : ComboBoxEdit
    {
        RepositoryItemLookUpEditBase LookUpProperties => (RepositoryItemLookUpEditBase)fProperties;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var p = LookUpProperties;
            if (p == null) return;
            var list = p.GetList();
            if (ReferenceEquals(DataSource, list) && DisplayMember == p.DisplayMember && ValueMember == p.ValueMember) return;
            object current = EditValue;
            DataSource = null;
            if (list != null)
            {
                DisplayMember = p.DisplayMember;
                ValueMember = p.ValueMember;
                DataSource = list;
            }
            SelectValue(current);
        }
        protected override void SelectValue(object value)
        {
            var list = LookUpProperties.GetList();
            if (DataSource == null || list == null) { base.SelectValue(value); return; }
            var row = value == null || value == DBNull.Value ? null : LookUpProperties.GetRowByValue(value);
            SelectedIndex = row == null ? -1 : list.IndexOf(row);
        }
        protected override object ValueOfSelection()
        {
            var list = LookUpProperties.GetList();
            if (DataSource == null || list == null || SelectedIndex >= list.Count) return base.ValueOfSelection();
            return RepositoryItemLookUpEditBase.GetField(list[SelectedIndex], LookUpProperties.ValueMember);
        }
        protected override bool TextIsValue => DataSource == null && base.TextIsValue;
        /// <summary>The data row (DataRowView's row or list item) of the selected value.</summary>
        public object GetSelectedDataRow()
        {
            var r = LookUpProperties.GetRowByValue(EditValue);
            return r is DataRowView drv ? drv.Row : r;
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)fProperties;
    }

    public class GridLookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemGridLookUpEdit();
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)fProperties;
        public event ProcessNewValueEventHandler ProcessNewValue;
        protected override void OnValidating(CancelEventArgs e)
        {
            if (SelectedIndex < 0 && !string.IsNullOrEmpty(Text) && DropDownStyle == ComboBoxStyle.DropDown)
            {
                var a = new ProcessNewValueEventArgs(Text);
                ProcessNewValue?.Invoke(this, a);
                if (a.Handled) ApplyProperties();
            }
            base.OnValidating(e);
        }
    }

    // ---------------------------------------------------------------- other editors

    public class CheckEdit : CheckBox
    {
        protected readonly RepositoryItemCheckEdit fProperties = new RepositoryItemCheckEdit();
        public CheckEdit() { fProperties.Changed += ApplyProperties; }
        public RepositoryItemCheckEdit Properties => fProperties;
        public object StyleController { get; set; }
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;
        void ApplyProperties()
        {
            if (!string.IsNullOrEmpty(fProperties.Caption)) Text = fProperties.Caption;
            ThreeState = fProperties.AllowGrayed;
            AutoCheck = !fProperties.ReadOnly;
        }
        public object EditValue
        {
            get => CheckState == CheckState.Indeterminate ? null : (object)Checked;
            set
            {
                if (value == null || value == DBNull.Value) CheckState = ThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
                else Checked = Convert.ToBoolean(value);
            }
        }
        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            if (Checked && fProperties.CheckStyle == CheckStyles.Radio && fProperties.RadioGroupIndex >= 0 && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckEdit o && o.fProperties.CheckStyle == CheckStyles.Radio && o.fProperties.RadioGroupIndex == fProperties.RadioGroupIndex) o.Checked = false;
            EditValueChanged?.Invoke(this, e);
            fProperties.RaiseEditValueChanged(this);
        }
    }

    public class SpinEdit : NumericUpDown
    {
        protected readonly RepositoryItemSpinEdit fProperties = new RepositoryItemSpinEdit();
        public SpinEdit() { fProperties.Changed += ApplyProperties; ApplyProperties(); }
        public RepositoryItemSpinEdit Properties => fProperties;
        public object StyleController { get; set; }
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;
        void ApplyProperties()
        {
            var p = fProperties;
            bool noRange = p.MinValue == 0 && p.MaxValue == 0;
            Minimum = noRange ? decimal.MinValue : p.MinValue;
            Maximum = noRange ? decimal.MaxValue : Math.Max(p.MinValue, p.MaxValue);
            DecimalPlaces = p.IsFloatValue ? 2 : 0;
            Increment = p.Increment;
            ReadOnly = p.ReadOnly;
        }
        public object EditValue
        {
            get => Value;
            set => Value = value == null || value == DBNull.Value ? 0m : Math.Min(Maximum, Math.Max(Minimum, Convert.ToDecimal(value)));
        }
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, e);
            fProperties.RaiseEditValueChanged(this);
        }
    }

    public class DateEdit : DateTimePicker
    {
        protected readonly RepositoryItemDateEdit fProperties = new RepositoryItemDateEdit();
        bool isNull;
        public DateEdit() { Format = DateTimePickerFormat.Short; }
        public RepositoryItemDateEdit Properties => fProperties;
        public object StyleController { get; set; }
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;
        public DateTime DateTime { get => Value; set { isNull = false; Value = Clamp(value); } }
        static DateTime Clamp(DateTime d) => d < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : d > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : d;
        public object EditValue
        {
            get => isNull ? null : (object)Value;
            set
            {
                if (value == null || value == DBNull.Value) { if (!isNull) { isNull = true; OnValueChanged(EventArgs.Empty); } }
                else DateTime = Convert.ToDateTime(value);
            }
        }
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, e);
            fProperties.RaiseEditValueChanged(this);
        }
        protected override void OnCloseUp(EventArgs e) { isNull = false; base.OnCloseUp(e); }
    }

    public class TimeEdit : DateTimePicker
    {
        protected readonly RepositoryItemTimeEdit fProperties = new RepositoryItemTimeEdit();
        public TimeEdit() { Format = DateTimePickerFormat.Time; ShowUpDown = true; }
        public RepositoryItemTimeEdit Properties => fProperties;
        public object MenuManager { get; set; }
        public object StyleController { get; set; }
        public DateTime Time { get => Value; set => Value = value; }
        public event EventHandler EditValueChanged;
        DateTime day;
        /// <summary>Any DateTime (also before the picker's MinDate); the picker shows and edits its time of day.</summary>
        public object EditValue { get => day.Date + Value.TimeOfDay; set { if (value != null && value != DBNull.Value) { DateTime t = Convert.ToDateTime(value); day = t.Date; Value = Value.Date + t.TimeOfDay; } } }
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, e); }
    }

    /// <summary>A month calendar whose DateTime is the selected day.</summary>
    public class DateControl : MonthCalendar
    {
        public DateControl() { MaxSelectionCount = 1; }
        public DateTime DateTime { get => SelectionStart; set => SetDate(value); }
        public object EditValue { get => DateTime; set { if (value != null && value != DBNull.Value) DateTime = Convert.ToDateTime(value); } }
        public event EventHandler DateTimeChanged;
        public WeekNumberRule WeekNumberRule { get; set; }
        public BorderStyles BorderStyle { get; set; }
        protected override void OnDateChanged(DateRangeEventArgs e) { base.OnDateChanged(e); DateTimeChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A ListBox whose Items is an editor item collection kept in step with the box.</summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl()
        {
            Items = new ListBoxItemCollection();
            Items.Changed += () =>
            {
                BeginUpdate();
                try { base.Items.Clear(); foreach (var i in Items) base.Items.Add(i); } finally { EndUpdate(); }
            };
        }
        public new ListBoxItemCollection Items { get; }
        public object StyleController { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A SplitContainer whose two sides are SplitGroupPanels.</summary>
    public class SplitContainerControl : SplitContainer
    {
        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
            SplitterMoved += (s, e) => SplitterPositionChanged?.Invoke(this, EventArgs.Empty);
        }
        public new SplitGroupPanel Panel1 { get; }
        public new SplitGroupPanel Panel2 { get; }
        public int SplitterPosition
        {
            get => SplitterDistance;
            set { try { SplitterDistance = value; } catch (Exception) { /* outside the current size: kept for later */ } }
        }
        public event EventHandler SplitterPositionChanged;

        /// <summary>True when the panels sit side by side.</summary>
        public bool Horizontal { get => Orientation == Orientation.Vertical; set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        SplitPanelVisibility visibility;
        public SplitPanelVisibility PanelVisibility
        {
            get => visibility;
            set { visibility = value; Panel1Collapsed = value == SplitPanelVisibility.Panel2; Panel2Collapsed = value == SplitPanelVisibility.Panel1; }
        }
        public new SplitFixedPanel FixedPanel
        {
            get => (SplitFixedPanel)(int)base.FixedPanel;
            set => base.FixedPanel = (System.Windows.Forms.FixedPanel)(int)value;
        }
    }

    public class SplitGroupPanel : Panel { }

    // ---------------------------------------------------------------- filter control

    /// <summary>An editor of a filter: a tree of groups and clauses over FilterColumns, listed one clause per line.</summary>
    public class FilterControl : Panel
    {
        readonly ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        public FilterControl()
        {
            Controls.Add(list);
            RootNode = new Filtering.GroupNode(this);
            list.SelectedIndexChanged += (s, e) => FocusInfo = new Filtering.FilterControlFocusInfo(list.SelectedItem as Filtering.Node ?? RootNode, Filtering.ElementType.None);
            list.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowElementMenu(Filtering.ElementType.NodeAction); };
            FocusInfo = new Filtering.FilterControlFocusInfo(RootNode, Filtering.ElementType.None);
            RefreshList();
        }
        public Filtering.FilterColumnCollection FilterColumns { get; } = new Filtering.FilterColumnCollection();
        public Filtering.GroupNode RootNode { get; }
        public Filtering.FilterControlFocusInfo FocusInfo { get; internal set; }
        public event FilterChangedEventHandler FilterChanged;
        public new BorderStyles BorderStyle { get; set; }
        public HScrollBar HorizontalScrollBar { get; } = new HScrollBar();
        /// <summary>Where each node is drawn: its line in the list.</summary>
        public Filtering.FilterControlViewInfo ViewInfo => new Filtering.FilterControlViewInfo(n => { int i = list.Items.IndexOf(n); return i < 0 ? Rectangle.Empty : list.GetItemRectangle(i); });

        /// <summary>Shows the menu of an element; here: "add condition" on groups and node actions.</summary>
        protected virtual void ShowElementMenu(Filtering.ElementType type)
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add("Add condition", null, (s, e) =>
            {
                var g = FocusInfo.Node as Filtering.GroupNode ?? (FocusInfo.Node?.Parent ?? RootNode);
                g.AddCriterion();
            });
            menu.Show(this, PointToClient(Cursor.Position));
        }
        internal void NodeChanged(Filtering.Node node, Filtering.FilterChangedAction action)
        {
            RefreshList();
            if (node != null) { FocusInfo = new Filtering.FilterControlFocusInfo(node, Filtering.ElementType.None); list.SelectedItem = node; }
            FilterChanged?.Invoke(this, new FilterChangedEventArgs(action, node));
        }
        void RefreshList()
        {
            list.BeginUpdate();
            list.Items.Clear();
            Add(RootNode);
            list.EndUpdate();
        }
        void Add(Filtering.Node n)
        {
            list.Items.Add(n);
            if (n is Filtering.GroupNode g) foreach (var c in g.SubNodes) Add(c);
        }
    }

    public class FilterChangedEventArgs : EventArgs
    {
        public FilterChangedEventArgs(Filtering.FilterChangedAction action, Filtering.Node node) { Action = action; CurrentNode = node; }
        public Filtering.FilterChangedAction Action { get; }
        public Filtering.Node CurrentNode { get; }
    }
    public delegate void FilterChangedEventHandler(object sender, FilterChangedEventArgs e);
}

namespace DevExpress.XtraEditors.Filtering
{
    using System.Collections.Generic;
    using DevExpress.Data.Filtering;
    using DevExpress.Data.Filtering.Helpers;

    public enum ElementType { None, Property, Operation, Value, Group, NodeAction, FieldAction, AddButton }
    public enum FilterChangedAction { AddNode, RemoveNode, FieldNameChange, OperationChange, ValueChanged, GroupTypeChanged, RebuildWholeTree, OperationChanged = OperationChange }

    public interface IFilteredComponentBase
    {
        event EventHandler PropertiesChanged;
        event EventHandler RowFilterChanged;
        CriteriaOperator RowCriteria { get; set; }
    }
    public interface IFilteredComponent : IFilteredComponentBase
    {
        IBoundPropertyCollection CreateFilterColumnCollection();
    }

    /// <summary>A field that can be filtered on.</summary>
    public abstract class FilterColumn : IDisposable
    {
        public abstract string ColumnCaption { get; }
        public abstract Type ColumnType { get; }
        public abstract string FieldName { get; }
        public abstract Repository.RepositoryItem ColumnEditor { get; }
        public abstract Image Image { get; }
        public virtual FilterColumnClauseClass ClauseClass => FilterColumnClauseClass.Generic;
        public virtual void Dispose() { }
        public override string ToString() => ColumnCaption;
    }

    public class FilterColumnCollection : System.Collections.ObjectModel.Collection<FilterColumn>, IBoundPropertyCollection
    {
        public FilterColumn this[string fieldName]
        {
            get { foreach (var c in this) if (c.FieldName == fieldName) return c; return null; }
        }
    }

    public abstract class Node
    {
        internal FilterControl Owner;
        public GroupNode Parent { get; internal set; }
        internal int Depth => Parent == null ? 0 : Parent.Depth + 1;
    }

    public class GroupNode : Node
    {
        internal GroupNode(FilterControl owner) { Owner = owner; }
        public GroupType NodeType { get; set; } = GroupType.And;
        readonly List<Node> subNodes = new List<Node>();
        public IList<Node> SubNodes => subNodes;
        /// <summary>Adds an empty clause on the first filter column and focuses it.</summary>
        public ClauseNode AddCriterion()
        {
            var c = new ClauseNode { Owner = Owner, Parent = this };
            if (Owner != null && Owner.FilterColumns.Count > 0) c.FirstOperand.PropertyName = Owner.FilterColumns[0].FieldName;
            subNodes.Add(c);
            Owner?.NodeChanged(c, FilterChangedAction.AddNode);
            return c;
        }
        public override string ToString() => new string(' ', Depth * 2) + NodeType;
    }

    public class ClauseNode : Node
    {
        public OperandProperty FirstOperand { get; } = new OperandProperty();
        public ClauseType Operation { get; set; } = ClauseType.Equals;
        public CriteriaOperatorCollection AdditionalOperands { get; } = new CriteriaOperatorCollection();
        public override string ToString()
        {
            var s = new System.Text.StringBuilder(new string(' ', Depth * 2)).Append(FirstOperand).Append(' ').Append(Operation);
            foreach (var o in AdditionalOperands) s.Append(' ').Append(o);
            return s.ToString();
        }
    }

    public class FilterControlViewInfo
    {
        readonly Func<Node, Rectangle> bounds;
        internal FilterControlViewInfo(Func<Node, Rectangle> bounds) { this.bounds = bounds; }
        public FilterControlRowViewInfo GetRow(Node node) => new FilterControlRowViewInfo(new FilterLabelInfoTextViewInfo { Bounds = bounds(node) });
    }
    public class FilterControlRowViewInfo
    {
        internal FilterControlRowViewInfo(params object[] items) { Items = new List<object>(items); }
        public List<object> Items { get; }
    }
    public class FilterLabelInfoTextViewInfo
    {
        public Rectangle Bounds { get; internal set; }
    }

    public class FilterControlFocusInfo
    {
        public FilterControlFocusInfo(Node node, ElementType type) { Node = node; FocusedElementType = type; }
        public Node Node { get; }
        public ElementType FocusedElementType { get; }
    }
}

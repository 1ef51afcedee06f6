// Stand-in for DevExpress WinForms (namespaces DevExpress.XtraLayout, DevExpress.XtraLayout.Utils), written for
// this project from its callers; not the vendor's code. LayoutControl is a Panel: its controls keep the bounds the
// designer gives them; layout items add a caption label left of their control and hide it when not visible.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInRuntime, OnlyInCustomization }
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; } public int Right { get; set; } public int Top { get; set; } public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, AutoSizeInLayoutControl }
    public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AutoSize, CustomSize }

    public class OptionsItemText { public bool AllowCustomizeTextToControlDistance { get; set; } public int TextToControlDistance { get; set; } = 5; public TextAlignModeGroup TextAlignMode { get; set; } }
    public class OptionsCustomizationForm { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        LayoutVisibility visibility;
        public void BeginInit() { }
        public void EndInit() { }
        internal LayoutControl Owner;
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string CustomizationFormText { get; set; } = "";
        public bool ShowInCustomizationForm { get; set; } = true;
        public OptionsCustomizationItem OptionsCustomization { get; } = new OptionsCustomizationItem();
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public int Width { get => Size.Width; set => Size = new Size(value, Size.Height); }
        public int Height { get => Size.Height; set => Size = new Size(Size.Width, value); }
        public LayoutVisibility Visibility { get => visibility; set { visibility = value; OnVisibilityChanged(); } }
        public bool Visible => visibility != LayoutVisibility.Never && visibility != LayoutVisibility.OnlyInCustomization;
        protected virtual void OnVisibilityChanged() { }
        internal virtual void Attach(LayoutControl owner) { Owner = owner; }
    }

    public class EmptySpaceItem : BaseLayoutItem { public bool AllowHotTrack { get; set; } }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control; Label label;
        public Control Control { get => control; set { control = value; Owner?.RefreshItems(); } }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public bool AllowHide { get; set; } = true;
        public Locations TextLocation { get; set; }
        protected override void OnVisibilityChanged() { Apply(); }
        internal override void Attach(LayoutControl owner) { base.Attach(owner); Apply(); }
        internal void Apply()
        {
            if (control == null) return;
            control.Visible = Visible;
            bool wantLabel = TextVisible && !string.IsNullOrEmpty(Text) && Owner != null && control.Parent == Owner;
            if (wantLabel && label == null) { label = new Label { AutoSize = true }; Owner.Controls.Add(label); }
            if (label != null)
            {
                label.Text = Text;
                label.Visible = wantLabel && Visible;
                int x = Location.X + 2 > control.Left - 10 ? Math.Max(0, control.Left - label.PreferredWidth - TextToControlDistance) : Location.X + 2;
                label.Location = new Point(x, control.Top + Math.Max(0, (control.Height - label.PreferredHeight) / 2));
            }
        }
    }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        readonly LayoutGroup group;
        internal LayoutGroupItemCollection(LayoutGroup group) { this.group = group; }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BaseLayoutItem item) { base.InsertItem(index, item); if (group.Owner != null) item.Attach(group.Owner); }
    }

    public class LayoutGroup : BaseLayoutItem
    {
        public LayoutGroup() { Items = new LayoutGroupItemCollection(this); }
        public LayoutGroupItemCollection Items { get; }
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public bool GroupBordersVisible { get; set; } = true;
        public bool AllowDrawBackground { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        internal override void Attach(LayoutControl owner) { base.Attach(owner); foreach (var i in Items) i.Attach(owner); }
        public LayoutControlItem AddItem(string text, Control control) { var i = new LayoutControlItem { Text = text, Control = control }; Items.Add(i); return i; }
        public void BeginUpdate() { }
        public void EndUpdate() => Owner?.RefreshItems();
    }
    public class LayoutControlGroup : LayoutGroup { }

    /// <summary>A panel whose Root group describes captions and visibility of the controls in it.</summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        LayoutControlGroup root;
        public LayoutControl() { Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
        public LayoutControlGroup Root { get => root; set { root = value; RefreshItems(); } }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public void BeginInit() { }
        public void EndInit() => RefreshItems();
        public void BeginUpdate() { }
        public void EndUpdate() => RefreshItems();
        internal void RefreshItems() { root?.Attach(this); }
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); if (!(e.Control is Label)) RefreshItems(); }
    }
}

// Stand-in for DevExpress WinForms (namespaces DevExpress.XtraBars, DevExpress.XtraBars.Docking), written for this
// project from its callers; not the vendor's code. A BarManager shows each Bar as a ToolStrip in the bar dock
// control of its side (or on its form); bar items become ToolStrip items and raise ItemClick when clicked.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarLinkUserDefines { None, Caption, Glyph, PaintStyle, Width, KeyTip }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; } public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command (button, sub-menu, check, static text, editor) that bars show through links.</summary>
    public class BarItem : Component
    {
        string caption = ""; bool enabled = true; BarItemVisibility visibility; Image glyph; int imageIndex = -1;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
        public BarManager Manager { get; internal set; }
        /// <summary>Right puts the item's links at the far end of their bar.</summary>
        public BarItemLinkAlignment Alignment { get; set; }
        public string Name { get; set; } = "";
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; Update(); } }
        public bool Enabled { get => enabled; set { enabled = value; Update(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Update(); } }
        public Image Glyph { get => glyph; set { glyph = value; Update(); } }
        public Image LargeGlyph { get; set; }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; Update(); } }
        public int LargeImageIndex { get; set; } = -1;
        public Ribbon.RibbonItemStyles RibbonStyle { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public string Hint { get; set; } = "";
        public SuperToolTip SuperTip { get; set; }
        public int Width { get; set; }
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() => OnClick(null);
        protected internal virtual void OnClick(BarItemLink link) { ItemClick?.Invoke(this, new ItemClickEventArgs(this, link)); Manager?.RaiseItemClick(this, link); }

        internal Image EffectiveImage
        {
            get
            {
                if (glyph != null) return glyph;
                var imgs = Manager?.Images as ImageCollection;
                if (Manager?.Images is ImageList list) return imageIndex >= 0 && imageIndex < list.Images.Count ? list.Images[imageIndex] : null;
                return imgs != null && imageIndex >= 0 && imageIndex < imgs.Images.Count ? imgs.Images[imageIndex] : null;
            }
        }
        /// <summary>Makes the ToolStrip item that shows this command on a bar or menu.</summary>
        protected internal virtual ToolStripItem CreateView(BarItemLink link)
        {
            var b = new ToolStripButton();
            b.Click += (s, e) => OnClick(link);
            return b;
        }
        protected internal virtual void UpdateView(ToolStripItem v)
        {
            v.Text = caption;
            v.Image = EffectiveImage;
            v.ToolTipText = string.IsNullOrEmpty(Hint) ? caption : Hint;
            v.Enabled = enabled;
            v.DisplayStyle = v.Image == null || PaintStyle == BarItemPaintStyle.CaptionGlyph || PaintStyle == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            v.Available = visibility != BarItemVisibility.Never && (v.Tag as BarItemLink)?.Visible != false;
        }
        protected void Update() { foreach (var v in Views) UpdateView(v); }
        public override string ToString() => Caption;
    }

    public class BarBaseButtonItem : BarItem
    {
        bool down;
        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }
        public event ItemClickEventHandler DownChanged;
        public bool Down
        {
            get => down;
            set
            {
                if (down == value) return; down = value; Update();
                DownChanged?.Invoke(this, new ItemClickEventArgs(this, null));
                if (value && GroupIndex != 0 && Manager != null)
                    foreach (var i in Manager.Items) if (i != this && i is BarBaseButtonItem o && o.GroupIndex == GroupIndex) o.Down = false;
            }
        }
        protected internal override void UpdateView(ToolStripItem v) { base.UpdateView(v); if (v is ToolStripButton b) b.Checked = down; }
    }

    public class BarButtonItem : BarBaseButtonItem
    {
        public BarButtonStyle ButtonStyle { get; set; }
        /// <summary>The pop-up a drop-down button opens.</summary>
        public object DropDownControl { get; set; }
        public BarItemVisibility ItemVisibility { get; set; }
        protected internal override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
            { if (!Down) Down = true; else if (GroupIndex == 0 || AllowAllUp) Down = false; }
            base.OnClick(link);
        }
    }

    public class BarCheckItem : BarItem
    {
        bool check;
        /// <summary>Checking an item of a group (GroupIndex other than 0) unchecks the others of its manager's group first.</summary>
        public bool Checked
        {
            get => check;
            set
            {
                if (check == value) return; check = value; Update();
                if (value && GroupIndex != 0 && Manager != null)
                    foreach (var i in Manager.Items) if (i != this && i is BarCheckItem o && o.GroupIndex == GroupIndex) o.Checked = false;
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }
        public event ItemClickEventHandler CheckedChanged;
        public int GroupIndex { get; set; }
        /// <summary>A click toggles the item; the checked item of a group stays checked.</summary>
        protected internal override void OnClick(BarItemLink link) { if (!Checked || GroupIndex == 0) Checked = !Checked; base.OnClick(link); }
        protected internal override void UpdateView(ToolStripItem v) { base.UpdateView(v); if (v is ToolStripButton b) b.Checked = check; }
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Center;
        protected internal override ToolStripItem CreateView(BarItemLink link) => new ToolStripLabel();
        protected internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            v.TextAlign = TextAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            if (AutoSize == BarStaticItemSize.None && Width > 0) { v.AutoSize = false; v.Width = Width; }
        }
    }

    /// <summary>An item with an in-place editor (a combo box when the editor has items).</summary>
    public class BarEditItem : BarItem
    {
        public RepositoryItem Edit { get; set; }
        object editValue;
        /// <summary>A new value is shown and raises EditValueChanged, also when the code sets it.</summary>
        public object EditValue { get => editValue; set { if (Equals(editValue, value)) return; editValue = value; Update(); EditValueChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler EditValueChanged;
        protected internal override ToolStripItem CreateView(BarItemLink link)
        {
            var cb = new ToolStripComboBox { AutoSize = false, Width = Width > 0 ? Width : 100 };
            // A view dropped when the bar is rebuilt is not disposed; Mono's finalizer of a control host would re-parent its combo.
            GC.SuppressFinalize(cb);
            if (Edit is RepositoryItemComboBox rc) foreach (var i in rc.Items) cb.Items.Add(i);
            // Raised when the user changes the text to another value (not when the combo shows the value it has).
            cb.TextChanged += (s, e) => { if (showing || cb.Text == Convert.ToString(EditValue)) return; EditValue = cb.Text; };
            return cb;
        }
        bool showing;
        /// <summary>The combo shows the edit value (the caption stays the tooltip).</summary>
        protected internal override void UpdateView(ToolStripItem v)
        {
            showing = true;
            try { base.UpdateView(v); v.Text = Convert.ToString(EditValue); }
            finally { showing = false; }
            v.DisplayStyle = ToolStripItemDisplayStyle.Text;
        }
    }

    public class BarCustomContainerItem : BarItem
    {
        public BarCustomContainerItem() { LinksPersistInfo = new LinksInfo(ItemLinks); }
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        protected internal override ToolStripItem CreateView(BarItemLink link)
        {
            var dd = new ToolStripDropDownButton();
            dd.DropDownOpening += (s, e) => { dd.DropDownItems.Clear(); foreach (var l in ItemLinks) dd.DropDownItems.Add(l.CreateView(Manager)); OnClick(link); };
            dd.DropDownItems.Add(new ToolStripMenuItem(" "));
            return dd;
        }
    }
    public class BarSubItem : BarCustomContainerItem
    {
        /// <summary>Raised when the sub-menu opens.</summary>
        public event EventHandler Popup;
        protected internal override void OnClick(BarItemLink link) { Popup?.Invoke(this, EventArgs.Empty); base.OnClick(link); }
    }

    /// <summary>A place where an item is shown (on a bar or in a sub-menu).</summary>
    public class BarItemLink
    {
        bool visible = true;
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public bool Visible { get => visible; set { visible = value; foreach (var v in Item.Views) if (v.Tag == this) Item.UpdateView(v); } }
        public string Caption => Item.Caption;
        internal int Width;
        internal ToolStripItem CreateView(BarManager manager)
        {
            if (Item.Manager == null) Item.Manager = manager;
            var v = Item.CreateView(this);
            v.Tag = this;
            if (Width > 0) { v.AutoSize = false; v.Width = Width; }
            Item.Views.Add(v);
            v.Disposed += (s, e) => Item.Views.Remove(v);
            Item.UpdateView(v);
            return v;
        }
    }
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        public BarItemLink Add(BarItem item) { return Add(item, false); }
        public BarItemLink Add(BarItem item, bool beginGroup) { var link = new BarItemLink(item, beginGroup); Add(link); return link; }
        public BarItemLink Add(BarItem item, bool beginGroup, string keyTip, string dropDownKeyTip, bool visible) { var link = Add(item, beginGroup); link.Visible = visible; return link; }
    }

    /// <summary>The designer's description of one link: item, group start, and user-defined width.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool visible, bool mostRecentlyUsed, int width)
            : this(item, beginGroup) { Width = userDefine == BarLinkUserDefines.Width ? width : 0; Visible = visible; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item, false) { }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public bool Visible { get; } = true;
        public int Width { get; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) Add(i); }
        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            if (item.Item != null) links.Add(new BarItemLink(item.Item, item.BeginGroup) { Width = item.Width, Visible = item.Visible });
        }
    }

    public class BarOptions
    {
        public bool AllowCollapse { get; set; } public bool AllowDelete { get; set; } public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowRename { get; set; } public bool DisableClose { get; set; } public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true; public bool UseWholeRow { get; set; } public bool MultiLine { get; set; }
        public bool DrawSizeGrip { get; set; }
    }

    /// <summary>A toolbar; shown as a ToolStrip once its manager is initialized.</summary>
    public class Bar
    {
        bool visible = true;
        public Bar() { LinksPersistInfo = new LinksInfo(ItemLinks); }
        public Bar(BarManager manager) : this() { manager?.Bars.Add(this); }
        public BarManager Manager { get; internal set; }
        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public Point FloatLocation { get; set; }
        public int Offset { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public bool Visible { get => visible; set { visible = value; if (Strip != null) Strip.Visible = value; } }
        internal ToolStrip Strip;

        internal void Build(BarManager manager)
        {
            Manager = manager;
            if (Strip == null) Strip = new ToolStrip { Dock = System.Windows.Forms.DockStyle.Top, GripStyle = OptionsBar.DrawDragBorder ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden, Text = Text };
            foreach (ToolStripItem old in new List<ToolStripItem>(ToolStripItemsOf(Strip))) old.Dispose();
            Strip.Items.Clear();
            foreach (var l in ItemLinks)
            {
                if (l.BeginGroup && Strip.Items.Count > 0) Strip.Items.Add(new ToolStripSeparator());
                Strip.Items.Add(l.CreateView(manager));
            }
            Strip.Visible = visible;
            Control host = (Control)StandaloneBarDockControl ?? manager.DockControlFor(DockStyle) ?? manager.Form;
            if (host != null && Strip.Parent != host)
            {
                Strip.Dock = DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top;
                if (DockStyle == BarDockStyle.Left || DockStyle == BarDockStyle.Right) { Strip.Dock = DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : System.Windows.Forms.DockStyle.Right; Strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow; }
                host.Controls.Add(Strip);
                if (host is BarDockControl d && d.Height < Strip.Height && (d.Dock == System.Windows.Forms.DockStyle.Top || d.Dock == System.Windows.Forms.DockStyle.Bottom)) d.Height = Strip.Height;
            }
        }
        static IEnumerable<ToolStripItem> ToolStripItemsOf(ToolStrip s) { foreach (ToolStripItem i in s.Items) yield return i; }
    }

    public class Bars : Collection<Bar>
    {
        readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
        public Bar this[string name] { get { foreach (var b in this) if (b.BarName == name) return b; return null; } }
        protected override void InsertItem(int index, Bar item) { item.Manager = manager; base.InsertItem(index, item); manager.BuildLater(); }
    }

    public class BarItems : Collection<BarItem>
    {
        readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        public BarItem this[string name] { get { foreach (var i in this) if (i.Name == name) return i; return null; } }
        protected override void InsertItem(int index, BarItem item) { item.Manager = manager; base.InsertItem(index, item); }
    }

    /// <summary>A strip along a side of the form that holds the bars docked there.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }
    public class StandaloneBarDockControl : BarDockControl { }

    public class BarDockControls : Collection<BarDockControl>
    {
        public void AddRange(BarDockControl[] controls) { foreach (var c in controls) Add(c); }
    }

    /// <summary>Owns the bars and items of a form and shows the bars once initialized.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        int init;
        public BarManager() { Bars = new Bars(this); Items = new BarItems(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Bars Bars { get; }
        public BarItems Items { get; }
        public BarDockControls DockControls { get; } = new BarDockControls();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        Control form;
        public Control Form { get => form; set { form = value; BuildLater(); } }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public BarMdiMenuMergeStyle MdiMenuMergeStyle { get; set; }
        public int MaxItemId { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public Docking.DockManager DockManager { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowFullMenus { get; set; }
        public event ItemClickEventHandler ItemClick;
        internal void RaiseItemClick(BarItem item, BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(item, link));
        public void BeginInit() => init++;
        public void EndInit() { if (init > 0 && --init == 0) Build(); }
        public void BeginUpdate() => init++;
        public void EndUpdate() => EndInit();
        internal void BuildLater() { if (init == 0) Build(); }
        internal BarDockControl DockControlFor(BarDockStyle style)
        {
            var want = style == BarDockStyle.Bottom ? DockStyle.Bottom : style == BarDockStyle.Left ? DockStyle.Left : style == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
            foreach (var d in DockControls) if (!(d is StandaloneBarDockControl) && d.Dock == want) return d;
            return null;
        }
        /// <summary>(Re)creates the ToolStrips of all bars.</summary>
        public void Build()
        {
            if (form == null) return;
            foreach (var b in Bars) b.Build(this);
        }
    }

    /// <summary>A panel that can be shown as a pop-up.</summary>
    public class PopupControlContainer : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        ToolStripDropDown dropDown;
        public PopupControlContainer() { Visible = false; base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Default; set => base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        public PopupControlContainer(IContainer container) : this() { container?.Add(this); }
        public bool DesignControl { get; set; }
        public BarManager Manager { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowSizeGrip { get; set; }
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        public bool IsPopupOpen => dropDown != null && dropDown.Visible;
        public void ShowPopup(Point screenPoint)
        {
            HidePopup();
            Visible = true;
            dropDown = DropDownHost.Create(this);
            dropDown.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            dropDown.Show(screenPoint);
            Popup?.Invoke(this, EventArgs.Empty);
        }
        public void ShowPopup(BarManager manager, Point screenPoint) => ShowPopup(screenPoint);
        public void HidePopup() => DropDownHost.Close(ref dropDown);
    }
}

namespace DevExpress.XtraBars.Docking
{
    /// <summary>Dock layout manager; the layout saved is the form's control bounds by name, and whether each dock panel is shown.</summary>
    public partial class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) : this() { container?.Add(this); }
        public ContainerControl Form { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        public void SaveLayoutToXml(string file)
        {
            var doc = new System.Xml.XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("DockLayout"));
            if (Form != null) Save(doc, root, Form);
            doc.Save(file);
        }
        static void Save(System.Xml.XmlDocument doc, System.Xml.XmlNode parent, Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (string.IsNullOrEmpty(child.Name)) continue;
                var e = (System.Xml.XmlElement)parent.AppendChild(doc.CreateElement("Control"));
                e.SetAttribute("Name", child.Name); e.SetAttribute("Width", child.Width.ToString()); e.SetAttribute("Height", child.Height.ToString());
                e.SetAttribute("Visible", child.Visible.ToString());
                if (child is DockPanel panel) e.SetAttribute("Visibility", panel.Visibility.ToString());
            }
        }
        public void RestoreLayoutFromXml(string file)
        {
            if (Form == null || !File.Exists(file)) return;
            var doc = new System.Xml.XmlDocument();
            doc.Load(file);
            foreach (System.Xml.XmlElement e in doc.DocumentElement.SelectNodes("Control"))
            {
                var found = Form.Controls.Find(e.GetAttribute("Name"), false);
                if (found.Length == 0) continue;
                if (int.TryParse(e.GetAttribute("Width"), out int w)) found[0].Width = w;
                if (int.TryParse(e.GetAttribute("Height"), out int h)) found[0].Height = h;
                if (found[0] is DockPanel panel && Enum.TryParse(e.GetAttribute("Visibility"), out DockVisibility v)) panel.Visibility = v;
            }
        }
    }
}

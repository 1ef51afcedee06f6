// Stand-in for DevExpress WinForms (namespace DevExpress.XtraBars.Ribbon), written for this project from its callers;
// not the vendor's code. A RibbonControl shows its pages as tabs, each page a ToolStrip of its groups' item links;
// the status bar is a ToolStrip of its links. Items raise ItemClick as on bars.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013 }
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonMdiMergeStyle { Default, Always, Never, OnlyWhenMaximized }
    public enum RibbonPageCategoryAlignment { Default, Left, Right }

    /// <summary>A form whose top is a ribbon and whose bottom a ribbon status bar.</summary>
    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    /// <summary>The links of a page group, toolbar, menu or status bar.</summary>
    public class RibbonItemLinkCollection : BarItemLinkCollection { }
    public class RibbonPageGroupItemLinkCollection : RibbonItemLinkCollection { }

    public class RibbonQuickAccessToolbar
    {
        public RibbonItemLinkCollection ItemLinks { get; } = new RibbonItemLinkCollection();
        public bool ShowCustomizeItem { get; set; } = true;
    }

    public class RibbonBarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        /// <summary>Adds a check item with the caption given.</summary>
        public BarCheckItem CreateCheckItem(string caption, bool check)
        {
            var item = new BarCheckItem { Caption = caption, Checked = check };
            Add(item);
            return item;
        }
    }

    public class RibbonPageGroup : Component
    {
        public RibbonPageGroup() { }
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool AllowTextClipping { get; set; } = true;
        public bool ShowCaptionButton { get; set; } = true;
        public RibbonPageGroupItemLinkCollection ItemLinks { get; } = new RibbonPageGroupItemLinkCollection();
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        public void AddRange(RibbonPageGroup[] groups) { foreach (var g in groups) Add(g); }
    }

    /// <summary>One tab of the ribbon; a page that is not enabled shows its items greyed.</summary>
    public class RibbonPage : Component
    {
        bool visible = true, enabled = true;
        internal RibbonControl Ribbon;
        public RibbonPage() { }
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string KeyTip { get; set; } = "";
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
        public bool Visible { get => visible; set { visible = value; Ribbon?.Build(); } }
        public bool Enabled { get => enabled; set { enabled = value; Ribbon?.Build(); } }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        readonly RibbonControl owner;
        internal RibbonPageCollection(RibbonControl owner) { this.owner = owner; }
        public void AddRange(RibbonPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int index, RibbonPage item) { item.Ribbon = owner; base.InsertItem(index, item); owner.Build(); }
    }

    /// <summary>The menu of the application button.</summary>
    public class ApplicationMenu : Component, ISupportInitialize
    {
        public ApplicationMenu() { }
        public void BeginInit() { }
        public void EndInit() { }
        public ApplicationMenu(IContainer container) : this() { container?.Add(this); }
        public string Name { get; set; } = "";
        public RibbonControl Ribbon { get; set; }
        public bool AllowRibbonQATMenu { get; set; } = true;
        public Control BottomPaneControlContainer { get; set; }
        public RibbonItemLinkCollection ItemLinks { get; } = new RibbonItemLinkCollection();
    }

    /// <summary>The status bar under a ribbon form: a strip of its links.</summary>
    public class RibbonStatusBar : UserControl
    {
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
        public RibbonStatusBar() { Dock = DockStyle.Bottom; Height = 26; Controls.Add(strip); }
        public RibbonControl Ribbon { get; set; }
        public RibbonItemLinkCollection ItemLinks { get; } = new RibbonItemLinkCollection();
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            strip.Items.Clear();
            foreach (var l in ItemLinks) strip.Items.Add(l.CreateView(null));
        }
    }

    /// <summary>The ribbon: pages as tabs, each with the links of its visible groups.</summary>
    public class RibbonControl : UserControl, ISupportInitialize
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        int init;
        bool building;
        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 120;
            Pages = new RibbonPageCollection(this);
            Controls.Add(tabs);
            tabs.SelectedIndexChanged += (s, e) => { if (!building) SelectedPageChanged?.Invoke(this, EventArgs.Empty); };
        }
        public RibbonPageCollection Pages { get; }
        public RibbonBarItems Items { get; } = new RibbonBarItems();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonItemLinkCollection PageHeaderItemLinks { get; } = new RibbonItemLinkCollection();
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public object ApplicationButtonDropDownControl { get; set; }
        public string ApplicationButtonKeyTip { get; set; } = "";
        public string ApplicationButtonText { get; set; } = "";
        public string ApplicationCaption { get; set; } = "";
        public Image ApplicationIcon { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public RibbonMdiMergeStyle MdiMergeStyle { get; set; }
        public int PageHeaderMinWidth { get; set; }
        public RibbonPageCategoryAlignment PageCategoryAlignment { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public bool ShowCategoryInCaption { get; set; } = true;
        public RibbonStatusBar StatusBar { get; set; }
        public event EventHandler SelectedPageChanged;

        public RibbonPage SelectedPage
        {
            get => tabs.SelectedTab?.Tag as RibbonPage;
            set { foreach (TabPage tp in tabs.TabPages) if (tp.Tag == value) tabs.SelectedTab = tp; }
        }

        public void ForceInitialize() => Build();
        public void BeginInit() => init++;
        public void EndInit() { if (init > 0 && --init == 0) Build(); }

        /// <summary>(Re)creates the tabs of the visible pages, keeping the selected one.</summary>
        internal void Build()
        {
            if (init > 0) return;
            building = true;
            var selected = SelectedPage;
            tabs.TabPages.Clear();
            foreach (var page in Pages)
            {
                if (!page.Visible) continue;
                var tp = new TabPage(page.Text) { Tag = page, Name = page.Name };
                var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, Enabled = page.Enabled };
                foreach (var group in page.Groups)
                {
                    if (!group.Visible) continue;
                    if (strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    foreach (var link in group.ItemLinks) strip.Items.Add(link.CreateView(null));
                }
                tp.Controls.Add(strip);
                tabs.TabPages.Add(tp);
            }
            if (selected != null && selected.Visible) SelectedPage = selected;
            building = false;
        }
    }
}

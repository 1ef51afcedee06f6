// Stand-in for DevExpress WinForms (namespace DevExpress.XtraTab, plus DevExpress.XtraNavBar and
// DevExpress.XtraWizard), written for this project from its callers; not the vendor's code. Tab pages are
// TabControl pages; the wizard is a panel showing one page at a time with Back/Next/Finish/Cancel buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class PageAppearance
    {
        public AppearanceObject PageClient { get; } = new AppearanceObject();
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage
    {
        public XtraTabPage() { Appearance = new PageAppearance(); Appearance.PageClient.Owner = this; }
        public new PageAppearance Appearance { get; }
        public bool PageVisible { get; set; } = true;
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; } public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        readonly TabControl owner;
        internal XtraTabPageCollection(TabControl owner) { this.owner = owner; }
        public int Count => owner.TabPages.Count;
        public XtraTabPage this[int index] => (XtraTabPage)owner.TabPages[index];
        public XtraTabPage this[string name] { get { foreach (var p in this) if (p.Name == name) return p; return null; } }
        public void Add(XtraTabPage page) => owner.TabPages.Add(page);
        public XtraTabPage Add(string text) { var p = new XtraTabPage { Text = text }; Add(p); return p; }
        public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) if (!owner.TabPages.Contains(p)) owner.TabPages.Add(p); }
        public void Remove(XtraTabPage page) => owner.TabPages.Remove(page);
        public void Insert(int index, XtraTabPage page) => owner.TabPages.Insert(index, page);
        public int IndexOf(XtraTabPage page) => owner.TabPages.IndexOf(page);
        public bool Contains(XtraTabPage page) => owner.TabPages.Contains(page);
        public void Clear() => owner.TabPages.Clear();
        public IEnumerator<XtraTabPage> GetEnumerator() { foreach (TabPage p in owner.TabPages) yield return (XtraTabPage)p; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage last;
        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); Appearance = new AppearanceObject(this); }
        public new XtraTabPageCollection TabPages { get; }
        public new AppearanceObject Appearance { get; }
        /// <summary>Where the page headers are shown (the tab control's alignment).</summary>
        public TabHeaderLocation HeaderLocation
        {
            get => Alignment == TabAlignment.Bottom ? TabHeaderLocation.Bottom : Alignment == TabAlignment.Left ? TabHeaderLocation.Left : Alignment == TabAlignment.Right ? TabHeaderLocation.Right : TabHeaderLocation.Top;
            set => Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
        }
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }
        DefaultBoolean showTabHeader = DefaultBoolean.Default;
        /// <summary>False hides the tab headers (the pages are switched from code).</summary>
        public DefaultBoolean ShowTabHeader
        {
            get => showTabHeader;
            set
            {
                showTabHeader = value;
                bool hide = value == DefaultBoolean.False;
                base.Appearance = hide ? TabAppearance.FlatButtons : TabAppearance.Normal;
                SizeMode = hide ? TabSizeMode.Fixed : TabSizeMode.Normal;
                ItemSize = hide ? new Size(0, 1) : Size.Empty;
            }
        }
        public int SelectedTabPageIndex { get => SelectedIndex; set => SelectedIndex = value; }
        /// <summary>The border of the control and of its pages (kept; the tab control draws its own).</summary>
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStylePage { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        public event TabPageChangedEventHandler SelectedPageChanged;
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var p = SelectedTabPage;
            if (p != last) { var prev = last; last = p; SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, p)); }
        }
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); if (last == null) last = SelectedTabPage; }
    }
}

namespace DevExpress.XtraNavBar
{
    public class NavBarGroup { public string Name { get; set; } = ""; public string Caption { get; set; } = ""; public bool Expanded { get; set; } }
    public class NavGroupCollection : Collection<NavBarGroup> { public void AddRange(NavBarGroup[] groups) { foreach (var g in groups) Add(g); } }
    /// <summary>A panel with groups, one of them active.</summary>
    public class NavBarControl : Panel
    {
        NavBarGroup active;
        public NavGroupCollection Groups { get; } = new NavGroupCollection();
        public NavBarGroup ActiveGroup { get => active ?? (Groups.Count > 0 ? Groups[0] : null); set { active = value; ActiveGroupChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler ActiveGroupChanged;
    }
}

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }

    public class BaseWizardPage : Panel
    {
        public BaseWizardPage() { Dock = DockStyle.Fill; Visible = false; }
        public bool AllowNext { get; set; } = true;
        public bool AllowBack { get; set; } = true;
        public bool AllowCancel { get; set; } = true;
        public bool AllowFinish { get; set; } = true;
    }
    public class WizardPage : BaseWizardPage { public string DescriptionText { get; set; } = ""; }
    public class WelcomeWizardPage : BaseWizardPage { public string IntroductionText { get; set; } = ""; public string ProceedText { get; set; } = ""; }
    public class CompletionWizardPage : BaseWizardPage { public string FinishText { get; set; } = ""; public string ProceedText { get; set; } = ""; }

    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        readonly WizardControl owner;
        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }
        public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int index, BaseWizardPage item) { base.InsertItem(index, item); owner.PageAdded(item); }
    }

    public class WizardPageChangedEventArgs : EventArgs { public WizardPageChangedEventArgs(BaseWizardPage prev, BaseWizardPage page) { PrevPage = prev; Page = page; } public BaseWizardPage PrevPage { get; } public BaseWizardPage Page { get; } }
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    /// <summary>Shows its pages one at a time; Finish on the last page raises FinishClick (and closes the form
    /// with OK unless cancelled).</summary>
    public class WizardControl : Panel, ISupportInitialize
    {
        readonly Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        readonly Button back = new Button { Text = "< Back", Width = 80 }, next = new Button { Text = "Next >", Width = 80 }, cancel = new Button { Text = "Cancel", Width = 80 };
        int index = -1;
        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            Controls.Add(buttons);
            buttons.Controls.AddRange(new Control[] { back, next, cancel });
            buttons.Resize += (s, e) => PlaceButtons();
            back.Click += (s, e) => SelectedPageIndex = index - 1;
            next.Click += (s, e) => { if (index < Pages.Count - 1) SelectedPageIndex = index + 1; else Finish(); };
            cancel.Click += (s, e) =>
            {
                var c = new CancelEventArgs(); CancelClick?.Invoke(this, c);
                if (!c.Cancel) { var f = FindForm(); if (f != null) { f.DialogResult = DialogResult.Cancel; f.Close(); } }
            };
        }
        void PlaceButtons()
        {
            int x = buttons.Width - 8;
            if (cancel.Visible) { x -= cancel.Width; cancel.Location = new Point(x, 8); x -= 8; }
            x -= next.Width; next.Location = new Point(x, 8);
            x -= back.Width + 4; back.Location = new Point(x, 8);
        }
        public WizardPageCollection Pages { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool AllowTransitionAnimation { get; set; }
        public bool UseCancelButton { get => cancel.Visible; set { cancel.Visible = value; PlaceButtons(); } }
        public WizardStyle WizardStyle { get; set; }
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public void BeginInit() { }
        public void EndInit() { if (index < 0 && Pages.Count > 0) SelectedPageIndex = 0; }
        internal void PageAdded(BaseWizardPage p) { if (p.Parent != this) Controls.Add(p); buttons.SendToBack(); if (index < 0) SelectedPageIndex = 0; }
        public BaseWizardPage SelectedPage { get => index >= 0 && index < Pages.Count ? Pages[index] : null; set => SelectedPageIndex = Pages.IndexOf(value); }
        public int SelectedPageIndex
        {
            get => index;
            set
            {
                if (value < 0 || value >= Pages.Count) return;
                var prev = SelectedPage;
                index = value;
                for (int i = 0; i < Pages.Count; i++) Pages[i].Visible = i == index;
                Pages[index].BringToFront();
                back.Enabled = index > 0;
                next.Text = index == Pages.Count - 1 ? "Finish" : "Next >";
                if (prev != Pages[index]) SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, Pages[index]));
            }
        }
        void Finish()
        {
            var c = new CancelEventArgs();
            FinishClick?.Invoke(this, c);
            if (c.Cancel) return;
            var f = FindForm();
            if (f != null && f.Modal) { f.DialogResult = DialogResult.OK; }
        }
    }
}

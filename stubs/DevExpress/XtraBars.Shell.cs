// Stand-in for DevExpress WinForms (pop-up menus, button groups, alert windows, tabbed MDI, look-and-feel,
// the scheduler's date navigator, progress and picture editors, and event arguments of docking, tree lists and
// grid views), written for this project from its callers; not the vendor's code.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    /// <summary>The links shown in a pop-up menu.</summary>
    public class PopupMenuBase : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public string Name { get; set; } = "";
        public RibbonControl Ribbon { get; set; }
        public BarManager Manager { get; set; }
        public RibbonItemLinkCollection ItemLinks { get; } = new RibbonItemLinkCollection();
    }

    /// <summary>A context menu of bar items: a ContextMenuStrip of its links.</summary>
    public class PopupMenu : PopupMenuBase
    {
        public PopupMenu() { }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public string MenuCaption { get; set; } = "";
        public void ShowPopup(Point screenPoint)
        {
            var menu = new ContextMenuStrip();
            foreach (var l in ItemLinks)
            {
                if (l.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
                menu.Items.Add(l.CreateView(Manager));
            }
            menu.Show(screenPoint);
        }
    }

    /// <summary>Items shown side by side as one group.</summary>
    public class BarButtonGroup : BarCustomContainerItem
    {
        public new RibbonItemLinkCollection ItemLinks { get; } = new RibbonItemLinkCollection();
    }
}

namespace DevExpress.XtraBars.Docking
{
    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }
    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);
}

namespace DevExpress.XtraBars.Alerter
{
    public enum AlertFormShowingEffect { FadeIn, SlideHorizontal, SlideVertical, MoveHorizontal, MoveVertical }

    public class AlertInfo
    {
        public AlertInfo(string caption, string text, Image image) { Caption = caption; Text = text; Image = image; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
    }

    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertInfo info) { Info = info; }
        public AlertInfo Info { get; }
    }
    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    /// <summary>Shows a small window with the alert's caption and text near the owner's lower right corner;
    /// clicking its text raises AlertClick.</summary>
    public class AlertControl : Component
    {
        public AlertControl() { }
        public AlertControl(IContainer container) : this() { container?.Add(this); }
        public bool AutoHeight { get; set; }
        public bool ShowPinButton { get; set; } = true;
        public AlertFormShowingEffect FormShowingEffect { get; set; }
        public event AlertClickEventHandler AlertClick;
        public void Show(Form owner, AlertInfo info)
        {
            var form = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, Text = info.Caption, Size = new Size(280, 110), StartPosition = FormStartPosition.Manual };
            var label = new LinkLabel { Dock = DockStyle.Fill, Text = info.Text };
            label.Click += (s, e) => AlertClick?.Invoke(this, new AlertClickEventArgs(info));
            form.Controls.Add(label);
            if (owner != null) form.Location = new Point(owner.Right - form.Width - 10, owner.Bottom - form.Height - 10);
            form.Show(owner);
        }
    }
}

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InAllTabPagesAndTabControlHeader, InTabControlHeader }
}

namespace DevExpress.XtraTabbedMdi
{
    /// <summary>Shows the MDI children of its parent as tabbed, maximized windows.</summary>
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        Form parent;
        public XtraTabbedMdiManager() { }
        public XtraTabbedMdiManager(IContainer container) : this() { container?.Add(this); }
        public XtraTab.ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public XtraTab.TabHeaderLocation HeaderLocation { get; set; }
        public Form MdiParent
        {
            get => parent;
            set
            {
                parent = value;
                if (parent == null) return;
                parent.IsMdiContainer = true;
                parent.MdiChildActivate += (s, e) => { var c = parent.ActiveMdiChild; if (c != null) c.WindowState = FormWindowState.Maximized; };
            }
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>The look and feel the application's controls share.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) : this() { container?.Add(this); }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}

namespace DevExpress.XtraScheduler
{
    /// <summary>A month calendar that picks the date a scheduler shows (SchedulerControl.Start).</summary>
    public class DateNavigator : MonthCalendar, ISupportInitialize
    {
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public DateTime DateTime { get => SelectionStart; set => SetDate(value); }
        public DateTime? HotDate { get; set; }
        public bool ShowWeekNumbers { get => base.ShowWeekNumbers; set => base.ShowWeekNumbers = value; }
        /// <summary>The scheduler whose first shown day follows the picked date.</summary>
        public SchedulerControl SchedulerControl { get; set; }
        protected override void OnDateChanged(DateRangeEventArgs e)
        {
            base.OnDateChanged(e);
            if (SchedulerControl != null)
                SchedulerControl.Start = e.Start;
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum ProgressViewStyle { Broken, Solid }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ExportMode { Default, Value, DisplayText }

    /// <summary>Settings of a progress bar shown in a cell.</summary>
    public class RepositoryItemProgressBar : RepositoryItem
    {
        public DevExpress.XtraEditors.Controls.EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public ExportMode ExportMode { get; set; }
        public DevExpress.XtraEditors.Controls.ProgressViewStyle ProgressViewStyle { get; set; }
        public bool PercentView { get; set; }
        public bool ShowTitle { get; set; }
    }

    /// <summary>Settings of a picture shown in a cell.</summary>
    public class RepositoryItemPictureEdit : RepositoryItem { }
}

namespace DevExpress.XtraTreeList
{
    public class FilterNodeEventArgs : EventArgs
    {
        public FilterNodeEventArgs(Nodes.TreeListNode node) { Node = node; }
        public Nodes.TreeListNode Node { get; }
        public bool Handled { get; set; }
    }
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

    public class CalcNodeDragImageIndexEventArgs : EventArgs
    {
        public CalcNodeDragImageIndexEventArgs(Nodes.TreeListNode node, int imageIndex) { Node = node; ImageIndex = imageIndex; }
        public Nodes.TreeListNode Node { get; }
        public int ImageIndex { get; set; }
    }
    public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(DevExpress.XtraGrid.Columns.GridColumn column, object value, string displayText) { Column = column; Value = value; DisplayText = displayText; }
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
}

namespace DevExpress.XtraTreeList
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowOnlyInEditor }

    /// <summary>What lies under a point of the tree: the node, if any.</summary>
    public class TreeListHitInfo
    {
        public TreeListHitInfo(Nodes.TreeListNode node) { Node = node; }
        public Nodes.TreeListNode Node { get; }
    }

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(Nodes.TreeListNode node, Columns.TreeListColumn column, Graphics graphics, Rectangle bounds) { Node = node; Column = column; Graphics = graphics; Bounds = bounds; }
        public Nodes.TreeListNode Node { get; }
        public Columns.TreeListColumn Column { get; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        /// <summary>The node's value in the column drawn.</summary>
        public object CellValue => Node?.GetValue(Column);
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public string CellText { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
}

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    /// <summary>A row appearance applied when a column's value meets the condition.</summary>
    public class StyleFormatCondition
    {
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public bool ApplyToRow { get; set; }
        public Columns.TreeListColumn Column { get; set; }
        public DevExpress.XtraGrid.FormatConditionEnum Condition { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
    }

    public class StyleFormatConditionCollection : System.Collections.ObjectModel.Collection<StyleFormatCondition>
    {
        public void AddRange(StyleFormatCondition[] conditions) { foreach (var c in conditions) Add(c); }
    }
}

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }
}

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum GridAnimationType { Default, AnimateAllContent, AnimateFocusedItem, NeverAnimate }
}

namespace DevExpress.Skins
{
    /// <summary>A skin the look-and-feel can apply, by name.</summary>
    public class SkinContainer
    {
        public SkinContainer(string skinName) { SkinName = skinName; }
        public string SkinName { get; }
    }

    public class SkinContainerCollection : System.Collections.ObjectModel.Collection<SkinContainer>
    {
        public SkinContainer this[string name] { get { foreach (var s in this) if (s.SkinName == name) return s; return null; } }
    }

    /// <summary>The skins registered with the application: a few, by name; the stand-in paints each with the
    /// system's colours.</summary>
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection { new SkinContainer("Light"), new SkinContainer("Dark"), new SkinContainer("Gray") };
    }
}

// Stand-in for DevExpress WinForms dock panels (namespace DevExpress.XtraBars.Docking) and the bar types the formula
// editor's designer names (large buttons, bar dock sides, static item sizing), written for this project from its
// callers; not the vendor's code. A DockPanel is a Panel docked to a side of its form with its caption on top.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    [Flags]
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarStaticItemSize { None, Content, Spring }

    /// <summary>A button shown with its caption under the glyph.</summary>
    public class BarLargeButtonItem : BarButtonItem
    {
        public BarLargeButtonItem() { PaintStyle = BarItemPaintStyle.CaptionGlyph; }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    /// <summary>The part of a dock panel that holds its controls.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
    }

    /// <summary>A panel docked to a side of the form, its caption (Text) with a close button on top, hidden while Visibility is Hidden.</summary>
    public class DockPanel : Panel
    {
        readonly Label caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
        readonly Button close = new Button { Dock = DockStyle.Right, Width = 20, Text = "×", FlatStyle = FlatStyle.Flat, TabStop = false };
        DockingStyle dock = DockingStyle.Float;
        DockVisibility visibility = DockVisibility.Visible;

        public DockPanel()
        {
            Appearance = new AppearanceObject(this);
            Controls.Add(caption);
            // The caption's close button (while Options.ShowCloseButton) closes the panel.
            caption.Controls.Add(close);
            close.Click += (s, e) => HideImmediately();
        }
        public AppearanceObject Appearance { get; }
        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        /// <summary>Where the panel goes when it floats.</summary>
        public Point FloatLocation { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }
        public override string Text { get => base.Text; set { base.Text = value; caption.Text = value; } }
        public new DockingStyle Dock
        {
            get => dock;
            set
            {
                dock = value;
                base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom : value == DockingStyle.Left ? DockStyle.Left
                    : value == DockingStyle.Right ? DockStyle.Right : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None;
            }
        }
        public DockVisibility Visibility { get => visibility; set { visibility = value; Visible = value != DockVisibility.Hidden; } }
        public new void Show() => Visibility = DockVisibility.Visible;
        public new void Hide() => Visibility = DockVisibility.Hidden;
        /// <summary>Hides the panel at once and raises ClosedPanel.</summary>
        public void HideImmediately() { Hide(); ClosedPanel?.Invoke(this, new DockPanelEventArgs(this)); }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public string TabText { get; set; } = "";
        public Size FloatSize { get; set; }
        public bool FloatVertical { get; set; }
        public event DockPanelEventHandler ClosedPanel;
        protected override void OnLayout(LayoutEventArgs e) { close.Visible = Options.ShowCloseButton; base.OnLayout(e); }
        /// <summary>Keeps the caption docked before the panel's content, which fills the rest.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != caption) e.Control.BringToFront();
        }
    }

    public class DockPanelCollection : Collection<DockPanel>
    {
        public void AddRange(DockPanel[] panels) { foreach (var p in panels) Add(p); }
    }

    public class TopZIndexControlCollection : Collection<string>
    {
        public void AddRange(string[] typeNames) { foreach (var t in typeNames) Add(t); }
    }

    public partial class DockManager
    {
        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
        public DockPanelCollection HiddenPanels { get; } = new DockPanelCollection();
        public TopZIndexControlCollection TopZIndexControls { get; } = new TopZIndexControlCollection();
        public DockingOptions DockingOptions { get; } = new DockingOptions();
        public void BeginUpdate() { Form?.SuspendLayout(); }
        public void EndUpdate() { Form?.ResumeLayout(); }
    }

    public class DockPanelOptions
    {
        public bool AllowFloating { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
    }

    public class DockingOptions
    {
        public bool ShowCaptionImage { get; set; }
    }
}

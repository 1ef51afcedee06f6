using System.Windows.Forms;

namespace ElleNex
{
    /// <summary>
    /// Settings the designers assign to a popup and nothing reads back.
    /// </summary>
    public partial class BPopup
    {
        public bool AutoHide { get; set; }

        public Padding DockImageMargin { get; set; }

        public Control DockParent { get; set; }

        public bool FadeIn { get; set; }

        public int PopupShowDelay { get; set; }

        public bool ReallyAutoHide { get; set; }

        public bool ShowInDesignMode { get; set; }

        public bool UseParentTheme { get; set; }

        public string UseThemeSkin { get; set; }
    }
}

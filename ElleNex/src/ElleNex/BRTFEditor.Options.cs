using DevExpress.XtraBars;

namespace ElleNex
{
    public partial class BRTFEditor
    {
        private bool _showRuler;
        private bool _showStatusBar;

        /// <summary>
        /// Whether the file bar offers Save and Save As.
        /// </summary>
        public bool AllowSave
        {
            get { return saveItem.Visibility != BarItemVisibility.Never; }
            set
            {
                saveItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
                saveAsItem.Visibility = saveItem.Visibility;
            }
        }

        /// <summary>
        /// Whether the editor shows a ruler above the text.
        /// </summary>
        public bool ShowRuler
        {
            get { return _showRuler; }
            set { _showRuler = value; }
        }

        /// <summary>
        /// Whether the editor shows a status bar under the text.
        /// </summary>
        public bool ShowStatusBar
        {
            get { return _showStatusBar; }
            set { _showStatusBar = value; }
        }
    }
}

// Stand-in for DevExpress WinForms (XtraLayout SplitterItem), written for this project from its
// callers (BReport BNotes): a layout item between two others that the user drags.
namespace DevExpress.XtraLayout
{
    public class SplitterItem : BaseLayoutItem, System.ComponentModel.ISupportInitialize
    {
        public bool AllowHotTrack { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

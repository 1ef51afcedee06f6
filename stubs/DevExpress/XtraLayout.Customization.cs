// Stand-in for DevExpress WinForms (layout item customization options, bar link alignment, tab
// header location and tree list selection), written for this project from its callers (BReport
// BNotes, BTagManagement, BParameterTemplate, UISupport).
namespace DevExpress.XtraLayout
{
    public enum ItemDragDropMode { Default, Allow, Disable }

    public class OptionsCustomizationItem
    {
        public ItemDragDropMode AllowDrag { get; set; }
        public ItemDragDropMode AllowDrop { get; set; }
    }
}

namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment { Default, Left, Right }
}

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
}

namespace DevExpress.XtraTreeList
{
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>The selection of a tree list: its focused node.</summary>
    public class TreeListSelection
    {
        readonly TreeList tree;
        internal TreeListSelection(TreeList tree) { this.tree = tree; }
        public int Count => tree.FocusedNode == null ? 0 : 1;
        public void Set(TreeListNode node) => tree.FocusedNode = node;
    }
}

// Stand-in for DevExpress XtraBars (list and link-container items), written for this project from its callers
// (RTMSSQLServer/src/frmViewer.Designer.cs); not the vendor's code.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarMdiMenuMergeStyle { Always, WhenChildActivated, OnlyWhenChildMaximized, Never }

    /// <summary>An item that shows the links it holds in place of itself (a drop-down of them).</summary>
    public class BarLinkContainerItem : BarCustomContainerItem { }

    /// <summary>An item that lists texts; choosing one sets ItemIndex and raises ListItemClick.</summary>
    public class BarListItem : BarItem
    {
        public List<string> Strings { get; } = new List<string>();
        public int ItemIndex { get; set; } = -1;
        public bool ShowChecks { get; set; }
        public event ListItemClickEventHandler ListItemClick;
        protected internal override ToolStripItem CreateView(BarItemLink link)
        {
            var dd = new ToolStripDropDownButton();
            dd.DropDownOpening += (s, e) =>
            {
                dd.DropDownItems.Clear();
                for (int i = 0; i < Strings.Count; i++)
                {
                    int index = i;
                    var mi = new ToolStripMenuItem(Strings[i]) { Checked = ShowChecks && i == ItemIndex };
                    mi.Click += (s2, e2) => { ItemIndex = index; ListItemClick?.Invoke(this, new ListItemClickEventArgs(this, index)); };
                    dd.DropDownItems.Add(mi);
                }
            };
            dd.DropDownItems.Add(new ToolStripMenuItem(" "));
            return dd;
        }
    }

    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(BarItem item, int index) { Item = item; Index = index; }
        public BarItem Item { get; }
        public int Index { get; }
    }
    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);
}

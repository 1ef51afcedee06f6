using System.Windows.Forms;

namespace ElleNex
{
    public partial class BDBTree
    {
        /// <summary>
        /// Tidies a tree built with AddNode: group nodes at the root that got no entries are
        /// dropped and the rest is expanded.
        /// </summary>
        public void Optimize()
        {
            for (int i = Nodes.Count - 1; i >= 0; i--)
                if (Nodes[i].Nodes.Count == 0)
                    Nodes.RemoveAt(i);
            ExpandAll();
        }
    }
}

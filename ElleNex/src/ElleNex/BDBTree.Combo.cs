using System.Windows.Forms;

namespace ElleNex
{
    /// <summary>
    /// What the combo tree (BComboTree) sets on its tree: the data owner, the look of the skin,
    /// the controls it is navigated from, an object it carries, and the key-down of the tree.
    /// </summary>
    public partial class BDBTree
    {
        public object DB { get; set; }

        /// <summary>
        /// The ids of the data rows are not shown with the node texts.
        /// </summary>
        public bool IgnoreDataIds { get; set; }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public Control NavigationParent { get; set; }

        public Control PreviousControl { get; set; }

        public object TagObject { get; set; }

        /// <summary>
        /// A key pressed in the tree (raised before the tree handles it).
        /// </summary>
        public event KeyEventHandler TreeViewKeyDown;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            TreeViewKeyDown?.Invoke(this, e);
            if (!e.Handled)
                base.OnKeyDown(e);
        }

        public partial class DBNode
        {
            /// <summary>
            /// A node made from a data row (it has a key) stands for one record; a node without a
            /// key for none.
            /// </summary>
            public int RecordCount()
            {
                return string.IsNullOrEmpty(NodeKey) ? 0 : 1;
            }
        }
    }

    /// <summary>
    /// Names of the controls of the combo tree by their language key; the key is the name.
    /// </summary>
    internal static class BStatic
    {
        internal static string Language(string key)
        {
            return key;
        }
    }
}

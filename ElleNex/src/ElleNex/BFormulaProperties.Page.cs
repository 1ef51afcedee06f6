using System.Collections.ObjectModel;

namespace ElleNex
{
    public partial class BFormulaProperties
    {
        /// <summary>The tool bar the properties' buttons are put on (none: the control's own).</summary>
        public object PropertiesToolBar { get; set; }

        /// <summary>The caption of the identity column of the properties page.</summary>
        public string IdentityColumnText { get; set; } = "";

        /// <summary>Whether the tool items over the properties are shown.</summary>
        public bool ToolItemsVisible { get; set; } = true;

        /// <summary>The page of properties shown (one item per property node of the tree).</summary>
        public PropertiesPage VisiblePropertiesPageControl { get; } = new PropertiesPage();

        /// <summary>
        /// Fills the properties: the owner fills the tree (FormulaButtonPrepareAction with
        /// NodePrepare), then the page gets an item per node.
        /// </summary>
        public void PopulateProperties()
        {
            if (Tree == null)
                Tree = new System.Windows.Forms.TreeView();
            if (FormulaButtonPrepareAction != null)
                FormulaButtonPrepareAction(this, PropertyActions.NodePrepare, Tree);
            VisiblePropertiesPageControl.Properties.Clear();
            foreach (System.Windows.Forms.TreeNode node in Tree.Nodes)
                VisiblePropertiesPageControl.Properties.Add(new PropertyItem(System.Convert.ToString(node.Tag ?? node.Text)));
        }

        public class PropertyItem
        {
            public PropertyItem(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }

            public bool ReadOnly { get; set; }
        }

        public class PropertyItems : KeyedCollection<string, PropertyItem>
        {
            protected override string GetKeyForItem(PropertyItem item)
            {
                return item.Name;
            }
        }

        public class PropertiesPage
        {
            public PropertyItems Properties { get; } = new PropertyItems();
        }
    }
}

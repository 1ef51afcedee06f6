using System;
using System.Windows.Forms;
using ZalriLor;

namespace ElleNex
{
    /// <summary>
    /// Shows the entries of a delivery list (one node per entry, in the list's order) and passes
    /// the formula requests of its items on to the owner.
    /// </summary>
    public partial class BDeliveryList : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Asks the owner for a value (for example the list of report fields) by its key name.
        /// </summary>
        public delegate void DataRequestHandler(ref object DataValue, string KeyName);

        public event DataRequestHandler DataRequest;
        public event FormulaButtonEventHandler ItemFormulaButtonClick;
        public event FormulaButtonPrepareActionEventHandler ItemFormulaPrepareAction;

        private DeliveryList _dataSource;
        private readonly TreeView _tree;

        public BDeliveryList()
        {
            _tree = new TreeView();
            _tree.Dock = DockStyle.Fill;
            _tree.HideSelection = false;
            Controls.Add(_tree);
        }

        public DeliveryList DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                PopulateDeliveryListTree(_dataSource);
            }
        }

        public OutputFormats AvailableOutputFormats { get; set; }

        public DeliveryListParentTypes CallingParentType { get; set; }

        public DeliveryListParentTypes ParentObjectType
        {
            get { return CallingParentType; }
            set { CallingParentType = value; }
        }

        /// <summary>
        /// The entry of the selected node, or null.
        /// </summary>
        public DeliveryData SelectedItem
        {
            get { return _tree.SelectedNode == null ? null : _tree.SelectedNode.Tag as DeliveryData; }
        }

        public TreeView Tree
        {
            get { return _tree; }
        }

        /// <summary>
        /// Fills the tree from the list, ordered by the entries' Number.
        /// </summary>
        public void PopulateDeliveryListTree(DeliveryList list)
        {
            _tree.BeginUpdate();
            try
            {
                _tree.Nodes.Clear();
                if (list == null)
                    return;
                list.Sort();
                foreach (DeliveryData item in list)
                {
                    TreeNode node = new TreeNode(string.IsNullOrEmpty(item.Name) ? item.FileType.ToString() : item.Name);
                    node.Tag = item;
                    _tree.Nodes.Add(node);
                }
            }
            finally
            {
                _tree.EndUpdate();
            }
        }

        protected object RequestData(string keyName)
        {
            object value = null;
            if (DataRequest != null)
                DataRequest(ref value, keyName);
            return value;
        }

        protected void OnItemFormulaButtonClick(object sender, FormulaButtonEventArgs e)
        {
            if (ItemFormulaButtonClick != null)
                ItemFormulaButtonClick(sender, e);
        }

        protected void OnItemFormulaPrepareAction(object sender, BFormulaProperties.PropertyActions action, object param)
        {
            if (ItemFormulaPrepareAction != null)
                ItemFormulaPrepareAction(sender, action, param);
        }
    }
}

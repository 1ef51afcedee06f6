// Stand-in for DevExpress WinForms (namespaces DevExpress.XtraTreeList, .Nodes, .Columns, .Data), written for this
// project from its callers; not the vendor's code. TreeList keeps its own nodes (bound from DataSource through
// KeyFieldName/ParentFieldName, or appended) and shows them in an inner TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        internal TreeList Owner;
        string caption, fieldName = "";
        public string Name { get; set; } = "";
        public string Caption { get => caption ?? fieldName; set { caption = value; Owner?.RefreshView(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Owner?.RefreshView(); } }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        /// <summary>Kept for the designers (the tree view shows no column summaries).</summary>
        public bool AllNodesSummary { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public Data.UnboundColumnType UnboundType { get; set; }
        public int AbsoluteIndex => Owner == null ? -1 : Owner.Columns.IndexOf(this);
        public override string ToString() => Caption;
    }
    /// <summary>What the user may do with a column (kept; the inner tree view has no column headers).</summary>
    public class TreeListOptionsColumn { public bool ReadOnly { get; set; } public bool AllowEdit { get; set; } = true; public bool AllowMove { get; set; } = true; public bool AllowSort { get; set; } = true; }
    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        readonly TreeList owner;
        internal TreeListColumnCollection(TreeList owner) { this.owner = owner; }
        public TreeListColumn this[string fieldName] { get { foreach (var c in this) if (c.FieldName == fieldName || c.Name == fieldName) return c; return null; } }
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
        public TreeListColumn AddField(string fieldName) { var c = new TreeListColumn { FieldName = fieldName }; Add(c); return c; }
        protected override void InsertItem(int index, TreeListColumn item) { item.Owner = owner; base.InsertItem(index, item); owner.RefreshView(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: its values by column, its child nodes, and (when bound) its data row.</summary>
    public class TreeListNode
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        internal TreeNode View;
        CheckState check;
        internal TreeListNode(TreeList tree, TreeListNode parent) { TreeList = tree; ParentNode = parent; Nodes = new TreeListNodes(tree, this); }
        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; }
        public object Tag { get; set; }
        public object DataRecord { get; internal set; }
        public int Id { get; internal set; }
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public bool HasChildren => Nodes.Count > 0;
        public TreeListNode FirstNode => Nodes.Count > 0 ? Nodes[0] : null;
        TreeListNodes Siblings => ParentNode?.Nodes ?? TreeList.Nodes;
        public TreeListNode NextNode { get { int i = Siblings.IndexOf(this); return i >= 0 && i + 1 < Siblings.Count ? Siblings[i + 1] : null; } }
        public TreeListNode PrevNode { get { int i = Siblings.IndexOf(this); return i > 0 ? Siblings[i - 1] : null; } }
        public bool Checked { get => check != CheckState.Unchecked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        /// <summary>Three states; the inner view's check box shows Checked only for CheckState.Checked.</summary>
        public CheckState CheckState { get => check; set { if (check == value) return; check = value; if (View != null && View.Checked != (value == CheckState.Checked)) { View.Checked = value == CheckState.Checked; } } }
        public bool Expanded { get => View?.IsExpanded ?? false; set { if (View == null) return; if (value) View.Expand(); else View.Collapse(); } }
        public bool Visible { get; set; } = true;
        public int ImageIndex { get => View?.ImageIndex ?? -1; set { if (View != null) View.ImageIndex = value; } }
        public int StateImageIndex { get; set; } = -1;
        public int SelectImageIndex { get => View?.SelectedImageIndex ?? -1; set { if (View != null) View.SelectedImageIndex = value; } }
        public object GetValue(object column)
        {
            string key = column is TreeListColumn c ? c.FieldName : column is int i ? (i >= 0 && i < TreeList.Columns.Count ? TreeList.Columns[i].FieldName : null) : Convert.ToString(column);
            if (key == null) return null;
            if (Values.TryGetValue(key, out var v)) return v;
            var row = DataRecord is DataRowView drv ? drv.Row : DataRecord as DataRow;
            if (row != null && row.Table.Columns.Contains(key)) return row[key];
            return null;
        }
        public void SetValue(object column, object value)
        {
            string key = column is TreeListColumn c ? c.FieldName : column is int i ? TreeList.Columns[i].FieldName : Convert.ToString(column);
            var row = DataRecord is DataRowView drv ? drv.Row : DataRecord as DataRow;
            if (row != null && row.Table.Columns.Contains(key)) row[key] = value ?? DBNull.Value; else Values[key] = value;
            TreeList.UpdateNodeText(this);
        }
        public string GetDisplayText(object column) => Convert.ToString(GetValue(column));
        public override string ToString() => TreeList.TextOf(this);
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList tree; readonly TreeListNode parent;
        internal TreeListNodes(TreeList tree, TreeListNode parent) { this.tree = tree; this.parent = parent; }
        public int Count => list.Count;
        public TreeListNode this[int index] => list[index];
        public TreeListNode FirstNode => list.Count > 0 ? list[0] : null;
        public TreeListNode LastNode => list.Count > 0 ? list[list.Count - 1] : null;
        public TreeListNode ParentNode => parent;
        public int IndexOf(TreeListNode node) => list.IndexOf(node);
        public TreeListNode Add(object[] values) => tree.AppendNode(values, parent);
        internal void AddCore(TreeListNode n) => list.Add(n);
        /// <summary>Moves a node to another position among its siblings, its view with it.</summary>
        internal void Move(TreeListNode n, int index)
        {
            if (!list.Remove(n)) return;
            index = Math.Max(0, Math.Min(index, list.Count));
            list.Insert(index, n);
            if (n.View == null) return;
            TreeNodeCollection views = n.View.Parent != null ? n.View.Parent.Nodes : n.View.TreeView?.Nodes;
            if (views == null) return;
            views.Remove(n.View);
            views.Insert(index, n.View);
        }
        public void Remove(TreeListNode n) { if (list.Remove(n)) tree.RemoveView(n); }
        public void Clear() { foreach (var n in list.ToArray()) Remove(n); }
        public IEnumerator<TreeListNode> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList
{
    public class NodeEventArgs : EventArgs { public NodeEventArgs(TreeListNode node) { Node = node; } public TreeListNode Node { get; } }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    /// <summary>Raised before a click changes a node's check state: State starts as the current state; a handler may set the
    /// state the click gives (unchanged, the click toggles Checked/Unchecked), or clear CanCheck to refuse the click.</summary>
    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node) { PrevState = prevState; State = state; }
        public CheckState PrevState { get; }
        public CheckState State { get; set; }
        public bool CanCheck { get; set; } = true;
    }
    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);
    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class TreeListOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool EnableFooterMenu { get; set; } = true; }
    public class TreeListOptionsBehavior { public bool AllowIndeterminateCheckState { get; set; } public bool AllowIncrementalSearch { get; set; } public bool Editable { get; set; } = true; public bool DragNodes { get; set; } public bool EnableFiltering { get; set; } public bool AllowExpandOnDblClick { get; set; } = true; public bool PopulateServiceColumns { get; set; } }
    public class TreeListOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; }
    public class TreeListOptionsView
    {
        internal Action Changed; bool checks;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool AutoWidth { get; set; } = true; public bool ShowColumns { get; set; } = true; public bool ShowIndicator { get; set; } = true;
        public bool ShowVertLines { get; set; } = true; public bool ShowHorzLines { get; set; } = true; public bool ShowRoot { get; set; } = true;
        public bool ShowCheckBoxes { get => checks; set { checks = value; Changed?.Invoke(); } }
    }

    /// <summary>A tree of nodes with column values, shown through a TreeView (text = first visible column).</summary>
    public class TreeList : UserControl, ISupportInitialize
    {
        readonly TreeView view = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        object dataSource; string keyField = "", parentField = "";
        int nextId, loading;
        TreeListNode lastFocused;
        /// <summary>The field of the data source that holds each node's image index.</summary>
        public string ImageIndexFieldName { get; set; } = "";
        /// <summary>The selected nodes (the focused one).</summary>
        public TreeListSelection Selection => new TreeListSelection(this);

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            OptionsView.Changed = () => view.CheckBoxes = OptionsView.ShowCheckBoxes;
            Controls.Add(view);
            view.AfterSelect += (s, e) => RaiseFocus();
            view.BeforeCheck += (s, e) =>
            {
                if (BeforeCheckNode == null || e.Action == TreeViewAction.Unknown || !(e.Node?.Tag is TreeListNode n)) return;
                var ce = new CheckNodeEventArgs(n, n.CheckState, n.CheckState);
                BeforeCheckNode(this, ce);
                e.Cancel = true;
                if (!ce.CanCheck) return;
                n.CheckState = ce.State != ce.PrevState ? ce.State : (ce.PrevState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
                AfterCheckNode?.Invoke(this, new NodeEventArgs(n));
            };
            view.AfterCheck += (s, e) =>
            {
                if (e.Action != TreeViewAction.Unknown && e.Node?.Tag is TreeListNode n && n.Checked != e.Node.Checked)
                {
                    var be = new NodeEventArgs(n);
                    n.Checked = e.Node.Checked;
                    AfterCheckNode?.Invoke(this, be);
                }
            };
            view.AfterExpand += (s, e) => { if (e.Node?.Tag is TreeListNode n) AfterExpand?.Invoke(this, new NodeEventArgs(n)); };
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.MouseDown += (s, e) => OnMouseDown(e);
            view.MouseUp += (s, e) => OnMouseUp(e);
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.Click += (s, e) => OnClick(e);
        }
        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        // Kept for the designers; the stand-in's view draws the selection and all levels the same way.
        public bool HideSelection { get; set; } = true;
        public int MaxLevel { get; set; } = -1;
        public string PreviewFieldName { get; set; } = "";
        public object StateImageList { get => view.StateImageList; set => view.StateImageList = value as ImageList; }
        public object SelectImageList { get => view.ImageList; set => view.ImageList = value as ImageList; }
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterCheckNode;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterExpand;
        public string KeyFieldName { get => keyField; set { keyField = value ?? ""; LoadData(); } }
        public string ParentFieldName { get => parentField; set { parentField = value ?? ""; LoadData(); } }
        public object RootValue { get; set; } = 0;
        /// <summary>Setting it to null takes away the nodes bound from the former source.</summary>
        public object DataSource { get => dataSource; set { if (value == null && dataSource != null) { Nodes.Clear(); view.Nodes.Clear(); lastFocused = null; } dataSource = value; LoadData(); } }
        public string DataMember { get; set; } = "";
        /// <summary>Conditional appearances of rows (kept; the tree view does not paint them).</summary>
        public StyleFormatConditions.StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditions.StyleFormatConditionCollection();
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Default; set => base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        public event NodeEventHandler AfterFocusNode;
        public event NodeEventHandler AfterDragNode;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        /// <summary>Raised for each node when the nodes are filtered; a handler that sets Handled decides the node's visibility.</summary>
        public event FilterNodeEventHandler FilterNode;
        /// <summary>Runs FilterNode for every node (when filtering is enabled).</summary>
        public void FilterNodes()
        {
            if (!OptionsBehavior.EnableFiltering) return;
            foreach (var n in AllNodes(Nodes)) FilterNode?.Invoke(this, new FilterNodeEventArgs(n));
        }
        static System.Collections.Generic.IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (var n in nodes) { yield return n; foreach (var c in AllNodes(n.Nodes)) yield return c; }
        }
        public void SetFocusedNode(TreeListNode node) { FocusedNode = node; }
        public TreeListHitInfo CalcHitInfo(Point pt) { return new TreeListHitInfo(GetNodeAt(pt)); }

        public TreeListNode FocusedNode
        {
            get => view.SelectedNode?.Tag as TreeListNode;
            set { view.SelectedNode = value?.View; RaiseFocus(); }
        }
        void RaiseFocus()
        {
            var n = FocusedNode;
            if (n == lastFocused) return;
            var old = lastFocused; lastFocused = n;
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, n));
            AfterFocusNode?.Invoke(this, new NodeEventArgs(n));
        }

        public void BeginInit() => loading++;
        public void EndInit() { if (loading > 0 && --loading == 0) LoadData(); }
        public void BeginUnboundLoad() { loading++; view.BeginUpdate(); }
        public void EndUnboundLoad() { view.EndUpdate(); if (loading > 0) loading--; }
        public void BeginUpdate() => view.BeginUpdate();
        public void EndUpdate() => view.EndUpdate();
        public void ExpandAll() => view.ExpandAll();
        public void CollapseAll() => view.CollapseAll();
        public void ClearNodes() { Nodes.Clear(); view.Nodes.Clear(); }

        /// <summary>Adds a node whose column values are given in column order.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var n = new TreeListNode(this, parentNode) { Id = nextId++ };
            if (nodeData is object[] values)
                for (int i = 0; i < values.Length && i < Columns.Count; i++) n.Values[Columns[i].FieldName] = values[i];
            else if (nodeData is DataRow || nodeData is DataRowView) n.DataRecord = nodeData;
            (parentNode?.Nodes ?? Nodes).AddCore(n);
            n.View = new TreeNode(TextOf(n)) { Tag = n };
            (parentNode?.View?.Nodes ?? view.Nodes).Add(n.View);
            return n;
        }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, FindNodeByID(parentNodeId));
        /// <summary>Adds a node under the node with the given id (none: a root) with its image indexes in the tree's image list.</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            var n = AppendNode(nodeData, FindNodeByID(parentNodeId));
            n.View.ImageIndex = imageIndex;
            n.View.SelectedImageIndex = selectImageIndex;
            return n;
        }
        /// <summary>Shows the nodes' current values again.</summary>
        public void RefreshDataSource() => RefreshView();
        public void DeleteNode(TreeListNode node) => (node.ParentNode?.Nodes ?? Nodes).Remove(node);
        /// <summary>A node's position among its siblings.</summary>
        public int GetNodeIndex(TreeListNode node) => (node.ParentNode?.Nodes ?? Nodes).IndexOf(node);
        public void SetNodeIndex(TreeListNode node, int index) => (node.ParentNode?.Nodes ?? Nodes).Move(node, index);
        internal void RemoveView(TreeListNode n) => n.View?.Remove();

        internal string TextOf(TreeListNode n)
        {
            foreach (var c in Columns) if (c.Visible) { var v = n.GetValue(c); if (v != null) return c.ColumnEdit != null ? c.ColumnEdit.GetDisplayText(v) : Convert.ToString(v); }
            return Columns.Count == 0 && n.DataRecord is DataRowView drv && drv.Row.ItemArray.Length > 0 ? Convert.ToString(drv.Row.ItemArray[drv.Row.Table.Columns.Count > 1 ? 1 : 0]) : "";
        }
        internal void UpdateNodeText(TreeListNode n) { if (n.View != null) n.View.Text = TextOf(n); }
        internal void RefreshView() { foreach (var n in All()) UpdateNodeText(n); }

        IList SourceList()
        {
            object ds = dataSource;
            if (ds is DataSet set) ds = string.IsNullOrEmpty(DataMember) ? (set.Tables.Count > 0 ? set.Tables[0] : null) : set.Tables[DataMember];
            if (ds is IListSource ls) return ls.GetList();
            return ds as IList;
        }
        /// <summary>Builds the nodes from DataSource: a row whose parent key matches no row's key is a root.</summary>
        public void LoadData()
        {
            if (loading > 0) return;
            var list = SourceList();
            if (list == null) { if (dataSource == null) return; }
            view.BeginUpdate();
            try
            {
                Nodes.Clear(); view.Nodes.Clear(); nextId = 0; lastFocused = null;
                if (list == null) return;
                if (Columns.Count == 0 && list is ITypedList tl)
                    foreach (PropertyDescriptor p in tl.GetItemProperties(null)) if (p.Name != keyField && p.Name != parentField) { Columns.Add(new TreeListColumn { FieldName = p.Name, Visible = true }); }
                var byKey = new Dictionary<object, TreeListNode>();
                var pending = new List<KeyValuePair<object, object>>();
                foreach (var rec in list)
                {
                    object key = Field(rec, keyField), parent = Field(rec, parentField);
                    pending.Add(new KeyValuePair<object, object>(rec, parent));
                    if (key != null && key != DBNull.Value) byKey[key] = null;
                }
                // Appends parents before children, looping until no more rows can be placed.
                var placed = new HashSet<object>();
                bool progress = true;
                while (progress)
                {
                    progress = false;
                    foreach (var p in pending)
                    {
                        if (placed.Contains(p.Key)) continue;
                        object parentKey = p.Value;
                        bool isRoot = parentKey == null || parentKey == DBNull.Value || !byKey.ContainsKey(parentKey) || Equals(parentKey, Field(p.Key, keyField));
                        TreeListNode parent = null;
                        if (!isRoot) { parent = byKey[parentKey]; if (parent == null) continue; }
                        var n = AppendNode(p.Key, parent);
                        var k = Field(p.Key, keyField);
                        if (k != null && k != DBNull.Value) byKey[k] = n;
                        placed.Add(p.Key);
                        progress = true;
                    }
                }
            }
            finally { view.EndUpdate(); }
            // Like the real tree, the first node is focused once the data is loaded.
            if (Nodes.Count > 0) FocusedNode = Nodes[0];
        }
        static object Field(object rec, string field)
        {
            if (string.IsNullOrEmpty(field)) return null;
            if (rec is DataRowView v) return v.Row.Table.Columns.Contains(field) ? v[field] : null;
            if (rec is DataRow r) return r.Table.Columns.Contains(field) ? r[field] : null;
            return TypeDescriptor.GetProperties(rec)[field]?.GetValue(rec);
        }

        IEnumerable<TreeListNode> All() { foreach (var n in Nodes) foreach (var x in Walk(n)) yield return x; }
        static IEnumerable<TreeListNode> Walk(TreeListNode n) { yield return n; foreach (var c in n.Nodes) foreach (var x in Walk(c)) yield return x; }
        public TreeListNode FindNodeByID(int id) { foreach (var n in All()) if (n.Id == id) return n; return null; }
        public TreeListNode FindNodeByKeyID(object keyID) => FindNodeByFieldValue(keyField, keyID);
        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            foreach (var n in All())
            {
                var v = n.GetValue(fieldName);
                if (Equals(v, value) || (v != null && value != null && Convert.ToString(v) == Convert.ToString(value))) return n;
            }
            return null;
        }
        /// <summary>A bound node's row; with PopulateServiceColumns, an unbound node's values in column order (an ArrayList).</summary>
        public object GetDataRecordByNode(TreeListNode node) => node?.DataRecord ?? (node != null && OptionsBehavior.PopulateServiceColumns ? new ArrayList(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(Columns, c => node.GetValue(c)))) : null);
        /// <summary>Fits the tree's width to its nodes' text (the view has one text per node).</summary>
        public void BestFitColumns() => view.Refresh();
        public TreeListNode GetNodeAt(Point pt) => view.GetNodeAt(pt)?.Tag as TreeListNode;
    }
}

/*
 * Shows rows of a DataTable as a tree of keyed nodes and lets callers find, select and add nodes
 * by key or by text. The column-name properties and DataSource must be set before PopulateTree,
 * which clears the tree and rebuilds it row by row. The key of each node comes from the ID column.
 * Each row is attached to the node whose key equals its parent ID, and that lookup goes through
 * the same recursive key search used by the indexer, SelectNode and AddNode. The node type is used
 * both as the stored type and as the image index.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ZalriLor;

namespace ElleNex
{
    public partial class BDBTree : TreeView
    {
        /// <summary>
        /// Table read by PopulateTree; the tree does not watch it, so changes to its rows appear
        /// only after the next PopulateTree call.
        /// </summary>
        System.Data.DataTable _thisTable = null;
        private string _IDColumn;
        private string _TextColumn;
        private string _ParentIDColumn;
        private string _NodeTypeColumn;
        private string _NodeTooltipCol;

        public BDBTree()
            : base()
        {
        }

        public string NodeToolTipCol
        {
            get { return _NodeTooltipCol; }
            set { _NodeTooltipCol = value; }
        }
        public string NodeTypeColumn
        {
            get { return _NodeTypeColumn; }
            set { _NodeTypeColumn = value; }
        }
        public string ParentIDColumn
        {
            get { return _ParentIDColumn; }
            set { _ParentIDColumn = value; }
        }
        public string TextColumn
        {
            get { return _TextColumn; }
            set { _TextColumn = value; }
        }
        public string IDColumn
        {
            get { return _IDColumn; }
            set { _IDColumn = value; }
        }
        public System.Data.DataTable DataSource
        {
            get { return _thisTable; }
            set { _thisTable = value; }
        }
        /// <summary>
        /// Searches the whole tree depth-first and returns null when no node has the key.
        /// </summary>
        public DBNode this[string key]
        {
            get
            {
                return this.GetNode(key, this.Nodes);
            }
        }
        /// <summary>
        /// A null selection casts to null. A selected node that is not a DBNode makes the cast
        /// throw, which is turned into null.
        /// </summary>
        public DBNode SelectedDBNode()
        {
            DBNode dbn = null;
            try
            {
                dbn = (DBNode)this.SelectedNode;
            }
            catch (Exception)
            {
                dbn = null;
            }
            return dbn;
        }
        /// <summary>
        /// With no selection, reading Parent throws and null is returned. A selected root node has
        /// a null Parent, so the result is also null.
        /// </summary>
        public DBNode SelectedNodeParentDBNode()
        {
            DBNode dbn = null;
            try
            {
                dbn = (DBNode)this.SelectedNode.Parent;
            }
            catch (Exception)
            {
                dbn = null;
            }
            return dbn;
        }
        /// <summary>
        /// Passing null makes GetNode search from the root collection. The selection changes only
        /// when a match is found.
        /// </summary>
        public DBNode SelectNode(string key)
        {
            DBNode cnSelectedNode = null;
            try
            {
                cnSelectedNode = GetNode(key, null);
                if (cnSelectedNode != null)
                {
                    this.SelectedNode = cnSelectedNode;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return cnSelectedNode;
        }

       
        /// <summary>
        /// Depth-first and pre-order: each node is tested before its children, so the first match
        /// in display order wins. Every node met must be a DBNode, because the foreach cast throws
        /// on any other TreeNode.
        /// </summary>
        public DBNode GetNode(string key, TreeNodeCollection nodes)
        {
            DBNode cnFoundNode = null;

            if (nodes == null)
            {
                nodes = this.Nodes;
            }

            foreach (DBNode n in nodes)
            {
                if (n.NodeKey == key)
                {
                    cnFoundNode = n;
                    break;
                }
                else
                {
                    if (n.Nodes.Count > 0)
                    {
                        cnFoundNode = this.GetNode(key, n.Nodes);
                        if (cnFoundNode != null)
                            break;
                    }
                }
            }
            return cnFoundNode;
        }

        /// <summary>
        /// Case-insensitive substring match on the node text, searched depth-first. For example,
        /// "ord" matches a node titled "Orders". A null search text or null collection throws
        /// inside the try, and the method returns null.
        /// </summary>
        public TreeNode FindNode(TreeNodeCollection nodes, string searchText)
        {
            TreeNode cnSelectedNode = null;
            try
            {
                searchText = searchText.ToLower();

                foreach (TreeNode n in nodes)
                {
                    if (n.Text.ToLower().Contains(searchText))
                    {
                        cnSelectedNode = n;
                        break;
                    }
                    cnSelectedNode = FindNode(n.Nodes, searchText);
                    if (cnSelectedNode != null)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return cnSelectedNode;

        }

        /// <summary>
        /// Returns defaultIndex when the key is not in the image list (IndexOfKey gives -1) or when
        /// no ImageList is set (the null access is caught).
        /// </summary>
        public int GetImageListIndexFromKey(string key, int defaultIndex)
        {
            int ind = defaultIndex;
            
            try
            {
                ind = this.ImageList.Images.IndexOfKey(key);
                if (ind == -1)
                {
                    ind = defaultIndex;
                }
            }
            catch (Exception)
            {
                ind = defaultIndex;
            }
            return ind;
        }

        /// <summary>
        /// Type doubles as the normal and selected image index. A null or empty parent adds the
        /// node at the root. Otherwise the parent is looked up by key anywhere in the tree. An
        /// unknown parent yields null, and the exception this causes is caught, so the node is not
        /// added.
        /// </summary>
        public bool AddNode(string text, string key, int type, string parent, string tooltip)
        {
            bool cnOK = false;
            try
            {
                DBNode dbn = new DBNode(text, key);
                dbn.NodeType = type;
                dbn.SelectedImageIndex = type;
                dbn.ImageIndex = type;
                // Appending "" makes a null tooltip count as empty.
                if (tooltip + "" != "")
                {
                    dbn.ToolTipText = tooltip.Trim();
                }
                if (parent + "" == "")
                {
                    this.Nodes.Add(dbn);
                }
                else
                {
                    TreeNode parentnode;
                    try
                    {
                            parentnode = this[parent];
                            parentnode.Nodes.Add(dbn);
                    }
                    catch
                    {
                    }
                }
                cnOK = true;
            }
            catch (Exception)
            {
            }
            return cnOK;
        }


        public bool PopulateTree()
        {
            // Tooltips are copied only when a tooltip column name is set.
            bool cnOK = (_NodeTooltipCol + "" != "");
            bool cnSelected = false;

            this.Nodes.Clear();

            // Rows are handled in table order, so a parent row must come before its children. A
            // child whose parent node does not exist yet fails the lookup and is skipped.
            foreach (DataRow n in _thisTable.Rows)
            {
                // The key is the ID as a string. For example, a row with ID 7 and parent ID 3 gets
                // key "7" and is hung under the node with key "3".
                DBNode dbn = new DBNode((string)n[_TextColumn], Convert.ToString(n[_IDColumn]));

                int ind = Convert.ToInt32(n[_NodeTypeColumn] + "");

                dbn.NodeType = ind;
                dbn.SelectedImageIndex = ind;
                dbn.ImageIndex = ind;
                if (cnOK)
                {
                    dbn.ToolTipText = Convert.ToString(n[_NodeTooltipCol]).Trim();
                }

                // The parent ID must be stored as an int for this cast. A value of 0 marks a root
                // row.
                if ((int)(n[_ParentIDColumn]) == 0)
                {
                    this.Nodes.Add(dbn);
                }
                else
                {
                    try
                    {
                            this[Convert.ToString(n[_ParentIDColumn])].Nodes.Add(dbn);
                    }
                    catch
                    {
                    }
                }
            }
            this.Refresh();

            return cnSelected;
        }

        [Serializable()]
        public partial class DBNode : TreeNode, IDictionaryEnumerator, IEnumerator
        {
            /// <summary>
            /// Holds the node key and its value; the constructor stores the initial text as the
            /// value.
            /// </summary>
            DictionaryEntry nodeEntry;
            private IEnumerator enumerator;
            private bool _enumStarted = false;
            private int _intNodeType = 0;

            public DBNode()
                : base()
            {
                // The enumerator is taken over the child collection here and again on the first MoveNext.
                enumerator = this.Nodes.GetEnumerator();
            }

            /// <summary>
            /// The text is copied into both the entry value and Text. Later changes to Text do not
            /// update NodeValue.
            /// </summary>
            public DBNode(string text, string key)
                : base()
            {
                enumerator = this.Nodes.GetEnumerator();
                nodeEntry.Key = key;
                nodeEntry.Value = text;
                this.Text = text;
            }

            protected DBNode(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                nodeEntry = (DictionaryEntry)info.GetValue("DBNodeEntry", typeof(DictionaryEntry));
                _intNodeType = (int)info.GetValue("NodeType", typeof(int));
            }

            /// <summary>
            /// The names written here must match those read by the serialization constructor.
            /// </summary>
            protected override void Serialize(SerializationInfo si, StreamingContext context)
            {
                base.Serialize(si, context);
                si.AddValue("DBNodeEntry", nodeEntry);
                si.AddValue("NodeType", _intNodeType);
            }

            public int NodeType
            {
                get { return _intNodeType; }
                set { _intNodeType = value; }
            }
            public string NodeKey
            {
                get { return Convert.ToString(nodeEntry.Key); }
                set { nodeEntry.Key = value; }
            }
            public object NodeValue
            {
                get { return nodeEntry.Value; }
                set { nodeEntry.Value = value; }
            }

            public System.Collections.DictionaryEntry Entry
            {
                get { return nodeEntry; }
            }

            #region IEnumerator Members

            /// <summary>
            /// The child enumerator is taken on the first call after construction or Reset, so it
            /// reflects the children present at that moment.
            /// </summary>
            public bool MoveNext()
            {
                if (!_enumStarted)
                {
                    enumerator = this.Nodes.GetEnumerator();
                    _enumStarted = true;
                }
                return enumerator.MoveNext();
            }

            public object Current
            {
                get { return enumerator.Current; }
            }

            #endregion

            #region IDictionaryEnumerator Members

            public object Key
            {
                get { return nodeEntry.Key; }
            }

            public object Value
            {
                get { return nodeEntry.Value; }
            }

            /// <summary>
            /// Only clears the flag; the next MoveNext starts a fresh enumerator over the current
            /// children.
            /// </summary>
            public void Reset()
            {
                _enumStarted = false;
            }

            #endregion

        }


    }
}

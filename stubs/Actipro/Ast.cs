// Stand-in for the ActiproSoftware SyntaxEditor 4.x core library, written for this project from its
// callers (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
// Abstract syntax tree base: nodes keep their children in one list, each child tagged with the
// context ID under which its parent holds it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>The result of a semantic parse, kept by a document.</summary>
    public interface ISemanticParseData { }

    public interface IAstNode
    {
        int ChildNodeCount { get; }
        AstNodeList ChildNodes { get; }
        int ContextID { get; set; }
        string DisplayText { get; }
        int ImageIndex { get; }
        string Key { get; }
        int NavigationOffset { get; }
        IAstNode ParentNode { get; }
        int StartOffset { get; set; }
        int EndOffset { get; set; }
        TextRange TextRange { get; set; }
        bool IsLanguageRoot { get; }
    }

    public interface IAstNodeList : IEnumerable
    {
        int Count { get; }
        IAstNode this[int index] { get; }
        int Add(IAstNode node);
        void AddRange(IEnumerable nodes);
        void Clear();
        bool Contains(IAstNode node);
        int IndexOf(IAstNode node);
        void Remove(IAstNode node);
        IAstNode[] ToArray();
    }

    /// <summary>The root node of a semantic parse.</summary>
    public interface ICompilationUnit : IAstNode, ISemanticParseData
    {
        bool HasLanguageTransitions { get; }
        bool ShouldVisitChildNodesForOutlining(IAstNode node);
        void UpdateOutliningParser(CollapsibleNodeOutliningParser outliningParser);
    }

    /// <summary>A node that makes an outlining region.</summary>
    public interface ICollapsibleNode
    {
        int StartOffset { get; }
        int EndOffset { get; }
        bool IsCollapsible { get; }
    }

    /// <summary>Data kept by an outlining node.</summary>
    public interface IOutliningNodeParseData
    {
        string Key { get; }
        bool IndicatorVisible { get; }
        bool IsLanguageTransition { get; }
    }

    public abstract class AstNodeBase : IAstNode
    {
        private AstNodeList childNodes;
        private int startOffset = -1;
        private int endOffset = -1;

        protected AstNodeBase() { }

        protected AstNodeBase(TextRange textRange)
        {
            startOffset = textRange.StartOffset;
            endOffset = textRange.EndOffset;
        }

        public virtual int ContextID { get; set; }
        public virtual string DisplayText => GetType().Name;
        public virtual int ImageIndex => -1;
        public virtual bool IsLanguageRoot => false;
        public virtual int NavigationOffset => startOffset < 0 ? 0 : startOffset;

        /// <summary>A key for the node made of its type and start offset.</summary>
        public virtual string Key => GetType().Name + "@" + startOffset;

        public IAstNode ParentNode { get; internal set; }
        public IAstNode RootNode
        {
            get
            {
                IAstNode n = this;
                while (n.ParentNode != null) n = n.ParentNode;
                return n;
            }
        }

        public int StartOffset { get => startOffset; set => startOffset = value; }
        public int EndOffset { get => endOffset; set => endOffset = value; }
        public bool HasStartOffset => startOffset >= 0;
        public bool HasEndOffset => endOffset >= 0;
        public int Length => HasStartOffset && HasEndOffset ? endOffset - startOffset : 0;

        public TextRange TextRange
        {
            get => new TextRange(startOffset, endOffset);
            set { startOffset = value.StartOffset; endOffset = value.EndOffset; }
        }

        public AstNodeList ChildNodes => childNodes ?? (childNodes = new AstNodeList(this));
        public int ChildNodeCount => childNodes == null ? 0 : childNodes.Count;

        /// <summary>The first child held under the context ID, or null.</summary>
        public IAstNode GetChildNode(int contextID)
        {
            if (childNodes == null) return null;
            foreach (IAstNode n in childNodes)
                if (n != null && n.ContextID == contextID) return n;
            return null;
        }

        /// <summary>The nearest ancestor that is of the type (or derives from it).</summary>
        public IAstNode FindAncestor(Type type)
        {
            IAstNode n = ParentNode;
            while (n != null)
            {
                if (type == null || type.IsInstanceOfType(n)) return n;
                n = n.ParentNode;
            }
            return null;
        }

        /// <summary>The deepest node at or under this one whose range holds the offset.</summary>
        public IAstNode FindNodeRecursive(int offset)
        {
            if (!Holds(this, offset)) return null;
            IAstNode current = this;
            bool descended = true;
            while (descended)
            {
                descended = false;
                if (current.ChildNodeCount == 0) break;
                foreach (IAstNode child in current.ChildNodes)
                {
                    if (child != null && Holds(child, offset))
                    {
                        current = child;
                        descended = true;
                        break;
                    }
                }
            }
            return current;
        }

        private static bool Holds(IAstNode node, int offset)
        {
            if (node.StartOffset < 0) return false;
            int end = node.EndOffset < 0 ? int.MaxValue : node.EndOffset;
            return offset >= node.StartOffset && offset <= end;
        }

        /// <summary>
        /// Has each child node accept the visitor: calls the child's public Accept method that takes
        /// the visitor's type (the visitor classes belong to the language add-on).
        /// </summary>
        protected void AcceptChildNodes(object visitor, IAstNodeList childNodes)
        {
            if (visitor == null || childNodes == null) return;
            foreach (IAstNode child in childNodes.ToArray())
            {
                if (child == null) continue;
                MethodInfo accept = FindAccept(child.GetType(), visitor.GetType());
                if (accept != null) accept.Invoke(child, new[] { visitor });
            }
        }

        private static MethodInfo FindAccept(Type nodeType, Type visitorType)
        {
            foreach (MethodInfo m in nodeType.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (m.Name != "Accept") continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(visitorType)) return m;
            }
            return null;
        }

        internal void SetParent(IAstNode parent) => ParentNode = parent;

        public override string ToString() => DisplayText + " " + TextRange;
    }

    /// <summary>A list of nodes; when it belongs to a node, added nodes get that node as parent.</summary>
    public class AstNodeList : IAstNodeList, IList
    {
        private readonly List<IAstNode> items = new List<IAstNode>();
        private readonly IAstNode owner;

        public AstNodeList(IAstNode owner) { this.owner = owner; }

        public IAstNode Owner => owner;
        public int Count => items.Count;
        public IAstNode this[int index] { get => items[index]; set { Adopt(value); items[index] = value; } }

        private void Adopt(IAstNode node)
        {
            if (owner != null && node is AstNodeBase b) b.SetParent(owner);
        }

        public int Add(IAstNode node)
        {
            Adopt(node);
            items.Add(node);
            return items.Count - 1;
        }

        public void AddRange(IEnumerable nodes)
        {
            if (nodes == null) return;
            foreach (object o in nodes)
                if (o is IAstNode n) Add(n);
        }

        public void Insert(int index, IAstNode node)
        {
            Adopt(node);
            items.Insert(index, node);
        }

        /// <summary>Puts the node in place of the child held under the context ID (null removes it).</summary>
        public void Replace(IAstNode node, int contextID)
        {
            int index = -1;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] != null && items[i].ContextID == contextID)
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0) items.RemoveAt(index);
            if (node == null) return;
            node.ContextID = contextID;
            if (index >= 0) Insert(index, node);
            else Add(node);
        }

        public void Clear() => items.Clear();
        public bool Contains(IAstNode node) => items.Contains(node);
        public int IndexOf(IAstNode node) => items.IndexOf(node);
        public void Remove(IAstNode node) => items.Remove(node);
        public void RemoveAt(int index) => items.RemoveAt(index);
        public IAstNode[] ToArray() => items.ToArray();
        public IEnumerator GetEnumerator() => items.GetEnumerator();

        // IList (so the list can be handed to WinForms/BCL code that takes an IList)
        object IList.this[int index] { get => items[index]; set => this[index] = (IAstNode)value; }
        int IList.Add(object value) => Add((IAstNode)value);
        bool IList.Contains(object value) => value is IAstNode n && items.Contains(n);
        int IList.IndexOf(object value) => value is IAstNode n ? items.IndexOf(n) : -1;
        void IList.Insert(int index, object value) => Insert(index, (IAstNode)value);
        void IList.Remove(object value) { if (value is IAstNode n) items.Remove(n); }
        bool IList.IsFixedSize => false;
        bool IList.IsReadOnly => false;
        void ICollection.CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this;
    }

    /// <summary>A view of the children a node holds under one context ID.</summary>
    public class AstNodeListWrapper : IAstNodeList
    {
        private readonly AstNodeBase owner;
        private readonly int contextID;

        public AstNodeListWrapper(AstNodeBase owner, int contextID)
        {
            this.owner = owner ?? throw new ArgumentNullException(nameof(owner));
            this.contextID = contextID;
        }

        private List<IAstNode> Snapshot()
        {
            var list = new List<IAstNode>();
            if (owner.ChildNodeCount == 0) return list;
            foreach (IAstNode n in owner.ChildNodes)
                if (n != null && n.ContextID == contextID) list.Add(n);
            return list;
        }

        public int Count => Snapshot().Count;
        public IAstNode this[int index] => Snapshot()[index];

        public int Add(IAstNode node)
        {
            if (node == null) return -1;
            node.ContextID = contextID;
            owner.ChildNodes.Add(node);
            return Count - 1;
        }

        public void AddRange(IEnumerable nodes)
        {
            if (nodes == null) return;
            foreach (object o in nodes)
                if (o is IAstNode n) Add(n);
        }

        public void Clear()
        {
            foreach (IAstNode n in Snapshot()) owner.ChildNodes.Remove(n);
        }

        public bool Contains(IAstNode node) => Snapshot().Contains(node);
        public int IndexOf(IAstNode node) => Snapshot().IndexOf(node);
        public void Remove(IAstNode node) { if (Contains(node)) owner.ChildNodes.Remove(node); }
        public IAstNode[] ToArray() => Snapshot().ToArray();
        public IEnumerator GetEnumerator() => Snapshot().GetEnumerator();
    }

    /// <summary>A node that marks where another language's text starts inside a document.</summary>
    public class LanguageTransitionAstNode : AstNodeBase
    {
        public LanguageTransitionAstNode() { }
        public LanguageTransitionAstNode(TextRange textRange) : base(textRange) { }
        public SyntaxLanguage Language { get; set; }
        public override string DisplayText => "Language transition" + (Language != null ? ": " + Language.Key : string.Empty);
    }
}

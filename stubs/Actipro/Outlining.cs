// Stand-in for the ActiproSoftware SyntaxEditor 4.x core library, written for this project from its
// callers (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
// Outlining: the tree of collapsible regions of a document.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ActiproSoftware.SyntaxEditor
{
    public enum OutliningMode
    {
        None = 0,
        Manual = 1,
        Automatic = 2,
    }

    public enum OutliningNodeAction
    {
        None = 0,
        Start = 1,
        End = 2,
        Stop = 3,
    }

    public enum AutomaticOutliningBehavior
    {
        None = 0,
        PostLexicalParse = 1,
        PostSemanticParse = 2,
    }

    /// <summary>Parse data of an outlining node made from a key (token-based outlining).</summary>
    public class OutliningNodeParseData : IOutliningNodeParseData
    {
        public OutliningNodeParseData(string key) { Key = key; }
        public string Key { get; }
        public bool IndicatorVisible => true;
        public bool IsLanguageTransition => false;
    }

    /// <summary>A collapsible region of a document.</summary>
    public class OutliningNode : IEnumerable<OutliningNode>
    {
        private readonly List<OutliningNode> children = new List<OutliningNode>();

        public OutliningNode(Document document, IOutliningNodeParseData parseData, int startOffset, int endOffset)
        {
            Document = document;
            ParseData = parseData;
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public Document Document { get; }
        public IOutliningNodeParseData ParseData { get; }
        public int StartOffset { get; internal set; }
        public int EndOffset { get; internal set; }
        public TextRange TextRange => new TextRange(StartOffset, EndOffset);
        public string CollapsedText { get; set; } = "...";
        public bool Expanded { get; set; } = true;
        public bool Collapsed => !Expanded;
        public OutliningNode ParentNode { get; private set; }
        public int Count => children.Count;
        public OutliningNode this[int index] => children[index];

        public void Add(OutliningNode node)
        {
            node.ParentNode = this;
            children.Add(node);
        }

        public void Clear() => children.Clear();

        /// <summary>Collapses every node below this one whose parse data has the key.</summary>
        public void CollapseDescendants(string key)
        {
            foreach (OutliningNode n in children)
            {
                if (n.ParseData != null && n.ParseData.Key == key) n.Expanded = false;
                n.CollapseDescendants(key);
            }
        }

        public void ExpandDescendants()
        {
            foreach (OutliningNode n in children)
            {
                n.Expanded = true;
                n.ExpandDescendants();
            }
        }

        /// <summary>This node and all below it, depth first.</summary>
        public IEnumerable<OutliningNode> Descendants()
        {
            foreach (OutliningNode n in children)
            {
                yield return n;
                foreach (OutliningNode d in n.Descendants()) yield return d;
            }
        }

        public IEnumerator<OutliningNode> GetEnumerator() => children.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => children.GetEnumerator();
    }

    /// <summary>The outlining of a document.</summary>
    public class DocumentOutlining
    {
        internal DocumentOutlining(Document document)
        {
            Document = document;
            RootNode = new OutliningNode(document, null, 0, 0);
        }

        public Document Document { get; }
        public OutliningMode Mode { get; set; } = OutliningMode.None;
        public OutliningNode RootNode { get; }

        public void Clear() => RootNode.Clear();
    }

    /// <summary>Builds outlining nodes from the <see cref="ICollapsibleNode"/>s of a syntax tree.</summary>
    public class CollapsibleNodeOutliningParser
    {
        public CollapsibleNodeOutliningParser() { }

        /// <summary>Rebuilds the document's outlining from the compilation unit; returns the range covered.</summary>
        public TextRange UpdateOutlining(Document document, TextRange parseTextRange, ICompilationUnit compilationUnit)
        {
            if (document == null) return TextRange.Deleted;
            document.Outlining.Clear();
            if (compilationUnit == null) return TextRange.Deleted;
            compilationUnit.UpdateOutliningParser(this);
            Visit(document, compilationUnit, compilationUnit, document.Outlining.RootNode);
            document.Outlining.RootNode.EndOffset = document.Length;
            foreach (OutliningNode n in document.Outlining.RootNode.Descendants())
                document.Language?.SetOutliningNodeCollapsedText(n);
            return new TextRange(0, document.Length);
        }

        private void Visit(Document document, ICompilationUnit unit, IAstNode node, OutliningNode parent)
        {
            if (node.ChildNodeCount == 0) return;
            foreach (IAstNode child in node.ChildNodes)
            {
                if (child == null) continue;
                OutliningNode target = parent;
                if (child is ICollapsibleNode c && c.IsCollapsible)
                {
                    int end = c.EndOffset < 0 ? document.Length : c.EndOffset;
                    var o = new OutliningNode(document, child as IOutliningNodeParseData, c.StartOffset, end);
                    parent.Add(o);
                    target = o;
                }
                if (unit.ShouldVisitChildNodesForOutlining(child))
                    Visit(document, unit, child, target);
            }
        }
    }
}

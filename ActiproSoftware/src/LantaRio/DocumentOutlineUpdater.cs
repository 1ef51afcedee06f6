using System;
using System.Windows.Forms;
using System.Collections;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.DotNet.Ast;
using ActiproSoftware.SyntaxEditor.Addons.Simple.Ast;

namespace LantaRio
{
    /// <summary>
    /// Provides a way for a TreeView to monitor an IAstNode to build a document outline.
    /// </summary>
    public class DocumentOutlineUpdater
    {
        /// <summary>
        /// The outline is rebuilt in place on each pass. The TreeNode already at the same position
        /// is reused, and nodes are created or trimmed only where the counts changed, so an
        /// unchanged outline keeps its nodes.
        /// </summary>
        private TreeView   _documentOutlineTreeView;
        private TreeNode   _parentTreeNode;
        private string     _guid;
        /// <summary>
        /// Both lists are stacks with the top at index 0: Insert(0, ...) pushes and RemoveAt(0)
        /// pops. This one holds one count per started AST node, which is how many outline children
        /// that node produced in this pass.
        /// </summary>
        private ArrayList   _treeNodeChildren;
        /// <summary>
        /// This one holds one entry per tree level entered with moveDown, which is the slot where
        /// the next child goes at that level. Both stacks are null until StartRoot runs, so a walk
        /// must begin at a compilation unit with no parent.
        /// </summary>
        private ArrayList   _treeNodeIndices;

        /// <summary>
        /// Initializes a new instance of the DocumentOutlineUpdater class.
        /// </summary>
        public DocumentOutlineUpdater(string guid, TreeView documentOutlineTreeView)
        {
            _guid = guid;
            _documentOutlineTreeView = documentOutlineTreeView;
        }

        /// <summary>
        /// Gets or sets the current tree node index.
        /// </summary>
        /// <value>The current tree node index.</value>
        private int CurrentTreeNodeIndex
        {
            // This is the slot at the current tree level where the next StartNode reuses or
            // creates a TreeNode. Once a level's children are walked, it equals the number of
            // children to keep.
            get { return (int)_treeNodeIndices[0]; }
            set { _treeNodeIndices[0] = value; }
        }

        /// <summary>
        /// Ends a node.
        /// </summary>
        /// <param name="moveUp">Whether to move up.</param>
        private void EndNode(bool moveUp)
        {
            // Make sure this node created a parent if it has children
            if ((!moveUp) && (_parentTreeNode != null))
                if (CurrentTreeNodeIndex > 0)
                    if (CurrentTreeNodeIndex - 1 < _parentTreeNode.Nodes.Count)
                        RemoveChildNodes(_parentTreeNode.Nodes[CurrentTreeNodeIndex - 1], ParentTreeNodeChildCount);

            // Pops the count that StartNode pushed for this node. StartNode and EndNode calls must
            // pair exactly, with matching moveDown and moveUp values, or the stacks drift out of
            // step with the tree.
            _treeNodeChildren.RemoveAt(0);
            if (moveUp)
            {
                // With no parent the walk is at root level, so leftover trailing nodes are trimmed
                // from the TreeView itself and the index stack is left unchanged.
                if (_parentTreeNode != null)
                {
                    // Children past the slots visited in this pass are left over from the previous
                    // parse. For example, a namespace that held three classes and now holds two
                    // ends with CurrentTreeNodeIndex 2, so the third TreeNode is removed.
                    RemoveChildNodes(_parentTreeNode, CurrentTreeNodeIndex);
                    _treeNodeIndices.RemoveAt(0);
                    // TreeNode.Parent is null for a root-level node, which returns the walk to the
                    // TreeView's own Nodes collection.
                    _parentTreeNode = _parentTreeNode.Parent;
                }
                else
                    // Make sure the root node we're working with doesn't have children
                    while (CurrentTreeNodeIndex < _documentOutlineTreeView.Nodes.Count)
                        _documentOutlineTreeView.Nodes.RemoveAt(CurrentTreeNodeIndex);
            }
        }

        /// <summary>
        /// Ends a root editor node.
        /// </summary>
        private void EndRoot()
        {
            // Trims root-level nodes left over from the previous parse.
            EndNode(true);
            // This compares a string as object, so it is reference equality: only the exact
            // instance passed to the constructor matches. When Tag differs, StartRoot cleared the
            // tree, and the view scrolls back to the first node.
            if (_documentOutlineTreeView.Tag != (object)_guid)
                if (_documentOutlineTreeView.Nodes.Count > 0)
                    _documentOutlineTreeView.TopNode = _documentOutlineTreeView.Nodes[0];
            _documentOutlineTreeView.Tag = _guid;

            // This pairs with BeginUpdate in StartRoot. Both run only for a compilation unit with
            // no parent, so nested units never open a second update block.
            _documentOutlineTreeView.EndUpdate();
        }

        /// <summary>
        /// Gets or sets the child count of the parent tree node.
        /// </summary>
        /// <value>The child count of the parent tree node.</value>
        private int ParentTreeNodeChildCount
        {
            get { return (int)_treeNodeChildren[0]; }
            set { _treeNodeChildren[0] = value; }
        }

        /// <summary>
        /// Processes the child nodes of a node.
        /// </summary>
        /// <param name="compilationUnit">The <see cref="ICompilationUnit"/> within which the node resides.</param>
        /// <param name="node">The <see cref="IAstNode"/> that should be processed.</param>
        private void ProcessChildNodes(ICompilationUnit compilationUnit, IAstNode node)
        {
            // If the current node contains children, process those too
            if (node.ChildNodeCount > 0)
            {
                // Resolve compilationUnit
                if (node is ICompilationUnit)
                    compilationUnit = (ICompilationUnit)node;

                // A nested compilation unit replaces the one passed in, so its children are
                // checked against their own unit's HasLanguageTransitions.
                foreach (IAstNode childNode in node.ChildNodes)
                    ProcessNode(compilationUnit, childNode);
            }
        }

        /// <summary>
        /// Processes a .NET language node.
        /// </summary>
        /// <param name="compilationUnit">The <see cref="ICompilationUnit"/> within which the node resides.</param>
        /// <param name="node">The .NET language node that should be processed.</param>
        private void ProcessDotNetNode(ICompilationUnit compilationUnit, ActiproSoftware.SyntaxEditor.Addons.DotNet.Ast.AstNode node)
        {
            // Resovle the node type
            switch (node.NodeType)
            {
                // Only the outermost unit opens a pass. A nested unit adds no outline entry, and
                // its children attach to the current level.
                case DotNetNodeType.CompilationUnit:
                    // Start the root
                    if (node.ParentNode == null)
                        StartRoot();
                    break;
                case DotNetNodeType.NamespaceDeclaration:
                case DotNetNodeType.ClassDeclaration:
                case DotNetNodeType.EnumerationDeclaration:
                case DotNetNodeType.InterfaceDeclaration:
                case DotNetNodeType.StandardModuleDeclaration:
                case DotNetNodeType.StructureDeclaration:
                    StartNode(true, node);
                    break;
                case DotNetNodeType.ExternAliasDirectiveSection:
                    // Empty directive sections get no outline entry. The closing switch repeats
                    // this same test so that StartNode and EndNode stay paired.
                    if (((ExternAliasDirectiveSection)node).Directives.Count > 0)
                        StartNode(true, node);
                    break;
                case DotNetNodeType.UsingDirectiveSection:
                    if (((UsingDirectiveSection)node).Directives.Count > 0)
                        StartNode(true, node);
                    break;
                case DotNetNodeType.DelegateDeclaration:
                case DotNetNodeType.ExternAliasDirective:
                case DotNetNodeType.UsingDirective:
                case DotNetNodeType.EventDeclaration:
                case DotNetNodeType.FieldDeclaration:
                case DotNetNodeType.IndexerDeclaration:
                case DotNetNodeType.MethodDeclaration:
                case DotNetNodeType.ConstructorDeclaration:
                case DotNetNodeType.DestructorDeclaration:
                case DotNetNodeType.EnumerationMemberDeclaration:
                case DotNetNodeType.OperatorDeclaration:
                case DotNetNodeType.PropertyDeclaration:
                    // Members are leaves: moveDown false keeps the current parent level. Unless
                    // the compilation unit has language transitions, the walk returns here without
                    // visiting the member's children.
                    StartNode(false, node);
                    if ((compilationUnit != null) && (!compilationUnit.HasLanguageTransitions))
                        return;
                    break;
            }

            // Process the child nodes
            ProcessChildNodes(compilationUnit, node);

            // This must mirror the opening switch case for case. Every StartNode(true) needs an
            // EndNode(true), and every StartNode(false) needs an EndNode(false).
            switch (node.NodeType)
            {
                case DotNetNodeType.CompilationUnit:
                    if (node.ParentNode == null)
                        EndRoot();
                    break;
                case DotNetNodeType.NamespaceDeclaration:
                case DotNetNodeType.ClassDeclaration:
                case DotNetNodeType.EnumerationDeclaration:
                case DotNetNodeType.InterfaceDeclaration:
                case DotNetNodeType.StandardModuleDeclaration:
                case DotNetNodeType.StructureDeclaration:
                    EndNode(true);
                    break;
                case DotNetNodeType.ExternAliasDirectiveSection:
                    if (((ExternAliasDirectiveSection)node).Directives.Count > 0)
                        EndNode(true);
                    break;
                case DotNetNodeType.UsingDirectiveSection:
                    if (((UsingDirectiveSection)node).Directives.Count > 0)
                        EndNode(true);
                    break;
                case DotNetNodeType.DelegateDeclaration:
                case DotNetNodeType.ExternAliasDirective:
                case DotNetNodeType.UsingDirective:
                case DotNetNodeType.EventDeclaration:
                case DotNetNodeType.FieldDeclaration:
                case DotNetNodeType.IndexerDeclaration:
                case DotNetNodeType.MethodDeclaration:
                case DotNetNodeType.ConstructorDeclaration:
                case DotNetNodeType.DestructorDeclaration:
                case DotNetNodeType.EnumerationMemberDeclaration:
                case DotNetNodeType.OperatorDeclaration:
                case DotNetNodeType.PropertyDeclaration:
                    EndNode(false);
                    break;
            }
        }

        /// <summary>
        /// Processes a node.
        /// </summary>
        /// <param name="compilationUnit">The <see cref="ICompilationUnit"/> within which the node resides.</param>
        /// <param name="node">The <see cref="IAstNode"/> that should be processed.</param>
        private void ProcessNode(ICompilationUnit compilationUnit, IAstNode node)
        {
            // The order of these tests selects the handler. A LanguageTransitionAstNode adds no
            // entry of its own and only forwards the walk to its children.
            if (node is ActiproSoftware.SyntaxEditor.Addons.DotNet.Ast.AstNode)
            {
                // Process .NET nodes
                ProcessDotNetNode(compilationUnit, (ActiproSoftware.SyntaxEditor.Addons.DotNet.Ast.AstNode)node);
            }
            else if (node is ActiproSoftware.SyntaxEditor.Addons.Simple.Ast.AstNode)
            {
                // Process SIMPLE nodes
                ProcessSimpleNode(compilationUnit, (ActiproSoftware.SyntaxEditor.Addons.Simple.Ast.AstNode)node);
            }
            else if (node is LanguageTransitionAstNode)
            {
                // Language transition nodes, so traverse children only
                ProcessChildNodes(compilationUnit, node);
            }
            else
            {
                // Node of another language
                ProcessOtherLanguageNode(compilationUnit, node);
            }
        }

        /// <summary>
        /// Processes an <see cref="IAstNode"/> that doesn't conform to one of the built-in Actipro language addons.
        /// </summary>
        /// <param name="compilationUnit">The <see cref="ICompilationUnit"/> within which the node resides.</param>
        /// <param name="node">The <see cref="IAstNode"/> that should be processed.</param>
        private void ProcessOtherLanguageNode(ICompilationUnit compilationUnit, IAstNode node)
        {
            // First part of language transition nodes (if any) first
            if (node is ICompilationUnit)
            {
                // For a language without an addon, every node other than a compilation unit
                // becomes a container entry.
                if (node.ParentNode == null)
                    StartRoot();
            }
            else
                StartNode(true, node);

            // Process the child nodes
            ProcessChildNodes(compilationUnit, node);

            // Last part of language transition nodes (if any) last
            if (node is ICompilationUnit)
            {
                if (node.ParentNode == null)
                    EndRoot();
            }
            else
                EndNode(true);
        }

        /// <summary>
        /// Processes a SIMPLE language node.
        /// </summary>
        /// <param name="compilationUnit">The <see cref="ICompilationUnit"/> within which the node resides.</param>
        /// <param name="node">The SIMPLE language node that should be processed.</param>
        private void ProcessSimpleNode(ICompilationUnit compilationUnit, ActiproSoftware.SyntaxEditor.Addons.Simple.Ast.AstNode node)
        {
            switch (node.NodeType)
            {
                case SimpleNodeType.CompilationUnit:
                    if (node.ParentNode == null)
                        StartRoot();
                    break;
                // Identifier nodes add no entry. They are skipped in both switches so the start
                // and end calls stay balanced.
                case SimpleNodeType.Identifier:
                    break;
                default:
                    StartNode(true, node);
                    break;
            }

            ProcessChildNodes(compilationUnit, node);

            switch (node.NodeType)
            {
                case SimpleNodeType.CompilationUnit:
                    if (node.ParentNode == null)
                        EndRoot();
                    break;
                case SimpleNodeType.Identifier:
                    break;
                default:
                    EndNode(true);
                    break;
            }
        }

        /// <summary>
        /// Removes all child nodes greater than or equal to the specified index.
        /// </summary>
        /// <param name="node">The node for which to remove trailing child nodes.</param>
        /// <param name="count">The number of nodes to preserve.</param>
        private void RemoveChildNodes(TreeNode node, int count)
        {
            // count is the number of leading children to keep; a count of 0 empties the node.
            while (count < node.Nodes.Count)
                node.Nodes.RemoveAt(count);
        }

        /// <summary>
        /// Starts a general node.
        /// </summary>
        /// <param name="moveDown">Whether to move down.</param>
        /// <param name="node">The over-arching node.</param>
        private void StartNode(bool moveDown, IAstNode node)
        {
            // The entry's text and icon come from the AST node's DisplayText and ImageIndex.
            StartNode(moveDown, node, node.DisplayText, node.ImageIndex);
        }

        /// <summary>
        /// Starts a general node.
        /// </summary>
        /// <param name="moveDown">Whether to move down.</param>
        /// <param name="text">The node text.</param>
        /// <param name="imageIndex">The image index.</param>
        /// <param name="node">The over-arching node.</param>
        private void StartNode(bool moveDown, IAstNode node, string text, int imageIndex)
        {
            // Track that we've visited this node
            ParentTreeNodeChildCount ++;
            // Counts this node as a child of the one on top, then pushes a fresh count of 0 for
            // its own children.
            _treeNodeChildren.Insert(0, 0);

            // Should a new TreeNode be created?
            bool createNode = false;
            // A slot inside the existing collection is reused; only a slot past the end gets a new
            // TreeNode.
            if (_parentTreeNode == null)
            {
                if (CurrentTreeNodeIndex >= _documentOutlineTreeView.Nodes.Count)
                    createNode = true;
            }
            else
            {
                if (CurrentTreeNodeIndex >= _parentTreeNode.Nodes.Count)
                    createNode = true;
            }

            TreeNode treeNode;
            if (createNode)
            {
                // Build node
                treeNode = new TreeNode();
                treeNode.Text = text;
                treeNode.ImageIndex = imageIndex;
                treeNode.SelectedImageIndex = imageIndex;
                treeNode.Tag = node;

                // Determine whether to add it at the root or within a parent
                if (_parentTreeNode == null)
                {
                    // Create a node and add it to the documentOutlineTreeView control
                    _documentOutlineTreeView.Nodes.Add(treeNode);
                }
                else
                {
                    // Create a node and add it to the _parentTreeNode control
                    _parentTreeNode.Nodes.Add(treeNode);
                    // Expands the parent so that a newly added child is visible.
                    if (!_parentTreeNode.IsExpanded)
                        _parentTreeNode.Expand();
                }
            }
            else
            {
                // Update the tree node at the specified index
                if (_parentTreeNode == null)
                    treeNode = _documentOutlineTreeView.Nodes[CurrentTreeNodeIndex];
                else
                    treeNode = _parentTreeNode.Nodes[CurrentTreeNodeIndex];

                // Update the existing node
                if (treeNode.Text != text)
                    treeNode.Text = text;
                // Text and images are written only when they differ, so unchanged nodes are left
                // untouched. Tag is always replaced so that it points at this pass's AST node.
                if (treeNode.ImageIndex != imageIndex)
                {
                    treeNode.ImageIndex = imageIndex;
                    treeNode.SelectedImageIndex = imageIndex;
                }
                treeNode.Tag = node;
            }

            // Update the information for the current tree node index               
            CurrentTreeNodeIndex ++;

            // A container becomes the new parent and pushes index 0, so its children fill slots
            // from the start.
            if (moveDown)
            {
                _parentTreeNode = treeNode;
                this._treeNodeIndices.Insert(0, 0);
            }
        }

        /// <summary>
        /// Starts a root editor node.
        /// </summary>
        private void StartRoot()
        {
            // Signal that the tree is changing
            _documentOutlineTreeView.BeginUpdate();

            // Clear the existing tree
            if (_documentOutlineTreeView.Tag != (object)_guid)
                _documentOutlineTreeView.Nodes.Clear();
            
            // Initialize tracking variables
            _parentTreeNode = null;
            // Both stacks restart with a single root entry of 0. When Tag holds the _guid
            // instance, the Clear above is skipped and the old nodes are reused slot by slot.
            _treeNodeIndices = new ArrayList();
            _treeNodeIndices.Add(0);
            _treeNodeChildren = new ArrayList();
            _treeNodeChildren.Add(0);
        }

        /// <summary>
        /// Processes an <see cref="ICompilationUnit"/> to build an outline in the TreeView control.
        /// </summary>
        /// <param name="compilationUnit">The <see cref="ICompilationUnit"/> to process.</param>
        public void Process(ICompilationUnit compilationUnit)
        {
            // Start at the compilation unit
            ProcessNode(compilationUnit, compilationUnit);
        }
    }
}

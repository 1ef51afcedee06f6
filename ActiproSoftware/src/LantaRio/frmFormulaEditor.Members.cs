using System;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.DotNet.Ast;
using BSource;

namespace LantaRio
{
    public partial class frmFormulaEditor
    {
        private static frmFormulaEditor _instance;

        /// <summary>
        /// The shared editor form; a new one when there is none yet or the last one was disposed.
        /// </summary>
        public static frmFormulaEditor CreateOrGetInstance()
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new frmFormulaEditor();
            return _instance;
        }

        /// <summary>
        /// Whether the editor was opened to edit one function (set by LantaRio.Functions).
        /// </summary>
        public bool ActiveFunctionWhenEditor { get; set; }

        public void SetNewDataCodeToEdit(CodeNamespace sourceCode)
        {
            this.Namespace = sourceCode;
        }

        public CodeNamespace GetCodeNamespace()
        {
            return this.Namespace;
        }

        public void SetSelectedMethodName(string name)
        {
            this.FormulaName = name;
        }

        /// <summary>
        /// The method chosen in the dialog: the name UpdateContent saved, or the one set before.
        /// </summary>
        public string GetSelectedMethodName()
        {
            string name = Functions.ReadIni(this);
            if (string.IsNullOrEmpty(name))
                name = this.FormulaName;
            return name;
        }

        public void SetProjectResolver(ProjectResolver resolver)
        {
            this.ProjectResolver = resolver;
        }

        public void SetTexttoSelectedMethodType(string parametersMask)
        {
            this.ReturnMethodParametersMask = parametersMask;
        }

        /// <summary>
        /// Depth-first search for the innermost outline node whose AST node holds the offset; with
        /// methodsOnly only method nodes count. Returns null when none holds it.
        /// </summary>
        private TreeNode FindNodeByKey(TreeNodeCollection nodes, int offset, bool methodsOnly)
        {
            TreeNode foundNode = null;
            foreach (TreeNode node in nodes)
            {
                IAstNode astNode = node.Tag as IAstNode;
                if (astNode == null || !astNode.TextRange.Contains(offset))
                    continue;
                if (!methodsOnly || astNode is MethodDeclaration)
                    foundNode = node;
                TreeNode childNode = FindNodeByKey(node.Nodes, offset, methodsOnly);
                if (childNode != null)
                    foundNode = childNode;
                if (foundNode != null)
                    break;
            }
            return foundNode;
        }
    }
}

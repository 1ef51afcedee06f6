using System;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.CSharp;
using ActiproSoftware.SyntaxEditor.Addons.DotNet.Ast;
using BSource;

namespace LantaRio
{
    /// <summary>
    /// Defines a class that implements 'ISemanticParserDataTarget' as an example of how semantic parse results
    /// can be stored.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public class SemanticParseDataTarget : Control, ISemanticParseDataTarget
    {
        #region Private Member Declarations...

        private System.Guid _guid = System.Guid.NewGuid();

        #endregion

        #region Constructors...

        /// <summary>
        /// Creates a new 'SemanticParseDataTarget' object.
        /// </summary>
        public SemanticParseDataTarget()
        {
            this.CodeAreaInit();
        }

        #endregion

        #region Public Methods...

        private BSource.CodeAreas _ItemAreas = null;
        public BSource.CodeAreas ItemAreas
        {
            get { return _ItemAreas;  }
            set { _ItemAreas = value; }
        }

        public string Guid
        {
            get { return _guid.ToString(); }
        }

        /// <summary>
        /// Notification of a complete semantic parse event.
        /// </summary>
        /// <param name="request">The 'SemanticParserServiceRequest' reference.</param>
        public void NotifySemanticParseComplete(SemanticParserServiceRequest request)
        {
            // The parser service can raise this on a worker thread; marshalling keeps UpdateItems
            // and the ParserReady handlers on the thread that owns this control's handle.
            if (this.InvokeRequired)
            {					
                SemanticParseCompleteDelegate dlgUpdateItems = 
                    new SemanticParseCompleteDelegate(UpdateItems);
                // Invoke blocks until UpdateItems finishes, so the areas are complete before the
                // parser thread moves on.
                this.Invoke(dlgUpdateItems, new object[] { request });
            } 
            else 
            {
                UpdateItems(request);
            }
        }

        #endregion
        #region Private Methods...

        private delegate void SemanticParseCompleteDelegate(SemanticParserServiceRequest request);

        private void UpdateItems(SemanticParserServiceRequest request)
        {
            ICompilationUnit compilationUnit = (ICompilationUnit)request.SemanticParseData;
            this.ProcessNode(compilationUnit, compilationUnit);
            // ParserReady fires only after the whole tree is walked, so a waiting caller sees the
            // full set of areas.
            if (ParserReady != null)
            {
                ParserReady();
            }
        }

        private void ProcessNode(ICompilationUnit compilationUnit, IAstNode node)
        {
            //
            // Handle .NET language AST nodes...
            //
            if (node is AstNode)
            {
                ProcessDotNetNode(compilationUnit, (AstNode)node);
            }

            //
            // Handle simple language AST nodes...
            //
            else if (node is ActiproSoftware.SyntaxEditor.Addons.Simple.Ast.AstNode)
            {
                ProcessSimpleNode(compilationUnit, (ActiproSoftware.SyntaxEditor.Addons.Simple.Ast.AstNode)node);
            }

            //
            // Handle language transitions...
            //
            else if (node is LanguageTransitionAstNode)
            {
                ProcessOtherLanguageNode(compilationUnit, (LanguageTransitionAstNode)node);
            }

            //
            // Handle other AST nodes...
            //
            else
            {
                ProcessOtherLanguageNode(compilationUnit, node);
            }
        }

        public void CodeAreaInit()
        {
            try
            {
                // The old collection is cleared before being replaced, so anyone still holding the
                // previous ItemAreas reference sees it emptied.
                if (_ItemAreas != null )
                {
                    _ItemAreas.Clear();
                }

                this.ItemAreas = new CodeAreas();
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        private void CodeAreaAdd(string name, int start, int end, CodeAreaTypes type, string returnType, string parameters)
        {
            if (ItemAreas == null)
            {
                this.ItemAreas = new CodeAreas();
            }
            // The key joins name, start and end with ';', so "Foo" at 10..42 becomes "Foo;10;42"
            // and two areas differ only if one of these does.
            this.ItemAreas.AddItem(name + ";" + start.ToString() + ";" + end.ToString(), name, start, end, type, returnType, parameters);
        }
        
        /// <summary>
        /// Processes a .NET AST node and records it as a code area.
        /// </summary>
        /// <param name="compilationUnit">The current compilation unit.</param>
        /// <param name="node">An AST node.</param>
        private void ProcessDotNetNode(ICompilationUnit compilationUnit, AstNode node)
        {
            string name = "";
            try
            {
                name = node.DisplayText;
            }
            catch (System.Exception){ }
            var type = (CodeAreaTypes)Convert.ToInt32(node.NodeType);
            
                 // The node type is cast straight to CodeAreaTypes, so these cases match only
                 // while that enum's values line up with the add-on's node type values.
                 switch ((CodeAreaTypes)(int)node.NodeType)
            {
                case CodeAreaTypes.ClassDeclaration:
                    break;
                case CodeAreaTypes.SetterDeclaration:
                    if (!string.IsNullOrEmpty(name))
                    {
                        this.CodeAreaAdd(name, node.StartOffset, node.EndOffset, type, "", "");
                    // After a setter is recorded, its children are skipped unless the unit has
                    // language transitions.
                    if (compilationUnit !=null)
                        if (!compilationUnit.HasLanguageTransitions)
                        return;
                    }
                    break;
                case CodeAreaTypes.MethodDeclaration:
                    // A direct cast, so a node reporting this type that isn't a MethodDeclaration
                    // throws here rather than giving null.
                    MethodDeclaration key = (MethodDeclaration)node;
                    string s = "";
                    if (key != null)
                    {
                        if (key.Parameters != null)
                        {
                            string test = key.DisplayText;
                            // Parameters are the text between the first '(' and the first ')' of
                            // the display text; for "Foo(int a, string b)" first is 3, last is 19,
                            // giving "int a, string b". Missing parentheses make Substring throw.
                            int first = test.IndexOf('(');
                            int last = test.IndexOf(')');
                            s = test.Substring(first + 1, last - first - 1);
                        }
                    }
                    // Runs even when Parameters is null, in which case the parameter text stays
                    // empty.
                    this.CodeAreaAdd(key.Name.Text, node.StartOffset, node.EndOffset, type, key.ReturnType.Name, s);
                    break;
                // Unnamed nodes of other types are not recorded, but their children are still
                // walked below.
                default :
                    if (!string.IsNullOrEmpty(name))
                    {
                        this.CodeAreaAdd(name, node.StartOffset, node.EndOffset, type, "", "");
                    }
                    break;
            }


            // Process child nodes.
            ProcessOtherLanguageNode(compilationUnit, node);
        }

        /// <summary>
        /// Processes a simple language AST node.
        /// </summary>
        /// <param name="compilationUnit">The current compilation unit.</param>
        /// <param name="node">An AST node.</param>
        private void ProcessSimpleNode(ICompilationUnit compilationUnit, ActiproSoftware.SyntaxEditor.Addons.Simple.Ast.AstNode node)
        {
            // Process child nodes.
            ProcessOtherLanguageNode(compilationUnit, node);
        }

        /// <summary>
        /// Processes any AST node that isn't specifically identifiable.
        /// </summary>
        /// <param name="compilationUnit">The current compilation unit.</param>
        /// <param name="node">An AST node.</param>
        private void ProcessOtherLanguageNode(ICompilationUnit compilationUnit, IAstNode node)
        {
            // Process child nodes.
            ProcessChildNodes(compilationUnit, node);
        }

        /// <summary>
        /// Processes a nodes child nodes.
        /// </summary>
        /// <param name="compilationUnit">The current compilation unit.</param>
        /// <param name="node">An AST node.</param>
        private void ProcessChildNodes(ICompilationUnit compilationUnit, IAstNode node)
        {
            // Leaf nodes end the recursion here; the walk is depth first in child order.
            if (node.ChildNodeCount > 0)
            {
                //
                // Set a new compilation unit if encountered since the tag helper is only valid inside the context of
                // a single compilation unit.
                //
                if (node is ICompilationUnit) compilationUnit = (ICompilationUnit)node;

                foreach (IAstNode childNode in node.ChildNodes)
                {
                    ProcessNode(compilationUnit, childNode);
                }
            }
 
        }
        #endregion
        // This event does the code items 
        public event SemanticParserReadyEventHandler ParserReady;
        public delegate void SemanticParserReadyEventHandler();

        public void Parse(string text)
        {
            try
            {
                ISemanticParserServiceProcessor processor;
                processor = new CSharpSyntaxLanguage();
                SemanticParserServiceRequest request;
                // The range covers the whole text, and this object is passed as the data target,
                // so NotifySemanticParseComplete is called on it when parsing ends.
                request = new ActiproSoftware.SyntaxEditor.SemanticParserServiceRequest(100, "", text, new ActiproSoftware.SyntaxEditor.TextRange(0, text.Length), ActiproSoftware.SyntaxEditor.SemanticParseFlags.None, processor, this);
                // Parse queues the request; the results arrive later through
                // NotifySemanticParseComplete.
                SemanticParserService.Parse(request);

            }
            catch (Exception)
            {
                throw;
            }           
        }
    }
}

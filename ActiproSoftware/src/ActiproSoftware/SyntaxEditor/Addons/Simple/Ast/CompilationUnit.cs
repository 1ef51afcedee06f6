using System.Collections;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {
	/// <summary>
	/// Represents a compilation unit.
	/// </summary>
	public class CompilationUnit : AstNode, ICompilationUnit {

		/// <summary>
		/// Functions are stored under ID 5 among the children. Subclasses start their own context
		/// IDs at 6.
		/// </summary>
		public const byte FunctionContextID = 5;
		protected const byte CompilationUnitContextIDBase = 6;

		private bool hasLanguageTransitions;
		private string sourceKey;
		private ArrayList syntaxErrors;

		/// <summary>
		/// Initializes a new instance of the <see cref="CompilationUnit"/> class.
		/// </summary>
		public CompilationUnit() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CompilationUnit"/> class.
		/// </summary>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public CompilationUnit(TextRange textRange) : base(textRange) {}

		/// <summary>
		/// Performs the visitor operation for the node.
		/// </summary>
		/// <param name="visitor">The <see cref="AstVisitor"/> that will be visiting the node.</param>
		protected override void AcceptCore(AstVisitor visitor) {
			// A false result from the begin callback skips the children, but the end callback
			// still runs.
			if (visitor.OnVisiting(this)) {
				if (this.ChildNodeCount > 0)
					this.AcceptChildNodes(visitor, this.ChildNodes);
			}
			visitor.OnVisited(this);
		}

		/// <summary>
		/// Gets node type.
		/// </summary>
		public override SimpleNodeType NodeType {
			get { return SimpleNodeType.CompilationUnit; }
		}

		/// <summary>
		/// Gets a list containing functions.
		/// </summary>
		public IAstNodeList Functions {
			get { return new AstNodeListWrapper(this, CompilationUnit.FunctionContextID); }
		}

		/// <summary>
		/// Gets or sets the key of the source.
		/// </summary>
		public string SourceKey {
			get { return this.sourceKey; }
			set { this.sourceKey = value; }
		}

		/// <summary>
		/// Determines whether to use the <see cref="CollapsibleNodeOutliningParser"/> to visit a node for possible outlining.
		/// </summary>
		/// <param name="node">The node to check if its children need outlining.</param>
		/// <returns>
		/// <b>true</b> to use the <see cref="CollapsibleNodeOutliningParser"/>; otherwise, <b>false</b> to use a basic visitor that simply visits the node's child nodes in order if not collapsible.
		/// </returns>
		bool ICompilationUnit.ShouldVisitChildNodesForOutlining(IAstNode node) {
			// Every node's children are sent through the collapsible outlining parser, so nested
			// function declarations can also be outlined.
			return true;
		}

		/// <summary>
		/// Updates the <see cref="CollapsibleNodeOutliningParser"/> with specific details.
		/// </summary>
		/// <param name="outliningParser">The <see cref="CollapsibleNodeOutliningParser"/> that needs modified.</param>
		void ICompilationUnit.UpdateOutliningParser(CollapsibleNodeOutliningParser outliningParser) {
		}

		/// <summary>
		/// Gets a value indicating if any syntax errors have been cached during parsing.
		/// </summary>
		public bool HasErrors {
			get {
				// The error list is created lazily, so a unit with no errors allocates nothing and
				// reports false.
				if (this.syntaxErrors != null)
					return (this.syntaxErrors.Count > 0);
				return false;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="CompilationUnit"/> contains language transitions.
		/// </summary>
		/// <value><b>true</b> if the <see cref="CompilationUnit"/> contains language transitions; otherwise, <b>false</b>.</value>
		public bool HasLanguageTransitions {
			get { return this.hasLanguageTransitions; }
			set { this.hasLanguageTransitions = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the node represents the intrinsic start of a sub-language block.
		/// </summary>
		public override bool IsLanguageRoot {
			get { return true; }
		}

		/// <summary>
		/// Gets a list containing any syntax errors cached during parsing.
		/// </summary>
		public IList SyntaxErrors {
			get { 
				// The list is created on first access so callers can add errors without a null
				// check. Reading this property allocates the list even if no errors are added.
				if (this.syntaxErrors == null)
					this.syntaxErrors = new ArrayList();
				return this.syntaxErrors; 
			}
		}
	}
}

using System;
using System.Text;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {
	/// <summary>
	/// Represents a function.
	/// </summary>
	public partial class FunctionDeclaration : AstNode, ICollapsibleNode, IOutliningNodeParseData {
		
		/// <summary>
		/// The block is ID 5, the name ID 6 and the parameters ID 7. Subclass contexts start at 8.
		/// </summary>
		public const byte BlockStatementContextID = 5;
		public const byte NameContextID = 6;
		public const byte ParameterContextID = 7;
		protected const byte FunctionDeclarationContextIDBase = 8;

		/// <summary>
		/// A value of -1 means the offset has not been set. Both block offsets start unset, which
		/// leaves the node non-collapsible until the parser fills them in.
		/// </summary>
		private int blockEndOffset = -1;
		private int blockStartOffset = -1;

		/// <summary>
		/// Initializes a new instance of the <see cref="FunctionDeclaration"/> class.
		/// </summary>
		public FunctionDeclaration() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="FunctionDeclaration"/> class.
		/// </summary>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public FunctionDeclaration(TextRange textRange) : base(textRange) {}

		/// <summary>
		/// Performs the visitor operation for the node.
		/// </summary>
		/// <param name="visitor">The <see cref="AstVisitor"/> that will be visiting the node.</param>
		protected override void AcceptCore(AstVisitor visitor) {
			if (visitor.OnVisiting(this)) {
				if (this.ChildNodeCount > 0)
					this.AcceptChildNodes(visitor, this.ChildNodes);
			}
			visitor.OnVisited(this);
		}
		
		/// <summary>
		/// Gets the index into an <see cref="ImageList"/> containing an image that represents this node type.
		/// </summary>
		public override int ImageIndex {
			get { return 15; }
		}

		/// <summary>
		/// Gets node type.
		/// </summary>
		public override SimpleNodeType NodeType {
			get { return SimpleNodeType.FunctionDeclaration; }
		}

		/// <summary>
		/// Gets or sets the function block statement.
		/// </summary>
		public BlockStatement BlockStatement {
			get { return this.GetChildNode(FunctionDeclaration.BlockStatementContextID) as BlockStatement; }
			set { this.ChildNodes.Replace(value, FunctionDeclaration.BlockStatementContextID); }
		}

		/// <summary>
		/// Gets or sets the function name.
		/// </summary>
		public Identifier Name {
			get { return this.GetChildNode(FunctionDeclaration.NameContextID) as Identifier; }
			set { this.ChildNodes.Replace(value, FunctionDeclaration.NameContextID); }
		}

		/// <summary>
		/// Gets a list containing parameters.
		/// </summary>
		public IAstNodeList Parameters {
			get { return new AstNodeListWrapper(this, FunctionDeclaration.ParameterContextID); }
		}

		/// <summary>
		/// Gets the offset of the end of the collapsible segment.
		/// </summary>
		int ICollapsibleNode.EndOffset {
			get { return this.blockEndOffset; }
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="ICollapsibleNode"/> can actually be collapsed.
		/// </summary>
		bool ICollapsibleNode.IsCollapsible {
			// Collapsible needs a known start, and either an end after the start or no end at all.
			// With no end, the region can run to an unterminated block. Example: start 10 and end
			// 40 collapses, start 10 and end -1 collapses, start 10 and end 10 does not.
			get { return ((this.blockStartOffset != -1) && ((this.blockStartOffset < this.blockEndOffset) || (this.blockEndOffset == -1))); }
		}

		/// <summary>
		/// Gets the offset of the start of the collapsible segment.
		/// </summary>
		int ICollapsibleNode.StartOffset {
			get { return this.blockStartOffset; }
		}

		/// <summary>
		/// Gets a value indicating if the outlining indicator should be visible for the node.  This property is only
		/// applicable for language transition nodes.
		/// </summary>
		bool IOutliningNodeParseData.IndicatorVisible {
			get { return true; }
		}

		/// <summary>
		/// Gets a value indicating if the <see cref="IOutliningNodeParseData"/> represents the start of a language
		/// transition.  Only in cases where this property is <b>true</b> are the <see cref="IOutliningNodeParseData.LanguageTransitionParseData"/>
		/// and <see cref="IOutliningNodeParseData.Language"/> properties applicable.
		/// </summary>
		bool IOutliningNodeParseData.IsLanguageTransition {
			get { return false; }
		}

		/// <summary>
		/// Gets or sets the offset of the end of the block.
		/// </summary>
		public int BlockEndOffset {
			get { return this.blockEndOffset; }
			set { this.blockEndOffset = value; }
		}

		/// <summary>
		/// Gets or sets the offset of the start of the block.
		/// </summary>
		public int BlockStartOffset {
			get { return this.blockStartOffset; }
			set { this.blockStartOffset = value; }
		}

		/// <summary>
		/// Gets the text to display representing this node instance.
		/// </summary>
		/// <returns>A <see cref="String"/>.</returns>
		public override string DisplayText {
			get {
				StringBuilder displayText = new StringBuilder();
				displayText.Append("Function: ");
				// The name must be set before this runs. Parameters are cast to Identifier, so a
				// parameter of any other node type throws here.
				displayText.Append(((FunctionDeclaration)this).Name.Text);

				displayText.Append("(");
				IAstNodeList parameterList = ((FunctionDeclaration)this).Parameters;
				// The comma goes before every parameter except the first. Parameters a and b give
				// "Function: f(a, b)".
				for (int i = 0; i < parameterList.Count; i++) {
					if (i > 0)
						displayText.Append(", ");
					displayText.Append(((Identifier)parameterList[i]).Text);
				}
				displayText.Append(")");
				
				return displayText.ToString();
			}
		}

		/// <summary>
		/// Gets the offset used to direct clients asking for navigation.
		/// </summary>
		public override int NavigationOffset {
			get { 
				Identifier identifier = this.Name;
				// Navigation goes to the name once it has a start offset. Otherwise it falls back
				// to the node's own offset.
				if ((identifier != null) && (identifier.HasStartOffset))
					return identifier.NavigationOffset;
				return base.NavigationOffset;
			}
		}
	}
}

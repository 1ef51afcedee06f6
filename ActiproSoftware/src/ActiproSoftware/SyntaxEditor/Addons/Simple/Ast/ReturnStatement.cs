using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {
	/// <summary>
	/// Represents a return statement.
	/// </summary>
	public class ReturnStatement : Statement {

		/// <summary>
		/// The returned expression is ID 5 and may be absent. Subclass contexts start at 6.
		/// </summary>
		public const byte ExpressionContextID = 5;
		protected const byte ReturnStatementContextIDBase = 6;

		/// <summary>
		/// Initializes a new instance of the <see cref="ReturnStatement"/> class.
		/// </summary>
		public ReturnStatement(Expression expression, TextRange textRange) : this(textRange) {
			// Going through the property keeps the expression in the child list so visitors see
			// it.
			this.Expression = expression;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReturnStatement"/> class.
		/// </summary>
		public ReturnStatement() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReturnStatement"/> class.
		/// </summary>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public ReturnStatement(TextRange textRange) : base(textRange) {}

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
		/// Gets node type.
		/// </summary>
		public override SimpleNodeType NodeType {
			get { return SimpleNodeType.ReturnStatement; }
		}

		/// <summary>
		/// Gets or sets the expression.
		/// </summary>
		public Expression Expression {
			get { return this.GetChildNode(ReturnStatement.ExpressionContextID) as Expression; }
			set { this.ChildNodes.Replace(value, ReturnStatement.ExpressionContextID); }
		}

		/// <summary>
		/// Gets the text to display representing this node instance.
		/// </summary>
		/// <returns>A <see cref="String"/>.</returns>
		public override string DisplayText {
			get { return "Return statement"; }
		}

	}
}

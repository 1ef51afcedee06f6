using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {

	/// <summary>
	/// Represents a parenthesized expression.
	/// </summary>
	public class ParenthesizedExpression : Expression {

		/// <summary>
		/// The inner expression is ID 5. Subclass contexts start at 6.
		/// </summary>
		public const byte ExpressionContextID = 5;
		protected const byte ParenthesizedExpressionContextIDBase = 6;

		/// <summary>
		/// Initializes a new instance of the <see cref="ParenthesizedExpression"/> class.
		/// </summary>
		/// <param name="expression">Expression</param>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public ParenthesizedExpression(Expression expression, TextRange textRange) : this(textRange) {
			// The expression is stored as a child under ID 5 so that the visitor walks into it.
			this.Expression = expression;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ParenthesizedExpression"/> class.
		/// </summary>
		public ParenthesizedExpression() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="ParenthesizedExpression"/> class.
		/// </summary>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public ParenthesizedExpression(TextRange textRange) : base(textRange) {}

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
			get { return SimpleNodeType.ParenthesizedExpression; }
		}

		/// <summary>
		/// Gets or sets the expression.
		/// </summary>
		public Expression Expression {
			get { return this.GetChildNode(ParenthesizedExpression.ExpressionContextID) as Expression; }
			// Setting null replaces the existing child under this context.
			set { this.ChildNodes.Replace(value, ParenthesizedExpression.ExpressionContextID); }
		}

		/// <summary>
		/// Gets the text to display representing this node instance.
		/// </summary>
		/// <returns>A <see cref="String"/>.</returns>
		public override string DisplayText {
			get { return "Parenthesized expression"; }
		}

	}
}

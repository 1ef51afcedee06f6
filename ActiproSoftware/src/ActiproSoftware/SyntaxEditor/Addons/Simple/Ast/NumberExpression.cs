using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {

	/// <summary>
	/// Represents a number expression.
	/// </summary>
	public class NumberExpression : Expression {
		
		/// <summary>
		/// This node has no child contexts, so subclass IDs start at 5.
		/// </summary>
		protected const byte NumberExpressionContextIDBase = 5;

		/// <summary>
		/// The value is an int, so it holds only what fits in 32 bits.
		/// </summary>
		private int number;

		/// <summary>
		/// Initializes a new instance of the <see cref="NumberExpression"/> class.
		/// </summary>
		/// <param name="number">Number.</param>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public NumberExpression(int number, TextRange textRange) : this(textRange) {
			this.number = number;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NumberExpression"/> class.
		/// </summary>
		public NumberExpression() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="NumberExpression"/> class.
		/// </summary>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public NumberExpression(TextRange textRange) : base(textRange) {}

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
			get { return SimpleNodeType.NumberExpression; }
		}

		/// <summary>
		/// Gets or sets the number.
		/// </summary>
		public int Number {
			get { return this.number; }
			set { this.number = value; }
		}

		/// <summary>
		/// Gets the text to display representing this node instance.
		/// </summary>
		/// <returns>A <see cref="String"/>.</returns>
		public override string DisplayText {
			// The number is formatted with the current culture's default integer format.
			get { return "Number: " + ((NumberExpression)this).Number.ToString(); }
		}

	}
}

using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {
	/// <summary>
	/// Represents an if statement.
	/// </summary>
	public class IfStatement : Statement {

		/// <summary>
		/// The condition is ID 5. Subclass contexts start at 6.
		/// </summary>
		public const byte ConditionContextID = 5;
		protected const byte IfStatementContextIDBase = 6;

		/// <summary>
		/// Initializes a new instance of the <see cref="IfStatement"/> class.
		/// </summary>
		/// <param name="condition">The condition.</param>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public IfStatement(Expression condition, TextRange textRange) : base(textRange) {
			this.Condition = condition;
		}

		/// <summary>
		/// Performs the visitor operation for the node.
		/// </summary>
		/// <param name="visitor">The <see cref="AstVisitor"/> that will be visiting the node.</param>
		protected override void AcceptCore(AstVisitor visitor) {
			if (this.ChildNodeCount > 0)
				this.AcceptChildren(visitor, this.ChildNodes);
		}

		/// <summary>
		/// Gets node type.
		/// </summary>
		public override SimpleNodeType NodeType {
			get { return SimpleNodeType.IfStatement; }
		}

		/// <summary>
		/// Gets or sets the condition.
		/// </summary>
		public Expression Condition {
			get { return this.GetChildNode(IfStatement.ConditionContextID) as Expression; }
			set { this.ChildNodes.Replace(value, IfStatement.ConditionContextID); }
		}

		/// <summary>
		/// Gets the text to display representing this node instance.
		/// </summary>
		public override string DisplayText {
			get { return "If statement"; }
		}
	}
}

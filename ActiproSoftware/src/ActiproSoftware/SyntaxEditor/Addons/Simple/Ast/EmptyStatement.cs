namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {
	/// <summary>
	/// Represents an empty statement.
	/// </summary>
	public class EmptyStatement : Statement {

		/// <summary>
		/// This node has no child contexts of its own, so subclasses number theirs from 5.
		/// </summary>
		protected const byte EmptyStatementContextIDBase = 5;

		/// <summary>
		/// Initializes a new instance of the <see cref="EmptyStatement"/> class.
		/// </summary>
		public EmptyStatement() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="EmptyStatement"/> class.
		/// </summary>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public EmptyStatement(TextRange textRange) : base(textRange) {}

		/// <summary>
		/// Performs the visitor operation for the node.
		/// </summary>
		/// <param name="visitor">The <see cref="AstVisitor"/> that will be visiting the node.</param>
		protected override void AcceptCore(AstVisitor visitor) {
			// The end callback runs whether or not the begin callback allowed the visit into the
			// children.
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
			get { return SimpleNodeType.EmptyStatement; }
		}

	}
}

using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {
	/// <summary>
	/// Represents a block of statements.
	/// </summary>
	public class BlockStatement : Statement {

		/// <summary>
		/// Child nodes are grouped by context ID. Statements are stored under ID 5, and subclasses
		/// number their own contexts from the protected base of 6, so the two values must not
		/// overlap.
		/// </summary>
		public const byte StatementContextID = 5;
		protected const byte BlockStatementContextIDBase = 6;

		/// <summary>
		/// Initializes a new instance of the <see cref="BlockStatement"/> class.
		/// </summary>
		public BlockStatement() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="BlockStatement"/> class.
		/// </summary>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public BlockStatement(TextRange textRange) : base(textRange) {}

		/// <summary>
		/// Performs the visitor operation for the node.
		/// </summary>
		/// <param name="visitor">The <see cref="AstVisitor"/> that will be visiting the node.</param>
		protected override void AcceptCore(AstVisitor visitor) {
			// The end callback runs even when the begin callback returns false, so visitors always
			// get balanced begin and end calls. Only the descent into the children is skipped.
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
			get { return 22; }
		}

		/// <summary>
		/// Gets node type.
		/// </summary>
		public override SimpleNodeType NodeType {
			get { return SimpleNodeType.BlockStatement; }
		}

		/// <summary>
		/// Gets a list containing statements.
		/// </summary>
		public IAstNodeList Statements {
			// A new wrapper is made on each access. It is a view over the children tagged with ID
			// 5, not a separate list.
			get { return new AstNodeListWrapper(this, BlockStatement.StatementContextID); }
		}

		/// <summary>
		/// Gets the text to display representing this node instance.
		/// </summary>
		/// <returns>A <see cref="String"/>.</returns>
		public override string DisplayText {
			get { return "Block statement"; }
		}

	}
}

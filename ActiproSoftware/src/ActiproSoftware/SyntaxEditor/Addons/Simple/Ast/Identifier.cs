using System;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {
	/// <summary>
	/// Represents an identifier.
	/// </summary>
	public class Identifier : AstNode {

		/// <summary>
		/// Identifier has no child contexts, so subclass IDs start at 5.
		/// </summary>
		protected const byte IdentifierContextIDBase = 5;

		private string text;

		/// <summary>
		/// Initializes a new instance of the <see cref="Identifier"/> class.
		/// </summary>
		/// <param name="text">Text.</param>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public Identifier(string text, TextRange textRange) : this(textRange) {
			// The text is held as a plain field, not as a child node, so visitors never reach it
			// through the children.
			this.text = text;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Identifier"/> class.
		/// </summary>
		public Identifier() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="Identifier"/> class.
		/// </summary>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public Identifier(TextRange textRange) : base(textRange) {}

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
			get { return SimpleNodeType.Identifier; }
		}

		/// <summary>
		/// Gets or sets the identifier text.
		/// </summary>
		public string Text {
			get { return this.text; }
			set { this.text = value; }
		}

		/// <summary>
		/// Gets the text to display representing this node instance.
		/// </summary>
		/// <returns>A <see cref="String"/>.</returns>
		public override string DisplayText {
			// A null text shows as "Identifier: " with nothing after it.
			get { return "Identifier: " + this.text; }
		}

	}
}

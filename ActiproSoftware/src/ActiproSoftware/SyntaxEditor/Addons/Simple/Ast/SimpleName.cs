using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {

	/// <summary>
	/// Represents a simple name.
	/// </summary>
	public class SimpleName : Expression {

		/// <summary>
		/// The name is a plain string field rather than a child, so subclass context IDs start at
		/// 5.
		/// </summary>
		protected const byte SimpleNameContextIDBase = 5;

		string name;

		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleName"/> class.
		/// </summary>
		/// <param name="name">The simple name.</param>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public SimpleName(string name, TextRange textRange) : base(textRange) {
			// The name is assigned after the base constructor has recorded the text range.
			this.Name = name;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleName"/> class.
		/// </summary>
		public SimpleName() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleName"/> class.
		/// </summary>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public SimpleName(TextRange textRange) : base(textRange) {}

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
			get { return SimpleNodeType.SimpleName; }
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		public string Name {
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Gets the text to display representing this node instance.
		/// </summary>
		/// <returns>A <see cref="String"/>.</returns>
		public override string DisplayText {
			// A null name shows as "Simple Name: " with nothing after it.
			get { return "Simple Name: " + this.Name; }
		}

	}
}

using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {
	/// <summary>
	/// Represents a variable declaration.
	/// </summary>
	public class VariableDeclarationStatement : Statement {

		/// <summary>
		/// The variable name is ID 5. Subclass contexts start at 6.
		/// </summary>
		public const byte VariableNameContextID = 5;
		protected const byte VariableDeclarationStatementContextIDBase = 6;

		/// <summary>
		/// Initializes a new instance of the <see cref="VariableDeclarationStatement"/> class.
		/// </summary>
		/// <param name="variableName">Variable name</param>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public VariableDeclarationStatement(Identifier variableName, TextRange textRange) : this(textRange) {
			// The identifier is placed in the child list under ID 5 through the property.
			this.VariableName = variableName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VariableDeclarationStatement"/> class.
		/// </summary>
		public VariableDeclarationStatement() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="VariableDeclarationStatement"/> class.
		/// </summary>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public VariableDeclarationStatement(TextRange textRange) : base(textRange) {}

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
			get { return SimpleNodeType.VariableDeclarationStatement; }
		}

		/// <summary>
		/// Gets or sets the variable name.
		/// </summary>
		public Identifier VariableName {
			get { return this.GetChildNode(VariableDeclarationStatement.VariableNameContextID) as Identifier; }
			set { this.ChildNodes.Replace(value, VariableDeclarationStatement.VariableNameContextID); }
		}

		/// <summary>
		/// Gets the text to display representing this node instance.
		/// </summary>
		/// <returns>A <see cref="String"/>.</returns>
		public override string DisplayText {
			// This throws if no variable name has been set.
			get { return "Variable declaration: " + ((Identifier)this.VariableName).Text; }
		}

	}
}

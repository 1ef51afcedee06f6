using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {

	/// <summary>
	/// Represents an expression accessing a function.
	/// </summary>
	public class FunctionAccessExpression : Expression {
		
		/// <summary>
		/// The name occupies ID 5 and the parameters ID 6. Subclass contexts start at 7.
		/// </summary>
		public const byte FunctionNameContextID = 5;
		public const byte ParameterContextID = 6;
		protected const byte FunctionAccessExpressionContextIDBase = 7;

		/// <summary>
		/// Initializes a new instance of the <see cref="FunctionAccessExpression"/> class.
		/// </summary>
		/// <param name="functionName">Function name</param>
		public FunctionAccessExpression(Identifier functionName) {
			// Assigning through the property places the identifier in the child list under the
			// name context.
			this.FunctionName = functionName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FunctionAccessExpression"/> class.
		/// </summary>
		public FunctionAccessExpression() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="FunctionAccessExpression"/> class.
		/// </summary>
		/// <param name="textRange">The text range the node encompasses, including any children it may have.</param>
		public FunctionAccessExpression(TextRange textRange) : base(textRange) {}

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
			get { return SimpleNodeType.FunctionAccessExpression; }
		}

		/// <summary>
		/// Gets or sets the function name.
		/// </summary>
		public Identifier FunctionName {
			get { return this.GetChildNode(FunctionAccessExpression.FunctionNameContextID) as Identifier; }
			// Replace swaps out whatever child is held under this context ID, so setting the
			// property twice keeps a single name node.
			set { this.ChildNodes.Replace(value, FunctionAccessExpression.FunctionNameContextID); }
		}

		/// <summary>
		/// Gets a list containing expressions.
		/// </summary>
		public IAstNodeList Parameters {
			get { return new AstNodeListWrapper(this, FunctionAccessExpression.ParameterContextID); }
		}

		/// <summary>
		/// Gets the text to display representing this node instance.
		/// </summary>
		/// <returns>A <see cref="String"/>.</returns>
		public override string DisplayText {
			// If no name has been set, Text is read on a null reference and this throws.
			get { return "Function access: " + ((Identifier)this.FunctionName).Text; }
		}

	}
}

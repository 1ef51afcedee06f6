using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast
{
	#region AstNode

	/// <summary>
	/// Represents a node in an abstract syntax tree.
	/// </summary>
	public abstract class AstNode : AstNodeBase
	{
		#region Constants

		/// <summary>
		/// The context ID at which derived <see cref="AstNode"/> class context ID's begin.
		/// </summary>
		protected const byte AstNodeContextIDBase = 5;

		#endregion

		#region Private Fields

		private byte	contextID;

		#endregion

		#region Constructors/Finalizer/Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="AstNode"/> class.
		/// </summary>
		public AstNode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AstNode"/> class.
		/// </summary>
		/// <param name="textRange">A <see cref="TextRange"/> representing the location of the node in the document.</param>
		public AstNode(TextRange textRange) : base(textRange)
		{
		}

		/// <summary>
		/// Accepts an <see cref="AstVisitor"/>.
		/// </summary>
		/// <param name="visitor">The visitor to accept.</param>
		public void Accept(AstVisitor visitor)
		{
			// OnPreVisiting returning false skips AcceptCore, and with it the node's own
			// OnVisiting and OnVisited calls and its whole subtree. OnPostVisited runs either way,
			// so pre and post calls always come in pairs. For an assignment with two children the
			// order is PreVisiting, Visiting, each child's full sequence, Visited, then
			// PostVisited.
			if (visitor.OnPreVisiting(this)) this.AcceptCore(visitor);
			visitor.OnPostVisited(this);
		}

		/// <summary>
		/// Accepts an <see cref="AstVisitor"/> on behalf of the specified child node.
		/// </summary>
		/// <param name="visitor">The visitor to accept.</param>
		/// <param name="childNode">The child node to accept.</param>
		public void AcceptChild(AstVisitor visitor, AstNode childNode)
		{
			if (childNode != null) childNode.Accept(visitor);
		}

		/// <summary>
		/// Accepts an <see cref="AstVisitor"/> on behalf of the specified child nodes.
		/// </summary>
		/// <param name="visitor">The visitor to accept.</param>
		/// <param name="nodeList">The <see cref="IAstNodeList"/> to iterate and accept nodes for.</param>
		public void AcceptChildren(AstVisitor visitor, IAstNodeList nodeList)
		{
			if (nodeList != null)
			{
				for (int i = 0; i < nodeList.Count; i++)
				{
					// Indexing by position relies on the list not changing while it is walked; a
					// visitor that adds or removes children of this list during the walk shifts
					// which entries are reached.
					if (nodeList[i] is AstNode) ((AstNode)nodeList[i]).Accept(visitor);
				}
			}
		}

		/// <summary>
		/// Accepts a visitor call.
		/// </summary>
		/// <param name="visitor">The <see cref="AstVisitor"/>.</param>
		protected abstract void AcceptCore(AstVisitor visitor);

		#endregion

		#region Base Method Overrides

		/// <summary>
		/// Gets or sets the context ID of this node.
		/// </summary>
		/// <value>The context ID of this node.</value>
		public override int ContextID
		{
			get { return this.contextID; }
			// The ID is kept in one byte, so only 0 through 255 round-trip. In an unchecked
			// context larger values are truncated: 261 is stored as 5, the same ID as
			// AssignmentStatement.VariableNameContextID, and would then address that child slot.
			set { this.contextID = (byte)value; }
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the image index of the node type.
		/// </summary>
		/// <value>The image index of the node type.</value>
		public override int ImageIndex
		{
			get { return 51; }
		}

		/// <summary>
		/// Gets the node type of this instance.
		/// </summary>
		/// <value>One of the <see cref="SimpleNodeType"/> values.</value>
		public abstract SimpleNodeType NodeType { get; }

		#endregion
	}

	#endregion

	#region Statement

	/// <summary>
	/// Represents a statement.
	/// </summary>
	public abstract class Statement : AstNode
	{
		#region Constants

		/// <summary>
		/// The context ID at which derived <see cref="Statement"/> class context ID's begin.
		/// </summary>
		protected const byte StatementContextIDBase = AstNode.AstNodeContextIDBase;

		#endregion

		#region Constructors/Finalizer

		/// <summary>
		/// Initializes a new instance of the <see cref="Statement"/> class.
		/// </summary>
		public Statement()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Statement"/> class.
		/// </summary>
		/// <param name="textRange">A <see cref="TextRange"/> representing the location of the node in the document.</param>
		public Statement(TextRange textRange) : base(textRange)
		{
		}

		#endregion
	}

	#endregion

	#region AssignmentStatement

	/// <summary>
	/// Represents an assignment statement.
	/// </summary>
	public class AssignmentStatement : Statement
	{
		#region Constants

		/// <summary>
		/// The child node context ID for the variable name.
		/// </summary>
		public const byte VariableNameContextID = Statement.StatementContextIDBase;
		
		/// <summary>
		/// The child node context ID for the expression.
		/// </summary>
		public const byte ExpressionContextID = Statement.StatementContextIDBase + 1;

		/// <summary>
		/// The application-level context ID at which derived <see cref="AssignmentStatement"/> class context ID's begin.
		/// </summary>
		protected const byte AssignmentStatementContextIDBase = Statement.StatementContextIDBase + 2;
		
		#endregion

		#region Constructors/Finalizer/Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="AssignmentStatement"/> class.
		/// </summary>
		/// <param name="variableName">The variable name.</param>
		/// <param name="expression">The assignment expression.</param>
		/// <param name="textRange">A <see cref="TextRange"/> representing the location of the node in the document.</param>
		public AssignmentStatement(Identifier variableName, Expression expression, TextRange textRange) : this(textRange)
		{
			// Both setters go through ChildNodes.Replace, so the constructor stores its arguments
			// as child nodes under their context IDs; that is how AcceptCore and the visitor reach
			// them.
			this.VariableName = variableName;
			this.Expression = expression;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AssignmentStatement"/> class.
		/// </summary>
		public AssignmentStatement()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AssignmentStatement"/> class.
		/// </summary>
		/// <param name="textRange">A <see cref="TextRange"/> representing the location of the node in the document.</param>
		public AssignmentStatement(TextRange textRange) : base(textRange)
		{
		}
		
		/// <summary>
		/// Accepts a visitor call.
		/// </summary>
		/// <param name="visitor">The <see cref="AstVisitor"/>.</param>
		protected override void AcceptCore(AstVisitor visitor)
		{
			// OnVisiting returning false skips the children, but OnVisited is still called. The
			// overload is picked at compile time from the static type of this, so every concrete
			// node class needs its own AcceptCore and its own OnVisiting and OnVisited overloads
			// in AstVisitor.
			if (visitor.OnVisiting(this))
			{
				// Children are visited in the order they sit in ChildNodes, each through its own
				// Accept so pre and post visiting apply to them too.
				if (base.ChildNodeCount > 0) this.AcceptChildren(visitor, base.ChildNodes);
			}
			visitor.OnVisited(this);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the node type of this instance.
		/// </summary>
		/// <value>One of the <see cref="SimpleNodeType"/> values.</value>
		public override SimpleNodeType NodeType
		{
			get { return SimpleNodeType.AssignmentStatement; }
		}
		
		/// <summary>
		/// Gets or sets the variable name.
		/// </summary>
		/// <value>An <see cref="Identifier"/>, or null if one does not exist.</value>
		public Identifier VariableName
		{
			// Children live in ChildNodes keyed by context ID rather than in fields:
			// VariableNameContextID is 5, ExpressionContextID is 6, and derived classes begin at 7
			// so their own child IDs never collide with these. The as cast yields null when the
			// child is absent or is of another type.
			get { return base.GetChildNode(VariableNameContextID) as Identifier; }
			set { base.ChildNodes.Replace(value, VariableNameContextID); }
		}
		
		/// <summary>
		/// Gets or sets the assignment expression.
		/// </summary>
		/// <value>An <see cref="Expression"/>, or null if one does not exist.</value>
		public Expression Expression
		{
			get { return base.GetChildNode(ExpressionContextID) as Expression; }
			set { base.ChildNodes.Replace(value, ExpressionContextID); }
		}
		
		/// <summary>
		/// Gets the display text for this node.
		/// </summary>
		/// <value></value>
		/// <returns>The display text.</returns>
		public override string DisplayText { get { return "Assignment" + this.VariableName.Text; } }

		#endregion
	}
	
	#endregion

	#region AstVisitor

	/// <summary>
	/// Represents an abstract class that implements the visitor pattern.
	/// </summary>
	public abstract class AstVisitor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AstVisitor"/> class.
		/// </summary>
		protected AstVisitor()
		{
		}
		
		/// <summary>
		/// Called after an <see cref="AstNode"/> was visited, if it or it's children were also visited.
		/// </summary>
		/// <param name="node">The <see cref="AstNode"/> that was visited.</param>
		public virtual void OnPostVisited(AstNode node)
		{
		}

		/// <summary>
		/// Called before an <see cref="AstNode"/> is visited.
		/// </summary>
		/// <param name="node">The <see cref="AstNode"/> about to be visited.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnPreVisiting(AstNode node)
		{
			// Returning true lets a visitor walk the whole tree; override this to prune a node
			// together with its subtree.
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="AssignmentStatement"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(AssignmentStatement node)
		{
			// Each OnVisiting default returns true and each OnVisited default does nothing, so a
			// visitor need override only the node types it handles.
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="BinaryExpression"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(BinaryExpression node)
		{
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="BlockStatement"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(BlockStatement node)
		{
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="CompilationUnit"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(CompilationUnit node)
		{
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="EmptyStatement"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(EmptyStatement node)
		{
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="FunctionAccessExpression"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(FunctionAccessExpression node)
		{
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="FunctionDeclaration"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(FunctionDeclaration node)
		{
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="Identifier"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(Identifier node)
		{
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="NumberExpression"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(NumberExpression node)
		{
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="ParenthesizedExpression"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(ParenthesizedExpression node)
		{
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="ReturnStatement"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(ReturnStatement node)
		{
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="SimpleName"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(SimpleName node)
		{
			return true;
		}
		
		/// <summary>
		/// Called when a <see cref="VariableDeclarationStatement"/> is visited.
		/// </summary>
		/// <param name="node">The node instance.</param>
		/// <returns>true if the node or any of its children should be visited; otherwise, false.</returns>
		public virtual bool OnVisiting(VariableDeclarationStatement node)
		{
			return true;
		}
		
		/// <summary>
		/// Called after a <see cref="AssignmentStatement"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(AssignmentStatement node)
		{
		}
		
		/// <summary>
		/// Called after a <see cref="BinaryExpression"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(BinaryExpression node)
		{
		}
		
		/// <summary>
		/// Called after a <see cref="BlockStatement"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(BlockStatement node)
		{
		}
		
		/// <summary>
		/// Called after a <see cref="CompilationUnit"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(CompilationUnit node)
		{
		}
		
		/// <summary>
		/// Called after a <see cref="EmptyStatement"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(EmptyStatement node)
		{
		}
		
		/// <summary>
		/// Called after a <see cref="FunctionAccessExpression"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(FunctionAccessExpression node)
		{
		}
		
		/// <summary>
		/// Called after a <see cref="FunctionDeclaration"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(FunctionDeclaration node)
		{
		}
		
		/// <summary>
		/// Called after a <see cref="Identifier"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(Identifier node)
		{
		}
		
		/// <summary>
		/// Called after a <see cref="NumberExpression"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(NumberExpression node)
		{
		}
		
		/// <summary>
		/// Called after a <see cref="ParenthesizedExpression"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(ParenthesizedExpression node)
		{
		}
		
		/// <summary>
		/// Called after a <see cref="ReturnStatement"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(ReturnStatement node)
		{
		}
		
		/// <summary>
		/// Called after a <see cref="SimpleName"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(SimpleName node)
		{
		}
		
		/// <summary>
		/// Called after a <see cref="VariableDeclarationStatement"/> is visited and its child nodes have been visited, if necessary.
		/// </summary>
		/// <param name="node">The node instance.</param>
		public virtual void OnVisited(VariableDeclarationStatement node)
		{
		}
	}
	
	#endregion

	#region BinaryExpression

	/// <summary>
	/// Represents a binary expression.
	/// </summary>
	public class BinaryExpression : Expression
	{
		#region Constants

		/// <summary>
		/// The child node context ID for the left expression.
		/// </summary>
		public const byte LeftExpressionContextID = Expression.ExpressionContextIDBase - 0;
		
		/// <summary>
		/// The child node context ID for the right expression.
		/// </summary>
		public const byte RightExpressionContextID = Expression.ExpressionContextIDBase + 1;

		/// <summary>
		/// The application-level context ID at which derived <see cref="BinaryExpression"/> class context ID's begin.
		/// </summary>
		protected const byte BinaryExpressionContextIDBase = Expression.ExpressionContextIDBase + 2;
		
		#endregion

		#region Private Fields

		/// <summary>
		/// The operator is a plain field, not a child node, so it has no context ID and is never
		/// visited; it shows only through OperatorType and DisplayText.
		/// </summary>
		private OperatorType operatorType;

		#endregion

		#region Constructors/Finalizer/Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="BinaryExpression"/> class.
		/// </summary>
		/// <param name="operatorType">The operator type.</param>
		/// <param name="leftExpression">The left expression.</param>
		/// <param name="rightExpression">The right expression.</param>
		/// <param name="textRange">A <see cref="TextRange"/> representing the location of the node in the document.</param>
		public BinaryExpression(OperatorType operatorType, Expression leftExpression, Expression rightExpression, TextRange textRange) : this(textRange)
		{
			// The operator goes straight into the field, while the two expressions become child
			// nodes under LeftExpressionContextID and RightExpressionContextID.
			this.operatorType = operatorType;
			this.LeftExpression = leftExpression;
			this.RightExpression = rightExpression;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BinaryExpression"/> class.
		/// </summary>
		public BinaryExpression()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BinaryExpression"/> class.
		/// </summary>
		/// <param name="textRange">A <see cref="TextRange"/> representing the location of the node in the document.</param>
		public BinaryExpression(TextRange textRange) : base(textRange)
		{
		}
		
		/// <summary>
		/// Accepts a visitor call.
		/// </summary>
		/// <param name="visitor">The <see cref="AstVisitor"/>.</param>
		protected override void AcceptCore(AstVisitor visitor)
		{
			if (visitor.OnVisiting(this))
			{
				// Left and right are visited only when at least one child is set, in ChildNodes
				// order, with OnVisited still called when OnVisiting returns false.
				if (base.ChildNodeCount > 0) this.AcceptChildren(visitor, base.ChildNodes);
			}
			visitor.OnVisited(this);
		}

		#endregion

		#region Base Method Overrides
		
		/// <summary>
		/// Gets the image index of the node type.
		/// </summary>
		/// <value>The image index of the node type.</value>
		public override int ImageIndex { get { return 20; } }
		
		#endregion

		#region Properties

		/// <summary>
		/// Gets the node type of this instance.
		/// </summary>
		/// <value>One of the <see cref="SimpleNodeType"/> values.</value>
		public override SimpleNodeType NodeType
		{
			get { return SimpleNodeType.BinaryExpression; }
		}
		
		/// <summary>
		/// Gets or sets the left expression.
		/// </summary>
		/// <value>An <see cref="Expression"/>, or null if one does not exist.</value>
		public Expression LeftExpression
		{
			// Left uses ID 5 and right ID 6, and derived classes begin at 7 so their child IDs do
			// not collide with these. Expression and Statement both start at the same base of 5,
			// since each node keys only its own child list.
			get { return base.GetChildNode(LeftExpressionContextID) as Expression; }
			set { base.ChildNodes.Replace(value, LeftExpressionContextID); }
		}
		
		/// <summary>
		/// Gets or sets the right expression.
		/// </summary>
		/// <value>An <see cref="Expression"/>, or null if one does not exist.</value>
		public Expression RightExpression
		{
			get { return base.GetChildNode(RightExpressionContextID) as Expression; }
			set { base.ChildNodes.Replace(value, RightExpressionContextID); }
		}
		
		/// <summary>
		/// Gets or sets the operator type.
		/// </summary>
		/// <value>One of the <see cref="OperatorType"/> values.</value>
		public OperatorType OperatorType
		{
			get { return this.operatorType; }
			set { this.operatorType = value; }
		}

		/// <summary>
		/// Gets the display text for this node.
		/// </summary>
		/// <value></value>
		/// <returns>The display text.</returns>
		public override string DisplayText { get { return "Binary" + this.OperatorType; } }

		#endregion
	}
	
	#endregion

	#region Expression

	/// <summary>
	/// Represents an expression.
	/// </summary>
	public abstract class Expression : AstNode
	{
		#region Constants

		/// <summary>
		/// The context ID at which derived <see cref="Expression"/> class context ID's begin.
		/// </summary>
		protected const byte ExpressionContextIDBase = AstNode.AstNodeContextIDBase;

		#endregion

		#region Constructors/Finalizer

		/// <summary>
		/// Initializes a new instance of the <see cref="Expression"/> class.
		/// </summary>
		public Expression()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Expression"/> class.
		/// </summary>
		/// <param name="textRange">A <see cref="TextRange"/> representing the location of the node in the document.</param>
		public Expression(TextRange textRange) : base(textRange)
		{
		}

		#endregion
	}

	#endregion
}

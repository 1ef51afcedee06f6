using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {

	/// <summary>
	/// Specifies the type of a Simple AST node.
	/// </summary>
	public enum SimpleNodeType {
		AssignmentStatement,
		BinaryExpression,
		BlockStatement,
		CompilationUnit,
		EmptyStatement,
		FunctionAccessExpression,
		FunctionDeclaration,
		Identifier,
		IfStatement,
		NumberExpression,
		ParenthesizedExpression,
		ReturnStatement,
		SimpleName,
		VariableDeclarationStatement,
	}
}

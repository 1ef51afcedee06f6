using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {

	/// <summary>
	/// Specifies the operator of a <see cref="BinaryExpression"/>.
	/// </summary>
	public enum OperatorType {
		None,
		Addition,
		Subtraction,
		Multiplication,
		Division,
		Equality,
		Inequality,
	}
}

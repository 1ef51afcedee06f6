using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple {

	/// <summary>
	/// The Simple token IDs as an enumeration: the names the parser, the tokens and the language
	/// use, each holding the value of its <see cref="SimpleTokenID"/> constant. Names the lexical
	/// parser has no token for get IDs past <see cref="SimpleTokenID.MaxTokenID"/>.
	/// </summary>
	public enum SimpleTokenId {
		Invalid = SimpleTokenID.Invalid,
		DocumentEnd = SimpleTokenID.DocumentEnd,
		Whitespace = SimpleTokenID.Whitespace,
		NewLine = SimpleTokenID.LineTerminator,
		LineComment = SimpleTokenID.SingleLineComment,
		BlockComment = SimpleTokenID.MultiLineComment,
		Literal = SimpleTokenID.Number,
		Identifier = SimpleTokenID.Identifier,
		ComparisonOperators = SimpleTokenID.KeywordStart,
		FunctionKeyword = SimpleTokenID.Function,
		VarKeyword = SimpleTokenID.Var,
		ReturnKeyword = SimpleTokenID.Return,
		Slash = SimpleTokenID.KeywordEnd,
		OpenCurlyBrace = SimpleTokenID.OpenCurlyBrace,
		LeftBrace = SimpleTokenID.OpenCurlyBrace,
		CloseCurlyBrace = SimpleTokenID.CloseCurlyBrace,
		RightBrace = SimpleTokenID.CloseCurlyBrace,
		OpenParenthesis = SimpleTokenID.OpenParenthesis,
		LeftParenthesis = SimpleTokenID.OpenParenthesis,
		CloseParenthesis = SimpleTokenID.CloseParenthesis,
		RightParenthesis = SimpleTokenID.CloseParenthesis,
		Comma = SimpleTokenID.Comma,
		Semicolon = SimpleTokenID.SemiColon,
		AdditionOperator = SimpleTokenID.Addition,
		SubtractionOperator = SimpleTokenID.Subtraction,
		MultiplicationOperator = SimpleTokenID.Multiplication,
		DivisionOperator = SimpleTokenID.Division,
		EqualOperator = SimpleTokenID.Assignment,
		EqualsOperator = SimpleTokenID.Assignment,
		EqualityOperator = SimpleTokenID.Equality,
		InequalityOperator = SimpleTokenID.Inequality,
		IfKeyword = SimpleTokenID.MaxTokenID + 1,
		ElseKeyword,
		ForKeyword,
		AlphaIdentifier,
		DoubleQuotedString,
		LeftSquareBracket,
		RightSquareBracket,
		PrefixUnaryArithmeticOperator,
		TernaryOperator,
	}
}

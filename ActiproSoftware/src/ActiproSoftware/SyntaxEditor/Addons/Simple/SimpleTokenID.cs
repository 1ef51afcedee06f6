using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple {

	/// <summary>
	/// Represents constant IDs for Simple tokens.
	/// </summary>
	public class SimpleTokenID {

		// Constants
		public const int		Invalid = 0;
		/// <summary>
		/// IDs 1 to 3 are used by the framework. They are not produced by the lexical parser shown
		/// here.
		/// </summary>
		public const int		DocumentEnd = 1;
		public const int		LanguageTransitionStart = 2;
		public const int		LanguageTransitionEnd = 3;

		public const int		Whitespace = 4;
		public const int		LineTerminator = 5;
		public const int		SingleLineComment = 6;
		public const int		MultiLineComment = 7;
		public const int		Number = 8;
		public const int		Identifier = 9;

		/// <summary>
		/// The start and end markers bound the keyword range used when the keyword table is built.
		/// Any new keyword must go strictly between them.
		/// </summary>
		public const int		KeywordStart = 10;
		public const int		Function = 11;
		public const int		Var = 12;
		public const int		Return = 13;
		public const int		KeywordEnd = 14;

		/// <summary>
		/// These two constants bracket the operator and punctuator IDs in the same way.
		/// </summary>
		public const int		OperatorOrPunctuatorStart = 15;
		public const int		OpenCurlyBrace = 16;
		public const int		CloseCurlyBrace = 17;
		public const int		OpenParenthesis = 18;
		public const int		CloseParenthesis = 19;
		public const int		Comma = 20;
		public const int		SemiColon = 21;
		public const int		Addition = 22;
		public const int		Subtraction = 23;
		public const int		Multiplication = 24;
		public const int		Division = 25;

		public const int		Assignment = 26;
		public const int		Equality = 27;
		public const int		Inequality = 28;
		public const int		OperatorOrPunctuatorEnd = 29;

		public const int		MaxTokenID = 30;

		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleTokenID"/> class.
		/// </summary>
		public SimpleTokenID() {
		}

		/// <summary>
		/// Gets the internal key used to lookup a string resource for the specified token ID.
		/// </summary>
		/// <param name="id">The token ID to be translated.</param>
		/// <returns>The key used to lookup the string resource for the token ID.</returns>
		public static string GetTokenKey(int id) {
			// This is a linear search by reflection on every call, and it returns the first
			// constant with a matching value.
			System.Reflection.FieldInfo[] fields = typeof(SimpleTokenID).GetFields();
			foreach (System.Reflection.FieldInfo field in fields) {
				if ((field.IsStatic) && (field.IsLiteral)) {
					if (id.Equals(field.GetValue(null)))
						return field.Name;
				}
			}
			return null;
		}

	}
}

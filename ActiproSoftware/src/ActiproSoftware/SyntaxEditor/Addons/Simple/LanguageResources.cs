using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple {

	/// <summary>
	/// The messages of the Simple language's syntax errors.
	/// </summary>
	internal static class LanguageResources {
		public const string SD_ExpectedFunctionDeclaration_Text = "Function declaration expected.";
		public const string SD_ExpectedStatementOrCloseCurlyBrace_Text = "Statement or '}' expected.";
		public const string SD_IntegerLiteralOutOfRange_Text = "Integer literal is out of range.";
	}
}

using System;
using ActiproSoftware.SyntaxEditor;

namespace TestApplication
{
	/// <summary>
	/// Shared handling of the triggers of the test application's languages.
	/// </summary>
	public static class TriggerHelper
	{
		/// <summary>
		/// Shows quick info for the token before the caret: its text and its kind.
		/// </summary>
		public static void DisplayQuickInfo(SyntaxLanguage language, SyntaxEditor syntaxEditor, TriggerEventArgs e)
		{
			int offset = Math.Max(0, syntaxEditor.Caret.Offset - 1);
			IToken token = syntaxEditor.Document.Tokens.GetTokenAtOffset(offset);
			if ((token == null) || (token.IsWhitespace))
				return;
			string text = syntaxEditor.Document.GetTokenText(token);
			syntaxEditor.IntelliPrompt.QuickInfo.Show(token.StartOffset, String.Format("<b>{0}</b> ({1}, {2})",
				IntelliPrompt.EscapeMarkupText(text), IntelliPrompt.EscapeMarkupText(token.Key), language.Key));
		}
	}
}

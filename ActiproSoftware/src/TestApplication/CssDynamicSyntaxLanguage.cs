using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;

namespace TestApplication
{
	/// <summary>
	/// Represents a custom dynamic syntax language for the CSS language.
	/// </summary>
	public class CssDynamicSyntaxLanguage : DynamicOutliningSyntaxLanguage
	{

		/// <summary>
		/// Initializes a new instance of the CssDynamicSyntaxLanguage class.
		/// </summary>
		public CssDynamicSyntaxLanguage() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the CssDynamicSyntaxLanguage class with the specified key.
		/// </summary>
		/// <param name="key">The unique key used to identify this language in a collection.</param>
		/// <param name="secure">Specifies whether to perform extra validation on this object's key.</param>
		public CssDynamicSyntaxLanguage(string key, bool secure) : base(key, secure)
		{
		}

		/// <summary>
		/// Gets the outlining key and action for the token at the specified position in the token stream.
		/// </summary>
		/// <param name="tokenStream">The <see cref="TokenStream"/> object used to access the lexical structures.</param>
		/// <param name="outliningKey">The resulting outlining key.</param>
		/// <param name="tokenAction">The resulting action to perform based on the token.</param>
		public override void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction) {
			
			IToken token = tokenStream.Peek();
			
			// Only braces and the preproc_if and preproc_end_if tokens outline, and each pair
			// shares one key. Any other token leaves outliningKey and tokenAction as the caller
			// passed them.
			switch(token.Key) {
				case "preproc_if":
					outliningKey = "prestart";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "preproc_end_if":
					outliningKey = "prestart";
					tokenAction = OutliningNodeAction.End;
					break;

				case "lbrace":
					outliningKey = "curlystart";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "rbrace":
					outliningKey = "curlystart";
					tokenAction = OutliningNodeAction.End;
					break;
			}
		}

		/// <summary>
		/// Sets the given outlining node's <see cref="OutliningNode.CollapsedText"/> pretty text.
		/// If this method isn't overridden, the default pretty text is a concatenation of the tokens in the
		/// outlining node.
		/// </summary>
		/// <param name="node">The outlining node to set pretty text for.</param>
		public override void SetOutliningNodeCollapsedText(OutliningNode node) {
			
			// Nodes without parse data keep their collapsed text. The keys tested are the ones
			// assigned in GetTokenOutliningAction, so a key renamed there must be renamed here
			// too.
			if (node.ParseData != null) {
				switch (node.ParseData.Key) {

					case "curlystart": {
						node.CollapsedText = "...";
						break;
					}

					case "prestart": {
						node.CollapsedText = "(...)";
						break;
					}
				}
			}
		}
	}
}

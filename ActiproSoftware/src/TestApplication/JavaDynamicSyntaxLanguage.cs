using System;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;

namespace TestApplication
{
	/// <summary>
	/// Represents a syntax language that handles standard Java syntax.
	/// </summary>
	public class JavaDynamicSyntaxLanguage : DynamicOutliningSyntaxLanguage
	{
		/// <summary>
		/// Initializes a new instance of the <b>JavaDynamicSyntaxLanguage</b> class.
		/// </summary>
		public JavaDynamicSyntaxLanguage() : base()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="JavaDynamicSyntaxLanguage"/> class.
		/// </summary>
		/// <param name="key">A key that uniquely identifies this object.</param>
		/// <param name="secure">Indicates whether the object is secure and cannot be changed by the user.  <b>true</b> if the object is secure; otherwise, <b>false</b>.</param>
		public JavaDynamicSyntaxLanguage(string key, bool secure) : base(key, secure)
		{
		}
		
		/// <summary>
		/// Gets an outlining node action for the specified token stream.
		/// </summary>
		/// <param name="tokenStream">The <see cref="TokenStream"/> for which to provide outlining information.</param>
		/// <param name="outliningKey">The resulting outlining node key.</param>
		/// <param name="tokenAction">An <see cref="OutliningNodeAction"/> representing the action to take for the token.</param>
		public override void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction)
		{
			// Examine the token at the tokenStreams current location
			IToken currentToken = tokenStream.Peek();
			// Start and Stop tokens pair only when they report the same outlining key, so each
			// opener and its closer below must keep identical key strings. Tokens not listed leave
			// both ref values exactly as the caller passed them.
			switch (currentToken.Key)
			{
				case "{":
					// Both braces share the "Chunk" key, so any "}" closes the innermost open "{"
					// block whatever introduced it.
					outliningKey = "Chunk"; // Reuse compatible key
					tokenAction = OutliningNodeAction.Start;
					break;
				
				case "}":
					outliningKey = "Chunk";		// Reuse compatible key
					tokenAction = OutliningNodeAction.Stop;
					break;

				case "/**":
					outliningKey = "DocumentationComment";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "**/":
					outliningKey = "DocumentationComment";
					tokenAction = OutliningNodeAction.Stop;
					break;

				case "/*":
					outliningKey = "BlockComment";
					tokenAction = OutliningNodeAction.Start;
					break;
					
				case "*/":
					outliningKey = "BlockComment";
					tokenAction = OutliningNodeAction.Stop;
					break;
			}
		}
		
		/// <summary>
		/// Resets the <see cref="LineCommentDelimiter"/> to its default value.
		/// </summary>
		public override void ResetLineCommentDelimiter()
		{
			// Keep this literal equal to the one in ShouldSerializeLineCommentDelimiter, or a
			// reset value would be written out as a change.
			this.LineCommentDelimiter = "//";
		}
		
		/// <summary>
		/// Determines whether the <see cref="LineCommentDelimiter"/> should be serialized.
		/// </summary>
		/// <returns><c>true</c> if the value has changed from its default and should be serialized; otherwise, <c>false</c>.</returns>
		public override bool ShouldSerializeLineCommentDelimiter()
		{
			return (this.LineCommentDelimiter != "//");
		}

		/// <summary>
		/// Sets the options for the specified outlining node's collapsed text.
		/// </summary>
		/// <param name="node">The <see cref="OutliningNode"/> that defines the text options.</param>
		public override void SetOutliningNodeCollapsedText(OutliningNode node)
		{
			TokenCollection tokens = node.Document.Tokens;
			int startIndex = tokens.IndexOf(node.StartOffset);
			switch (tokens[startIndex].Key)
			{
				case "/**":
					node.CollapsedText = "/*...*/";
					break;
				
				case "/*":
					node.CollapsedText = "...";
					break;
			}
		}
	}
}

using System;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;

namespace TestApplication
{
	/// <summary>
	/// Represents a custom dynamic syntax language for the C# language.
	/// </summary>
	public class CSharpDynamicSyntaxLanguage : DynamicOutliningSyntaxLanguage
	{

		/// <summary>
		/// Initializes a new instance of the CSharpDynamicSyntaxLanguage class.
		/// </summary>
		public CSharpDynamicSyntaxLanguage() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the CSharpDynamicSyntaxLanguage class with the specified key.
		/// </summary>
		/// <param name="key">The unique key used to identify this language in a collection.</param>
		/// <param name="secure">Specifies whether to perform extra validation on this object's key.</param>
		public CSharpDynamicSyntaxLanguage(string key, bool secure) : base(key, secure)
		{
		}

		/// <summary>
		/// Gets the outlining key and action for the token at the specified position in the token stream.
		/// </summary>
		/// <param name="tokenStream">The <see cref="TokenStream"/> object used to access the lexical structures.</param>
		/// <param name="outliningKey">The resulting outlining key.</param>
		/// <param name="tokenAction">The resulting action to perform based on the token.</param>
		public override void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction) {

			// Peek reads the current token without advancing, so the outlining pass keeps its own
			// position in the stream.
			IToken token = tokenStream.Peek();
			// Each Start and its End share one key, such as "curlystart" for both braces, and
			// nodes are paired by that key. Token keys not listed leave outliningKey and
			// tokenAction as the caller passed them.
			switch(token.Key) {
				case "lbrace":
					outliningKey = "curlystart";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "rbrace":
					outliningKey = "curlystart";
					tokenAction = OutliningNodeAction.End;
					break;

				case "preproc_if":
					outliningKey = "prestart";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "preproc_end_if":
					outliningKey = "prestart";
					tokenAction = OutliningNodeAction.End;
					break;

				case "preproc_region":
					outliningKey = "regionstart";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "preproc_end_region":
					outliningKey = "regionstart";
					tokenAction = OutliningNodeAction.End;
					break;

				// Block comments use the "commentstart" key, the one
				// OnDocumentAutomaticOutliningComplete collapses, so renaming it here means
				// renaming it there.
				case "comment_multiline_delimiter_start":
					outliningKey = "commentstart";
					tokenAction = OutliningNodeAction.Start;	
					break;

				case "comment_multiline_delimiter_end":
					outliningKey = "commentstart";
					tokenAction = OutliningNodeAction.End;	
					break;
			}
		}

		/// <summary>
		/// Resets the line comment delimiter to its default value.
		/// </summary>
		public override void ResetLineCommentDelimiter() {
			// This literal must match the one in ShouldSerializeLineCommentDelimiter, or the
			// default value would be written out when serializing.
			this.LineCommentDelimiter = "//";
		}

		/// <summary>
		/// Determines whether the <see cref="LineCommentDelimiter"/> property should be serialized.
		/// </summary>
		/// <returns><see langword="true"/> if the <see cref="LineCommentDelimiter"/> property should be serialized; otherwise, <see langword="false"/>.</returns>
		public override bool ShouldSerializeLineCommentDelimiter() {
			return (this.LineCommentDelimiter != "//");
		}
		
		/// <summary>
		/// Called when automatic outlining for a specified document is complete.
		/// </summary>
		/// <param name="document">The <see cref="Document"/> for which the completion event occurred.</param>
		/// <param name="e">A <see cref="DocumentModificationEventArgs"/> that contains the event data.</param>
		protected override void OnDocumentAutomaticOutliningComplete(Document document, DocumentModificationEventArgs e) {
			
			// Only collapse the initial outlining, and not any incremental reparses
			if (e.IsProgrammaticTextReplacement) document.Outlining.RootNode.CollapseDescendants("commentstart");
		}

		/// <summary>
		/// Called when a trigger is activated in an associated syntax editor.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> responsible for raising the event.</param>
		/// <param name="e">A <see cref="TriggerEventArgs"/> that contains the event data.</param>
		protected override void OnSyntaxEditorTriggerActivated(SyntaxEditor syntaxEditor, TriggerEventArgs e) {

			// Only the "parameterinfo" trigger is handled; any other trigger key does nothing.
			switch (e.Trigger.Key) {
				
				case "parameterinfo":
					IntelliPromptMemberList memberList = syntaxEditor.IntelliPrompt.MemberList;

					// The member list belongs to the editor and is reused between triggers, so
					// allowed characters and old items are reset before the list is filled.
					memberList.ResetAllowedCharacters();
					memberList.ImageList = SyntaxEditor.ReflectionImageList;
					// A single image index into ReflectionImageList is used for every item below.
					int indexImage = 51;
					
					// Populate the member list
					memberList.Clear();
					memberList.Add(new IntelliPromptMemberListItem("System", indexImage, "(assembly) System, Version=1.0.3300.0"));
					memberList.Add(new IntelliPromptMemberListItem("Actipro", indexImage, "Actipro Software"));

					memberList.Add(new IntelliPromptMemberListItem("Addons", indexImage, ""));
					memberList.Add(new IntelliPromptMemberListItem("Animation", indexImage, "(namespace) System.Web.UI", "The System.Web.UI.Animation namespace defines a server control, several child elements, and their associated properties that you can use to create animations for ASP.NET Web server controls.", ""));
					memberList.Add(new IntelliPromptMemberListItem("Collections", indexImage, "(namespace) System.Collections", "", ""));
					memberList.Add(new IntelliPromptMemberListItem("Compilation", indexImage, "(namespace) System.Web.Compilation", "The System.Web.Compilation namespace contains classes that support the ASP.NET compiler infrastructure and dynamic compilation model. The classes in this namespace are used internally by ASP.NET, and do not typically need to be accessed from user code.", ""));
					memberList.Add(new IntelliPromptMemberListItem("Diagnostics", indexImage, "(namespace) System.Diagnostics"));
					memberList.Add(new IntelliPromptMemberListItem("IO", indexImage, "(namespace) System.IO"));
					memberList.Add(new IntelliPromptMemberListItem("Range", indexImage, "(type) Range"));
					memberList.Add(new IntelliPromptMemberListItem("Reflection", indexImage, "(namespace) System.Reflection"));
					memberList.Add(new IntelliPromptMemberListItem("Resources", indexImage, "(namespace) System.Resources"));
					memberList.Add(new IntelliPromptMemberListItem("Security", indexImage, "(namespace) System.Security", "", ""));
					memberList.Add(new IntelliPromptMemberListItem("SiteMap", indexImage, "(type) SiteMap", "A siteMap object.", ""));
					memberList.Add(new IntelliPromptMemberListItem("SiteMapNode", indexImage, "(type) SiteMapNode", "A siteMapNode object.", ""));
					memberList.Add(new IntelliPromptMemberListItem("Text", indexImage, "(namespace) System.Text"));
					memberList.Add(new IntelliPromptMemberListItem("Threading", indexImage, "(namespace) System.Threading"));
					memberList.Add(new IntelliPromptMemberListItem("Timer", indexImage, "(type) Timer", "", ""));
					memberList.Add(new IntelliPromptMemberListItem("Util", indexImage, "(namespace) System.Web.Util", "", ""));
					memberList.Add(new IntelliPromptMemberListItem("UserControl", indexImage, "(type) UserControl"));
					memberList.Add(new IntelliPromptMemberListItem("Versioning", indexImage, "(type) Versioning"));

					if (memberList.Count > 0) {
						memberList.Show();
					}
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
			
			TokenCollection tokens = node.Document.Tokens;
			// The node starts at the offset of the token that opened it, so this finds that Start
			// token, and its key picks the collapsed text.
			int index = tokens.IndexOf(node.StartOffset);
		
			switch (tokens[index].Key) {

				// Nodes opened by braces match no case here and keep their CollapsedText
				// unchanged.
				case "preproc_if":
				case "preproc_region": {
					node.CollapsedText = "...";
					break;
				}

				case "comment_multiline_delimiter_start": {
					string collapsedText = string.Empty;

					// Collects the text of every token after the opening delimiter, stopping only
					// at the closing comment delimiter or the end of the token collection.
					while (++index < tokens.Count) {
						if (tokens[index].Key == "comment_multiline_delimiter_end") break;
						collapsedText += tokens.Document.GetTokenText(tokens[index]);
					}
					// Trim drops the whitespace that usually follows the opening delimiter and
					// comes before the stop token.
					node.CollapsedText = collapsedText.Trim();
					
					break;
				}
			}
		}
	}
}

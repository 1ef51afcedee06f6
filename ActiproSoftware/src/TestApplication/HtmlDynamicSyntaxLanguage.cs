/*
 * Assigns outlining regions, collapsed-node text and IntelliPrompt responses for HTML documents,
 * building on the XML dynamic language. GetTokenOutliningAction maps each HTML token to a start or
 * end action under a shared key. When no mapping applies, it cancels an incoming action for tokens
 * that border an embedded style block. SetOutliningNodeCollapsedText then picks the collapsed
 * label for the resulting nodes by the same keys. OnSyntaxEditorTriggerActivated answers the
 * "quickinfo" and "parameterinfo" triggers: the first is handed to a helper, and the second fills
 * and shows the editor's member list.
 */
using System;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;

namespace TestApplication
{
	/// <summary>
	/// Represents a custom dynamic syntax language for the HTML language.
	/// </summary>
	public class HtmlDynamicSyntaxLanguage : XmlDynamicSyntaxLanguage
	{
		
		/// <summary>
		/// Initializes a new instance of the HtmlDynamicSyntaxLanguage class.
		/// </summary>
		public HtmlDynamicSyntaxLanguage() : base()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the HtmlDynamicSyntaxLanguage class with the specified key.
		/// </summary>
		/// <param name="key">The unique key used to identify this language in a collection.</param>
		/// <param name="secure">Specifies whether to perform extra validation on this object's key.</param>
		public HtmlDynamicSyntaxLanguage(string key, bool secure) : base(key, secure)
		{
		}

		/// <summary>
		/// Gets the outlining key and action for the token at the specified position in the token stream.
		/// </summary>
		/// <param name="tokenStream">The <see cref="TokenStream"/> object used to access the lexical structures.</param>
		/// <param name="outliningKey">The resulting outlining key.</param>
		/// <param name="tokenAction">The resulting action to perform based on the token.</param>
		public override void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction) {

			// Get the owner token
			IToken token = tokenStream.Peek();
			// The switch key joins the token's language key and token key. For example, a token
			// keyed "open" in the language keyed "html" yields "html:open". A token with the same
			// key from another language yields a different string, so it matches none of the cases
			// below.
			switch(token.Language.Key + ":" + token.Key) {
				
				// Start and end cases come in pairs under one outlining key, such as "tagstart"
				// for open and selfclose. An End action closes the node started under the same
				// key.
				case "html:open":
					outliningKey = "tagstart";
					tokenAction = OutliningNodeAction.Start;
					// Each matched case returns rather than breaks, so the style-block check after
					// the switch never runs for these tokens.
					return;

				case "html:selfclose":
					outliningKey = "tagstart";
					tokenAction = OutliningNodeAction.End;
					return;

				case "html:element_tag":
					outliningKey = "elementtagstart";
					tokenAction = OutliningNodeAction.Start;
					return;

				case "html:close":
					outliningKey = "elementtagstart";
					tokenAction = OutliningNodeAction.End;
					return;

				case "html:comment_delimiter":
					outliningKey = "commentstart";
					tokenAction = OutliningNodeAction.Start;
					return;

				case "html:comment_delimiter_end":
					outliningKey = "commentstart";
					tokenAction = OutliningNodeAction.End;
					return;

				case "html:cdata_delimiter":
					outliningKey = "cdatastart";
					tokenAction = OutliningNodeAction.Start;
					return;

				case "html:cdata_delimiter_end":
					outliningKey = "cdatastart";
					tokenAction = OutliningNodeAction.End;
					return;
			}
			
			// This point is reached only when no case matched. tokenAction therefore still holds
			// the value the caller passed in, and the check only adjusts an action that arrived
			// already set.
			if (tokenAction != OutliningNodeAction.None) {
				// A token that begins a lexical state is examined against the token before it. If
				// that earlier token lies in "style_lexical_state", the incoming key and action
				// are cleared so no outlining node is formed there.
				if (token.HasFlag(LexicalParseFlags.LexicalStateStart)) {
					// Position 0 is the first token, which has nothing before it to read in
					// reverse.
					if (tokenStream.Position > 0) {
						IToken previousToken = tokenStream.ReadReverse();
						if (previousToken.LexicalState.Key == "style_lexical_state") {	// Part of inner style block
							outliningKey = null;
							tokenAction = OutliningNodeAction.None;
						}
					}
				}
				else if (token.HasFlag(LexicalParseFlags.LexicalStateEnd)) {
					// Read steps past the current token so that the following Peek looks at the
					// token after it. The value returned by Read is replaced before it is used.
					IToken nextToken = tokenStream.Read();
					// At the end of the document there is no following token to peek at, so the
					// action is left unchanged.
					if (!(tokenStream.IsDocumentEnd)) {
						nextToken = tokenStream.Peek();
						if (nextToken.LexicalState.Key == "style_lexical_state") {	// Part of inner style block
							outliningKey = null;
							tokenAction = OutliningNodeAction.None;
						}
					}
				}
			}
		}

		/// <summary>
		/// Called when a trigger is activated in an associated syntax editor.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> responsible for raising the event.</param>
		/// <param name="e">A <see cref="TriggerEventArgs"/> that contains the event data.</param>
		protected override void OnSyntaxEditorTriggerActivated(SyntaxEditor syntaxEditor, TriggerEventArgs e)
		{
			// Trigger keys other than the two handled below do nothing here.
			switch (e.Trigger.Key) {
				
				case "quickinfo":
					// Quick info is delegated with this language, the editor and the event data.
					TriggerHelper.DisplayQuickInfo(this, syntaxEditor, e);
					break;

				case "parameterinfo":
					IntelliPromptMemberList memberList = syntaxEditor.IntelliPrompt.MemberList;

					// The member list belongs to the editor and is reused on every activation. Its
					// allowed characters and image list are reset before it is cleared and
					// refilled, so nothing from a previous showing carries over.
					memberList.ResetAllowedCharacters();
					memberList.ImageList = SyntaxEditor.ReflectionImageList;
					// Every entry added with the two-argument constructor uses this image index.
					// The "Type" entry uses its own index, 45.
					int indexImage = 43;
					
					// Populate the member list
					memberList.Clear();
					// Only this entry uses the five-argument constructor, passing null as its
					// third argument and description text as its fourth. All the other entries
					// pass just a name and an image index.
					memberList.Add(new IntelliPromptMemberListItem("Type", 45, null, "(type) Type, Version=1.0.3300.0", @""));
					memberList.Add(new IntelliPromptMemberListItem("AbstractAttribute", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Activator", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ActivatorLevel", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AggregateException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AllAppDomains", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AllAssemblies", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AllDocuments", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AllModules", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AllProcesses", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AllThreads", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AmbiguousMatchException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ApplicationException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ArgumentException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ArgumentNullException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ArgumentOutOfRangeException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ArithmeticException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Array", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ArrayTypeMismatchException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Actipro", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AssemblyCopyrightAttribute", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AssemblyCultureAttribute", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AssemblyFlagsAttribute", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AssemblyTrademarkAttribute", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AssemblyVersionAttribute", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AsyncCallback", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Attribute", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AttributeTargets", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("AttributeUsageAttribute", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("BadImageFormatException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Base64FormattingOptions", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Boolean", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Buffer", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Byte", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("CannotUnloadAppDomainException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("CharSet", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Char", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("CLSCompliantAttribute", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Color", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Combinable", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Console", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Comparison", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Convert", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("IConvertible", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ICRsltProvider", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ICloneable", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ICustomFormatter", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("IComparable", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("IDecimalProvider", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("IDisposable", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("IEquatable", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("IFormatProvider", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("IFormattable", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("IServiceProvider", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Int16", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Int32", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Int64", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("IntPtr", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("InvalidCastException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("InvalidOperationException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("InvalidProgramException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Lazy", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("LocalDataStoreSlot", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("MarshalByRefObject", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Math", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("MemberAccessException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("MethodAccessException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Security", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("MidpointRounding", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("MissingFieldException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("MissingMemberException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("MissingMethodException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("MulticastDelegate", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("NotFiniteNumberException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("NotSupportedException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Nullable", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("NullReferenceException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Object", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ObjectDisposedException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ObsoleteAttribute", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("OperatingSystem", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("OperationCanceledException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("OutOfMemoryException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("OverflowException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ParamArrayAttribute", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("PlatformID", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("PlatformNotSupportedException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Random", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("RankException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("ResolveEventArgs", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("SByte", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("SerializableAttribute", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Single", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("StackOverflowException", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("String", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("TimeSpan", indexImage));
					memberList.Add(new IntelliPromptMemberListItem("Version", indexImage));
					// Show is called only when the list holds at least one entry.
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
			// A node whose ParseData is null gets no CollapsedText from this method. The same
			// holds for a key not listed below, such as "commentstart".
			if (node.ParseData != null) {
				switch (node.ParseData.Key) {
					
					// The case labels use the same strings that GetTokenOutliningAction assigns as
					// outlining keys. Element and CDATA nodes collapse to "...".
					case "elementtagstart":
					case "cdatastart":
						node.CollapsedText = "...";
						break;

					// Nodes started by "html:open" and ended by "html:selfclose" share this key
					// and collapse to "(...)", which sets them apart from element nodes.
					case "tagstart":
						node.CollapsedText = "(...)";
						break;
				}
			}

		}
	}
}

using System;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;

namespace TestApplication
{
	/// <summary>
	/// Represents a syntax language that handles standard VB.NET syntax.
	/// </summary>
	public class VBDotNetDynamicSyntaxLanguage : DynamicOutliningSyntaxLanguage
	{
		/// <summary>
		/// Initializes a new instance of the <b>VBDotNetDynamicSyntaxLanguage</b> class.
		/// </summary>
		public VBDotNetDynamicSyntaxLanguage() : base()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="VBDotNetDynamicSyntaxLanguage"/> class.
		/// </summary>
		/// <param name="key">A key that uniquely identifies this object.</param>
		/// <param name="secure">Indicates whether the object is secure and cannot be changed by the user.  <b>true</b> if the object is secure; otherwise, <b>false</b>.</param>
		public VBDotNetDynamicSyntaxLanguage(string key, bool secure) : base(key, secure)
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
			// An opener and its closer must report the same key to pair. Function and Sub both use
			// "Block", so "EndSub" closes whichever Block is innermost, even one opened by
			// "Function". "Loop" stops a Do and "Next" stops a For. Keys not listed here get no
			// outlining action.
			switch (currentToken.Key)
			{
				case "Function":
					outliningKey = "Block";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndFunction":
					outliningKey = "Block";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "Sub":
					outliningKey = "Block";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndSub":
					outliningKey = "Block";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "Class":
					outliningKey = "Class";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndClass":
					outliningKey = "Class";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "Select":
					outliningKey = "Select";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndSelect":
					outliningKey = "Select";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "If":
					outliningKey = "If";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndIf":
					outliningKey = "If";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "While":
					outliningKey = "While";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndWhile":
					outliningKey = "While";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "Do":
					outliningKey = "Do";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "Loop":
					outliningKey = "Do";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "For":
					outliningKey = "For";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "Next":
					outliningKey = "For";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "With":
					outliningKey = "With";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndWith":
					outliningKey = "With";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "Structure":
					outliningKey = "Structure";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndStructure":
					outliningKey = "Structure";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "Enum":
					outliningKey = "Enum";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndEnum":
					outliningKey = "Enum";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "Namespace":
					outliningKey = "Namespace";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndNamespace":
					outliningKey = "Namespace";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "Interface":
					outliningKey = "Interface";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndInterface":
					outliningKey = "Interface";
					tokenAction = OutliningNodeAction.Stop;
					break;
				case "Try":
					outliningKey = "Try";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndTry":
					outliningKey = "Try";
					tokenAction = OutliningNodeAction.Stop;
					break;
			}
		}

		/// <summary>
		/// Resets the <see cref="LineCommentDelimiter"/> to its default value.
		/// </summary>
		public override void ResetLineCommentDelimiter()
		{
			// Keep equal to the literal in ShouldSerializeLineCommentDelimiter so a reset value is
			// not serialized as a change.
			this.LineCommentDelimiter = "'";
		}
		
		/// <summary>
		/// Determines whether the <see cref="LineCommentDelimiter"/> should be serialized.
		/// </summary>
		/// <returns><c>true</c> if the value has changed from its default and should be serialized; otherwise, <c>false</c>.</returns>
		public override bool ShouldSerializeLineCommentDelimiter()
		{
			return (this.LineCommentDelimiter != "'");
		}

		/// <summary>
		/// Occurs after a document's automatic outlining nodes have been created or updated.
		/// </summary>
		/// <param name="document">The <see cref="Document"/> that initiated the event.</param>
		/// <param name="e">A <see cref="DocumentModificationEventArgs"/> that contains the event data.</param>
		protected override void OnDocumentAutomaticOutliningComplete(Document document, DocumentModificationEventArgs e)
		{
			// A programmatic text replacement means the document is being loaded
			if (e.IsProgrammaticTextReplacement)
			{
				// Collapse the region nodes
				document.Outlining.RootNode.CollapseDescendants("Region");
			}
		}

		/// <summary>
		/// Processes a syntax editor trigger activation.
		/// </summary>
		/// <param name="syntaxEditor">The syntax editor in which the trigger was activated.</param>
		/// <param name="e">An <see cref="TriggerEventArgs"/> that contains the event data.</param>
		protected override void OnSyntaxEditorTriggerActivated(SyntaxEditor syntaxEditor, TriggerEventArgs e)
		{
			int imageIndex;
			// Only the "ShowMemberList" trigger is handled; any other trigger key passes through
			// with no effect.
			switch(e.Trigger.Key)
			{
				case "ShowMemberList":
				
					// Show member list
					IntelliPromptMemberList members = syntaxEditor.IntelliPrompt.MemberList;
					// The member list belongs to the editor and is reused on every showing, so its
					// allowed characters are reset and its items cleared before filling; otherwise
					// items from an earlier showing would remain beside these.
					members.ResetAllowedCharacters();
					members.ImageList = SyntaxEditor.ReflectionImageList;
					// Every keyword item in this list uses this one image index from the
					// reflection image list.
					imageIndex = 51;
					members.Clear();
					members.Add(new IntelliPromptMemberListItem("As", imageIndex, "As"));
					members.Add(new IntelliPromptMemberListItem("Boolean", imageIndex, "Boolean"));
					members.Add(new IntelliPromptMemberListItem("Byte", imageIndex, "Byte"));
					members.Add(new IntelliPromptMemberListItem("Char", imageIndex, "Char", "System.Char", " "));
					members.Add(new IntelliPromptMemberListItem("Class", imageIndex, "Class", "Syntax", "Defines a class in a file."));
					members.Add(new IntelliPromptMemberListItem("ContinueVB", imageIndex, "Continue", "Syntax occurs after the end of the sentence.", " "));
					members.Add(new IntelliPromptMemberListItem("Date", imageIndex, "Date"));
					members.Add(new IntelliPromptMemberListItem("Decimal", imageIndex, "Decimal"));
					members.Add(new IntelliPromptMemberListItem("Delegate", imageIndex, "Syntax Type of variable."));
					members.Add(new IntelliPromptMemberListItem("Dim", imageIndex, "Syntax keyword used to declare the type of a variable."));
					members.Add(new IntelliPromptMemberListItem("Dispose", imageIndex, "Release resources used during the life of a object."));
					members.Add(new IntelliPromptMemberListItem("Enum", imageIndex, "Enum", "Syntax", "Context"));
					members.Add(new IntelliPromptMemberListItem("Event", imageIndex, "Event", "Defines a type of class member.", "Context"));
					members.Add(new IntelliPromptMemberListItem("Get", imageIndex, "Get", "Get", " "));
					members.Add(new IntelliPromptMemberListItem("If", imageIndex, "Syntax defines a conditional expression to test and an action block to execute if the expression is true."));
					members.Add(new IntelliPromptMemberListItem("Integer", imageIndex, "Integer"));
					members.Add(new IntelliPromptMemberListItem("Interface", imageIndex, "Interface", "Declared a reference type that defines a contract.", "Context"));
					members.Add(new IntelliPromptMemberListItem("MustInherit", imageIndex, "MustInherit", "Context", "Context"));
					members.Add(new IntelliPromptMemberListItem("Private", imageIndex, "Private"));
					members.Add(new IntelliPromptMemberListItem("Protected", imageIndex, "Protected"));
					if (members.Count > 0) members.Show();
					break;
			}
		}

		/// <summary>
		/// Sets the options for the specified outlining node's collapsed text.
		/// </summary>
		/// <param name="node">The <see cref="OutliningNode"/> that defines the text options.</param>
		public override void SetOutliningNodeCollapsedText(OutliningNode node)
		{
			// The node starts at its opening keyword token, so the token found at StartOffset
			// names the construct being folded.
			TokenCollection tokens = node.Document.Tokens;
			int startIndex = tokens.IndexOf(node.StartOffset);
			string keyword = tokens[startIndex].Key;
			string blockType;
			string accessor;
			switch (keyword)
			{
				// Region nodes fold to a bare ellipsis, whatever label follows the keyword.
				case "Region":
					node.CollapsedText = "...";
					break;
				
				case "Class":
				case "Enum":
				case "Function":
				case "Get":
				case "Interface":
				case "Namespace":
				case "Sub":
				case "Structure":
				case "Set":
					// Stays empty when no name token follows before the end of the document, which
					// gives text such as "Class ...End Class".
					blockType = String.Empty;
					// Skips whitespace, line terminators and line continuations, so a name written
					// on the next line after "Sub _" is still found. Only the first such token is
					// taken: "Sub Main(ByVal x)" folds to "Sub Main...End Sub" when Main is its
					// own token.
					while (++startIndex < tokens.Count)
					{
						if (!tokens[startIndex].IsWhitespace)
						{
							string tokenKey = tokens[startIndex].Key;
							if ((tokenKey != "LineTerminator") && (tokenKey != "LineContinuation"))
							{
								blockType = tokens.Document.GetTokenText(tokens[startIndex]);
								break;
							}
						}
					}
					// This inner switch lists the same nine keywords as the outer case labels, so
					// a keyword added above needs its own format string here.
					switch (keyword)
					{
						case "Class":
							node.CollapsedText = String.Format("Class {0}...End Class", blockType.Trim());
							break;
						case "Enum":
							node.CollapsedText = String.Format("Enum {0}...End Enum", blockType.Trim());
							break;
						case "Function":
							node.CollapsedText = String.Format("Function {0}...End Function", blockType.Trim());
							break;
						case "Get":
							node.CollapsedText = String.Format("Get {0}...End Get", blockType.Trim());
							break;
						case "Interface":
							node.CollapsedText = String.Format("Interface {0}...End Interface", blockType.Trim());
							break;
						case "Namespace":
							node.CollapsedText = String.Format("Namespace {0}...End Namespace", blockType.Trim());
							break;
						case "Structure":
							node.CollapsedText = String.Format("Structure {0}...End Structure", blockType.Trim());
							break;
						case "Sub":
							node.CollapsedText = String.Format("Sub {0}...End Sub", blockType.Trim());
							break;
						case "Set":
							node.CollapsedText = String.Format("Set {0}...End Set", blockType.Trim());
							break;
					}
					break;

				case "Try":
					accessor = String.Empty;
					// Gathers the raw text of every token after "Try" up to the line terminator,
					// including whitespace and any comment. For "Try  ' open file" the trimmed
					// text is "' open file". Running out of tokens also ends the loop.
					while (++startIndex < tokens.Count)
					{
						if (tokens[startIndex].Key == "LineTerminator")
						{
							break;
						}
						
						accessor += tokens.Document.GetTokenText(tokens[startIndex]);
					}
					accessor = accessor.Trim();
					if (accessor.StartsWith(" ")) accessor = accessor.Substring(1);
					if (accessor.EndsWith(" ")) accessor = accessor.Substring(0, accessor.Length - 1);
					if (accessor.Length == 0)
						accessor = "Structure";
					node.CollapsedText = accessor.Trim();
					break;
			}
		}
	}
}

using System;
using System.Collections;
using System.Drawing;
using System.Text;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple {
    /// <summary>
    /// Represents a Simple language for use with the Actipro SyntaxEditor.
    /// </summary>
    public class SimpleSyntaxLanguage : MergableSyntaxLanguage, ISemanticParserServiceProcessor {



        private SimpleLexicalParser lexicalParser;



        /// <summary>
        /// Initializes a new instance of the SimpleSyntaxLanguage class.
        /// </summary>
        public SimpleSyntaxLanguage()
            : base("Simple") {

            this.lexicalParser = new SimpleLexicalParser(true);


            // Set properties
            this.ExampleText = @"foo(int count, string name, float rank) {
  printf(""Counting to: %d"", count);
  if (count > 10) {
    printf(""Count %d is more than 10"", count /* bar */);
  } else {
    printf(""Count %d is less than or equal to 10"", count);
  }
}";

            // Add highlighting styles (could externalize this to an XML file if desired through HighlightingStyles.Load() instead)
            this.HighlightingStyles.Add(new HighlightingStyle("Identifier", null, Color.Blue, Color.Empty));
            this.HighlightingStyles.Add(new HighlightingStyle("Comment", null, Color.Green, Color.Empty));
            this.HighlightingStyles.Add(new HighlightingStyle("String", null, Color.Purple, Color.Empty));
            this.HighlightingStyles.Add(new HighlightingStyle("DefaultStyle", null, Color.Empty, Color.Empty));



            // Add lexical states
            this.LexicalStates.Add(new DefaultLexicalState(SimpleLexicalStateID.Default, "Simple"));
            this.DefaultLexicalState = this.LexicalStates["Simple"];

            // Set up the highlighting mapping for the Simple lexical state
            this.LexicalStates["Simple"].DefaultHighlightingStyle = this.HighlightingStyles["DefaultStyle"];

        }

        /// <summary>
        /// Contains semantic parsers that must be merged into the primary parser (if applicable).
        /// </summary>
        void ISemanticParserServiceProcessor.Process(SemanticParserServiceRequest request) {
            // The parse is delegated to the manager so that any merged child languages are parsed
            // together with this one; a result that is not ISemanticParseData is stored as null.
            request.SemanticParseData = MergableLexicalParserManager.PerformSemanticParse(this, request.TextBufferReader, request.Filename) as ISemanticParseData;
        }

        /// <summary>
        /// Gets quick info text for the specified offset.
        /// </summary>
        /// <param name="syntaxEditor">The source <see cref="SyntaxEditor"/>.</param>
        /// <param name="offset">The offset to use the retrieve the quick info text.</param>
        /// <returns>The quick info text, or <see langword="null"/> if quick info text is not available at the specified offset.</returns>
        private string GetQuickInfo(SyntaxEditor syntaxEditor, ref int offset) {
            // The offset is passed by reference and moved back to the start of the token under it,
            // so callers can anchor the tip at the token rather than at the hovered or caret
            // position.
            TextStream textStream = syntaxEditor.Document.GetTextStream(offset);
            if (!textStream.IsAtTokenStart)
                textStream.GoToCurrentTokenStart();
            offset = textStream.Offset;

            // Only process exact identifiers
            if (textStream.Token.ID != (int)SimpleTokenID.Identifier)
                return null;

            // Quick info resolves names only against the last completed semantic parse; text typed
            // since then is not reflected until the next parse finishes.
            string identifier = textStream.TokenText;
            Ast.CompilationUnit compilationUnit = syntaxEditor.Document.SemanticParseData as Ast.CompilationUnit;
            Ast.AstNode astNode = null;
            if (compilationUnit != null)
                astNode = compilationUnit.FindNodeRecursive(textStream.Offset) as Ast.AstNode;

            // With no parse data, or an offset outside every node, nothing is shown, including for
            // names that match a declared function.
            if (astNode != null) {
                // Caret location is within a function
                Ast.FunctionDeclaration functionDeclaration = astNode.FindAncestor(typeof(Ast.FunctionDeclaration)) as Ast.FunctionDeclaration;
                if (functionDeclaration != null) {
                    // The ancestor search can return a function whose header holds the offset;
                    // parameters are only in scope inside the body, so outside InnerRange the
                    // parameter check is skipped.
                    if (!functionDeclaration.InnerRange.Contains(textStream.Offset))
                        functionDeclaration = null;
                }

                if (functionDeclaration != null) {
                    // Parameters are checked before functions, so a parameter that shares a
                    // function's name shadows it inside that function's body.
                    foreach (Ast.Identifier parameterName in functionDeclaration.Parameters) {
                        if (parameterName.Text == identifier)
                            return this.GetQuickInfoForFunctionParameter(syntaxEditor, parameterName, true);
                    }
                }

                // Check function definitions
                foreach (Ast.FunctionDeclaration fDeclaration in compilationUnit.Functions) {
                    // Matching is by exact, case-sensitive name, and the first declaration wins
                    // when a name is declared twice.
                    if (fDeclaration.Name.Text == identifier)
                        return this.GetQuickInfoForFunctionDeclaration(syntaxEditor, fDeclaration, -1, true);
                }
            }

            return null;
        }

        /// <summary>
        /// Gets quick info text for the specified <see cref="Ast.FunctionDeclaration"/>.
        /// </summary>
        /// <param name="syntaxEditor">The source <see cref="SyntaxEditor"/>.</param>
        /// <param name="functionDeclaration">The <see cref="Ast.FunctionDeclaration"/> to retrieve quick info for.</param>
        /// <returns>The quick info text, or <see langword="null"/> if quick info text is not available for the specified <see cref="Ast.FunctionDeclaration"/>.</returns>
        private string GetQuickInfoForFunctionDeclaration(SyntaxEditor syntaxEditor, Ast.FunctionDeclaration functionDeclaration, int parameterIndex, bool reflectionIconsEnabled) {
            // The parameterIndex argument, when it matches an index, bolds that parameter; pass -1
            // to bold none. For foo(count, name) with index 1 the text reads foo(count,
            // <b>name</b>).
            StringBuilder sb = new StringBuilder();
            // The image index refers to the reflection image list; member list descriptions pass
            // false because the item already shows its own glyph.
            if (reflectionIconsEnabled)
                sb.Append("<img src=\"2\"> ");

            // Write function start and name
            sb.Append("<b>function </b>");
            sb.Append(String.Format("<u>{0}</u>", IntelliPrompt.EscapeMarkupText(functionDeclaration.Name.Text)));
            sb.Append("(");

            // Write function parameters
            IAstNodeList parameterNames = functionDeclaration.Parameters;
            for (int index = 0; index < parameterNames.Count; index++) {
                if (index > 0)
                    sb.Append(", ");

                if (parameterIndex == index)
                    sb.Append("<b>");
                // Every user-supplied name is escaped because the result is IntelliPrompt markup,
                // and a raw '<' or '&' in a name would corrupt it.
                sb.Append(IntelliPrompt.EscapeMarkupText(((Ast.Identifier) parameterNames[index]).Text));
                if (parameterIndex == index)
                    sb.Append("</b>");
            }

            // Write end of function
            sb.Append(")");

            // Add notes
            sb.Append(String.Format("<br/><i><b>{0}</b> parameters</i>", parameterNames.Count));

            return sb.ToString();
        }

        /// <summary>
        /// Gets quick info text for the specified <see cref="Ast.FunctionDeclaration"/> parameter name.
        /// </summary>
        /// <param name="syntaxEditor">The source <see cref="SyntaxEditor"/>.</param>
        /// <param name="parameterName">The parameter <see cref="Ast.Identifier"/> to retrieve quick info for.</param>
        /// <returns>The quick info text for the specified parameter.</returns>
        private string GetQuickInfoForFunctionParameter(SyntaxEditor syntaxEditor, Ast.Identifier parameterName, bool reflectionIconsEnabled) {
            // The cast assumes the identifier's parent is a FunctionDeclaration; both callers only
            // pass parameter identifiers, which satisfy that.
            return String.Format(@"<pre>{0}<span class=""kw"">function</span> <var>{1}</var> <span class=""kw"">which is a parameter to</span> <var>{2}</var></pre>", (reflectionIconsEnabled ? @"<img src=""3""> " : String.Empty), IntelliPrompt.EscapeMarkupText(parameterName.Text), IntelliPrompt.EscapeMarkupText(((Ast.FunctionDeclaration) parameterName.ParentNode).Name.Text));
        }

        /// <summary>
        /// Gets quick info text for the specified keyword.
        /// </summary>
        /// <param name="syntaxEditor">The source <see cref="SyntaxEditor"/>.</param>
        /// <param name="keyword">The keyword to use the retrieve the quick info text.</param>
        /// <returns>The quick info text for the specified keyword.</returns>
        private string GetQuickInfoForKeyword(SyntaxEditor syntaxEditor, string keyword) {
            return String.Format(@"<pre><span class=""kw"">{0}</span> <i>is a Simple keyword!</i></pre>", IntelliPrompt.EscapeMarkupText(keyword));
        }

        /// <summary>
        /// Shows the IntelliPrompt MemberList.
        /// </summary>
        /// <returns><see langword="true"/> if the member list was shown; otherwise, <see langword="false"/>.</returns>
        private bool ShowIntelliPromptMemberList(SyntaxEditor syntaxEditor, bool completeWord) {
            // Blocks until any pending background parse of this document finishes, so the function
            // list reflects the current text.
            SemanticParserService.WaitForParse(SemanticParserServiceRequest.GetParseHashKey(syntaxEditor.Document, syntaxEditor.Document));

            IntelliPromptMemberList memberList = syntaxEditor.IntelliPrompt.MemberList;
            // The list is shared by the editor and reused on every call, so allowed characters and
            // old items must be cleared first.
            memberList.ResetAllowedCharacters();
            memberList.Clear();
            memberList.ImageList = SyntaxEditor.ReflectionImageList;

            // Determine replace offset/length
            TextRange replaceRange = TextRange.Deleted;
            TextStream textStream = syntaxEditor.Document.GetTextStream(syntaxEditor.Caret.Offset);
            // At a token start the caret sits just after the previous token, so an identifier
            // right before the caret becomes the text to replace; any other token leaves the range
            // deleted and nothing is replaced.
            if (textStream.IsAtTokenStart) {
                if (textStream.Offset > 0) {
                    textStream.GoToPreviousToken();
                    if (textStream.Token.ID == (int)SimpleTokenID.Identifier)
                        replaceRange = textStream.Token.TextRange;
                }
            }
            else {
                // Inside an identifier token the whole token is replaced.
                textStream.GoToCurrentTokenStart();
                if (textStream.Token.ID == (int)SimpleTokenID.Identifier)
                    replaceRange = textStream.Token.TextRange;
            }

            // Add globally-defined static elements
            Ast.CompilationUnit compilationUnit = syntaxEditor.Document.SemanticParseData as Ast.CompilationUnit;
            Ast.AstNode astNode = null;
            if (compilationUnit != null)
                astNode = compilationUnit.FindNodeRecursive(textStream.Offset) as Ast.AstNode;

            // Items are keyed by name so that a declared function with the same name as a built-in
            // entry replaces it rather than appearing twice; a Hashtable gives no order, and
            // sorting is left to the list.
            Hashtable itemList = new Hashtable();
            // Outside any parsed node only "for" is offered; inside one, the built-ins and every
            // declared function are offered.
            if (astNode == null) {
                itemList["for"] = new IntelliPromptMemberListItem("for", (int)SimpleGlyph.Keyword);
            }
            else {
                itemList["printf"] = new IntelliPromptMemberListItem("printf", (int)SimpleGlyph.Keyword);
                itemList["strlen"] = new IntelliPromptMemberListItem("strlen", (int)SimpleGlyph.Keyword);
            }

            // Add functions from semantic parse data
            if ((compilationUnit != null) && (astNode != null)) {
                foreach (Ast.FunctionDeclaration fDeclaration in compilationUnit.Functions) {
                    // The declaration is kept as the item's tag so its description can be built
                    // later when the item is selected.
                    itemList[fDeclaration.Name.Text] = new IntelliPromptMemberListItem(fDeclaration.Name.Text, (int)SimpleGlyph.Function, fDeclaration);
                }
            }

            // Add all keywords
            if (itemList.Count > 0) {
                IntelliPromptMemberListItem[] items = new IntelliPromptMemberListItem[itemList.Count];
                itemList.Values.CopyTo(items, 0);
                memberList.AddRange(items);
            }

            // Show the member list
            if (memberList.Count > 0) {
                // A deleted range means there is no word to replace, so the list opens at the
                // caret.
                if (replaceRange.IsDeleted)
                    memberList.Show();
                else {
                    // CompleteWord inserts at once when exactly one item matches the partial word,
                    // otherwise it opens the list.
                    if (completeWord)
                        memberList.CompleteWord(replaceRange.StartOffset, replaceRange.Length);
                    else
                        memberList.Show(replaceRange.StartOffset, replaceRange.Length);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows the IntelliPrompt ParameterInfo widget for the statement at the specified offset.
        /// </summary>
        /// <param name="syntaxEditor">The source <see cref="SyntaxEditor"/>.</param>
        /// <param name="offset">The offset to use the retrieve the quick info text.</param>
        /// <returns><see langword="true"/> if the parameter info was shown; otherwise, <see langword="false"/>.</returns>
        private bool ShowParameterInfoCore(SyntaxEditor syntaxEditor, int offset) {
            // The widget is emptied and hidden first so that a false return never leaves stale
            // text on screen.
            syntaxEditor.IntelliPrompt.ParameterInfo.Hide();
            syntaxEditor.IntelliPrompt.ParameterInfo.Info.Clear();
            syntaxEditor.IntelliPrompt.ParameterInfo.SelectedIndex = 0;

            // The offset is expected just after an opening parenthesis; the two steps back must
            // land on '(' and then on the function's name, otherwise nothing is shown.
            TextStream textStream = syntaxEditor.Document.GetTextStream(offset);
            if (!textStream.IsAtTokenStart)
                textStream.GoToCurrentTokenStart();

            textStream.GoToPreviousToken();
            if (textStream.Token.ID != (int)SimpleTokenId.LeftParenthesis)
                return false;

            textStream.GoToPreviousToken();
            if (textStream.Token.ID != (int)SimpleTokenID.Identifier)
                return false;

            string identifier = textStream.TokenText;
            Ast.CompilationUnit compilationUnit = syntaxEditor.Document.SemanticParseData as Ast.CompilationUnit;
            Ast.AstNode astNode = null;
            if (compilationUnit != null)
                astNode = compilationUnit.FindNodeRecursive(textStream.Offset) as Ast.AstNode;

            if (astNode != null) {
                Ast.FunctionDeclaration functionDeclaration = astNode.FindAncestor(typeof(Ast.FunctionDeclaration)) as Ast.FunctionDeclaration;
                if (functionDeclaration != null) {
                    if (!functionDeclaration.InnerRange.Contains(textStream.Offset))
                        functionDeclaration = null;
                }

                // Hints are offered only for calls made inside some function body, not for text at
                // top level.
                if (functionDeclaration != null) {
                    foreach (Ast.FunctionDeclaration fDeclaration in compilationUnit.Functions) {
                        if (fDeclaration.Name.Text == identifier) {
                            IAstNodeList parameterNames = fDeclaration.Parameters;
                            // Functions without parameters get no hint at all.
                            if (parameterNames.Count == 0)
                                return false;

                            TextRange textRange = new TextRange(offset);
                            // Stepping one character back puts the stream on the '(' so the
                            // matching ')' can be found; without one the valid range is just the
                            // one character after the offset, so the tip closes as soon as the
                            // caret moves past it.
                            textStream.Offset = offset - 1;
                            if (textStream.GoToNextMatchingToken(textStream.Token))
                                textRange = new TextRange(offset, textStream.Offset + 1);
                            else
                                textRange = new TextRange(offset, offset + 1);

                            syntaxEditor.IntelliPrompt.ParameterInfo.ValidTextRange = textRange;
                            syntaxEditor.IntelliPrompt.ParameterInfo.CloseDelimiterCharacter = ')';
                            // The parameter index has to be updated from the caret before the text
                            // is built, because the built text bolds the parameter at that index.
                            syntaxEditor.IntelliPrompt.ParameterInfo.UpdateParameterIndex();

                            syntaxEditor.IntelliPrompt.ParameterInfo.Info.Add(GetQuickInfoForFunctionDeclaration(syntaxEditor, fDeclaration, syntaxEditor.IntelliPrompt.ParameterInfo.ParameterIndex, true));
                            syntaxEditor.IntelliPrompt.ParameterInfo.Context = fDeclaration;
                            syntaxEditor.IntelliPrompt.ParameterInfo.Show(offset);

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Updates the selected text for the IntelliPrompt ParameterInfo list.
        /// </summary>
        /// <param name="syntaxEditor">The source <see cref="SyntaxEditor"/>.</param>
        /// <param name="force"><see langword="true"/> to force a refresh of the selected item; otherwise, <see langword="false"/>.</param>
        /// <returns><see langword="true"/> if the the text was updated; otherwise, <see langword="false"/>.</returns>
        private bool UpdateParameterInfoSelectedText(SyntaxEditor syntaxEditor, bool force) {
            if (syntaxEditor.IntelliPrompt.ParameterInfo.Visible) {
                // Process context
                if (syntaxEditor.IntelliPrompt.ParameterInfo.Context is Ast.FunctionDeclaration) {
                    // FunctionDeclaration
                    Ast.FunctionDeclaration functionDeclaration = (Ast.FunctionDeclaration) syntaxEditor.IntelliPrompt.ParameterInfo.Context;
                    // Without force, text is only rebuilt when the selected entry is missing,
                    // which leaves already built text alone.
                    if (force || (syntaxEditor.IntelliPrompt.ParameterInfo.Info[syntaxEditor.IntelliPrompt.ParameterInfo.SelectedIndex] == null)) {
                        syntaxEditor.IntelliPrompt.ParameterInfo.Info[syntaxEditor.IntelliPrompt.ParameterInfo.SelectedIndex] = GetQuickInfoForFunctionDeclaration(syntaxEditor, functionDeclaration, syntaxEditor.IntelliPrompt.ParameterInfo.ParameterIndex, true);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Resets the <see cref="SyntaxLanguage.AutomaticOutliningBehavior"/> property back to its default value.
        /// </summary>
        public override void ResetAutomaticOutliningBehavior() {
            // Outlining runs after a semantic parse because the outliner reads the collapsible
            // nodes from the parse result.
            this.AutomaticOutliningBehavior = AutomaticOutliningBehavior.PostSemanticParse;
        }

        /// <summary>
        /// Returns whether the <see cref="SyntaxLanguage.AutomaticOutliningBehavior"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the property should be persisted; otherwise, false.
        /// </returns>
        public override bool ShouldSerializeAutomaticOutliningBehavior() {
            return (this.AutomaticOutliningBehavior != AutomaticOutliningBehavior.PostSemanticParse);
        }

        /// <summary>
        /// Called by the framework when a parser needs to create a new document end <see cref="IToken"/> object.
        /// </summary>
        /// <param name="startOffset">The start offset of the token to be created.</param>
        /// <param name="lexicalState">The <see cref="ILexicalState"/> of the token to be created.</param>
        /// <returns>The newly-created <see cref="IToken"/>.</returns>
        public override IToken CreateDocumentEndToken(int startOffset, ILexicalState lexicalState) {
            // The document end token always has zero length.
            return new SimpleToken(startOffset, 0, LexicalParseFlags.None, null, new LexicalStateAndIDTokenLexicalParseData(lexicalState, (int) SimpleTokenID.DocumentEnd));
        }

        /// <summary>
        /// Called by the framework when a parser needs to create a new invalid <see cref="IToken"/> object.
        /// </summary>
        /// <param name="startOffset">The start offset of the token to be created.</param>
        /// <param name="length">The length of the token to be created.</param>
        /// <param name="lexicalState">The <see cref="ILexicalState"/> of the token to be created.</param>
        /// <returns>The newly-created <see cref="IToken"/>.</returns>
        public override IToken CreateInvalidToken(int startOffset, int length, ILexicalState lexicalState) {
            return new SimpleToken(startOffset, length, LexicalParseFlags.None, null, new LexicalStateAndIDTokenLexicalParseData(lexicalState, (int) SimpleTokenID.Invalid));
        }

        /// <summary>
        /// Called by the framework when a parser needs to create a new <see cref="IToken"/> object.
        /// </summary>
        /// <param name="startOffset">The start offset of the token to be created.</param>
        /// <param name="length">The length of the token to be created.</param>
        /// <param name="lexicalParseFlags">A <see cref="LexicalParseFlags"/> enumeration indicating lexical parse information about the token.</param>
        /// <param name="parentToken">The parent <see cref="IToken"/> to be used for nested tokens.</param>
        /// <param name="lexicalParseData">The lexical parse data for the token.</param>
        /// <returns>The newly-created <see cref="IToken"/>.</returns>
        public override IToken CreateToken(int startOffset, int length, LexicalParseFlags lexicalParseFlags, IToken parentToken, ITokenLexicalParseData lexicalParseData) {
            return new SimpleToken(startOffset, length, lexicalParseFlags, parentToken, lexicalParseData);
        }

        /// <summary>
        /// Resets the <see cref="SyntaxLanguage.ErrorDisplayEnabled"/> property back to its default value.
        /// </summary>
        public override void ResetErrorDisplayEnabled() {
            this.ErrorDisplayEnabled = true;
        }

        /// <summary>
        /// Returns whether the <see cref="SyntaxLanguage.ErrorDisplayEnabled"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the property should be persisted; otherwise, false.
        /// </returns>
        public override bool ShouldSerializeErrorDisplayEnabled() {
            return (this.ErrorDisplayEnabled != true);
        }

        /// <summary>
        /// Returns the <see cref="HighlightingStyles"/> to use for the specified <see cref="SimpleSyntaxLanguage"/>.
        /// </summary>
        /// <param name="token">The <see cref="IToken"/> whose highlighting style is being requested.</param>
        /// <returns>The <see cref="HighlightingStyles"/> to use.</returns>
        public override HighlightingStyle GetHighlightingStyle(IToken token) {
            switch ((SimpleTokenId) token.ID) {
                case SimpleTokenId.BlockComment:
                case SimpleTokenId.LineComment:
                    return this.HighlightingStyles["Comment"];

                case SimpleTokenId.DoubleQuotedString:
                    return this.HighlightingStyles["String"];

                default:
                    // Every token ID strictly between ComparisonOperators and Slash is treated as
                    // a keyword; GetTokenString relies on the same range, so new keyword IDs must
                    // be placed inside it.
                    if (((SimpleTokenId) token.ID > SimpleTokenId.ComparisonOperators) && ((SimpleTokenId) token.ID < SimpleTokenId.Slash))
                        return this.HighlightingStyles["Identifier"];
                    // All other tokens take their lexical state's default style, which the
                    // constructor sets to "DefaultStyle".
                    return token.LexicalState.DefaultHighlightingStyle;
            }
        }

        /// <summary>
        /// Returns a string representation for the specified token identifier.
        /// </summary>
        /// <param name="tokenID">The identifier of the <see cref="IToken"/> whose string representation is being requested.</param>
        /// <returns>
        /// A string representation for the specified token.  If this method returns null, the language will be checked as well.
        /// </returns>
        public override string GetTokenString(int tokenID) {
            // A keyword ID's string is its enum name in lower case, for example IfKeyword would
            // give "ifkeyword"; the cases below run only for IDs outside that range.
            if (((SimpleTokenId) tokenID > SimpleTokenId.ComparisonOperators) && ((SimpleTokenId) tokenID < SimpleTokenId.Slash))
                return EnumUtility.GetValueName((SimpleTokenId) tokenID).ToLower();

            switch ((SimpleTokenId) tokenID) {
                case SimpleTokenId.AlphaIdentifier:
                    // Some entries are pattern text or descriptions rather than literal token
                    // text, and are meant for display only.
                    return "[a-zA-Z]+";

                case SimpleTokenId.BlockComment:
                    return "/* ... */";

                case SimpleTokenId.Comma:
                    return ",";

                case SimpleTokenId.DoubleQuotedString:
                    return "\" ... \"";

                case SimpleTokenId.EqualsOperator:
                    return "=";

                case SimpleTokenId.Identifier:
                    return "[a-zA-Z_][a-zA-Z_0-9]*";

                case SimpleTokenId.LeftBrace:
                    return "{";

                case SimpleTokenId.LeftParenthesis:
                    return "(";

                case SimpleTokenId.LeftSquareBracket:
                    return "[";

                case SimpleTokenId.LineComment:
                    return "//";

                case SimpleTokenId.PrefixUnaryArithmeticOperator:
                    return "[\\-\\+]";

                case SimpleTokenId.RightBrace:
                    return "}";

                case SimpleTokenId.RightParenthesis:
                    return ")";

                case SimpleTokenId.RightSquareBracket:
                    return "]";

                case SimpleTokenId.TernaryOperator:
                    return "?";

                case SimpleTokenId.Whitespace:
                    return "SPACE/TAB";

                case SimpleTokenId.Semicolon:
                    return ";";

                case SimpleTokenId.IfKeyword:
                    return "if";

                case SimpleTokenId.ForKeyword:
                    return "for";

                case SimpleTokenId.ElseKeyword:
                    return "else";

                default:
                    // Returning null lets the base language supply its own string for the ID.
                    return null;
            }
        }

        /// <summary>
        /// Completes words immediately when the IntelliPrompt CompleteWord feature is invoked.
        /// </summary>
        /// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> whose <see cref="Document"/> to use.</param>
        /// <returns>
        /// <see langword="true"/> if the language is able to complete anything; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool IntelliPromptCompleteWord(SyntaxEditor syntaxEditor) {
            return this.ShowIntelliPromptMemberList(syntaxEditor, true);
        }

        /// <summary>
        /// Gets whether IntelliPrompt member lists are supported.
        /// </summary>
        public override bool IntelliPromptMemberListSupported {
            get {
                return true;
            }
        }

        /// <summary>
        /// Gets whether IntelliPrompt parameter info lists are supported.
        /// </summary>
        public override bool IntelliPromptParameterInfoSupported {
            get {
                return true;
            }
        }

        /// <summary>
        /// Gets whether IntelliPrompt quick info is supported.
        /// </summary>
        public override bool IntelliPromptQuickInfoSupported {
            get {
                return true;
            }
        }

        /// <summary>
        /// Resets the <see cref="SyntaxLanguage.LineCommentDelimiter"/> property back to its default value.
        /// </summary>
        public override void ResetLineCommentDelimiter() {
            this.LineCommentDelimiter = "//";
        }

        /// <summary>
        /// Returns whether the <see cref="SyntaxLanguage.LineCommentDelimiter"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the property should be persisted; otherwise, false.
        /// </returns>
        public override bool ShouldSerializeLineCommentDelimiter() {
            return (this.LineCommentDelimiter != "//");
        }

        /// <summary>
        /// Gets the <see cref="IMergableLexicalParser"/> that is used for parsing on a background thread.
        /// </summary>
        protected override IMergableLexicalParser MergableLexicalParser {
            get {
                return this.lexicalParser;
            }
        }

        /// <summary>
        /// Called when the description for the selected member is being requested.
        /// </summary>
        /// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> raising the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnSyntaxEditorIntelliPromptMemberListItemDescriptionRequested(SyntaxEditor syntaxEditor, EventArgs e) {
            IntelliPromptMemberListItem memberListItem = syntaxEditor.IntelliPrompt.MemberList.SelectedItem;
            if (memberListItem == null)
                return;

            // The tag decides the description first; the keyword glyph is only checked for items
            // with no function or identifier tag.
            if (memberListItem.Tag is Ast.FunctionDeclaration) {
                memberListItem.Description = this.GetQuickInfoForFunctionDeclaration(syntaxEditor, (Ast.FunctionDeclaration) memberListItem.Tag, -1, false);
                return;
            }
            else if (memberListItem.Tag is Ast.Identifier) {
                Ast.Identifier identifier = (Ast.Identifier) memberListItem.Tag;
                if (identifier.ParentNode is Ast.FunctionDeclaration) {
                    // An identifier under a function is described as a parameter only when the
                    // parser marked it as a parameter declarator.
                    if (identifier.ContextID == Ast.FunctionDeclaration.ParameterContextID) {
                        memberListItem.Description = this.GetQuickInfoForFunctionParameter(syntaxEditor, identifier, false);
                        return;
                    }
                }
            }
            else if (memberListItem.ImageIndex == (int) SimpleGlyph.Keyword) {
                memberListItem.Description = this.GetQuickInfoForKeyword(syntaxEditor, memberListItem.Text);
            }
        }

        /// <summary>
        /// Called when the selected item has changed for the IntelliPrompt ParameterInfo widget.
        /// </summary>
        /// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> firing the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnSyntaxEditorIntelliPromptParameterInfoParameterIndexChanged(SyntaxEditor syntaxEditor, EventArgs e) {
            // After the text changes the widget is measured again at its current location so a
            // longer or shorter text still fits.
            if (this.UpdateParameterInfoSelectedText(syntaxEditor, true)) {
                IntelliPromptParameterInfo parameterInfo = syntaxEditor.IntelliPrompt.ParameterInfo;
                Rectangle rect = parameterInfo.Bounds;
                parameterInfo.MeasureAndResize(rect.Location);
            }
        }

        /// <summary>
        /// Called when a key is typed.
        /// </summary>
        /// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> firing the event.</param>
        /// <param name="e">A <see cref="KeyTypedEventArgs"/> that contains the event data.</param>
        protected override void OnSyntaxEditorKeyTyped(SyntaxEditor syntaxEditor, KeyTypedEventArgs e) {
            switch (e.KeyChar) {
                case '*':
                case '+':
                    break;

                // Auto-display parameter info when typing comma
                case ',':
                    if (!syntaxEditor.IntelliPrompt.ParameterInfo.Visible) {
                        // Offsets of 0 or 1 cannot have a name and '(' before the typed character,
                        // so the lookup is skipped there.
                        if (syntaxEditor.Caret.Offset > 1) {
                            // A comma typed inside a comment or string does not open the hint,
                            // because only the main lexical state is accepted.
                            if (syntaxEditor.SelectedView.GetCurrentToken().LexicalState == this.LexicalStates["Simple"])
                                this.ShowIntelliPromptParameterInfo(syntaxEditor);
                        }
                    }
                    break;

                // The caret is already past the typed '(', which is exactly the offset
                // ShowParameterInfoCore expects.
                case '(':
                    // Show parameter info when typing an opening parenthesis
                    if (syntaxEditor.Caret.Offset > 1)
                        this.ShowParameterInfoCore(syntaxEditor, syntaxEditor.Caret.Offset);
                    break;

                case ')':
                    // Show parameter info when typing a closing parenthesis
                    if (syntaxEditor.Caret.Offset > 1)
                        this.ShowIntelliPromptParameterInfo(syntaxEditor);
                    break;
            }
        }

        /// <summary>
        /// Occurs when the mouse hovers within a view.
        /// </summary>
        /// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> whose view generated the event.</param>
        /// <param name="e">An <see cref="EditorViewMouseEventArgs"/> that contains the event data.</param>
        protected override void OnSyntaxEditorViewMouseHover(SyntaxEditor syntaxEditor, EditorViewMouseEventArgs e) {
            if (e.HitTestResult.Token == null)
                return;
            // An existing tooltip from another handler is left unchanged.
            if (e.ToolTipText != null)
                return;

            // Display quick info
            int offset = e.HitTestResult.Token.StartOffset;
            e.ToolTipText = this.GetQuickInfo(syntaxEditor, ref offset);
        }

        /// <summary>
        /// Performs automatic outlining on the specified region of text.
        /// </summary>
        /// <param name="document">The <see cref="Document"/> on which to perform the operation.</param>
        /// <param name="parseTextRange">The <see cref="TextRange"/> within the document that needs to be outlined.</param>
        public override TextRange PerformAutomaticOutlining(Document document, TextRange parseTextRange) {
            // While a parse is still queued the old parse data would give wrong regions, so
            // outlining is skipped and redone once that parse completes.
            if (!SemanticParserService.HasPendingRequest(SemanticParserServiceRequest.GetParseHashKey(document, document)))
                return new CollapsibleNodeOutliningParser().UpdateOutlining(document, parseTextRange, document.SemanticParseData as Ast.CompilationUnit);

            return TextRange.Deleted;
        }

        /// <summary>
        /// Parses the specified document's syntax on a background thread.
        /// </summary>
        /// <param name="document">The document to parse.</param>
        /// <param name="parseTextRange">The range that needs to be parsed.</param>
        /// <param name="flags">A <see cref="SemanticParseFlags"/> value indicating how to perform the parse.</param>
        public override void PerformSemanticParse(Document document, TextRange parseTextRange, SemanticParseFlags flags) {
            // The request is keyed by the document, so a newer request for the same document can
            // take the place of one still waiting.
            SemanticParserService.Parse(new SemanticParserServiceRequest(200, document, parseTextRange, flags, this, document));
        }

        /// <summary>
        /// Performs the actual semantic language parsing.
        /// </summary>
        /// <remarks>This method must run on a similar thread that the lexical parse occurs (that is, the UI thread OR a background thread).
        /// It can never execute simultaneously with a lexical parse.  In addition, all properties on a view and/or views collection
        /// must be accessed through ISynchronizedInvoke.Invoke to ensure there are no cross-thread access exceptions and possible deadlocks.</remarks>
        protected override object PerformSemanticParse(MergableLexicalParserManager manager) {
            SimpleRecursiveDescentLexicalParser parser = new SimpleRecursiveDescentLexicalParser(this, manager);
            // Tokens must be initialised before the semantic parser reads them.
            parser.InitializeTokens();

            SimpleSemanticParser semanticParser = new SimpleSemanticParser(parser);
            semanticParser.Parse();

            return semanticParser.CompilationUnit;
        }

        /// <summary>
        /// Shows the IntelliPrompt MemberList.
        /// </summary>
        /// <param name="syntaxEditor">The source <see cref="SyntaxEditor"/>.</param>
        /// <returns><see langword="true"/> if the member list was shown; otherwise, <see langword="false"/>.</returns>
        public override bool ShowIntelliPromptMemberList(SyntaxEditor syntaxEditor) {
            return this.ShowIntelliPromptMemberList(syntaxEditor, false);
        }

        /// <summary>
        /// Shows the IntelliPrompt ParameterInfo widget for the statement at the specified offset.
        /// </summary>
        /// <param name="syntaxEditor">The source <see cref="SyntaxEditor"/>.</param>
        /// <returns><see langword="true"/> if the parameter info was shown; otherwise, <see langword="false"/>.</returns>
        public override bool ShowIntelliPromptParameterInfo(SyntaxEditor syntaxEditor) {
            // Only the 500 characters before the caret are scanned, for example from offset 300
            // down to 0 at caret 800; a call opened further back gets no hint.
            int start = Math.Max(0, syntaxEditor.Caret.Offset - 500);
            int openParenOffset = -1;

            // Find the open parenthesis to start
            TextStream textStream = syntaxEditor.Document.GetTextStream(syntaxEditor.Caret.Offset);
            textStream.GoToCurrentTokenStart();
            bool done = false;
            // Closing braces and parentheses are skipped together with their matched openers, so
            // the first unmatched '(' found is the one that encloses the caret.
            while (textStream.Offset > start) {
                IToken token = textStream.ReadTokenReverse();
                switch (token.ID) {
                    case (int) SimpleTokenId.RightBrace:
                    case (int) SimpleTokenId.RightParenthesis:
                        textStream.GoToPreviousMatchingToken(token);
                        break;
                    case (int) SimpleTokenId.LeftParenthesis:
                        // The end offset of '(' is the position just after it, which is what
                        // ShowParameterInfoCore needs.
                        openParenOffset = token.EndOffset;
                        done = true;
                        break;
                }

                if (done)
                    break;
            }

            if (openParenOffset != -1)
                return this.ShowParameterInfoCore(syntaxEditor, openParenOffset);

            return false;
        }

        /// <summary>
        /// Shows the IntelliPrompt QuickInfo for the word at the specified offset.
        /// </summary>
        /// <param name="syntaxEditor">The source <see cref="SyntaxEditor"/>.</param>
        /// <returns><see langword="true"/> if the quick info was shown; otherwise, <see langword="false"/>.</returns>
        public override bool ShowIntelliPromptQuickInfo(SyntaxEditor syntaxEditor) {
            int offset = syntaxEditor.Caret.Offset;
            string text = this.GetQuickInfo(syntaxEditor, ref offset);
            // If the caret sits just past an identifier, the position before it is tried as well,
            // so a word the caret has just finished still gets a tip.
            if ((text == null) && (offset > 0)) {
                offset = syntaxEditor.Caret.Offset - 1;
                text = this.GetQuickInfo(syntaxEditor, ref offset);
            }

            if (text != null) {
                syntaxEditor.IntelliPrompt.QuickInfo.Show(offset, text);
                return true;
            }

            return false;
        }

    }
}

// Stand-in for the ActiproSoftware SyntaxEditor 4.x core library, written for this project from its
// callers (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
// Syntax languages: the base class with the hooks a language overrides, and the mergable language
// whose lexing runs its IMergableLexicalParser and whose semantic parse runs on the parser service.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    public delegate void SyntaxLanguageEventHandler(object sender, SyntaxLanguageEventArgs e);

    public class SyntaxLanguageEventArgs : EventArgs
    {
        public SyntaxLanguageEventArgs(SyntaxLanguage language) { Language = language; }
        public SyntaxLanguage Language { get; }
    }

    public class KeyTypedEventArgs : EventArgs
    {
        public KeyTypedEventArgs(char keyChar) { KeyChar = keyChar; }
        public char KeyChar { get; }
    }

    public class HitTestResult
    {
        public HitTestResult(int offset, IToken token)
        {
            Offset = offset;
            Token = token;
        }
        public int Offset { get; }
        public IToken Token { get; }
    }

    public class EditorViewMouseEventArgs : EventArgs
    {
        public EditorViewMouseEventArgs(HitTestResult hitTestResult) { HitTestResult = hitTestResult; }
        public HitTestResult HitTestResult { get; }
        public string ToolTipText { get; set; }
    }

    public class Trigger
    {
        public Trigger(string key) { Key = key; }
        public string Key { get; }
    }

    public class TriggerEventArgs : EventArgs
    {
        public TriggerEventArgs(Trigger trigger) { Trigger = trigger; }
        public Trigger Trigger { get; }
    }

    public class DocumentModificationEventArgs : EventArgs
    {
        public DocumentModificationEventArgs(bool isProgrammaticTextReplacement) { IsProgrammaticTextReplacement = isProgrammaticTextReplacement; }
        /// <summary>True when the whole text was set by code (not typed).</summary>
        public bool IsProgrammaticTextReplacement { get; }
    }

    /// <summary>A language: lexical states, highlighting styles, and the hooks an editor calls.</summary>
    public abstract class SyntaxLanguage : Component
    {
        private ILexicalState defaultLexicalState;

        protected SyntaxLanguage() : this("Language") { }

        protected SyntaxLanguage(string key)
        {
            Key = key;
            HighlightingStyles = new HighlightingStyleCollection();
            HighlightingStyles.Add(new HighlightingStyle("DefaultStyle", "Default", Color.Black, Color.Empty));
            LexicalStates = new LexicalStateCollection(this);
            ResetLineCommentDelimiter();
            ResetErrorDisplayEnabled();
            ResetAutomaticOutliningBehavior();
        }

        public string Key { get; set; }
        public string ExampleText { get; set; }
        public string LineCommentDelimiter { get; set; }
        public bool ErrorDisplayEnabled { get; set; }
        public AutomaticOutliningBehavior AutomaticOutliningBehavior { get; set; }
        public HighlightingStyleCollection HighlightingStyles { get; }
        public LexicalStateCollection LexicalStates { get; }

        public ILexicalState DefaultLexicalState
        {
            get
            {
                if (defaultLexicalState == null)
                {
                    if (LexicalStates.Count > 0) defaultLexicalState = LexicalStates[0];
                    else
                    {
                        var state = new DefaultLexicalState(0, "DefaultState") { DefaultHighlightingStyle = HighlightingStyles["DefaultStyle"] };
                        LexicalStates.Add(state);
                        defaultLexicalState = state;
                    }
                }
                return defaultLexicalState;
            }
            set => defaultLexicalState = value;
        }

        public virtual void ResetLineCommentDelimiter() => LineCommentDelimiter = null;
        public virtual bool ShouldSerializeLineCommentDelimiter() => LineCommentDelimiter != null;
        public virtual void ResetErrorDisplayEnabled() => ErrorDisplayEnabled = true;
        public virtual bool ShouldSerializeErrorDisplayEnabled() => !ErrorDisplayEnabled;
        public virtual void ResetAutomaticOutliningBehavior() => AutomaticOutliningBehavior = AutomaticOutliningBehavior.PostLexicalParse;
        public virtual bool ShouldSerializeAutomaticOutliningBehavior() => AutomaticOutliningBehavior != AutomaticOutliningBehavior.PostLexicalParse;

        // Tokens -----------------------------------------------------------------------------

        public virtual IToken CreateToken(int startOffset, int length, LexicalParseFlags lexicalParseFlags, IToken parentToken, ITokenLexicalParseData lexicalParseData) =>
            new DefaultToken(startOffset, length, lexicalParseFlags, parentToken, lexicalParseData, null);

        public virtual IToken CreateDocumentEndToken(int startOffset, ILexicalState lexicalState) =>
            new DefaultToken(startOffset, 0, LexicalParseFlags.None, null, new LexicalStateAndIDTokenLexicalParseData(lexicalState, 0), "DocumentEnd") { DocumentEnd = true };

        public virtual IToken CreateInvalidToken(int startOffset, int length, ILexicalState lexicalState) =>
            new DefaultToken(startOffset, length, LexicalParseFlags.None, null, new LexicalStateAndIDTokenLexicalParseData(lexicalState, 0), "Invalid");

        public virtual HighlightingStyle GetHighlightingStyle(IToken token) =>
            token?.LexicalState?.DefaultHighlightingStyle ?? HighlightingStyles["DefaultStyle"];

        /// <summary>A text for a token ID (for messages); null when unknown.</summary>
        public virtual string GetTokenString(int tokenID) => null;

        /// <summary>Splits a text into tokens, the last one the document end.</summary>
        protected internal virtual List<IToken> Tokenize(string text) => GenericScanner.Tokenize(this, text);

        // Parsing and outlining ----------------------------------------------------------------

        /// <summary>Asks for a semantic parse of the document; the base language has none.</summary>
        public virtual void PerformSemanticParse(Document document, TextRange parseTextRange, SemanticParseFlags flags) { }

        /// <summary>Builds the document's outlining; returns the range that was outlined.</summary>
        public virtual TextRange PerformAutomaticOutlining(Document document, TextRange parseTextRange) => TextRange.Deleted;

        public virtual void SetOutliningNodeCollapsedText(OutliningNode node) { }

        protected internal virtual void OnDocumentAutomaticOutliningComplete(Document document, DocumentModificationEventArgs e) { }

        // IntelliPrompt and editor hooks --------------------------------------------------------

        public virtual bool IntelliPromptMemberListSupported => false;
        public virtual bool IntelliPromptParameterInfoSupported => false;
        public virtual bool IntelliPromptQuickInfoSupported => false;
        public virtual bool IntelliPromptCompleteWord(SyntaxEditor syntaxEditor) => false;
        public virtual bool ShowIntelliPromptMemberList(SyntaxEditor syntaxEditor) => false;
        public virtual bool ShowIntelliPromptParameterInfo(SyntaxEditor syntaxEditor) => false;
        public virtual bool ShowIntelliPromptQuickInfo(SyntaxEditor syntaxEditor) => false;

        protected internal virtual void OnSyntaxEditorKeyTyped(SyntaxEditor syntaxEditor, KeyTypedEventArgs e) { }
        protected internal virtual void OnSyntaxEditorViewMouseHover(SyntaxEditor syntaxEditor, EditorViewMouseEventArgs e) { }
        protected internal virtual void OnSyntaxEditorTriggerActivated(SyntaxEditor syntaxEditor, TriggerEventArgs e) { }
        protected internal virtual void OnSyntaxEditorIntelliPromptMemberListItemDescriptionRequested(SyntaxEditor syntaxEditor, EventArgs e) { }
        protected internal virtual void OnSyntaxEditorIntelliPromptParameterInfoParameterIndexChanged(SyntaxEditor syntaxEditor, EventArgs e) { }

        public override string ToString() => Key;
    }

    /// <summary>
    /// A language whose tokens come from its <see cref="MergableLexicalParser"/> (run by a
    /// <see cref="MergableLexicalParserManager"/>) and whose semantic parse is
    /// <see cref="PerformSemanticParse(MergableLexicalParserManager)"/>.
    /// </summary>
    public abstract class MergableSyntaxLanguage : SyntaxLanguage
    {
        protected MergableSyntaxLanguage(string key) : base(key) { }

        /// <summary>The lexical parser of the language (null: text is split generically).</summary>
        protected internal virtual IMergableLexicalParser MergableLexicalParser => null;

        internal IMergableLexicalParser MergableLexicalParserInternal => MergableLexicalParser;

        /// <summary>Parses the text of the manager's reader; returns the parse result (e.g. a compilation unit).</summary>
        protected internal virtual object PerformSemanticParse(MergableLexicalParserManager manager) => null;

        protected internal override List<IToken> Tokenize(string text) => MergableLexicalParserManager.Tokenize(this, text);

        /// <summary>When the language is also a processor, queues a parse of the document for the document.</summary>
        public override void PerformSemanticParse(Document document, TextRange parseTextRange, SemanticParseFlags flags)
        {
            if (this is ISemanticParserServiceProcessor processor && document != null)
                SemanticParserService.Parse(new SemanticParserServiceRequest(100, document, parseTextRange, flags, processor, document));
        }
    }

    /// <summary>The token made by the base language: the ID comes from its lexical parse data.</summary>
    public class DefaultToken : MergableToken
    {
        private readonly string key;

        public DefaultToken(int startOffset, int length, LexicalParseFlags flags, IToken parentToken, ITokenLexicalParseData data, string key)
            : base(startOffset, length, flags, parentToken, data)
        {
            this.key = key;
        }

        internal bool DocumentEnd { get; set; }
        internal bool Whitespace { get; set; }
        internal bool Comment { get; set; }
        internal int PairID { get; set; }
        internal bool PairStart { get; set; }
        internal bool PairEnd { get; set; }
        internal SyntaxLanguage OwnerLanguage { get; set; }

        public override IToken Clone(int startOffset, int length) =>
            new DefaultToken(startOffset, length, LexicalParseFlags, ParentToken, LexicalParseData, key)
            {
                DocumentEnd = DocumentEnd, Whitespace = Whitespace, Comment = Comment, PairID = PairID,
                PairStart = PairStart, PairEnd = PairEnd, OwnerLanguage = OwnerLanguage,
            };

        public override string Key => key ?? base.Key;
        public override bool IsDocumentEnd => DocumentEnd;
        public override bool IsWhitespace => Whitespace || DocumentEnd;
        public override bool IsComment => Comment;
        public override bool IsPairedStart => PairStart;
        public override bool IsPairedEnd => PairEnd;
        public override int MatchingTokenID => PairID;
        public override SyntaxLanguage Language => OwnerLanguage ?? base.Language;
    }

    /// <summary>
    /// The generic scanner used by languages without a lexer of their own (dynamic and plain-text
    /// languages): words, numbers, white space, line ends, strings, comments and punctuation. Token
    /// keys are the word itself for words, "lbrace"/"rbrace" and the like for punctuation.
    /// </summary>
    internal static class GenericScanner
    {
        // Token IDs used by the scanner.
        internal const int DocumentEnd = 1, Whitespace = 2, LineTerminator = 3, Word = 4, Number = 5, String = 6,
            LineComment = 7, CommentStart = 8, CommentText = 9, CommentEnd = 10, Punctuation = 11,
            LBrace = 12, RBrace = 13, LParen = 14, RParen = 15, LBracket = 16, RBracket = 17;

        internal static List<IToken> Tokenize(SyntaxLanguage language, string text)
        {
            var list = new List<IToken>();
            ILexicalState state = language.DefaultLexicalState;
            string lineComment = string.IsNullOrEmpty(language.LineCommentDelimiter) ? "//" : language.LineCommentDelimiter;
            int i = 0, n = text.Length;
            int depth = 0;
            while (i < n)
            {
                int start = i;
                char c = text[i];
                int id;
                string key;
                bool ws = false, comment = false;
                int pair = 0; bool pStart = false, pEnd = false;
                LexicalParseFlags flags = LexicalParseFlags.None;
                if (c == '\n') { i++; id = LineTerminator; key = "LineTerminator"; ws = true; }
                else if (c == '\r') { i++; if (i < n && text[i] == '\n') i++; id = LineTerminator; key = "LineTerminator"; ws = true; }
                else if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(text[i]) && text[i] != '\n' && text[i] != '\r') i++;
                    id = Whitespace; key = "Whitespace"; ws = true;
                }
                else if (string.CompareOrdinal(text, i, lineComment, 0, lineComment.Length) == 0)
                {
                    while (i < n && text[i] != '\n' && text[i] != '\r') i++;
                    id = LineComment; key = "comment_line"; comment = true;
                }
                else if (c == '/' && i + 1 < n && text[i + 1] == '*')
                {
                    // Three tokens: the opening delimiter, the comment text, the closing delimiter.
                    Add(list, language, state, i, 2, CommentStart, "comment_multiline_delimiter_start", false, true, 0, false, false, LexicalParseFlags.None, depth);
                    i += 2;
                    int close = text.IndexOf("*/", i, StringComparison.Ordinal);
                    int textEnd = close < 0 ? n : close;
                    if (textEnd > i) Add(list, language, state, i, textEnd - i, CommentText, "comment_multiline_text", false, true, 0, false, false, LexicalParseFlags.None, depth);
                    i = textEnd;
                    if (close >= 0)
                    {
                        Add(list, language, state, i, 2, CommentEnd, "comment_multiline_delimiter_end", false, true, 0, false, false, LexicalParseFlags.None, depth);
                        i += 2;
                    }
                    continue;
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    i++;
                    while (i < n && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++;
                    id = Word; key = text.Substring(start, i - start);
                }
                else if (char.IsDigit(c))
                {
                    while (i < n && (char.IsLetterOrDigit(text[i]) || text[i] == '.')) i++;
                    id = Number; key = "number";
                }
                else if (c == '"' || c == '\'')
                {
                    i++;
                    while (i < n && text[i] != c && text[i] != '\n')
                    {
                        if (text[i] == '\\') i++;
                        i++;
                    }
                    if (i < n && text[i] == c) i++;
                    i = Math.Min(i, n);
                    id = String; key = "string";
                }
                else
                {
                    i++;
                    switch (c)
                    {
                        case '{': id = LBrace; key = "lbrace"; pair = RBrace; pStart = true; flags = LexicalParseFlags.OpenContainerBegin; break;
                        case '}': id = RBrace; key = "rbrace"; pair = LBrace; pEnd = true; flags = LexicalParseFlags.CloseContainerBegin; break;
                        case '(': id = LParen; key = "lparen"; pair = RParen; pStart = true; break;
                        case ')': id = RParen; key = "rparen"; pair = LParen; pEnd = true; break;
                        case '[': id = LBracket; key = "lbracket"; pair = RBracket; pStart = true; break;
                        case ']': id = RBracket; key = "rbracket"; pair = LBracket; pEnd = true; break;
                        default: id = Punctuation; key = c.ToString(); break;
                    }
                }
                if (id == RBrace && depth > 0) depth--;
                Add(list, language, state, start, i - start, id, key, ws, comment, pair, pStart, pEnd, flags, depth);
                if (id == LBrace) depth++;
            }
            var end = new DefaultToken(n, 0, LexicalParseFlags.None, null, new LexicalStateAndIDTokenLexicalParseData(state, DocumentEnd), "DocumentEnd")
            { DocumentEnd = true, OwnerLanguage = language };
            list.Add(end);
            return list;
        }

        private static void Add(List<IToken> list, SyntaxLanguage language, ILexicalState state, int start, int length, int id, string key,
            bool ws, bool comment, int pair, bool pStart, bool pEnd, LexicalParseFlags flags, int depth)
        {
            IToken parent = null;
            for (int d = 0; d < depth; d++) parent = new DefaultToken(start, 0, LexicalParseFlags.None, parent, null, null);
            list.Add(new DefaultToken(start, length, flags, parent, new LexicalStateAndIDTokenLexicalParseData(state, id), key)
            {
                Whitespace = ws, Comment = comment, PairID = pair, PairStart = pStart, PairEnd = pEnd, OwnerLanguage = language,
            });
        }
    }
}

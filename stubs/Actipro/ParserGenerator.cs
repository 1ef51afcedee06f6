// Stand-in for the ActiproSoftware SyntaxEditor 4.x core library, written for this project from its
// callers (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
// Recursive-descent parsing: a lexical parser that hands out significant tokens one at a time
// (keeping the current token and one look-ahead token), and the semantic parser base whose
// Match/TokenIs/AdvanceToNext helpers a generated parser calls.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.SyntaxEditor.ParserGenerator
{
    /// <summary>Hands out tokens to a recursive-descent semantic parser.</summary>
    public interface IRecursiveDescentLexicalParser
    {
        /// <summary>The token last moved past (null before the first).</summary>
        IToken Token { get; }
        /// <summary>The next token (the document end token at the end).</summary>
        IToken LookAheadToken { get; }
        /// <summary>Moves past the look-ahead token and returns it.</summary>
        IToken GetNextToken();
        string GetTokenText(IToken token);
    }

    /// <summary>
    /// A recursive-descent lexical parser over a <see cref="MergableLexicalParserManager"/>; the
    /// language's subclass filters the manager's tokens in <see cref="GetNextTokenCore"/>.
    /// </summary>
    public abstract class MergableRecursiveDescentLexicalParser : IRecursiveDescentLexicalParser
    {
        private IToken token;
        private IToken lookAheadToken;

        protected MergableRecursiveDescentLexicalParser(MergableSyntaxLanguage language, MergableLexicalParserManager manager)
        {
            Language = language;
            Manager = manager;
        }

        public MergableSyntaxLanguage Language { get; }
        public MergableLexicalParserManager Manager { get; }
        public ITextBufferReader TextBufferReader => Manager.TextBufferReader;

        /// <summary>True when the reader has no more text.</summary>
        public bool IsAtEnd => TextBufferReader.IsAtEnd;

        public IToken Token => token;
        public IToken LookAheadToken => lookAheadToken;

        /// <summary>Reads the first token; call before the semantic parser starts.</summary>
        public void InitializeTokens()
        {
            token = null;
            lookAheadToken = NextCore();
        }

        public IToken GetNextToken()
        {
            if (lookAheadToken == null) InitializeTokens();
            token = lookAheadToken;
            lookAheadToken = (token == null || token.IsDocumentEnd) ? token : NextCore();
            return token;
        }

        private IToken NextCore()
        {
            IToken t = GetNextTokenCore();
            return t ?? Language.CreateDocumentEndToken(TextBufferReader.Offset, Language.DefaultLexicalState);
        }

        /// <summary>The next significant token (a document end token when there is none).</summary>
        protected abstract IToken GetNextTokenCore();

        public string GetTokenText(IToken t) => t == null ? null : TextBufferReader.GetSubstring(t.StartOffset, t.Length);
    }

    /// <summary>A syntax error found by a semantic parser.</summary>
    public class SyntaxError
    {
        public SyntaxError(TextRange textRange, string message)
        {
            TextRange = textRange;
            Message = message;
        }

        public TextRange TextRange { get; }
        public string Message { get; }
        public override string ToString() => TextRange + " " + Message;
    }

    /// <summary>Base of a recursive-descent semantic parser.</summary>
    public abstract class RecursiveDescentSemanticParser
    {
        private readonly IRecursiveDescentLexicalParser lexicalParser;
        private SyntaxLanguage startLanguage;

        protected RecursiveDescentSemanticParser(IRecursiveDescentLexicalParser lexicalParser)
        {
            this.lexicalParser = lexicalParser ?? throw new ArgumentNullException(nameof(lexicalParser));
            startLanguage = lexicalParser.LookAheadToken?.Language;
        }

        public IRecursiveDescentLexicalParser LexicalParser => lexicalParser;

        /// <summary>The token last moved past.</summary>
        protected IToken Token => lexicalParser.Token;
        /// <summary>The next token.</summary>
        protected IToken LookAheadToken => lexicalParser.LookAheadToken;
        /// <summary>The text of <see cref="Token"/>.</summary>
        protected string TokenText => lexicalParser.GetTokenText(lexicalParser.Token);
        /// <summary>The text of <see cref="LookAheadToken"/>.</summary>
        protected string LookAheadTokenText => lexicalParser.GetTokenText(lexicalParser.LookAheadToken);

        /// <summary>True when the look-ahead token is the document end.</summary>
        protected bool IsAtEnd => LookAheadToken == null || LookAheadToken.IsDocumentEnd;

        /// <summary>The syntax errors reported and not handled by an override of ReportSyntaxError.</summary>
        public IList<SyntaxError> SyntaxErrors { get; } = new List<SyntaxError>();

        /// <summary>Moves past the look-ahead token and returns it.</summary>
        protected virtual IToken AdvanceToNext()
        {
            IToken t = lexicalParser.GetNextToken();
            if (startLanguage == null && t != null) startLanguage = t.Language;
            return t;
        }

        /// <summary>Moves on until the look-ahead token has the ID; false when the end came first.</summary>
        protected bool AdvanceToNext(int tokenID) => AdvanceUntil(new[] { tokenID });
        protected bool AdvanceToNext(int tokenID1, int tokenID2) => AdvanceUntil(new[] { tokenID1, tokenID2 });
        protected bool AdvanceToNext(int tokenID1, int tokenID2, int tokenID3) => AdvanceUntil(new[] { tokenID1, tokenID2, tokenID3 });

        private bool AdvanceUntil(int[] ids)
        {
            while (!IsAtEnd)
            {
                foreach (int id in ids)
                    if (TokenIs(LookAheadToken, id)) return true;
                AdvanceToNext();
            }
            return false;
        }

        /// <summary>Moves past the look-ahead token when it has the ID; otherwise reports an error and returns false.</summary>
        protected bool Match(int tokenID)
        {
            if (TokenIs(LookAheadToken, tokenID))
            {
                AdvanceToNext();
                return true;
            }
            string what = (lexicalParser as MergableRecursiveDescentLexicalParser)?.Language?.GetTokenString(tokenID);
            ReportSyntaxError(what != null ? "Expected '" + what + "'." : "Expected token " + tokenID + ".");
            return false;
        }

        protected bool TokenIs(IToken token, int tokenID) => token != null && token.ID == tokenID && !TokenIsLanguageChange(token);

        /// <summary>True when the token belongs to another language than the one the parse started in.</summary>
        protected bool TokenIsLanguageChange(IToken token) =>
            token != null && (token.HasFlag(LexicalParseFlags.LanguageStart) || token.HasFlag(LexicalParseFlags.LanguageEnd)
                              || (startLanguage != null && token.Language != null && token.Language != startLanguage));

        /// <summary>Quick match table: [set, tokenID].</summary>
        protected virtual bool[,] MultiMatchSets => null;

        protected bool IsInMultiMatchSet(int index, IToken token)
        {
            bool[,] sets = MultiMatchSets;
            if (sets == null || token == null || TokenIsLanguageChange(token)) return false;
            if (index < 0 || index >= sets.GetLength(0) || token.ID < 0 || token.ID >= sets.GetLength(1)) return false;
            return sets[index, token.ID];
        }

        /// <summary>Reports an error at the look-ahead token.</summary>
        protected void ReportSyntaxError(string message)
        {
            IToken t = LookAheadToken ?? Token;
            ReportSyntaxError(t != null ? t.TextRange : TextRange.Deleted, message);
        }

        protected virtual void ReportSyntaxError(TextRange textRange, string message) => SyntaxErrors.Add(new SyntaxError(textRange, message));
    }
}

// Stand-in for the ActiproSoftware SyntaxEditor 4.x core library, written for this project from its
// callers (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
// Lexical side: tokens, lexical states, highlighting styles, the text buffer reader and the
// mergable lexical parser manager that drives a language's IMergableLexicalParser over a text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    [Flags]
    public enum LexicalParseFlags
    {
        None = 0,
        LexicalStateStart = 0x1,
        LexicalStateEnd = 0x2,
        OpenContainerBegin = 0x4,
        CloseContainerBegin = 0x8,
        BeginsOutliningRegion = 0x10,
        LanguageStart = 0x20,
        LanguageEnd = 0x40,
    }

    public enum MatchType
    {
        NoMatch = 0,
        PartialMatch = 1,
        ExactMatch = 2,
    }

    /// <summary>A token of a document.</summary>
    public interface IToken
    {
        int StartOffset { get; }
        int EndOffset { get; }
        int Length { get; }
        TextRange TextRange { get; }
        int ID { get; }
        string Key { get; }
        ILexicalState LexicalState { get; }
        int LexicalStateID { get; }
        SyntaxLanguage Language { get; }
        int NestingDepth { get; }
        LexicalParseFlags LexicalParseFlags { get; }
        bool HasFlag(LexicalParseFlags flag);
        bool IsComment { get; }
        bool IsDocumentEnd { get; }
        bool IsInvalid { get; }
        bool IsWhitespace { get; }
        bool IsPairedStart { get; }
        bool IsPairedEnd { get; }
        int MatchingTokenID { get; }
        IToken Clone(int startOffset, int length);
    }

    /// <summary>What a lexical parser found for a token: its lexical state and ID.</summary>
    public interface ITokenLexicalParseData
    {
        ILexicalState LexicalState { get; }
        int ID { get; }
    }

    public struct LexicalStateAndIDTokenLexicalParseData : ITokenLexicalParseData
    {
        private readonly ILexicalState lexicalState;
        private readonly int id;

        public LexicalStateAndIDTokenLexicalParseData(ILexicalState lexicalState, byte id)
        {
            this.lexicalState = lexicalState;
            this.id = id;
        }

        public LexicalStateAndIDTokenLexicalParseData(ILexicalState lexicalState, int id)
        {
            this.lexicalState = lexicalState;
            this.id = id;
        }

        public ILexicalState LexicalState => lexicalState;
        public int ID => id;
    }

    /// <summary>A token whose ID and lexical state come from its lexical parse data.</summary>
    public abstract class MergableToken : IToken
    {
        private int startOffset;
        private int length;

        protected MergableToken(int startOffset, int length, LexicalParseFlags lexicalParseFlags, IToken parentToken, ITokenLexicalParseData lexicalParseData)
        {
            this.startOffset = startOffset;
            this.length = length;
            LexicalParseFlags = lexicalParseFlags;
            ParentToken = parentToken;
            LexicalParseData = lexicalParseData;
        }

        public int StartOffset => startOffset;
        public int EndOffset => startOffset + length;
        public int Length => length;
        public TextRange TextRange => new TextRange(startOffset, startOffset + length);
        public LexicalParseFlags LexicalParseFlags { get; }
        public IToken ParentToken { get; }
        public ITokenLexicalParseData LexicalParseData { get; }

        public virtual int ID => LexicalParseData != null ? LexicalParseData.ID : 0;
        public ILexicalState LexicalState => LexicalParseData?.LexicalState;
        public int LexicalStateID => LexicalState != null ? LexicalState.ID : 0;
        public virtual SyntaxLanguage Language => LexicalState?.Language;
        public int NestingDepth => ParentToken == null ? 0 : ParentToken.NestingDepth + 1;
        public bool HasFlag(LexicalParseFlags flag) => (LexicalParseFlags & flag) != 0;

        public abstract IToken Clone(int startOffset, int length);
        public virtual bool IsComment => false;
        public virtual bool IsDocumentEnd => false;
        public virtual bool IsInvalid => false;
        public virtual bool IsPairedEnd => false;
        public virtual bool IsPairedStart => false;
        public virtual bool IsWhitespace => false;
        public virtual string Key => ID.ToString();
        public virtual int MatchingTokenID => 0;

        public string ToString(string indent) => (indent ?? string.Empty) + Key + " " + TextRange;
        public override string ToString() => ToString(string.Empty);
    }

    public interface ILexicalState
    {
        int ID { get; }
        string Key { get; }
        int DefaultTokenID { get; }
        string DefaultTokenKey { get; }
        HighlightingStyle DefaultHighlightingStyle { get; set; }
        SyntaxLanguage Language { get; set; }
    }

    public class DefaultLexicalState : ILexicalState
    {
        public DefaultLexicalState(int id, string key)
        {
            ID = id;
            Key = key;
        }

        public int ID { get; }
        public string Key { get; }
        public int DefaultTokenID { get; set; }
        public string DefaultTokenKey { get; set; } = "Default";
        public HighlightingStyle DefaultHighlightingStyle { get; set; }
        public SyntaxLanguage Language { get; set; }
        public override string ToString() => Key;
    }

    public class LexicalStateCollection : IEnumerable<ILexicalState>
    {
        private readonly List<ILexicalState> items = new List<ILexicalState>();
        private readonly SyntaxLanguage owner;

        internal LexicalStateCollection(SyntaxLanguage owner) { this.owner = owner; }

        public int Add(ILexicalState state)
        {
            if (state.Language == null) state.Language = owner;
            items.Add(state);
            return items.Count - 1;
        }

        public int Count => items.Count;
        public ILexicalState this[int index] => items[index];

        public ILexicalState this[string key]
        {
            get
            {
                foreach (ILexicalState s in items)
                    if (s.Key == key) return s;
                return null;
            }
        }

        public IEnumerator<ILexicalState> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class HighlightingStyle
    {
        public HighlightingStyle(string key, string name, Color foreColor, Color backColor)
        {
            Key = key;
            Name = name ?? key;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public string Key { get; }
        public string Name { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
    }

    public class HighlightingStyleCollection : IEnumerable<HighlightingStyle>
    {
        private readonly List<HighlightingStyle> items = new List<HighlightingStyle>();

        public int Add(HighlightingStyle style)
        {
            items.Add(style);
            return items.Count - 1;
        }

        public int Count => items.Count;
        public HighlightingStyle this[int index] => items[index];

        public HighlightingStyle this[string key]
        {
            get
            {
                foreach (HighlightingStyle s in items)
                    if (s.Key == key) return s;
                return null;
            }
        }

        public IEnumerator<HighlightingStyle> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>Reads characters of a text one at a time, forwards and backwards.</summary>
    public interface ITextBufferReader
    {
        int Offset { get; set; }
        int Length { get; }
        bool IsAtEnd { get; }
        char Read();
        char ReadReverse();
        /// <summary>The character that Read() would return, without moving.</summary>
        char Peek();
        /// <summary>Peek(1) is Peek(); Peek(n) looks n-1 characters further.</summary>
        char Peek(int distance);
        string GetSubstring(int offset, int length);
        string Text { get; }
    }

    /// <summary>An <see cref="ITextBufferReader"/> over a string. Reading past the end yields '\0'.</summary>
    public class StringTextBufferReader : ITextBufferReader
    {
        private readonly string text;
        private int offset;

        public StringTextBufferReader(string text) { this.text = text ?? string.Empty; }

        public string Text => text;
        public int Offset
        {
            get => offset;
            set => offset = Math.Max(0, Math.Min(text.Length, value));
        }
        public int Length => text.Length;
        public bool IsAtEnd => offset >= text.Length;

        public char Read() => offset < text.Length ? text[offset++] : '\0';

        public char ReadReverse()
        {
            if (offset <= 0) return '\0';
            return text[--offset];
        }

        public char Peek() => Peek(1);

        public char Peek(int distance)
        {
            int i = offset + distance - 1;
            return (i >= 0 && i < text.Length) ? text[i] : '\0';
        }

        public string GetSubstring(int start, int length)
        {
            if (start < 0) { length += start; start = 0; }
            if (start > text.Length) return string.Empty;
            length = Math.Max(0, Math.Min(length, text.Length - start));
            return text.Substring(start, length);
        }
    }

    /// <summary>A language's lexer: finds the next token at the reader's offset.</summary>
    public interface IMergableLexicalParser
    {
        ITokenLexicalParseData GetLexicalStateDefaultTokenLexicalParseData(ITextBufferReader reader, ILexicalState lexicalState);
        MatchType GetNextTokenLexicalParseData(ITextBufferReader reader, ILexicalState lexicalState, ref ITokenLexicalParseData lexicalParseData);
    }

    /// <summary>
    /// Drives a <see cref="MergableSyntaxLanguage"/>'s lexical parser over a text, one token per
    /// <see cref="GetNextToken"/> call; the tokens are made by the language's CreateToken.
    /// </summary>
    public class MergableLexicalParserManager
    {
        public MergableLexicalParserManager(MergableSyntaxLanguage language, ITextBufferReader reader)
        {
            Language = language ?? throw new ArgumentNullException(nameof(language));
            TextBufferReader = reader ?? new StringTextBufferReader(string.Empty);
        }

        public MergableSyntaxLanguage Language { get; }
        public ITextBufferReader TextBufferReader { get; }

        /// <summary>The next token; at the end of the text a document end token.</summary>
        public IToken GetNextToken()
        {
            ITextBufferReader reader = TextBufferReader;
            ILexicalState state = Language.DefaultLexicalState;
            int start = reader.Offset;
            if (reader.IsAtEnd)
                return Language.CreateDocumentEndToken(start, state);

            IMergableLexicalParser parser = Language.MergableLexicalParserInternal;
            ITokenLexicalParseData data = null;
            if (parser != null)
            {
                MatchType match = parser.GetNextTokenLexicalParseData(reader, state, ref data);
                if (match != MatchType.NoMatch && reader.Offset > start && data != null)
                    return Language.CreateToken(start, reader.Offset - start, LexicalParseFlags.None, null, data);

                // No match: one character in the state's default token.
                reader.Offset = start;
                data = parser.GetLexicalStateDefaultTokenLexicalParseData(reader, state);
                if (reader.Offset == start) reader.Read();
                if (data == null) data = new LexicalStateAndIDTokenLexicalParseData(state, state.DefaultTokenID);
                return Language.CreateToken(start, reader.Offset - start, LexicalParseFlags.None, null, data);
            }

            // The language has no lexical parser: a run of letters/digits, of white space, or one
            // other character, in the state's default token.
            char ch = reader.Read();
            if (char.IsLetterOrDigit(ch) || ch == '_')
                while (!reader.IsAtEnd && (char.IsLetterOrDigit(reader.Peek()) || reader.Peek() == '_')) reader.Read();
            else if (char.IsWhiteSpace(ch) && ch != '\n')
                while (!reader.IsAtEnd && char.IsWhiteSpace(reader.Peek()) && reader.Peek() != '\n') reader.Read();
            data = new LexicalStateAndIDTokenLexicalParseData(state, state.DefaultTokenID);
            return Language.CreateToken(start, reader.Offset - start, LexicalParseFlags.None, null, data);
        }

        /// <summary>Runs the language's semantic parse over the reader's text.</summary>
        public static object PerformSemanticParse(MergableSyntaxLanguage language, ITextBufferReader reader, string filename)
        {
            var manager = new MergableLexicalParserManager(language, reader) { Filename = filename };
            return language.PerformSemanticParse(manager);
        }

        public string Filename { get; private set; }

        /// <summary>All tokens of a text, ending with a document end token.</summary>
        internal static List<IToken> Tokenize(MergableSyntaxLanguage language, string text)
        {
            var list = new List<IToken>();
            var manager = new MergableLexicalParserManager(language, new StringTextBufferReader(text));
            while (true)
            {
                int before = manager.TextBufferReader.Offset;
                IToken token = manager.GetNextToken();
                if (token == null) break;
                list.Add(token);
                if (token.IsDocumentEnd || manager.TextBufferReader.IsAtEnd && token.EndOffset >= text.Length && token.Length == 0) break;
                if (manager.TextBufferReader.Offset == before) manager.TextBufferReader.Read(); // never stall
            }
            if (list.Count == 0 || !list[list.Count - 1].IsDocumentEnd)
            {
                IToken end = language.CreateDocumentEndToken(text.Length, language.DefaultLexicalState);
                if (end != null && (list.Count == 0 || list[list.Count - 1].StartOffset != end.StartOffset || list[list.Count - 1].Length != 0)) list.Add(end);
            }
            return list;
        }
    }

    /// <summary>Names of enumeration values.</summary>
    public static class EnumUtility
    {
        public static string GetValueName(object value)
        {
            if (value == null) return null;
            if (value is Enum e) return Enum.GetName(e.GetType(), e) ?? e.ToString();
            return value.ToString();
        }
    }
}

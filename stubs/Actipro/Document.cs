// Stand-in for the ActiproSoftware SyntaxEditor 4.x core library, written for this project from its
// callers (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
// The document an editor shows: its text, language, tokens, semantic parse data and outlining.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ActiproSoftware.SyntaxEditor
{
    public enum LineTerminator
    {
        CarriageReturnNewline = 0,
        Newline = 1,
        CarriageReturn = 2,
    }

    /// <summary>A mark over a range of text.</summary>
    public abstract class SpanIndicator
    {
        protected SpanIndicator(string name) { Name = name; }
        public string Name { get; }
        public TextRange TextRange { get; internal set; }
    }

    /// <summary>Marks a range the user may not change.</summary>
    public class ReadOnlySpanIndicator : SpanIndicator
    {
        public ReadOnlySpanIndicator() : base("ReadOnly") { }
    }

    public class SpanIndicatorLayer : IEnumerable<SpanIndicator>
    {
        private readonly List<SpanIndicator> items = new List<SpanIndicator>();

        public SpanIndicatorLayer(string key, int displayPriority)
        {
            Key = key;
            DisplayPriority = displayPriority;
        }

        public string Key { get; }
        public int DisplayPriority { get; }
        public int Count => items.Count;

        public void Add(SpanIndicator indicator, TextRange textRange)
        {
            indicator.TextRange = textRange;
            items.Add(indicator);
        }

        public void Clear() => items.Clear();
        public IEnumerator<SpanIndicator> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class SpanIndicatorLayerCollection : IEnumerable<SpanIndicatorLayer>
    {
        private readonly List<SpanIndicatorLayer> items = new List<SpanIndicatorLayer>();

        public int Add(SpanIndicatorLayer layer)
        {
            items.Add(layer);
            return items.Count - 1;
        }

        public int Count => items.Count;

        /// <summary>The layer with the key, or null.</summary>
        public SpanIndicatorLayer this[string key]
        {
            get
            {
                foreach (SpanIndicatorLayer l in items)
                    if (l.Key == key) return l;
                return null;
            }
        }

        public void Clear() => items.Clear();

        /// <summary>True when the range touches a read-only span.</summary>
        public bool IsReadOnly(int offset, int length)
        {
            foreach (SpanIndicatorLayer l in items)
                foreach (SpanIndicator s in l)
                    if (s is ReadOnlySpanIndicator)
                    {
                        TextRange r = s.TextRange;
                        if (length == 0 ? (offset > r.FirstOffset && offset < r.LastOffset)
                                        : (offset < r.LastOffset && offset + length > r.FirstOffset)) return true;
                    }
            return false;
        }

        public IEnumerator<SpanIndicatorLayer> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>
    /// A document: text plus language. Tokens are made on demand by the language; setting the text,
    /// the language or calling Reparse asks the language for a semantic parse (when enabled), whose
    /// result arrives through <see cref="ISemanticParseDataTarget"/>.
    /// </summary>
    public class Document : ISemanticParseDataTarget
    {
        private static SyntaxLanguage plainText;
        private readonly string guid = System.Guid.NewGuid().ToString();
        private readonly object sync = new object();
        private string text = string.Empty;
        private SyntaxLanguage language;
        private TokenCollection tokens;
        private ISemanticParseData semanticParseData;

        public Document()
        {
            Outlining = new DocumentOutlining(this);
            SpanIndicatorLayers = new SpanIndicatorLayerCollection();
        }

        // Events (the editor listens to these) ------------------------------------------------

        public event EventHandler TextChanged;
        public event SyntaxLanguageEventHandler SyntaxLanguageLoaded;
        /// <summary>Raised on the parser thread when new semantic parse data is set.</summary>
        public event EventHandler SemanticParseDataChanged;
        public event EventHandler OutliningChanged;

        // Settings ------------------------------------------------------------------------------

        public string Guid => guid;
        public string Filename { get; set; }
        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public object LanguageData { get; set; }
        public bool LexicalParsingEnabled { get; set; } = true;
        public bool SemanticParsingEnabled { get; set; } = true;
        public bool LineModificationMarkingEnabled { get; set; }
        public bool ReadOnly { get; set; }
        public bool Modified { get; set; }
        public DocumentOutlining Outlining { get; }
        public SpanIndicatorLayerCollection SpanIndicatorLayers { get; }

        // Text ----------------------------------------------------------------------------------

        public string Text
        {
            get => text;
            set => SetText(value, true);
        }

        public int Length => text.Length;

        /// <summary>Sets the text; programmatic is false when the text comes from typing in an editor.</summary>
        internal void SetText(string value, bool programmatic)
        {
            value = value ?? string.Empty;
            if (value == text && !programmatic) return;
            lock (sync)
            {
                text = value;
                tokens = null;
            }
            Modified = !programmatic;
            TextChanged?.Invoke(this, EventArgs.Empty);
            OnParse(programmatic);
        }

        public string GetSubstring(int offset, int length)
        {
            string t = text;
            if (offset < 0 || offset >= t.Length || length <= 0) return string.Empty;
            return t.Substring(offset, Math.Min(length, t.Length - offset));
        }

        public string GetSubstring(TextRange range) => GetSubstring(range.FirstOffset, range.AbsoluteLength);

        public string GetTokenText(IToken token) => token == null ? null : GetSubstring(token.StartOffset, token.Length);

        public TextStream GetTextStream(int offset) => new TextStream(this, offset);

        /// <summary>Position (0-based line and character) of an offset.</summary>
        public Position OffsetToPosition(int offset)
        {
            string t = text;
            offset = Math.Max(0, Math.Min(offset, t.Length));
            int line = 0, lineStart = 0;
            for (int i = 0; i < offset; i++)
                if (t[i] == '\n') { line++; lineStart = i + 1; }
            return new Position(line, offset - lineStart);
        }

        /// <summary>Loads the text of a file and returns the line terminator it mostly uses.</summary>
        public LineTerminator LoadFile(string path)
        {
            string content = File.ReadAllText(path, Encoding.Default);
            Filename = path;
            SetText(content, true);
            if (content.Contains("\r\n")) return LineTerminator.CarriageReturnNewline;
            if (content.Contains("\n")) return LineTerminator.Newline;
            if (content.Contains("\r")) return LineTerminator.CarriageReturn;
            return Environment.NewLine == "\n" ? LineTerminator.Newline : LineTerminator.CarriageReturnNewline;
        }

        public void SaveFile(string path) => File.WriteAllText(path, text);

        // Language and tokens -------------------------------------------------------------------

        public SyntaxLanguage Language
        {
            get => language ?? PlainText;
            set
            {
                lock (sync)
                {
                    language = value;
                    tokens = null;
                }
                semanticParseData = null;
                SyntaxLanguageLoaded?.Invoke(this, new SyntaxLanguageEventArgs(Language));
                OnParse(true);
            }
        }

        private static SyntaxLanguage PlainText => plainText ?? (plainText = new PlainTextSyntaxLanguage());

        /// <summary>The tokens of the text (made by the language when first asked for).</summary>
        public TokenCollection Tokens
        {
            get
            {
                lock (sync)
                {
                    if (tokens == null)
                    {
                        List<IToken> list;
                        try { list = LexicalParsingEnabled ? Language.Tokenize(text) : GenericScanner.Tokenize(PlainText, text); }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Trace.WriteLine("Document lexing: " + ex);
                            list = GenericScanner.Tokenize(PlainText, text);
                        }
                        tokens = new TokenCollection(this, list);
                    }
                    return tokens;
                }
            }
        }

        // Semantic parsing ----------------------------------------------------------------------

        public ISemanticParseData SemanticParseData => semanticParseData;

        /// <summary>Parses again: lexical, outlining and (when enabled) semantic.</summary>
        public void Reparse()
        {
            lock (sync) tokens = null;
            OnParse(true);
        }

        private void OnParse(bool programmatic)
        {
            SyntaxLanguage lang = Language;
            if (Outlining.Mode == OutliningMode.Automatic && lang.AutomaticOutliningBehavior == AutomaticOutliningBehavior.PostLexicalParse)
                PerformOutlining(programmatic);
            if (SemanticParsingEnabled)
            {
                try { lang.PerformSemanticParse(this, new TextRange(0, Length), SemanticParseFlags.None); }
                catch (Exception ex) { System.Diagnostics.Trace.WriteLine("Document semantic parse: " + ex); }
            }
        }

        private void PerformOutlining(bool programmatic)
        {
            try
            {
                Language.PerformAutomaticOutlining(this, new TextRange(0, Length));
                Language.OnDocumentAutomaticOutliningComplete(this, new DocumentModificationEventArgs(programmatic));
                OutliningChanged?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Document outlining: " + ex);
            }
        }

        string ISemanticParseDataTarget.Guid => guid;

        /// <summary>Takes the result of a parse made for this document (called on the parser thread).</summary>
        public void NotifySemanticParseComplete(SemanticParserServiceRequest request)
        {
            if (request == null) return;
            semanticParseData = request.SemanticParseData;
            if (Outlining.Mode == OutliningMode.Automatic && Language.AutomaticOutliningBehavior == AutomaticOutliningBehavior.PostSemanticParse)
                PerformOutlining(false);
            SemanticParseDataChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString() => text;
    }

    /// <summary>The language of a document that has none set.</summary>
    internal sealed class PlainTextSyntaxLanguage : SyntaxLanguage
    {
        public PlainTextSyntaxLanguage() : base("PlainText") { }
    }

    /// <summary>A line and character position (0-based).</summary>
    public struct Position
    {
        public Position(int line, int character)
        {
            Line = line;
            Character = character;
        }
        public int Line { get; }
        public int Character { get; }
        public override string ToString() => Line + "," + Character;
    }
}

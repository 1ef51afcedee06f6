// Stand-in for the ActiproSoftware SyntaxEditor 4.x .NET/C# add-on types the project names
// (Addons.DotNet.Ast, Addons.DotNet.Dom, Addons.CSharp), written for this project from its callers
// (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
// The C# language here has a small lexer and a structural parser (namespaces, usings, types and
// their members found by brace matching), enough for the formula editor's outline, code areas and
// outlining; it does not resolve types or bodies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor.Addons.DotNet.Ast;

namespace ActiproSoftware.SyntaxEditor.Addons.DotNet.Ast
{
    /// <summary>
    /// Node types. The numbers of ClassDeclaration (2), MethodDeclaration (5) and
    /// PropertyDeclaration (6) are chosen to line up with the project's BSource.CodeAreaTypes,
    /// to which the project casts them; the others are kept clear of that range.
    /// </summary>
    public enum DotNetNodeType
    {
        ClassDeclaration = 2,
        MethodDeclaration = 5,
        PropertyDeclaration = 6,
        CompilationUnit = 100,
        NamespaceDeclaration,
        UsingDirectiveSection,
        UsingDirective,
        ExternAliasDirectiveSection,
        ExternAliasDirective,
        StructureDeclaration,
        InterfaceDeclaration,
        EnumerationDeclaration,
        EnumerationMemberDeclaration,
        DelegateDeclaration,
        StandardModuleDeclaration,
        FieldDeclaration,
        EventDeclaration,
        IndexerDeclaration,
        ConstructorDeclaration,
        DestructorDeclaration,
        OperatorDeclaration,
        ParameterDeclaration,
        QualifiedIdentifier,
        TypeReference,
    }

    /// <summary>A node of a .NET syntax tree. Nodes with a body make outlining regions.</summary>
    public class AstNode : AstNodeBase, ICollapsibleNode, IOutliningNodeParseData
    {
        public AstNode(DotNetNodeType nodeType, string name, TextRange textRange) : base(textRange)
        {
            NodeType = nodeType;
            Name = name;
        }

        public DotNetNodeType NodeType { get; }
        public string Name { get; set; }
        public int NameOffset { get; set; } = -1;
        public int BodyStartOffset { get; set; } = -1;
        public int BodyEndOffset { get; set; } = -1;

        public override string DisplayText => Name ?? string.Empty;
        public override int NavigationOffset => NameOffset >= 0 ? NameOffset : base.NavigationOffset;
        public override string Key => NodeType + ":" + (Name ?? string.Empty) + "@" + StartOffset;

        public override int ImageIndex
        {
            get
            {
                switch (NodeType)
                {
                    case DotNetNodeType.NamespaceDeclaration: return 0;
                    case DotNetNodeType.ClassDeclaration: return 6;
                    case DotNetNodeType.StructureDeclaration: return 12;
                    case DotNetNodeType.InterfaceDeclaration: return 18;
                    case DotNetNodeType.EnumerationDeclaration: return 24;
                    case DotNetNodeType.MethodDeclaration:
                    case DotNetNodeType.ConstructorDeclaration:
                    case DotNetNodeType.DestructorDeclaration:
                    case DotNetNodeType.OperatorDeclaration: return 30;
                    case DotNetNodeType.PropertyDeclaration:
                    case DotNetNodeType.IndexerDeclaration: return 36;
                    case DotNetNodeType.FieldDeclaration: return 42;
                    case DotNetNodeType.EventDeclaration: return 48;
                    default: return 51;
                }
            }
        }

        int ICollapsibleNode.StartOffset => BodyStartOffset;
        int ICollapsibleNode.EndOffset => BodyEndOffset;
        bool ICollapsibleNode.IsCollapsible => BodyStartOffset >= 0 && BodyEndOffset > BodyStartOffset;
        bool IOutliningNodeParseData.IndicatorVisible => true;
        bool IOutliningNodeParseData.IsLanguageTransition => false;
    }

    public class CompilationUnit : AstNode, ICompilationUnit
    {
        public CompilationUnit(TextRange textRange) : base(DotNetNodeType.CompilationUnit, string.Empty, textRange) { }
        public bool HasLanguageTransitions => false;
        public bool ShouldVisitChildNodesForOutlining(IAstNode node) => true;
        public void UpdateOutliningParser(CollapsibleNodeOutliningParser outliningParser) { }
        public override bool IsLanguageRoot => true;
        public List<SyntaxError> SyntaxErrors { get; } = new List<SyntaxError>();

        /// <summary>The type and member nodes, depth first.</summary>
        public IEnumerable<AstNode> Members()
        {
            var stack = new Stack<IAstNode>();
            stack.Push(this);
            while (stack.Count > 0)
            {
                IAstNode n = stack.Pop();
                if (n != this && n is AstNode a) yield return a;
                if (n.ChildNodeCount > 0)
                    for (int i = n.ChildNodes.Count - 1; i >= 0; i--) stack.Push(n.ChildNodes[i]);
            }
        }
    }

    public class SyntaxError
    {
        public SyntaxError(TextRange textRange, string message) { TextRange = textRange; Message = message; }
        public TextRange TextRange { get; }
        public string Message { get; }
    }

    public class QualifiedIdentifier : AstNode
    {
        public QualifiedIdentifier(string text, TextRange textRange) : base(DotNetNodeType.QualifiedIdentifier, text, textRange) { }
        public string Text => Name;
    }

    public class TypeReference : AstNode
    {
        public TypeReference(string name, TextRange textRange) : base(DotNetNodeType.TypeReference, name, textRange) { }
    }

    public class ParameterDeclaration : AstNode
    {
        public ParameterDeclaration(string text, TextRange textRange) : base(DotNetNodeType.ParameterDeclaration, text, textRange) { }
    }

    public class MethodDeclaration : AstNode
    {
        private readonly string parameterText;

        public MethodDeclaration(DotNetNodeType nodeType, QualifiedIdentifier name, TypeReference returnType, string parameterText, TextRange textRange)
            : base(nodeType, name?.Text, textRange)
        {
            Name = name;
            ReturnType = returnType;
            this.parameterText = parameterText ?? string.Empty;
            Parameters = new AstNodeList(this);
        }

        public new QualifiedIdentifier Name { get; }
        public TypeReference ReturnType { get; }
        public AstNodeList Parameters { get; }
        public override string DisplayText => (Name?.Text ?? string.Empty) + "(" + parameterText + ")";
    }

    public class UsingDirectiveSection : AstNode
    {
        public UsingDirectiveSection(TextRange textRange) : base(DotNetNodeType.UsingDirectiveSection, "Using directives", textRange)
        {
            Directives = new AstNodeListWrapper(this, 1);
        }
        public IAstNodeList Directives { get; }
    }

    public class ExternAliasDirectiveSection : AstNode
    {
        public ExternAliasDirectiveSection(TextRange textRange) : base(DotNetNodeType.ExternAliasDirectiveSection, "Extern aliases", textRange)
        {
            Directives = new AstNodeListWrapper(this, 1);
        }
        public IAstNodeList Directives { get; }
    }
}

namespace ActiproSoftware.SyntaxEditor.Addons.DotNet.Dom
{
    /// <summary>Keeps the assemblies a .NET language may refer to (names only in this stand-in).</summary>
    public class DotNetProjectResolver : IDisposable
    {
        private readonly List<string> references = new List<string>();

        public string CachePath { get; set; }
        public IEnumerable<string> ExternalReferences => references.ToArray();

        public void AddExternalReferenceForMSCorLib() => AddName(typeof(object).Assembly.Location);

        public void AddExternalReferenceForSystemAssembly(string assemblyName) => AddName(assemblyName);

        /// <summary>Adds an assembly by file path or name; false when it can't be found.</summary>
        public bool AddExternalReference(string assemblyName)
        {
            if (string.IsNullOrEmpty(assemblyName)) return false;
            bool found = File.Exists(assemblyName);
            if (!found)
            {
                try { found = System.Reflection.Assembly.ReflectionOnlyLoad(assemblyName) != null; }
                catch (Exception) { found = false; }
            }
            if (found) AddName(assemblyName);
            return found;
        }

        /// <summary>Removes an assembly added before; false when it was not there.</summary>
        public bool RemoveExternalReference(string assemblyName) => references.Remove(assemblyName);

        private void AddName(string name)
        {
            if (!string.IsNullOrEmpty(name) && !references.Contains(name)) references.Add(name);
        }

        /// <summary>Removes stale cache files (there is no cache in this stand-in).</summary>
        public void PruneCache() { }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing) references.Clear();
        }
    }

    /// <summary>A drop-down of the members of the document's types; choosing one moves the caret there.</summary>
    public class TypeMemberDropDownList : ComboBox
    {
        private bool updating;

        public TypeMemberDropDownList()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public SyntaxEditor SyntaxEditor { get; set; }

        private sealed class Entry
        {
            public AstNode Node;
            public override string ToString() => Node.DisplayText;
        }

        /// <summary>Fills the list from the compilation unit and selects the member holding the offset.</summary>
        public void UpdateSelection(CompilationUnit compilationUnit, int offset)
        {
            if (compilationUnit == null) return;
            updating = true;
            try
            {
                BeginUpdate();
                Items.Clear();
                Entry selected = null;
                foreach (AstNode n in compilationUnit.Members())
                {
                    switch (n.NodeType)
                    {
                        case DotNetNodeType.MethodDeclaration:
                        case DotNetNodeType.ConstructorDeclaration:
                        case DotNetNodeType.DestructorDeclaration:
                        case DotNetNodeType.OperatorDeclaration:
                        case DotNetNodeType.PropertyDeclaration:
                        case DotNetNodeType.IndexerDeclaration:
                        case DotNetNodeType.FieldDeclaration:
                        case DotNetNodeType.EventDeclaration:
                            var e = new Entry { Node = n };
                            Items.Add(e);
                            if (offset >= n.StartOffset && offset <= n.EndOffset) selected = e;
                            break;
                    }
                }
                EndUpdate();
                SelectedItem = selected;
            }
            finally { updating = false; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (updating || SyntaxEditor == null || !(SelectedItem is Entry entry)) return;
            SyntaxEditor.Caret.Offset = entry.Node.NavigationOffset;
            SyntaxEditor.Focus();
        }
    }
}

namespace ActiproSoftware.SyntaxEditor.Addons.CSharp
{
    /// <summary>The C# language: a small lexer plus a structural semantic parser run on the parser service.</summary>
    public class CSharpSyntaxLanguage : MergableSyntaxLanguage, ISemanticParserServiceProcessor
    {
        private readonly CSharpLexicalParser lexicalParser = new CSharpLexicalParser();

        public CSharpSyntaxLanguage() : base("C#")
        {
            HighlightingStyles.Add(new HighlightingStyle("KeywordStyle", "Keyword", System.Drawing.Color.Blue, System.Drawing.Color.Empty));
            HighlightingStyles.Add(new HighlightingStyle("CommentStyle", "Comment", System.Drawing.Color.Green, System.Drawing.Color.Empty));
            HighlightingStyles.Add(new HighlightingStyle("StringStyle", "String", System.Drawing.Color.Maroon, System.Drawing.Color.Empty));
            var state = new DefaultLexicalState(0, "DefaultState") { DefaultHighlightingStyle = HighlightingStyles["DefaultStyle"], DefaultTokenID = CSharpLexicalParser.Punctuation };
            LexicalStates.Add(state);
            DefaultLexicalState = state;
        }

        public override void ResetLineCommentDelimiter() => LineCommentDelimiter = "//";
        public override bool ShouldSerializeLineCommentDelimiter() => LineCommentDelimiter != "//";
        public override void ResetAutomaticOutliningBehavior() => AutomaticOutliningBehavior = AutomaticOutliningBehavior.PostSemanticParse;
        public override bool ShouldSerializeAutomaticOutliningBehavior() => AutomaticOutliningBehavior != AutomaticOutliningBehavior.PostSemanticParse;

        protected internal override IMergableLexicalParser MergableLexicalParser => lexicalParser;

        public override IToken CreateToken(int startOffset, int length, LexicalParseFlags lexicalParseFlags, IToken parentToken, ITokenLexicalParseData lexicalParseData)
        {
            int id = lexicalParseData != null ? lexicalParseData.ID : 0;
            var t = new DefaultToken(startOffset, length, lexicalParseFlags, parentToken, lexicalParseData, CSharpLexicalParser.KeyOf(id))
            {
                Whitespace = id == CSharpLexicalParser.Whitespace || id == CSharpLexicalParser.LineTerminator,
                Comment = id == CSharpLexicalParser.Comment,
            };
            switch (id)
            {
                case CSharpLexicalParser.OpenCurlyBrace: t.PairID = CSharpLexicalParser.CloseCurlyBrace; t.PairStart = true; break;
                case CSharpLexicalParser.CloseCurlyBrace: t.PairID = CSharpLexicalParser.OpenCurlyBrace; t.PairEnd = true; break;
                case CSharpLexicalParser.OpenParenthesis: t.PairID = CSharpLexicalParser.CloseParenthesis; t.PairStart = true; break;
                case CSharpLexicalParser.CloseParenthesis: t.PairID = CSharpLexicalParser.OpenParenthesis; t.PairEnd = true; break;
            }
            return t;
        }

        public override IToken CreateDocumentEndToken(int startOffset, ILexicalState lexicalState) =>
            new DefaultToken(startOffset, 0, LexicalParseFlags.None, null, new LexicalStateAndIDTokenLexicalParseData(lexicalState, CSharpLexicalParser.DocumentEnd), "DocumentEnd") { DocumentEnd = true };

        public override HighlightingStyle GetHighlightingStyle(IToken token)
        {
            switch (token?.ID ?? 0)
            {
                case CSharpLexicalParser.Keyword: return HighlightingStyles["KeywordStyle"];
                case CSharpLexicalParser.Comment: return HighlightingStyles["CommentStyle"];
                case CSharpLexicalParser.String: return HighlightingStyles["StringStyle"];
                default: return base.GetHighlightingStyle(token);
            }
        }

        public override string GetTokenString(int tokenID) => CSharpLexicalParser.KeyOf(tokenID);

        public override TextRange PerformAutomaticOutlining(Document document, TextRange parseTextRange) =>
            new CollapsibleNodeOutliningParser().UpdateOutlining(document, parseTextRange, document.SemanticParseData as ICompilationUnit);

        void ISemanticParserServiceProcessor.Process(SemanticParserServiceRequest request)
        {
            request.SemanticParseData = CSharpStructureParser.Parse(request.Text);
        }

        protected internal override object PerformSemanticParse(MergableLexicalParserManager manager) =>
            CSharpStructureParser.Parse(manager.TextBufferReader.Text);
    }

    internal sealed class CSharpLexicalParser : IMergableLexicalParser
    {
        internal const int Invalid = 0, DocumentEnd = 1, Whitespace = 2, LineTerminator = 3, Comment = 4, Identifier = 5, Keyword = 6,
            Number = 7, String = 8, OpenCurlyBrace = 9, CloseCurlyBrace = 10, OpenParenthesis = 11, CloseParenthesis = 12,
            Punctuation = 13, PreProcessorDirective = 14;

        private static readonly string[] keys =
        {
            "Invalid", "DocumentEnd", "Whitespace", "LineTerminator", "Comment", "Identifier", "Keyword", "Number", "String",
            "OpenCurlyBrace", "CloseCurlyBrace", "OpenParenthesis", "CloseParenthesis", "Punctuation", "PreProcessorDirective",
        };

        private static readonly HashSet<string> keywords = new HashSet<string>((
            "abstract as base bool break byte case catch char checked class const continue decimal default delegate do double else enum " +
            "event explicit extern false finally fixed float for foreach goto if implicit in int interface internal is lock long namespace " +
            "new null object operator out override params private protected public readonly ref return sbyte sealed short sizeof stackalloc " +
            "static string struct switch this throw true try typeof uint ulong unchecked unsafe ushort using virtual void volatile while var " +
            "get set value partial where yield async await dynamic").Split(' '));

        internal static string KeyOf(int id) => id >= 0 && id < keys.Length ? keys[id] : null;

        public ITokenLexicalParseData GetLexicalStateDefaultTokenLexicalParseData(ITextBufferReader reader, ILexicalState lexicalState)
        {
            reader.Read();
            return new LexicalStateAndIDTokenLexicalParseData(lexicalState, Punctuation);
        }

        public MatchType GetNextTokenLexicalParseData(ITextBufferReader reader, ILexicalState lexicalState, ref ITokenLexicalParseData lexicalParseData)
        {
            int start = reader.Offset;
            char ch = reader.Read();
            int id;
            if (ch == '\n') id = LineTerminator;
            else if (ch == '\r') { if (reader.Peek() == '\n') reader.Read(); id = LineTerminator; }
            else if (char.IsWhiteSpace(ch))
            {
                while (!reader.IsAtEnd && char.IsWhiteSpace(reader.Peek()) && reader.Peek() != '\n' && reader.Peek() != '\r') reader.Read();
                id = Whitespace;
            }
            else if (ch == '/' && reader.Peek() == '/')
            {
                while (!reader.IsAtEnd && reader.Peek() != '\n' && reader.Peek() != '\r') reader.Read();
                id = Comment;
            }
            else if (ch == '/' && reader.Peek() == '*')
            {
                reader.Read();
                while (!reader.IsAtEnd && !(reader.Peek() == '*' && reader.Peek(2) == '/')) reader.Read();
                if (!reader.IsAtEnd) { reader.Read(); reader.Read(); }
                id = Comment;
            }
            else if (ch == '#' && IsLineStart(reader, start))
            {
                while (!reader.IsAtEnd && reader.Peek() != '\n' && reader.Peek() != '\r') reader.Read();
                id = PreProcessorDirective;
            }
            else if (char.IsLetter(ch) || ch == '_' || ch == '@')
            {
                while (!reader.IsAtEnd && (char.IsLetterOrDigit(reader.Peek()) || reader.Peek() == '_')) reader.Read();
                id = keywords.Contains(reader.GetSubstring(start, reader.Offset - start)) ? Keyword : Identifier;
            }
            else if (char.IsDigit(ch))
            {
                while (!reader.IsAtEnd && (char.IsLetterOrDigit(reader.Peek()) || reader.Peek() == '.')) reader.Read();
                id = Number;
            }
            else if (ch == '"' || ch == '\'')
            {
                bool verbatim = start > 0 && reader.GetSubstring(start - 1, 1) == "@";
                while (!reader.IsAtEnd)
                {
                    char c = reader.Read();
                    if (c == ch)
                    {
                        if (verbatim && reader.Peek() == ch) { reader.Read(); continue; }
                        break;
                    }
                    if (!verbatim && c == '\\' && !reader.IsAtEnd) reader.Read();
                    else if (!verbatim && (c == '\n')) break;
                }
                id = String;
            }
            else
            {
                switch (ch)
                {
                    case '{': id = OpenCurlyBrace; break;
                    case '}': id = CloseCurlyBrace; break;
                    case '(': id = OpenParenthesis; break;
                    case ')': id = CloseParenthesis; break;
                    default: id = Punctuation; break;
                }
            }
            lexicalParseData = new LexicalStateAndIDTokenLexicalParseData(lexicalState, id);
            return MatchType.ExactMatch;
        }

        private static bool IsLineStart(ITextBufferReader reader, int offset)
        {
            for (int i = offset - 1; i >= 0; i--)
            {
                string c = reader.GetSubstring(i, 1);
                if (c == "\n" || c == "\r") return true;
                if (c != " " && c != "\t") return false;
            }
            return true;
        }
    }

    /// <summary>Finds namespaces, usings, types and members of C# text by brace matching.</summary>
    internal static class CSharpStructureParser
    {
        private static readonly Regex typeHeader = new Regex(@"\b(class|struct|interface|enum)\s+(@?\w+)", RegexOptions.Compiled);
        private static readonly Regex delegateHeader = new Regex(@"\bdelegate\s+(?<ret>.+?)\s+(?<name>@?\w+)\s*(<[^>]*>)?\s*\((?<params>.*)\)\s*$", RegexOptions.Compiled | RegexOptions.Singleline);
        private static readonly Regex methodHeader = new Regex(
            @"^(?<mods>(?:(?:public|private|protected|internal|static|virtual|override|abstract|sealed|new|extern|unsafe|async|partial|readonly)\s+)*)" +
            @"(?:(?<ret>[\w\.\?\[\]<>,\s]+?)\s+)?(?<name>~?@?[\w\.]+(?:<[^()]*>)?|operator\s*\S+)\s*\((?<params>.*)\)\s*(?::\s*(?:base|this)\s*\(.*\))?\s*(?:where\s.*)?$",
            RegexOptions.Compiled | RegexOptions.Singleline);
        private static readonly Regex propertyHeader = new Regex(
            @"^(?<mods>(?:(?:public|private|protected|internal|static|virtual|override|abstract|sealed|new|extern|unsafe|readonly)\s+)*)" +
            @"(?<ret>[\w\.\?\[\]<>,\s]+?)\s+(?<name>@?[\w\.]+|this\s*\[.*\])\s*$", RegexOptions.Compiled | RegexOptions.Singleline);

        internal static CompilationUnit Parse(string text)
        {
            text = text ?? string.Empty;
            string masked = Mask(text);
            var unit = new CompilationUnit(new TextRange(0, text.Length));
            ParseBlock(text, masked, 0, masked.Length, unit, null);
            return unit;
        }

        /// <summary>The text with comments, strings and preprocessor lines blanked out (offsets kept).</summary>
        private static string Mask(string text)
        {
            var sb = new StringBuilder(text);
            int i = 0, n = text.Length;
            while (i < n)
            {
                char c = text[i];
                if (c == '/' && i + 1 < n && text[i + 1] == '/')
                {
                    while (i < n && text[i] != '\n') sb[i++] = ' ';
                }
                else if (c == '/' && i + 1 < n && text[i + 1] == '*')
                {
                    int end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    end = end < 0 ? n : end + 2;
                    for (; i < end; i++) if (text[i] != '\n') sb[i] = ' ';
                }
                else if (c == '#' && LineStart(text, i))
                {
                    while (i < n && text[i] != '\n') sb[i++] = ' ';
                }
                else if (c == '"' || c == '\'')
                {
                    bool verbatim = i > 0 && text[i - 1] == '@';
                    sb[i++] = ' ';
                    while (i < n)
                    {
                        char d = text[i];
                        if (d == c)
                        {
                            if (verbatim && i + 1 < n && text[i + 1] == c) { sb[i++] = ' '; sb[i++] = ' '; continue; }
                            sb[i++] = ' ';
                            break;
                        }
                        if (!verbatim && d == '\\' && i + 1 < n) { sb[i++] = ' '; }
                        if (!verbatim && d == '\n') break;
                        if (text[i] != '\n') sb[i] = ' ';
                        i++;
                    }
                }
                else i++;
            }
            return sb.ToString();
        }

        private static bool LineStart(string text, int i)
        {
            for (int j = i - 1; j >= 0; j--)
            {
                if (text[j] == '\n') return true;
                if (text[j] != ' ' && text[j] != '\t' && text[j] != '\r') return false;
            }
            return true;
        }

        private static int MatchingBrace(string masked, int open, int end)
        {
            int depth = 0;
            for (int i = open; i < end; i++)
            {
                if (masked[i] == '{') depth++;
                else if (masked[i] == '}' && --depth == 0) return i;
            }
            return -1;
        }

        /// <summary>Parses the declarations between start and end into parent; typeName is set inside a type.</summary>
        private static void ParseBlock(string text, string masked, int start, int end, AstNode parent, string typeName)
        {
            int i = start;
            UsingDirectiveSection usings = null;
            while (i < end)
            {
                while (i < end && (char.IsWhiteSpace(masked[i]) || masked[i] == ';')) i++;
                if (i >= end) break;
                if (masked[i] == '}') { i++; continue; }

                // The header runs to the first '{' or ';' at parenthesis depth 0 (or '=' for a field initializer).
                int j = i, paren = 0, bracket = 0;
                while (j < end)
                {
                    char c = masked[j];
                    if (c == '(') paren++;
                    else if (c == ')') paren--;
                    else if (c == '[') bracket++;
                    else if (c == ']') bracket--;
                    else if (paren <= 0 && bracket <= 0 && (c == '{' || c == ';')) break;
                    j++;
                }
                int headerStart = SkipAttributes(masked, i, j);
                string header = masked.Substring(headerStart, j - headerStart).Trim();
                bool hasBody = j < end && masked[j] == '{';
                int bodyEnd = hasBody ? MatchingBrace(masked, j, end) : -1;
                if (hasBody && bodyEnd < 0) bodyEnd = end - 1;
                int declEnd = hasBody ? bodyEnd + 1 : Math.Min(j + 1, end);

                AstNode node = null;
                Match m;
                if (typeName == null && header.StartsWith("using ") && !hasBody)
                {
                    string name = header.Substring(6).Trim();
                    if (usings == null)
                    {
                        usings = new UsingDirectiveSection(new TextRange(headerStart, declEnd));
                        parent.ChildNodes.Add(usings);
                    }
                    usings.EndOffset = declEnd;
                    usings.Directives.Add(new AstNode(DotNetNodeType.UsingDirective, name, new TextRange(headerStart, declEnd)) { NameOffset = headerStart + 6 });
                }
                else if (typeName == null && header.StartsWith("namespace "))
                {
                    string name = header.Substring(10).Trim();
                    node = new AstNode(DotNetNodeType.NamespaceDeclaration, name, new TextRange(headerStart, declEnd)) { NameOffset = masked.IndexOf(name, headerStart, StringComparison.Ordinal) };
                    if (hasBody) ParseBlock(text, masked, j + 1, bodyEnd, node, null);
                }
                else if ((m = delegateHeader.Match(header)).Success && !hasBody)
                {
                    node = new AstNode(DotNetNodeType.DelegateDeclaration, m.Groups["name"].Value + "(" + Normalize(m.Groups["params"].Value) + ")", new TextRange(headerStart, declEnd))
                    { NameOffset = headerStart + m.Groups["name"].Index };
                }
                else if ((m = typeHeader.Match(header)).Success && (hasBody || header.IndexOf('(') < 0))
                {
                    DotNetNodeType type;
                    switch (m.Groups[1].Value)
                    {
                        case "struct": type = DotNetNodeType.StructureDeclaration; break;
                        case "interface": type = DotNetNodeType.InterfaceDeclaration; break;
                        case "enum": type = DotNetNodeType.EnumerationDeclaration; break;
                        default: type = DotNetNodeType.ClassDeclaration; break;
                    }
                    string name = m.Groups[2].Value;
                    node = new AstNode(type, name, new TextRange(headerStart, declEnd)) { NameOffset = headerStart + m.Groups[2].Index };
                    if (hasBody)
                    {
                        if (type == DotNetNodeType.EnumerationDeclaration) ParseEnumMembers(masked, j + 1, bodyEnd, node);
                        else ParseBlock(text, masked, j + 1, bodyEnd, node, name);
                    }
                }
                else if (typeName != null && header.Length > 0)
                {
                    node = Member(text, masked, header, headerStart, declEnd, typeName, hasBody, ref j, end);
                    if (!hasBody && node != null) declEnd = Math.Min(j + 1, end);
                }

                if (node != null)
                {
                    if (hasBody)
                    {
                        node.BodyStartOffset = j;
                        node.BodyEndOffset = bodyEnd + 1;
                    }
                    node.EndOffset = declEnd;
                    parent.ChildNodes.Add(node);
                }
                i = Math.Max(declEnd, i + 1);
            }
        }

        private static AstNode Member(string text, string masked, string header, int headerStart, int declEnd, string typeName, bool hasBody, ref int j, int end)
        {
            int eq = IndexOfTopLevel(header, '=');
            string decl = eq >= 0 && header.IndexOf("operator", StringComparison.Ordinal) < 0 ? header.Substring(0, eq).Trim() : header;
            Match m = methodHeader.Match(decl);
            if (m.Success && (decl.IndexOf('(') >= 0))
            {
                string name = m.Groups["name"].Value;
                string ret = m.Groups["ret"].Success ? m.Groups["ret"].Value.Trim() : string.Empty;
                DotNetNodeType type = DotNetNodeType.MethodDeclaration;
                if (name.StartsWith("~")) type = DotNetNodeType.DestructorDeclaration;
                else if (name.StartsWith("operator") || ret.EndsWith("operator")) type = DotNetNodeType.OperatorDeclaration;
                else if (name == typeName && (ret.Length == 0 || IsModifiers(ret))) type = DotNetNodeType.ConstructorDeclaration;
                int nameOffset = headerStart + m.Groups["name"].Index;
                var id = new QualifiedIdentifier(name, new TextRange(nameOffset, nameOffset + name.Length));
                var rt = new TypeReference(type == DotNetNodeType.ConstructorDeclaration ? string.Empty : ret, TextRange.Deleted);
                string parameters = Normalize(m.Groups["params"].Value);
                var md = new MethodDeclaration(type, id, rt, parameters, new TextRange(headerStart, declEnd)) { NameOffset = nameOffset };
                foreach (string p in SplitTopLevel(parameters))
                    if (p.Length > 0) md.Parameters.Add(new ParameterDeclaration(p, TextRange.Deleted));
                return md;
            }
            m = propertyHeader.Match(decl);
            if (m.Success)
            {
                string name = m.Groups["name"].Value;
                string ret = m.Groups["ret"].Value.Trim();
                bool isEvent = Regex.IsMatch(ret, @"(^|\s)event(\s|$)");
                DotNetNodeType type = hasBody
                    ? (name.StartsWith("this") ? DotNetNodeType.IndexerDeclaration : isEvent ? DotNetNodeType.EventDeclaration : DotNetNodeType.PropertyDeclaration)
                    : (isEvent ? DotNetNodeType.EventDeclaration : DotNetNodeType.FieldDeclaration);
                return new AstNode(type, Normalize(name), new TextRange(headerStart, declEnd)) { NameOffset = headerStart + m.Groups["name"].Index };
            }
            return null;
        }

        private static void ParseEnumMembers(string masked, int start, int end, AstNode node)
        {
            foreach (Match m in Regex.Matches(masked.Substring(start, end - start), @"(?<=^|,)\s*(@?\w+)"))
            {
                int at = start + m.Groups[1].Index;
                node.ChildNodes.Add(new AstNode(DotNetNodeType.EnumerationMemberDeclaration, m.Groups[1].Value, new TextRange(at, at + m.Groups[1].Length)) { NameOffset = at });
            }
        }

        private static int SkipAttributes(string masked, int i, int end)
        {
            while (i < end)
            {
                while (i < end && char.IsWhiteSpace(masked[i])) i++;
                if (i >= end || masked[i] != '[') break;
                int depth = 0;
                for (; i < end; i++)
                {
                    if (masked[i] == '[') depth++;
                    else if (masked[i] == ']' && --depth == 0) { i++; break; }
                }
            }
            return i;
        }

        private static bool IsModifiers(string s)
        {
            foreach (string w in s.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                if (!Regex.IsMatch(w, "^(public|private|protected|internal|static|extern|unsafe)$")) return false;
            return true;
        }

        private static int IndexOfTopLevel(string s, char ch)
        {
            int depth = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '(' || c == '<' || c == '[') depth++;
                else if (c == ')' || c == '>' || c == ']') depth--;
                else if (c == ch && depth <= 0)
                {
                    if (ch == '=' && i + 1 < s.Length && (s[i + 1] == '=' || s[i + 1] == '>')) { i++; continue; }
                    return i;
                }
            }
            return -1;
        }

        private static IEnumerable<string> SplitTopLevel(string s)
        {
            int depth = 0, last = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '(' || c == '<' || c == '[') depth++;
                else if (c == ')' || c == '>' || c == ']') depth--;
                else if (c == ',' && depth == 0)
                {
                    yield return s.Substring(last, i - last).Trim();
                    last = i + 1;
                }
            }
            yield return s.Substring(last).Trim();
        }

        private static string Normalize(string s) => Regex.Replace(s ?? string.Empty, @"\s+", " ").Trim();
    }
}

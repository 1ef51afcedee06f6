// Stand-in for the ActiproSoftware SyntaxEditor 4.x core library, written for this project from its
// callers (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
// Navigation over a document's tokens: TokenCollection, TokenStream (by token index) and
// TextStream (by text offset).
using System;
using System.Collections;
using System.Collections.Generic;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>The tokens of a document, in order, the last one being the document end.</summary>
    public class TokenCollection : IEnumerable<IToken>
    {
        private readonly List<IToken> tokens;

        internal TokenCollection(Document document, List<IToken> tokens)
        {
            Document = document;
            this.tokens = tokens ?? new List<IToken>();
        }

        public Document Document { get; }
        public int Count => tokens.Count;
        public IToken this[int index] => tokens[index];

        /// <summary>Index of the token that holds the offset (the last token for offsets past the end).</summary>
        public int IndexOf(int offset)
        {
            if (tokens.Count == 0) return -1;
            int lo = 0, hi = tokens.Count - 1;
            if (offset <= tokens[0].StartOffset) return 0;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (tokens[mid].StartOffset <= offset) lo = mid; else hi = mid - 1;
            }
            // Skip back over zero-length tokens sitting at the same offset as a real one.
            while (lo > 0 && tokens[lo].Length == 0 && !tokens[lo].IsDocumentEnd && tokens[lo - 1].StartOffset == tokens[lo].StartOffset) lo--;
            return lo;
        }

        public int IndexOf(IToken token) => tokens.IndexOf(token);

        public IToken GetTokenAtOffset(int offset)
        {
            int i = IndexOf(offset);
            return i < 0 ? null : tokens[i];
        }

        public IEnumerator<IToken> GetEnumerator() => tokens.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => tokens.GetEnumerator();
    }

    /// <summary>Reads a document's tokens by position (token index).</summary>
    public class TokenStream
    {
        private readonly TokenCollection tokens;

        public TokenStream(TokenCollection tokens, int position = 0)
        {
            this.tokens = tokens;
            Position = position;
        }

        public Document Document => tokens.Document;
        public int Position { get; set; }
        public int Length => tokens.Count;

        /// <summary>True when the stream is past the last token or on the document end token.</summary>
        public bool IsDocumentEnd => Position >= tokens.Count || tokens[Position].IsDocumentEnd;

        public IToken Peek() => Position >= 0 && Position < tokens.Count ? tokens[Position] : null;

        public IToken Read()
        {
            IToken t = Peek();
            if (Position < tokens.Count) Position++;
            return t;
        }

        /// <summary>Steps back one token and returns it.</summary>
        public IToken ReadReverse()
        {
            if (Position <= 0) return null;
            Position--;
            return tokens[Position];
        }

        public IToken PeekReverse() => Position > 0 && Position - 1 < tokens.Count ? tokens[Position - 1] : null;
    }

    /// <summary>Reads a document by text offset, knowing the token at the offset.</summary>
    public class TextStream
    {
        private readonly Document document;
        private int offset;

        internal TextStream(Document document, int offset)
        {
            this.document = document;
            Offset = offset;
        }

        public Document Document => document;
        private TokenCollection Tokens => document.Tokens;

        public int Offset
        {
            get => offset;
            set => offset = Math.Max(0, Math.Min(document.Length, value));
        }

        public bool IsAtDocumentStart => offset == 0;
        public bool IsAtDocumentEnd => offset >= document.Length;

        /// <summary>The token that holds the offset.</summary>
        public IToken Token => Tokens.GetTokenAtOffset(offset);
        public int TokenIndex => Tokens.IndexOf(offset);
        public string TokenText => Token == null ? null : document.GetTokenText(Token);
        public bool IsAtTokenStart => Token != null && Token.StartOffset == offset;

        public void GoToCurrentTokenStart()
        {
            IToken t = Token;
            if (t != null) offset = t.StartOffset;
        }

        public void GoToCurrentTokenEnd()
        {
            IToken t = Token;
            if (t != null) offset = t.EndOffset;
        }

        /// <summary>Moves to the start of the token before the current one.</summary>
        public bool GoToPreviousToken()
        {
            int i = TokenIndex;
            if (i <= 0) return false;
            offset = Tokens[i - 1].StartOffset;
            return true;
        }

        /// <summary>Moves to the start of the token after the current one.</summary>
        public bool GoToNextToken()
        {
            int i = TokenIndex;
            if (i < 0 || i + 1 >= Tokens.Count) return false;
            offset = Tokens[i + 1].StartOffset;
            return true;
        }

        /// <summary>Moves to the start of the token before the offset and returns that token.</summary>
        public IToken ReadTokenReverse()
        {
            int i = TokenIndex;
            if (i < 0) return null;
            IToken t = Tokens[i];
            if (offset > t.StartOffset)
            {
                offset = t.StartOffset;
                return t;
            }
            if (i == 0) return null;
            t = Tokens[i - 1];
            offset = t.StartOffset;
            return t;
        }

        /// <summary>Returns the token at the offset and moves to its end.</summary>
        public IToken ReadToken()
        {
            IToken t = Token;
            if (t == null) return null;
            offset = Math.Max(t.EndOffset, Math.Min(document.Length, offset + (t.Length == 0 ? 1 : 0)));
            return t;
        }

        /// <summary>From a paired end token, moves back to the start of its matching start token.</summary>
        public bool GoToPreviousMatchingToken(IToken token)
        {
            if (token == null || (token.MatchingTokenID == 0 && !token.IsPairedStart && !token.IsPairedEnd)) return false;
            int i = Tokens.IndexOf(token);
            if (i < 0) i = Tokens.IndexOf(token.StartOffset);
            int depth = 0;
            for (int j = i - 1; j >= 0; j--)
            {
                IToken t = Tokens[j];
                if (t.ID == token.ID) depth++;
                else if (t.ID == token.MatchingTokenID)
                {
                    if (depth == 0) { offset = t.StartOffset; return true; }
                    depth--;
                }
            }
            return false;
        }

        /// <summary>From a paired start token, moves forward to the start of its matching end token.</summary>
        public bool GoToNextMatchingToken(IToken token)
        {
            if (token == null || (token.MatchingTokenID == 0 && !token.IsPairedStart && !token.IsPairedEnd)) return false;
            int i = Tokens.IndexOf(token);
            if (i < 0) i = Tokens.IndexOf(token.StartOffset);
            int depth = 0;
            for (int j = i + 1; j < Tokens.Count; j++)
            {
                IToken t = Tokens[j];
                if (t.ID == token.ID) depth++;
                else if (t.ID == token.MatchingTokenID)
                {
                    if (depth == 0) { offset = t.StartOffset; return true; }
                    depth--;
                }
            }
            return false;
        }

        public char Read()
        {
            if (offset >= document.Length) return '\0';
            return document.Text[offset++];
        }

        public char Peek() => offset < document.Length ? document.Text[offset] : '\0';
    }
}

// Stand-in for the ActiproSoftware SyntaxEditor 4.x core library, written for this project from its
// callers (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
using System;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>A range of offsets in a document; a "deleted" range has offsets of -1.</summary>
    [Serializable]
    public struct TextRange : IEquatable<TextRange>
    {
        private readonly int startOffset;
        private readonly int endOffset;

        public TextRange(int offset) : this(offset, offset) { }

        public TextRange(int startOffset, int endOffset)
        {
            this.startOffset = startOffset;
            this.endOffset = endOffset;
        }

        public static TextRange Deleted => new TextRange(-1, -1);

        public int StartOffset => startOffset;
        public int EndOffset => endOffset;
        public int FirstOffset => Math.Min(startOffset, endOffset);
        public int LastOffset => Math.Max(startOffset, endOffset);
        public int Length => endOffset - startOffset;
        public int AbsoluteLength => Math.Abs(endOffset - startOffset);
        public bool IsDeleted => startOffset < 0 || endOffset < 0;
        public bool IsZeroLength => startOffset == endOffset;

        /// <summary>True when the offset lies within the range (both ends included).</summary>
        public bool Contains(int offset) => !IsDeleted && offset >= FirstOffset && offset <= LastOffset;

        public bool Contains(TextRange range) => Contains(range.FirstOffset) && Contains(range.LastOffset);

        public bool OverlapsWith(TextRange range) =>
            !IsDeleted && !range.IsDeleted && FirstOffset < range.LastOffset && range.FirstOffset < LastOffset;

        public bool Equals(TextRange other) => startOffset == other.startOffset && endOffset == other.endOffset;
        public override bool Equals(object obj) => obj is TextRange r && Equals(r);
        public override int GetHashCode() => (startOffset * 397) ^ endOffset;
        public static bool operator ==(TextRange a, TextRange b) => a.Equals(b);
        public static bool operator !=(TextRange a, TextRange b) => !a.Equals(b);
        public override string ToString() => IsDeleted ? "{Deleted}" : "{" + startOffset + "-" + endOffset + "}";
    }
}

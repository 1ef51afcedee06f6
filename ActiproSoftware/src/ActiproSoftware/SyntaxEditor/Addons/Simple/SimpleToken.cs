using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple {

	/// <summary>
    /// Represents a token that is used by language with the Actipro SyntaxEditor.
	/// </summary>
    internal class SimpleToken : MergableToken {

        /// <summary>
        /// Initializes a new instance of the SimpleToken class.
        /// </summary>
        /// <param name="startOffset">The offset at which the token begins.</param>
        /// <param name="length">The length of the token, in characters.</param>
        /// <param name="lexicalParseFlags">A <see cref="LexicalParseFlags"/> enumeration indicating lexical parse information about the token.</param>
        /// <param name="parentToken">The parent <see cref="IToken"/> to be used for nested tokens.</param>
        /// <param name="lexicalParseData">The lexical parse data associated with this token.</param>
        public SimpleToken(int startOffset, int length, LexicalParseFlags lexicalParseFlags, IToken parentToken, ITokenLexicalParseData lexicalParseData) : base(startOffset, length, lexicalParseFlags, parentToken, lexicalParseData) {}

		/// <summary>
		/// Returns a clone of the TokenBase.
		/// </summary>
		/// <param name="startOffset">The start offset to use for the clone.</param>
		/// <param name="length">The length to use for the clone.</param>
		/// <returns>The cloned TokenBase.</returns>
		public override IToken Clone(int startOffset, int length) {
			// The clone has the new offset and length but carries over the flags, parent and parse
			// data, which also holds the token ID.
			return new SimpleToken(startOffset,length,this.LexicalParseFlags,this.ParentToken, this.LexicalParseData);
		}

		/// <summary>
		/// Gets whether the token represents a comment.
		/// </summary>
		public override bool IsComment {
			get {
				switch ((SimpleTokenId)this.ID) {
					case SimpleTokenId.BlockComment:
					case SimpleTokenId.LineComment:
						return true;
					default:
						return false;
				}
			}
		}

        /// <summary>
        /// Gets whether the token represents the document end.
        /// </summary>
        public override bool IsDocumentEnd {
            get {
                return (this.ID == (int) SimpleTokenID.DocumentEnd);
            }
        }

		/// <summary>
		/// Gets whether the token represents invalid text.
		/// </summary>
		public override bool IsInvalid {
			get {
				return (this.ID == (int)SimpleTokenID.Invalid);
			}
		}

		/// <summary>
		/// Gets whether the token represents the end of a paired token.
		/// </summary>
		public override bool IsPairedEnd {
			get {
				// Only braces and parentheses count as pairs; square brackets have IDs but are
				// never matched.
				switch ((SimpleTokenId)this.ID) {
					case SimpleTokenId.RightBrace:
					case SimpleTokenId.RightParenthesis:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Gets whether the token represents the start of a paired token.
		/// </summary>
		public override bool IsPairedStart {
			get {
				switch ((SimpleTokenId)this.ID) {
					case SimpleTokenId.LeftBrace:
					case SimpleTokenId.LeftParenthesis:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Gets whether the token represents white space.
		/// </summary>
		public override bool IsWhitespace {
			get {
				switch ((SimpleTokenId)this.ID) {
					// The document end counts as whitespace, so scans that skip whitespace also
					// skip past it.
					case SimpleTokenId.DocumentEnd:
					case SimpleTokenId.NewLine:
					case SimpleTokenId.Whitespace:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Gets the unique string key that identifies the token type in a manner friendly for persistence.
		/// </summary>
		public override string Key {
			get {
				// The key is the enum member name, so renaming a SimpleTokenId member changes the
				// key that is persisted.
				return EnumUtility.GetValueName((SimpleTokenId)this.ID);
			}
		}

		/// <summary>
		/// Gets the ID of the token type that serves as a matching pair to the current token.
		/// </summary>
		public override int MatchingTokenID {
			get {
				switch ((SimpleTokenId)this.ID) {
					case SimpleTokenId.RightBrace:
						return (int)SimpleTokenId.LeftBrace;
					case SimpleTokenId.RightParenthesis:
						return (int)SimpleTokenId.LeftParenthesis;
					case SimpleTokenId.LeftBrace:
						return (int)SimpleTokenId.RightBrace;
					case SimpleTokenId.LeftParenthesis:
						return (int)SimpleTokenId.RightParenthesis;
					default:
						// A value of 0 means the token has no matching pair.
						return 0;
				}
			}
		}

		/// <summary>
		/// Returns a string representation of the TokenBase.
		/// </summary>
		/// <returns>A string representation.</returns>
		public override string ToString() {
			return this.ToString(String.Empty);
		}

	}
}

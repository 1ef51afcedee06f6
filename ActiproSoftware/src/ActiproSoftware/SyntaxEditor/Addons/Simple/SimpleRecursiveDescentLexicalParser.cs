namespace ActiproSoftware.SyntaxEditor.Addons.Simple {
	/// <summary>
	/// Represents a recursive descent lexical parser for the Simple language.
	/// </summary>
	internal class SimpleRecursiveDescentLexicalParser : ParserGenerator.MergableRecursiveDescentLexicalParser {

		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleRecursiveDescentLexicalParser"/> class.
		/// </summary>
		/// <param name="language">The language this parser operates against.</param>
		/// <param name="manager">The <see cref="MergableLexicalParserManager"/> that owns this instance.</param>
		public SimpleRecursiveDescentLexicalParser(SimpleSyntaxLanguage language, MergableLexicalParserManager manager) : base(language, manager) {
		}

		/// <summary>
		/// Gets the next token in the stream.
		/// </summary>
		/// <returns>An <see cref="IToken"/> that represents the next token.</returns>
		protected override IToken GetNextTokenCore() {
			
			IToken token = null;
			
			int tokenStart = this.TextBufferReader.Offset;
			while (!this.IsAtEnd) {

				// Get the next token from the buffer
				token = this.Manager.GetNextToken();

				// In the default state, whitespace, line terminators and comments are skipped, and
				// the first other token is returned to the parser.
				if (token.LexicalState == ((SyntaxLanguage)this.Language).DefaultLexicalState) {
					switch (token.ID) {
						case SimpleTokenID.Whitespace:
						case SimpleTokenID.LineTerminator:
						case SimpleTokenID.SingleLineComment:
						case SimpleTokenID.MultiLineComment:
							break;
							
						default:
							return token;
					}
				}
				
				else {
					// Tokens from another lexical state are returned only if they begin an
					// outlining region. All others are skipped.
					if (token.HasFlag(LexicalParseFlags.BeginsOutliningRegion))
						return token;
				}
				
				// This records where the skipped trivia ended, so the end-of-document token starts
				// after it.
				tokenStart = this.TextBufferReader.Offset;
			}
			
			// We didn't find anything
			if (this.Token != null)
				return ((SyntaxLanguage)this.Language).CreateDocumentEndToken(tokenStart, this.Token.LexicalState);
			else
				return ((SyntaxLanguage)this.Language).CreateDocumentEndToken(tokenStart, ((SyntaxLanguage)this.Language).DefaultLexicalState);
		}
	}
}

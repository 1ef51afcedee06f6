using System;
using System.Collections;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple {

	/// <summary>
	/// Represents a simple lexical parser.
	/// </summary>
	internal class SimpleLexicalParser : IMergableLexicalParser {

		bool				caseSensitive;
		/// <summary>
		/// Keys are token names in lowercase, mapped to token IDs.
		/// </summary>
		Hashtable			keywords = new Hashtable();
	
		// Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleLexicalParser"/> class.
		/// </summary>
		/// <param name="caseSensitive">Case sensitive.</param>
		public SimpleLexicalParser(bool caseSensitive) {
			this.caseSensitive = caseSensitive;
			// Only the IDs strictly between the start and end markers are keywords, so 11 to 13
			// are registered. Their names come from the constant names by reflection.
			for (int i = SimpleTokenID.KeywordStart + 1; i < SimpleTokenID.KeywordEnd; i++) {
				this.keywords.Add(SimpleTokenID.GetTokenKey(i).ToLower(), i);
			}
		}

		public ITokenLexicalParseData GetLexicalStateDefaultTokenLexicalParseData(ITextBufferReader reader, ILexicalState lexicalState) {
			reader.Read();

			return new LexicalStateAndIDTokenLexicalParseData(lexicalState, (byte)lexicalState.DefaultTokenID);
		}

		/// <summary>
		/// Gets the next token matching in the specified buffer and lexical state.
		/// </summary>
		/// <param name="reader">The buffer reader from which to get the next token.</param>
		/// <param name="lexicalState">The lexical state to use to get the next token.</param>
		/// <param name="lexicalParseData">
		/// When this method returns <see cref="MatchType.ExactMatch"/> or <see cref="MatchType.PartialMatch"/>, 
		/// contains the token lexical parse data for the token.
		/// </param>
		/// <returns>A value indicating the type of match, if any, made by this parser.</returns>
		public MatchType GetNextTokenLexicalParseData(ITextBufferReader reader, ILexicalState lexicalState, ref ITokenLexicalParseData lexicalParseData) {
			int tokenID = SimpleTokenID.Invalid;

			char ch = reader.Read();

			if ((char.IsLetter(ch)) || (ch == '_')) {
				tokenID = this.ParseIdentifier(reader, ch);
			}
			else if ((ch == '\n') || (char.IsWhiteSpace(ch))) {

				if (ch == '\n') {
					tokenID = SimpleTokenID.LineTerminator;
				}
				else {
					// A run of whitespace stops before '\n' so that line breaks stay separate
					// LineTerminator tokens.
					while ((reader.Peek() != '\n') && (char.IsWhiteSpace(reader.Peek()))) {
						reader.Read();
					}
					tokenID = SimpleTokenID.Whitespace;
				}
			}
			else {
				switch (ch) {
					case '(':
						tokenID = SimpleTokenID.OpenParenthesis;
						break;

					case ')':
						tokenID = SimpleTokenID.CloseParenthesis;
						break;

					case ',':
						tokenID = SimpleTokenID.Comma;
						break;

					case '/':
						tokenID = SimpleTokenID.Division;

						// Check for multi-line comments
						if (reader.Peek() == '*')
							tokenID = this.ParseMultiLineComment(reader);

						// Check for single-line comments
						else if (reader.Peek() == '/')
							tokenID = this.ParseSingleLineComment(reader);

						break;

					case ';':
						tokenID = SimpleTokenID.SemiColon;
						break;

					case '{':
						tokenID = SimpleTokenID.OpenCurlyBrace;
						break;

					case '}':
						tokenID = SimpleTokenID.CloseCurlyBrace;
						break;

					case '=':
						if (reader.Peek() == '=') {
							reader.Read();
							tokenID = SimpleTokenID.Equality;
						}
						else
							tokenID = SimpleTokenID.Assignment;
						break;

					case '!':
						// A lone '!' leaves the ID as Invalid, so it reports no match.
						if (reader.Peek() == '=') {
							reader.Read();
							tokenID = SimpleTokenID.Inequality;
						}
						break;

					case '+':
						tokenID = SimpleTokenID.Addition;
						break;

					case '-':
						tokenID = SimpleTokenID.Subtraction;
						break;

					case '*':
						tokenID = SimpleTokenID.Multiplication;
						break;

					default:
						// Check for numbers
						if ((ch >= '0') && (ch <= '9'))
							tokenID = this.ParseNumber(reader, ch);
						break;
				}
			}

			if (tokenID != SimpleTokenID.Invalid) {
				lexicalParseData = new LexicalStateAndIDTokenLexicalParseData(lexicalState, (byte)tokenID);
				return MatchType.ExactMatch;
			}
			else {
				// The reader is stepped back one character on no match, so the character is left
				// in place for another parser.
				reader.ReadReverse();
				return MatchType.NoMatch;
			}
		}

		protected virtual int ParseIdentifier(ITextBufferReader reader, char ch) {
			// The first character has already been read, so the token starts one character back.
			int start = reader.Offset - 1;
			while (!reader.IsAtEnd) {
				char next = reader.Read();

				if ((!char.IsLetterOrDigit(next)) && (next != '_')) {
					// The character that ended the identifier is put back so it becomes the next
					// token.
					reader.ReadReverse();
					break;
				}
			}
			// A name that starts with an underscore is never looked up as a keyword.
			if (char.IsLetter(ch)) {
				object keywordValue;
				
				// In case-sensitive mode the text is looked up as written. The keys are lowercase,
				// so only all-lowercase spellings match a keyword.
				if (this.caseSensitive)
					keywordValue = this.keywords[reader.GetSubstring(start, reader.Offset - start)];
				else
					keywordValue = this.keywords[reader.GetSubstring(start, reader.Offset - start).ToLower()];
				
				if (keywordValue != null) {
					return (int)keywordValue;
				}
				else {
					return SimpleTokenID.Identifier;
				}
			}
			return SimpleTokenID.Identifier;
		}

		protected virtual int ParseMultiLineComment(ITextBufferReader reader) {
			reader.Read();
			// An unterminated comment runs to the end of the buffer.
			while (reader.Offset < reader.Length) {
				if (reader.Peek() == '*') {
					if (reader.Offset + 1 < reader.Length) {
						if (reader.Peek(2) == '/') {
							reader.Read();
							reader.Read();
							break;
						}
					}
					else {
						reader.Read();
						break;
					}
				}
				reader.Read();
			}
			return SimpleTokenID.MultiLineComment;
		}
		
		protected virtual int ParseNumber(ITextBufferReader reader, char ch) {
			// Only digits are consumed. No sign or decimal point is accepted.
			while (char.IsNumber(reader.Peek())) {
				reader.Read();
			}

			return SimpleTokenID.Number;
		}

		protected virtual int ParseSingleLineComment(ITextBufferReader reader) {
			// The second '/' is consumed. The line terminator is left behind as its own token.
			reader.Read();
			while ((!reader.IsAtEnd) && (reader.Peek() != '\n')) {
				reader.Read();
			}
			return SimpleTokenID.SingleLineComment;
		}

	}
}

using System;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.ParserGenerator;
using ActiproSoftware.SyntaxEditor.Addons.Simple.Ast;


namespace ActiproSoftware.SyntaxEditor.Addons.Simple {
	/// <summary>
	/// Provides a semantic parser to the Simple language.
	/// </summary>
	internal class SimpleSemanticParser : RecursiveDescentSemanticParser {
		
		// These constants are for multilevel-match arrays
		private const bool Y = true;
		private const bool n = false;

		// The current CompilationUnit being populated with semantic information
		private CompilationUnit compilationUnit;

		// This field is used to keep track of matching curly braces - deemed more robust than bracket matching
		private int curlyBraceLevel = 0;

		/// <summary>
		/// Initializes a new instance of the <c>SimpleSemanticParser</c> class.
		/// </summary>
		/// <param name="lexicalParser">An <see cref="IRecursiveDescentLexicalParser" /> interface.</param>
		public SimpleSemanticParser(IRecursiveDescentLexicalParser lexicalParser) : base(lexicalParser) {}

		#region MultiMatchSets
		
		/// <summary>
		/// Row 0 decides whether a statement may start and row 1 whether to keep matching
		/// statements; the two rows are equal, so the inner loop runs exactly as long as the outer
		/// test would accept the token.
		/// </summary>
		private static bool[,] multiMatchSets = new bool[,] {
			{ n, n, n, n, n, n, n, n, n, Y, n, n, Y, Y, n, n, Y, n, n, n, n, Y, n, n, n, n, n, n, n, n, n },
			{ n, n, n, n, n, n, n, n, n, Y, n, n, Y, Y, n, n, Y, n, n, n, n, Y, n, n, n, n, n, n, n, n, n }
		};

		#endregion

		#region AdvanceToNext

		/// <summary>
		/// Advances the parser to the next token.
		/// </summary>
		/// <returns>The next token, or null if there are not additional tokens.</returns>
		protected override IToken AdvanceToNext() {
			
			// overridden so that we can keep track of the curly brace level
			
			IToken token = base.AdvanceToNext();
			// Tokens that mark a change of language are not counted, so a brace token ID from
			// another language can never shift the nesting level.
			if (!base.TokenIsLanguageChange(token)) {
				// Every token the parser moves past goes through this override, so curlyBraceLevel
				// always matches the braces consumed so far, whichever Match or skip loop consumed
				// them.
				switch (token.ID) {
					case (int)SimpleTokenId.OpenCurlyBrace:
						curlyBraceLevel++;
						break;
					case (int)SimpleTokenId.CloseCurlyBrace:
						curlyBraceLevel--;
						break;
				}
			}
			
			return token;
		}

		/// <summary>
		/// Skips any contiguous tokens until a close curly brace is found at the target curly brace level.
		/// </summary>
		/// <param name="openCurlyBraceLevel">A <see cref="System.Int32" /> containing the curly brace level for which a close curly brace is sought.</param>
		/// <param name="movePast">
		/// <see langword="true" /> if the parser should move to the next contiguous token after the close curly brace is found;
		/// otherwise <see langword="false" />.
		/// </param>
		private void AdvanceToNextCloseCurlyBrace(int openCurlyBraceLevel, bool movePast) {
			
			while (!this.IsAtEnd) {
				// Advance to the next curly brace token
				this.AdvanceToNext(
					(int)SimpleTokenId.OpenCurlyBrace,
					(int)SimpleTokenId.CloseCurlyBrace
				);

				// Stop if a close curly brace is found at the same level as the open curly brace
				if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.CloseCurlyBrace) && (curlyBraceLevel <= openCurlyBraceLevel + 1)) {
					break;
				}

				// Advance past the token
				this.AdvanceToNext();
			}

			// Advance past the close curly brace
			if (movePast) {
				// The close brace is only consumed when the loop stopped on one; at end of input
				// there is nothing to move past.
				if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.CloseCurlyBrace)) {
					this.AdvanceToNext();
				}
			}
		}
		#endregion

		/// <summary>
		/// Gets the compilation unit being populated with semantic information.
		/// </summary>
		/// <value>A <see cref="CompilationUnit" /> object.</value>
		public CompilationUnit CompilationUnit {
			get { return compilationUnit; }
		}

		#region ReportSyntaxError
		/// <summary>
		/// Reports a syntax error.
		/// </summary>
		/// <param name="textRange">A <see cref="TextRange" /> indicating the range of the syntax error being reported.</param>
		/// <param name="message">The syntax error message being reported.</param>
		protected override void ReportSyntaxError(TextRange textRange, string message) {
			
			// handle cascading errors, i.e., ignore them
			if (compilationUnit.SyntaxErrors.Count > 0) {
				// Only the most recent error is compared, so a repeat at the same start offset is
				// dropped only when no other error was added in between.
				if (((SyntaxError)compilationUnit.SyntaxErrors[compilationUnit.SyntaxErrors.Count - 1]).TextRange.StartOffset == textRange.StartOffset) {
					return;
				}
			}
			
			// Add the syntax error
			compilationUnit.SyntaxErrors.Add(new SyntaxError(textRange, message));
		}
		#endregion

		#region Entry Point
		
		/// <summary>
		/// Performs the semantic parsing of the Simple code, populating the <see cref="CompilationUnit" />.
		/// </summary>
		public void Parse() {
			MatchCompilationUnit();
		}

		#endregion

		#region MatchCompilationUnit

		/// <summary>
		/// Performs a one-or-more match for a Simple compilation unit using a recursive-descent methodology.
		/// </summary>
		protected virtual bool MatchCompilationUnit() {
			
			// Start the curly brace level
			curlyBraceLevel = 0;
			
			// Create the node and set its initial offset
			compilationUnit = new CompilationUnit();
			// The lookahead is read before any token is consumed, so the unit starts at the first
			// token of the document.
			compilationUnit.StartOffset = base.LookAheadToken.StartOffset;
			
			bool syntaxError = false;
			while (!base.IsAtEnd) {
				
				// Match function declaration
				if (base.TokenIs(base.LookAheadToken, (int)SimpleTokenId.FunctionKeyword)) {
					syntaxError = false;
					// Consecutive declarations are matched here without going back to the outer
					// check; a declaration that returns false after consuming "function" leaves
					// the lookahead on another token and hands control back to the outer loop.
					while (base.TokenIs(base.LookAheadToken, (int)SimpleTokenId.FunctionKeyword)) {
						MatchFunctionDeclaration();
					}
				}
				else {
					// Only the first unexpected token in a run reports an error; the rest are
					// skipped quietly until the next "function" keyword clears the flag.
					if (!syntaxError) {
						base.ReportSyntaxError(LanguageResources.SD_ExpectedFunctionDeclaration_Text);
						syntaxError = true;
					}
					// Advancing one token per pass guarantees the loop reaches the end of input
					// instead of spinning on the same token.
					this.AdvanceToNext();
				}
			}
			
			// Update the end offset of the node
			compilationUnit.EndOffset = base.LookAheadToken.EndOffset;
			
			return true;
		}
		#endregion

		#region MatchFunctionDeclaration

		/// <summary>
		/// Performs a match for a Simple function declaration using a recursive-descent methodology.
		/// </summary>
		protected virtual bool MatchFunctionDeclaration() {
			
			// Create the function being defined
			FunctionDeclaration functionDeclaration = new FunctionDeclaration();
			functionDeclaration.StartOffset = base.LookAheadToken.StartOffset;
			
			// Match "function"
			if (!this.Match((int)SimpleTokenId.FunctionKeyword)) return false;
			
			// Match the function's name
			Identifier functionName;
			if (!this.MatchIdentifier(out functionName)) return false;
			
			// Match open parenthesis
			if (!this.Match((int)SimpleTokenId.OpenParenthesis)) return false;
			
			// Add the function declaration to the compilation unit now so that it is in the SyntaxEditor's collection regardless of syntax errors
			functionDeclaration.Name = functionName;
			// The declaration is added before the parameters and body are matched, so a later
			// failure still leaves it in the collection with its name and start offset set; a
			// failure before this point leaves no entry at all.
			compilationUnit.Functions.Add(functionDeclaration);
			
			// Match parameter list
			AstNodeList parameters = null;
			if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.Identifier)) {
				// A parameter list is only attempted when an identifier follows "(", so "()"
				// leaves parameters null and adds nothing.
				if (!this.MatchFunctionParameterList(out parameters)) return false;
			}
			
			// Move past the close parenthesis
			this.Match((int)SimpleTokenId.CloseParenthesis);
			
			// Update function declaration with parameters
			if (parameters != null) {
				functionDeclaration.Parameters.AddRange(parameters.ToArray());
			}
			
			// Mark the start of the function body
			functionDeclaration.BlockStartOffset = this.LookAheadToken.StartOffset;
			
			// Match the function body
			Statement f;
			this.MatchBlock(out f);
			// MatchBlock always assigns a BlockStatement before it can return false, so this cast
			// holds even when the open brace is missing.
			functionDeclaration.BlockStatement = (BlockStatement)f;
			
			// Mark the end of the function body
			functionDeclaration.BlockEndOffset = base.Token.EndOffset;
			
			// Lastly, update the function declaration's end offset
			functionDeclaration.EndOffset = base.Token.EndOffset;
			return true;
		}
		#endregion

		#region MatchIdentifier

		/// <summary>
		/// Performs a recursive-descent match for an identifier.
		/// </summary>
		protected virtual bool MatchIdentifier(out Identifier identifier) {
			
			// Assume no match
			identifier = null;
			
			// Move past the identifier
			if (!this.Match((int)SimpleTokenId.Identifier)) return false;
			
			// Create the identifier based on its name and source range
			identifier = new Identifier(base.TokenText, base.Token.TextRange);
			
			// Return success
			return true;
		}
		#endregion

		#region MatchFunctionParameterList

		/// <summary>
		/// Performs a match for a Simple function parameter list using a recursive-descent methodology.
		/// </summary>
		protected virtual bool MatchFunctionParameterList(out AstNodeList parameterList) {
			
			// Create the parameter list to be filled
			parameterList = new AstNodeList(null);
			
			// Match first parameter, required
			Identifier parameter;
			if (!this.MatchIdentifier(out parameter)) return false;
			parameterList.Add(parameter);
			
			// Match any subsequent parameters separated by commas
			while (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.Comma)) {
			
				// Skip the comma
				if (!this.Match((int)SimpleTokenId.Comma)) return false;
				
				// Match the parameter
				if (this.MatchIdentifier(out parameter)) {
					// A missing identifier after a comma is not fatal; the comma is consumed and
					// the list keeps what it had, so "a, , b" yields two parameters.
					parameterList.Add(parameter);
				}
			}
			
			// Return success
			return true;
		}
		#endregion

		#region MatchStatement

		/// <summary>
		/// Performs a match for a Simple statement using a recursive-descent methodology.
		/// </summary>
		protected virtual bool MatchStatement(out Statement statement) {
			
			// Initialize variables
			statement = null;
			// The start is captured before any token is consumed so each statement's range covers
			// its first token through the last token matched.
			int startPosition = this.LookAheadToken.StartOffset;
			
			// Handle open curly brace representing a block
			if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.OpenCurlyBrace)) {
				if (!this.MatchBlock(out statement)) return false;
			}
			
			// Handle empty statement
			else if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.Semicolon)) {
				// The semicolon token itself gives the range of the empty statement.
				if (!this.Match((int)SimpleTokenId.Semicolon)) return false;
				statement = new EmptyStatement(base.Token.TextRange);
			}
			
			// Handle return statement
			else if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.ReturnKeyword)) {
				
				// Match "return"
				Identifier returnKeyword = null;
				if (!this.Match((int)SimpleTokenId.ReturnKeyword)) return false;
				// The return value must be a single identifier; a literal or expression after
				// "return" fails the statement.
				if (!this.MatchIdentifier(out returnKeyword)) return false;
				
				// Match the trailing semicolon; no syntax error required if it is missing
				this.Match((int)SimpleTokenId.Semicolon);
				
				// Initialize the return statement
				statement = new ReturnStatement(new SimpleName(returnKeyword.Text, returnKeyword.TextRange), new TextRange(startPosition, base.Token.EndOffset));
			}
			
			// Handle variable assignment
			else if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.Identifier)) {
			
				// Match the variable identifier and assignment operator
				Identifier variable = null;
				Expression initExpr = null;
				if (!this.MatchIdentifier(out variable)) return false;
				if (!this.Match((int)SimpleTokenId.EqualOperator)) return false;
				
				// Match the expression
				if (!this.MatchExpression(out initExpr)) return false;
				
				// Match the trailing semicolon; no syntax error required if it is missing
				this.Match((int)SimpleTokenId.Semicolon);
				
				// Initialize the statement
				statement = new AssignmentStatement(variable, initExpr, new TextRange(startPosition, base.Token.EndOffset));
			}
			
			// Handle if statement
			else if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.IfKeyword)) {
				
				// Match "if"
				Expression expression = null;
				if (!this.Match((int)SimpleTokenId.IfKeyword)) return false;
				
				// Match the condition
				if (!this.MatchExpression(out expression)) return false;
				
				// Match the trailing semicolon; no syntax error required if it is missing
				this.Match((int)SimpleTokenId.Semicolon);
				
				// Initialize the if statement
				statement = new IfStatement(expression, new TextRange(startPosition, base.Token.EndOffset));
			}
			
			// Not a valid statement
			else {
				return false;
			}
			
			// Return success
			return true;
		}
		#endregion

		#region MatchBlock

		/// <summary>
		/// Performs a match for a Simple block of statements using a recursive-descent methodology.
		/// </summary>
		protected virtual bool MatchBlock(out Statement block) {
			
			// Create the block to be filled
			block = new BlockStatement();
			block.StartOffset = base.LookAheadToken.StartOffset;
			
			// Match opening curly brace
			Statement statement;
			// The level must be read before Match consumes the open brace, because AdvanceToNext
			// raises curlyBraceLevel as the brace is passed.
			int openCurlyBraceLevel = curlyBraceLevel;
			if (!Match((int)SimpleTokenId.OpenCurlyBrace)) return false;
			
			// Match any subsequent statements 
			bool syntaxError = false;
			while (!this.IsAtEnd) {
				
				// Handle close curly brace
				if (base.TokenIs(this.LookAheadToken, (int)SimpleTokenId.CloseCurlyBrace) && (curlyBraceLevel == openCurlyBraceLevel + 1)) {
					break;
				}
				
				// Handle valid statements
				else if (IsInMultiMatchSet(0, this.LookAheadToken)) {
					syntaxError = false;
					// When MatchStatement fails without consuming anything, the extra
					// AdvanceToNext below is what moves the parser on; a close brace is left in
					// place so the outer loop can test it against the block level.
					while (IsInMultiMatchSet(1, this.LookAheadToken)) {

						// Match the statement
						if (!MatchStatement(out statement)) {
							if (!base.TokenIs(this.LookAheadToken, (int)SimpleTokenId.CloseCurlyBrace)) {
								this.AdvanceToNext();
							}
						}
						else {
							((BlockStatement)block).Statements.Add(statement);
						}
					}
				}
				
				// Handle syntax errors
				else {
					// As in the compilation unit, one error is reported per run of unexpected
					// tokens and a later valid statement resets the flag.
					if (!syntaxError) {
						base.ReportSyntaxError(LanguageResources.SD_ExpectedStatementOrCloseCurlyBrace_Text);
						syntaxError = true;
					}
					this.AdvanceToNext();
				}
			}
			
			// Match the close curly brace
			this.Match((int)SimpleTokenId.CloseCurlyBrace);
			
			// Update the offset
			block.EndOffset = base.Token.EndOffset;
			
			// Return success
			return true;
		}
		#endregion

		#region MatchExpression

		/// <summary>
		/// Performs a match for a Simple expression using a recursive-descent methodology.
		/// </summary>
		protected virtual bool MatchExpression(out Expression expression) {
			if (!this.MatchEqualityExpression(out expression)) return false;
			return true;
		}
		#endregion

		#region MatchEqualityExpression

		/// <summary>
		/// Performs a match for an equality expression using a recursive-descent methodology.
		/// </summary>
		protected virtual bool MatchEqualityExpression(out Expression expression) {
			
			// Match the left operand, then any trailing parts of the expression
			int startOffset = this.LookAheadToken.StartOffset;
			if (this.MatchAdditiveExpression(out expression)) {
				while (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.EqualityOperator) || this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.InequalityOperator)) {
					
					// Match the operator
					Expression rightOperand;
					OperatorType operatorType = OperatorType.None;
					if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.EqualityOperator)) {
						if (!this.Match((int)SimpleTokenId.EqualityOperator)) return false; // should never happen
						operatorType = OperatorType.Equality;
					}
					else if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.InequalityOperator)) {
						if (!this.Match((int)SimpleTokenId.InequalityOperator)) return false; // should never happen
						operatorType = OperatorType.Inequality;
					}
					else {
						return false;
					}
					
					// Match the right operand
					if (!this.MatchEqualityExpression(out rightOperand)) return false;

					// Initialize the expression
					expression = new BinaryExpression(operatorType, expression, rightOperand, new TextRange(startOffset, base.Token.EndOffset));
				}
			}
			else {
				return false;
			}
			
			// Return success
			return true;
		}
		#endregion

		#region MatchAdditiveExpression

		/// <summary>
		/// Performs a match for an additive expression using a recursive-descent methodology.
		/// </summary>
		protected virtual bool MatchAdditiveExpression(out Expression expression) {
			
			// Match the left operand, then any trailing parts of the expression
			int startOffset = this.LookAheadToken.StartOffset;
			if (this.MatchMultiplicativeExpression(out expression)) {
				while (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.AdditionOperator) || this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.SubtractionOperator)) {
					
					// Match the operator
					Expression rightOperand;
					OperatorType operatorType = OperatorType.None;
					if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.AdditionOperator)) {
						if (!this.Match((int)SimpleTokenId.AdditionOperator)) return false; // should never happen
						operatorType = OperatorType.Addition;
					}
					else if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.SubtractionOperator)) {
						if (!this.Match((int)SimpleTokenId.SubtractionOperator)) return false; // should never happen
						operatorType = OperatorType.Subtraction;
					}
					else {
						return false;
					}
					
					// Match the right operand
					if (!this.MatchAdditiveExpression(out rightOperand)) return false;

					// Initialize the expression
					expression = new BinaryExpression(operatorType, expression, rightOperand, new TextRange(startOffset, base.Token.EndOffset));
				}
			}
			else {
				return false;
			}
			
			// Return success
			return true;
		}
		#endregion

		#region MatchMultiplicativeExpression

		/// <summary>
		/// Performs a match for a multiplicative expression using a recursive-descent methodology.
		/// </summary>
		protected virtual bool MatchMultiplicativeExpression(out Expression expression) {
			
			// Match the left operand, then any trailing parts of the expression
			int startOffset = this.LookAheadToken.StartOffset;
			if (this.MatchPrimaryExpression(out expression)) {
				while (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.MultiplicationOperator) || this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.DivisionOperator)) {
					
					// Match the operator
					Expression rightOperand;
					OperatorType operatorType = OperatorType.None;
					if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.MultiplicationOperator)) {
						if (!this.Match((int)SimpleTokenId.MultiplicationOperator)) return false; // should never happen
						operatorType = OperatorType.Multiplication;
					}
					else if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.DivisionOperator)) {
						if (!this.Match((int)SimpleTokenId.DivisionOperator)) return false; // should never happen
						operatorType = OperatorType.Division;
					}
					else {
						return false;
					}
					
					// Match the right operand
					if (!this.MatchMultiplicativeExpression(out rightOperand)) return false;

					// Initialize the expression
					expression = new BinaryExpression(operatorType, expression, rightOperand, new TextRange(startOffset, base.Token.EndOffset));
				}
			}
			else {
				return false;
			}
			
			// Return success
			return true;
		}
		#endregion

		#region MatchPrimaryExpression

		/// <summary>
		/// Performs a match for a primary expression using a recursive-descent methodology.
		/// </summary>
		protected virtual bool MatchPrimaryExpression(out Expression expression) {
			
			// Assume failure
			expression = null;
			int startOffset = this.LookAheadToken.StartOffset;
			
			// Match a literal, an identifier or a function call; no syntax errors if not present
			if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.Literal)) {
				if (!this.Match((int)SimpleTokenId.Literal)) return false; // not necessary
				int number;
				if (!int.TryParse(base.TokenText, out number)) { this.ReportSyntaxError(base.Token.TextRange, LanguageResources.SD_IntegerLiteralOutOfRange_Text); return false; }
				expression = new NumberExpression(number, base.Token.TextRange);
			}
			else if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.Identifier)) {
				if (!this.Match((int)SimpleTokenId.Identifier)) return false; // not necessary
				
				// Not a function call
				if (!this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.OpenParenthesis)) {
					expression = new SimpleName(base.TokenText, base.Token.TextRange);
					return true;
				}
				
				// Is a function call
				expression = new FunctionAccessExpression(new Identifier(base.TokenText, base.Token.TextRange));
				AstNodeList arguments = null;
				if (!Match((int)SimpleTokenId.OpenParenthesis)) return false;
				
				// Match argument list
				if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.OpenParenthesis) ||
					this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.Identifier) ||
					this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.Literal)) {
					if (!this.MatchFunctionArgumentList(out arguments)) return false;
				}
				
				// Match close parenthesis; no syntax error required if it is missing
				Match((int)SimpleTokenId.CloseParenthesis);
				
				// Initialize the function access expression 
				if (arguments != null) {
					((FunctionAccessExpression)expression).Parameters.AddRange(arguments.ToArray());
				}
				// The range is set after the optional close parenthesis, so it ends at ")" when
				// present and at the last argument token otherwise.
				expression.TextRange = new TextRange(startOffset, base.Token.EndOffset);
			}
			
			// Match a parenthesized expression
			else if (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.OpenParenthesis)) {
				if (!this.Match((int)SimpleTokenId.OpenParenthesis)) return false;
				if (!this.MatchExpression(out expression)) return false;
				// Unlike a call, a parenthesized expression requires its close parenthesis and
				// fails without it.
				if (!this.Match((int)SimpleTokenId.CloseParenthesis)) return false;
				expression = new ParenthesizedExpression(expression, new TextRange(startOffset, base.Token.EndOffset));
			}
			
			// Not a valid primary expression
			else {
				return false;
			}
			
			// Return success
			return true;
		}
		#endregion

		#region MatchFunctionArgumentList

		/// <summary>
		/// Performs a match for a Simple function argument list using a recursive-descent methodology.
		/// </summary>
		protected virtual bool MatchFunctionArgumentList(out AstNodeList argumentList) {
			
			// Create the argument list to be filled
			argumentList = new AstNodeList(null);
			
			// Match first argument, required
			Expression argument;
			if (!this.MatchExpression(out argument)) return false;
			argumentList.Add(argument);
			
			// Match any subsequent arguments separated by commas
			while (this.TokenIs(this.LookAheadToken, (int)SimpleTokenId.Comma)) {
			
				// Skip the comma
				if (!this.Match((int)SimpleTokenId.Comma)) return false;
				
				// Match the argument
				if (this.MatchExpression(out argument)) {
					// As with parameters, an argument that fails to match after a comma is dropped
					// without failing the list.
					argumentList.Add(argument);
				}
			}
			
			// Return success
			return true;
		}
		#endregion



		#region MultiMatchSets

		/// <summary>
		/// Gets the collections used when multiple matches are needed.
		/// </summary>
		/// <value>A multi-dimensional array of booleans.</value>
		/// <remarks>
		/// The last dimension in the array represent a list of quick match results to index into.
		/// The second-to-last dimension should be numbered sequentially.
		/// Any additional dimensions are used to determine what multi-match set to use.
		/// </remarks>
		protected override bool[,] MultiMatchSets {
			get { return multiMatchSets; }
		}
		#endregion
	}
}

using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple.Ast {
	public partial class FunctionDeclaration {

		/// <summary>
		/// Gets the range of the function body, from its block start to its block end.
		/// </summary>
		public TextRange InnerRange {
			get { return new TextRange(this.blockStartOffset, this.blockEndOffset); }
		}
	}
}

using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple {

	/// <summary>
	/// Represents constant IDs for Simple lexical states.
	/// </summary>
	public class SimpleLexicalStateID {

		// Constants
		public const int Default = 0;

		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleLexicalStateID"/> class.
		/// </summary>
		public SimpleLexicalStateID() {
		}

		/// <summary>
		/// Gets the internal key used to lookup a string resource for the specified lexical state ID.
		/// </summary>
		/// <param name="id">The lexical state ID to be translated.</param>
		/// <returns>The key used to lookup the string resource for the lexical state ID.</returns>
		public static string GetLexicalStateKey(int id) {
			// The field name is found by reflection, and null is returned when no constant
			// matches.
			System.Reflection.FieldInfo[] fields = typeof(SimpleLexicalStateID).GetFields();
			foreach (System.Reflection.FieldInfo field in fields) {
				if ((field.IsStatic) && (field.IsLiteral)) {
					if (id.Equals(field.GetValue(null)))
						return field.Name;
				}
			}
			return null;
		}
	}
}

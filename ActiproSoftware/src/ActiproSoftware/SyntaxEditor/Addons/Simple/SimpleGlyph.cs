using System;

namespace ActiproSoftware.SyntaxEditor.Addons.Simple {

	/// <summary>
	/// Indexes into <see cref="SyntaxEditor.ReflectionImageList"/> of the member list glyphs.
	/// </summary>
	public enum SimpleGlyph {
		Keyword = 0,
		Function = 2,
	}
}

using System.Text.RegularExpressions;

namespace ZalriLor
{
    /// <summary>
    /// The placeholders of constant parameters in a text: a name between separators, e.g. «Name».
    /// </summary>
    public static class GlobalDefinitions
    {
        /// <summary>
        /// Pattern of a placeholder that starts with start and ends with close, with no separator (open,
        /// close) inside.
        /// </summary>
        public static string SeparationSymbol(string start, char open, char close)
        {
            return Regex.Escape(start) + "[^" + Regex.Escape(open.ToString()) + Regex.Escape(close.ToString()) + "]*" + Regex.Escape(close.ToString());
        }

        public static Regex CreateRegExForPlaceToSubstituteConstantParameters(string pattern)
        {
            return new Regex(pattern);
        }
    }

    public static partial class FilesGlobalDefinitions
    {
        /// <summary>
        /// Whether the text is one parameter placeholder: «...».
        /// </summary>
        public static bool IsSeparationSymbolForParameter(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, "^" + GlobalDefinitions.SeparationSymbol("«", '«', '»') + "$");
        }
    }

    public static class StringExtensions
    {
        /// <summary>
        /// The value as text with oldChar replaced by newChar: only the first one when onlyFirst, else all.
        /// </summary>
        public static string Replace_Character(object value, char oldChar, char newChar, bool onlyFirst)
        {
            string text = System.Convert.ToString(value);
            if (!onlyFirst)
            {
                return text.Replace(oldChar, newChar);
            }
            int index = text.IndexOf(oldChar);
            return index < 0 ? text : text.Remove(index, 1).Insert(index, newChar.ToString());
        }
    }
}

using System.Text;

namespace ZenveTro
{
    /// <summary>
    /// Builds the rich-text (RTF) names of the job editor's step tree: coloured, bold or regular.
    /// </summary>
    internal static class RichTextFormatter
    {
        public enum TextColors
        {
            Default,
            Gray
        }

        public enum TextStyles
        {
            Regular,
            Bold
        }

        /// <summary>The text in the given RGB colour and style.</summary>
        public static string Format(string text, int red, int green, int blue, TextStyles style)
        {
            return Rtf(Escape(text), red, green, blue, style);
        }

        /// <summary>
        /// The text in a named colour (Default: black) and style; escape leaves RTF's special
        /// characters as text.
        /// </summary>
        public static string Format(string text, TextColors color, TextStyles style, bool escape)
        {
            int grey = color == TextColors.Gray ? 128 : 0;
            return Rtf(escape ? Escape(text) : text ?? "", grey, grey, grey, style);
        }

        private static string Rtf(string body, int red, int green, int blue, TextStyles style)
        {
            string bold = style == TextStyles.Bold ? @"\b " : "";
            string boldEnd = style == TextStyles.Bold ? @"\b0" : "";
            return @"{\rtf1\ansi{\colortbl ;\red" + red + @"\green" + green + @"\blue" + blue + @";}\cf1 " + bold + body + boldEnd + "}";
        }

        private static string Escape(string text)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char c in text ?? "")
            {
                if (c == '\\' || c == '{' || c == '}')
                    builder.Append('\\').Append(c);
                else if (c > 127)
                    builder.Append(@"\u").Append((int)c).Append('?');
                else
                    builder.Append(c);
            }
            return builder.ToString();
        }
    }
}

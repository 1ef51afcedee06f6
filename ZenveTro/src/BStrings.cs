namespace ZenveTro
{
    internal static class BStrings
    {
        /// <summary>
        /// Takes the text before the first delimiter off text and returns it; text keeps what
        /// follows the delimiter. Without a delimiter the whole text is taken. trim trims both.
        /// </summary>
        public static string StrBetween(ref string text, string delimiter, bool trim)
        {
            string result = text ?? "";
            int index = result.IndexOf(delimiter, System.StringComparison.Ordinal);
            if (index < 0)
                text = "";
            else
            {
                text = result.Substring(index + delimiter.Length);
                result = result.Substring(0, index);
            }
            if (trim)
            {
                result = result.Trim();
                text = text.Trim();
            }
            return result;
        }
    }
}

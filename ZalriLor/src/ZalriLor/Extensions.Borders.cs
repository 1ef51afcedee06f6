namespace ZalriLor
{
    public static partial class Extensions
    {
        /// <summary>
        /// The text between the two marks; "abc" with '»', '»' gives "»abc»". With onlyIfNotEmpty
        /// an empty text stays empty.
        /// </summary>
        public static string Borders(this string data, char left, char right, bool onlyIfNotEmpty)
        {
            if (onlyIfNotEmpty && string.IsNullOrEmpty(data))
                return "";
            return left + data + right;
        }
    }
}

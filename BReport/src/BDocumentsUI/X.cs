namespace BDocumentsUI
{
    /// <summary>
    /// Text tests the document folder filter uses; a null text contains and starts with nothing.
    /// </summary>
    internal static class X
    {
        internal static class String
        {
            public static bool Contains(string text, string value)
            {
                return text != null && text.Contains(value);
            }

            public static bool StartsWith(string text, string value)
            {
                return text != null && text.StartsWith(value, System.StringComparison.Ordinal);
            }

            public static bool IsNullOrEmpty(string text)
            {
                return string.IsNullOrEmpty(text);
            }
        }
    }
}

namespace ElleNex
{
    /// <summary>
    /// Pieces of the regular expressions that find formula tags.
    /// </summary>
    public static class RegexConstants
    {
        /// <summary>
        /// The text of a formula inside a tag (between « and »), as the group "command".
        /// </summary>
        public const string RegexFormulaText = "(?<command>[^«»]*)";
    }
}

namespace ElleNex
{
    public partial class FormulaFunctions
    {
        /// <summary>
        /// Replaces length characters of text at index with the replacement, enclosed in prefix
        /// and suffix.
        /// </summary>
        public static void ReplaceFormula(ref string text, int index, int length, string replacement, string prefix, string suffix)
        {
            text = text.Remove(index, length).Insert(index, prefix + replacement + suffix);
        }
    }
}

using System;
using System.IO;

namespace BDocuments
{
    /// <summary>
    /// Turns the formulas a delivery names its files with into text: the tags of a formula are replaced
    /// by the values the expression table (BReport.Expressions.DataTable) worked out for them.
    /// </summary>
    public static class FormulaFormatter
    {
        /// <summary>
        /// The formula with its tags replaced by their values in the table's current row; characters a
        /// path can't hold are dropped.
        /// </summary>
        public static string FormatFileName(string formula, BReport.Expressions.DataTable edt)
        {
            string result = ResolveTags(formula, edt);
            foreach (char c in Path.GetInvalidPathChars())
            {
                result = result.Replace(c.ToString(), "");
            }
            return result;
        }

        /// <summary>
        /// The formula with its tags replaced by their values in the table's current row.
        /// </summary>
        internal static string ResolveTags(string formula, BReport.Expressions.DataTable edt)
        {
            string result = formula ?? "";
            ElleNex.FormulaParts parts = new ElleNex.FormulaHelper().GetFormulaParts(result, ElleNex.ResolveTypes.BeforeClone);
            if (parts.Count > 0)
            {
                edt.CalculateValues(false);
                System.Data.DataRow row = edt.Rows.Count > 0 ? edt.Rows[edt.Rows.Count - 1] : null;
                // The parts come last-to-first, so a replacement doesn't move the tags still to replace.
                foreach (ElleNex.FormulaPart part in parts)
                {
                    string value = row != null && edt.Columns.Contains(part.Key) ? Convert.ToString(row[part.Key]) : "";
                    result = result.Remove(part.Match.Index, part.Match.Length).Insert(part.Match.Index, value);
                }
            }
            return result;
        }

        /// <summary>
        /// The placeholder found at index (length characters) of text, without its separators « ».
        /// </summary>
        public static string RemoveSeparationSymbolsToSubstituteConstantParameters(string text, int index, int length)
        {
            return text.Substring(index, length).TrimStart('«').TrimEnd('»');
        }
    }
}

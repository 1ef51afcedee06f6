namespace RTCrystalReports2011
{
    /// <summary>The names the report type shows its panels under.</summary>
    internal static class ApplicationInfo
    {
        public const string ApplicationTitle = "Crystal Reports 2011";

        /// <summary>The menu layout of the report type's settings panels.</summary>
        public const string CrystalReportsMenusInteface = "CrystalReports2011.Menus";
    }

    /// <summary>The record formula as the user sees it.</summary>
    internal static class TextAssistant
    {
        /// <summary>
        /// The stored formula with its object tags written by name (as the formula editor shows
        /// them); empty for no formula.
        /// </summary>
        public static string ConvertObjectNames(RecordFormulaData data)
        {
            if (data == null || string.IsNullOrEmpty(data.Formula))
                return "";
            return new ElleNex.FormulaHelper().GetResolvedFormulaString(data.Formula, ElleNex.ResolveTypes.ToShow);
        }
    }

    /// <summary>The report's own code, compiled for the formulas of a report document.</summary>
    internal static class CrystalEngine
    {
        /// <summary>
        /// Compiles the code (under the report file's name); false when there is no code, no
        /// loaded document, or the code does not compile.
        /// </summary>
        public static bool CompileFormula(ref BSource.CodeNamespace code, CrystalDecisions.CrystalReports.Engine.ReportDocument document, bool showErrors)
        {
            if (code == null || document == null || !document.IsLoaded)
                return false;
            return code.Compile(null, code.MainClassName) != null;
        }
    }
}

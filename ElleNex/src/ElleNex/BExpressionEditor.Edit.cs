namespace ElleNex
{
    public partial class BExpressionEditor
    {
        /// <summary>
        /// Opens the expression editor on the result column (Init must have run) and, when it
        /// closes with OK, gives its expression in formula.
        /// </summary>
        public bool EditSourceCode(ref string formula)
        {
            this.view.ShowUnboundExpressionEditor(this.view.Columns[ResultColumnName]);
            return this.GetFormula(ref formula);
        }
    }
}

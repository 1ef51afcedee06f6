namespace BReport.Expressions
{
    /// <summary>
    /// Values of placeholders looked up through the expression table.
    /// </summary>
    public static class DataTableExtensions
    {
        /// <summary>
        /// Works out the value of the placeholder key (its formula registered in the table first, the
        /// table's formulas cleared before when reset) and keeps it in edt.ContainValues under key;
        /// defaultValue when it gives nothing.
        /// </summary>
        public static void GetParametersValues(DataTable edt, string key, bool reset, ElleNex.ResolveTypes resolveType, object defaultValue)
        {
            edt.AddFormula(key, reset, resolveType, "");
            object value = BDocuments.FormulaFormatter.ResolveTags(key, edt);
            if (string.IsNullOrEmpty((string)value))
            {
                value = defaultValue;
            }
            if (edt.ContainValues == null)
            {
                edt.ContainValues = new Col.BListCollection();
            }
            if (edt.ContainValues.Contains(key))
            {
                edt.ContainValues[key].Value = value;
            }
            else
            {
                edt.ContainValues.Add(key, value);
            }
        }
    }
}

namespace ElleNex
{
    public partial class BExpressionEditor
    {
        /// <summary>
        /// Sets the editor up on the table for the formula, its result of the type named
        /// resultTypeName (text when that names no type); GetValue then gives the result of a row.
        /// </summary>
        public void ShowForm(object parent, System.Data.DataTable table, string resultTypeName, string formula)
        {
            Init(parent, table, System.Type.GetType(resultTypeName ?? "") ?? typeof(string), formula);
        }
    }
}

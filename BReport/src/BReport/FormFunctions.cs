using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

namespace BReport
{
    /// <summary>
    /// Helpers of the forms: grid edits, formula toolbar buttons and values of bound rows.
    /// </summary>
    public static class FormFunctions
    {
        /// <summary>
        /// Ends the edit open in the grid's view, so the value being typed reaches its row.
        /// </summary>
        public static void SPMessage(GridControl grid)
        {
            ColumnView view = grid.MainView as ColumnView;
            if (view != null)
                view.CloseEditor();
        }

        /// <summary>
        /// Shows or hides a button of a formula toolbar; a toolbar without the button is left as it is.
        /// </summary>
        public static void SetFormulaPropertyVisible(ToolStripItem property, bool visible)
        {
            if (property != null)
                property.Visible = visible;
        }

        /// <summary>
        /// The field's value of a bound row (a DataRowView or a DataRow).
        /// </summary>
        public static object GetDataSourceValue(object row, string fieldName)
        {
            DataRowView view = row as DataRowView;
            if (view != null)
                return view[fieldName];
            return ((DataRow)row)[fieldName];
        }
    }
}

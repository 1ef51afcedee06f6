/*
 * Lets a user try a formula against sample values. When the form loads, it builds one editor row
 * in the vertical grid for each column of the assigned GridView whose field name starts with
 * "fn_", and picks an editor and starting value from the column's simple type. Recalculate copies
 * the row values into the first row of DataTable, raises RecalculateValues with that table, and
 * shows the result or "Error" in the memo box. GridView and DataTable must be set before the form
 * loads. Exceptions from either step go to ZalriLor.Errors.Handle.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalriLor;
using ElleNex;
using ElleNex.Properties;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

namespace ElleNex
{
    public partial class frmExpressionTest : DevExpress.XtraEditors.XtraForm
    {
        public frmExpressionTest()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Private backing delegate behind RecalculateValues; Recalculate does nothing while no
        /// handler is attached.
        /// </summary>
        event RecalculateEventHandler recalculateValues;
        public event RecalculateEventHandler RecalculateValues
        {
            add
            {
                recalculateValues += value;
            }
            remove
            {
                recalculateValues -= value;
            }
        }
        public DevExpress.XtraGrid.Views.Grid.GridView GridView { get; set; }
        public DataTable DataTable { get; set; }
        string formula;
        public string Formula
        {
            get
            {
                return formula;
            }
        }
        private void frmExpressionTest_Load(object e, EventArgs m)
        {
            FillParameterRows();
        }
        private void FillParameterRows()
        {
            try
            {
                // Commits any pending cell edit before the rows it belongs to are cleared.
                MyGridControl.CloseEditor();
                MyGridControl.Rows.Clear();
                // The repository items are rebuilt in a fixed order because the switch below picks
                // them by index: 0 check, 1 text, 2 date, 3 calc.
                MyGridControl.RepositoryItems.Clear();
                MyGridControl.RepositoryItems.Add(new RepositoryItemCheckEdit());
                MyGridControl.RepositoryItems.Add(new RepositoryItemTextEdit());
                MyGridControl.RepositoryItems.Add(new RepositoryItemDateEdit());
                MyGridControl.RepositoryItems.Add(new RepositoryItemCalcEdit());
                foreach (DevExpress.XtraGrid.Columns.GridColumn column in GridView.Columns)
                {
                    string fieldName = column.FieldName;
                    if (fieldName.StartsWith("fn_"))
                    {
                        DevExpress.XtraVerticalGrid.Rows.EditorRow _row1 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
                        _row1.Properties.FieldName = fieldName;
                        // Decimal rows keep the grid's default editor and get a sample value.
                        // Boolean rows get the check editor but no value. Unknown and DBNull rows
                        // keep the default editor with no value.
                        ZalriLor.SimpleTypes type = ZalriLor.Utilities.GetSimpleType(column.ColumnType);
                        switch (type)
                        {
                            case ZalriLor.SimpleTypes.Decimal:
                                _row1.Properties.Value = "33300";
                                break;
                            case ZalriLor.SimpleTypes.String:
                                _row1.Properties.RowEdit = MyGridControl.RepositoryItems[1];
                                _row1.Properties.Value = 99;
                                break;
                            case ZalriLor.SimpleTypes.DateTime:
                                _row1.Properties.RowEdit = MyGridControl.RepositoryItems[2];
                                _row1.Properties.Value = DateTime.Now;
                                break;
                            case ZalriLor.SimpleTypes.Boolean:
                                _row1.Properties.RowEdit = MyGridControl.RepositoryItems[0];
                                break;
                            case ZalriLor.SimpleTypes.Unknown:
                                break;
                            case ZalriLor.SimpleTypes.DBNull: break;
                        }
                        MyGridControl.Rows.Add(_row1);
                    }
                }
                // Runs once after the rows are built, so the memo box shows a result as soon as
                // the form opens.
                Recalculate();
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Stop, "", false, false);
            }
        }
        private void MyButtonCheckSyntax_Click(object e, EventArgs m)
        {
            Recalculate();
        }
        void Recalculate()
        {
            try
            {
                if (recalculateValues != null)
                {
                    // Commits the value still being typed, so that it is included in the copy
                    // below.
                    MyGridControl.CloseEditor();
                    DataRow newRow;
                    // Only row 0 is ever written. An empty table gets a fresh row first, and a
                    // table that already has rows has its first row overwritten.
                    if (DataTable.Rows.Count == 0)
                    {
                        newRow = DataTable.NewRow();
                        DataTable.Rows.Add(newRow);
                    }
                    foreach (DevExpress.XtraVerticalGrid.Rows.EditorRow drv in MyGridControl.Rows)
                    {
                        // Null editor values are stored as DBNull.Value, which is how a DataRow
                        // holds a missing value.
                        if (drv.Properties.Value == null)
                        {
                            DataTable.Rows[0][drv.Properties.FieldName] = DBNull.Value;
                        }
                        else
                        {
                            DataTable.Rows[0][drv.Properties.FieldName] = drv.Properties.Value;
                        }
                    }
                    RecalculateEventArgs args = new RecalculateEventArgs();
                    // The handler receives the filled table as the sender and reports back through
                    // args.IsCalculated and args.Result.
                    recalculateValues(DataTable, args);
                    if (args.IsCalculated)
                    {
                        MyTextBox.Text = args.Result.ToString();
                    }
                    else
                    {
                        MyTextBox.Text = "Error";
                    }
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Stop, "", false, false);
            }
        }

        /// <summary>
        /// Disposes the designer components container along with the form when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) ((global::System.IDisposable)(components)).Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

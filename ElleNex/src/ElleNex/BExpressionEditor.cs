/*
 * Lets a user edit a formula in the grid's unbound-expression editor and read back the formula and
 * its computed result. Init binds a new grid and view to a DataTable on a new host form and adds
 * an unbound result column that carries the formula. When the view opens its expression editor, a
 * "Test SQL" button is added to that editor, and closing the editor records whether it ended with
 * OK. GetFormula reports that flag and returns the column's expression, while GetValue reads the
 * evaluated cell. Init must run before ReInit, GetFormula or GetValue, because they all use the
 * view it creates.
 */
namespace ElleNex
{
    using App.Singletons;
    using DevExpress.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Design;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class BExpressionEditor
    {
        /// <summary>
        /// Set only when an editor form closes, and true only if it closed with OK; it keeps the
        /// outcome of the most recent close.
        /// </summary>
        private bool formulaAccepted;
        /// <summary>
        /// Non-null only while an expression editor is open; the test button reads the expression
        /// being edited from it.
        /// </summary>
        private ExpressionEditorForm editorForm;
        private DataTable table;
        /// <summary>
        /// Name and field name of the unbound result column; the lookups below use the same text.
        /// </summary>
        internal const string ResultColumnName = "col_Result";
        private Form hostForm;
        private GridControl grid;
        private GridView view;

        /// <summary>
        /// Leaves formula unchanged unless the last editor closed with OK, and returns that flag;
        /// without a result column it returns the flag alone.
        /// </summary>
        public bool GetFormula(ref string formula)
        {
            try
            {
                GridColumn resultColumn = this.view.Columns["col_Result"];
                if (resultColumn != null)
                {
                    this.view.FocusedColumn = resultColumn;
                    if (this.formulaAccepted)
                    {
                        formula = resultColumn.UnboundExpression;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return this.formulaAccepted;
        }

        /// <summary>
        /// Each call builds a new grid, view and host form; a non-null parent must be a Control, or
        /// the cast throws.
        /// </summary>
        public void Init(object parent, DataTable table, Type resultColType, string formula)
        {
            this.grid = new GridControl();
            this.view = new GridView();
            this.table = table;
            // Setup runs between BeginInit and EndInit so the grid and view apply it as one batch.
            this.grid.BeginInit();
            this.view.BeginInit();
            this.grid.Name = "gridControl";
            this.grid.MainView = this.view;
            this.grid.ViewCollection.AddRange(new BaseView[] { this.view });
            this.view.UnboundExpressionEditor += new UnboundExpressionEditorEventHandler(this.OnUnboundExpressionEditor);
            this.hostForm = new Form();
            if (parent != null)
            {
                // FindForm can return null, which leaves the host form without an owner.
                this.hostForm.Owner = ((Control) parent).FindForm();
            }
            this.hostForm.StartPosition = FormStartPosition.CenterScreen;
            this.hostForm.Controls.Add(this.grid);
            this.view.GridControl = this.grid;
            this.view.Name = "gridView";
            this.grid.EndInit();
            this.view.EndInit();
            // PopulateColumns creates one column per table column; the result column is added
            // afterwards, and VisibleIndex 0 shows it first.
            this.grid.DataSource = table;
            this.view.PopulateColumns();
            GridColumn column = new GridColumn {
                Name = "col_Result",
                FieldName = "col_Result",
                Visible = true,
                VisibleIndex = 0,
                UnboundExpression = formula,
                UnboundType = this.GetUnboundType(resultColType)
            };
            this.view.Columns.Add(column);
        }

        /// <summary>
        /// Any parameter type not matched below, including an unrecognised one, falls back to
        /// Object.
        /// </summary>
        private UnboundColumnType GetUnboundType(Type type)
        {
            UnboundColumnType unbound = UnboundColumnType.Object;
            switch (FilterComponents.Extension.GetParameterType(type))
            {
                case FilterComponents.ParameterTypes.Boolean:
                    return UnboundColumnType.Boolean;

                case FilterComponents.ParameterTypes.DateTime:
                    return UnboundColumnType.DateTime;

                case FilterComponents.ParameterTypes.Decimal:
                    return UnboundColumnType.Decimal;

                case FilterComponents.ParameterTypes.Integer:
                    return UnboundColumnType.Integer;

                case FilterComponents.ParameterTypes.String:
                    return UnboundColumnType.String;

                case FilterComponents.ParameterTypes.Object:
                    return UnboundColumnType.Object;
            }
            return unbound;
        }

        private void OnUnboundExpressionEditor(object sender, UnboundExpressionEditorEventArgs e)
        {
            this.editorForm = e.ExpressionEditorForm;
            // Subscribed each time the editor opens, so the accepted flag is updated whenever any
            // editor closes.
            this.editorForm.FormClosed += new FormClosedEventHandler(this.OnEditorFormClosed);
            SimpleButton button = new SimpleButton();
            button.Text = "Test SQL";
            // Placed 12 pixels from the left, level with the OK button and the same size; the
            // bottom-left anchor keeps it there when the form is resized.
            button.SetBounds(12, this.editorForm.buttonOK.Top, this.editorForm.buttonOK.Width, this.editorForm.buttonOK.Height);
            this.editorForm.Controls.Add(button);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button.Click += new EventHandler(this.OnTestButtonClick);
        }

        private void OnTestButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Copies the unsaved editor text into the column so the test evaluates it. The
                // column keeps this text even if the editor is then cancelled; GetFormula still
                // returns it only when accepted.
                this.view.Columns["col_Result"].UnboundExpression = this.editorForm.Expression;
                frmExpressionTest test = new frmExpressionTest {
                    DataTable = this.table,
                    GridView = this.view
                };
                // Subscribed only for the lifetime of the modal dialog and removed after
                // ShowDialog returns.
                test.RecalculateValues += new RecalculateEventHandler(this.OnNeedRecalculate);
                test.ShowDialog(this.editorForm);
                test.RecalculateValues -= new RecalculateEventHandler(this.OnNeedRecalculate);
            }
            catch (Exception exception)
            {
                ZalriLor.Errors.Handle(exception, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        private void OnNeedRecalculate(object sender, RecalculateEventArgs e)
        {
            try
            {
                // The test result is the computed value of row 0, the view's first row.
                e.Result = this.GetValue(0);
                e.IsCalculated = true;
            }
            catch (Exception exception)
            {
                ZalriLor.Errors.Handle(exception, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        private void OnEditorFormClosed(object sender, FormClosedEventArgs e)
        {
            ExpressionEditorForm form = sender as ExpressionEditorForm;
            this.formulaAccepted = form.DialogResult == DialogResult.OK;
            this.editorForm = null;
        }

        /// <summary>
        /// Requires Init first; if the result column is missing, the lookup returns null and the
        /// assignment throws.
        /// </summary>
        public void ReInit(Type resultColType, string formula)
        {
            GridColumn column = this.view.Columns["col_Result"];
            column.UnboundExpression = formula;
            column.UnboundType = this.GetUnboundType(resultColType);
        }

        /// <summary>
        /// rowIndex is passed to the view as a row handle; returns null when the result column is
        /// missing.
        /// </summary>
        public object GetValue(int rowIndex)
        {
            object value = null;
            try
            {
                GridColumn resultColumn = this.view.Columns["col_Result"];
                if (resultColumn != null)
                {
                    value = this.view.GetRowCellValue(rowIndex, resultColumn);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return value;
        }
    }
}

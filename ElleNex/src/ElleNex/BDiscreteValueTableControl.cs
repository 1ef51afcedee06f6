/*
 * Edits a discrete values table in a grid bound to a BDiscreteValuesTable, with a property grid
 * and a column dialog for the focused column and a separate read-only grid that lists the result
 * columns. The DataSource setter and SetResultColumns rebuild the grid columns, and RefreshData
 * then reapplies the stored widths and restores the focused column. Focusing a column runs
 * SetEditMode, which wraps that column's ColumnData in a BDiscreteValuesTableColumn held in
 * this_ConditionColumn and shows it in the property grid. Edits from the property grid or the
 * column dialog go through ApplyColumnProperties, which checks them and writes them into the
 * DataColumn and the ResultColumns. RefreshData raises this_SuppressControlEvents while it changes
 * focus, so the focus-changed handler does not run SetEditMode in the middle of a rebuild.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;

using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

using App.Singletons;
using ZalriLor;
using BDataManager;
using FilterComponents;
using ElleNex.BDiscreteValueTable;

namespace ElleNex
{
    /// <summary>
    /// The BDiscreteValueTableControl enables a user to define the value table
    /// that optionally exists with a table. The value table may either be bound to an
    /// existing value table in the database schema or it may also be defined during
    /// run-time.
    /// </summary>
    public partial class BDiscreteValueTableControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Private Declarations

        /// <summary>
        /// The table bound to grdValues; its ResultColumns carry the per-column metadata (width,
        /// key and display members, order). It stays null until assigned, and at run time Load
        /// creates a default one.
        /// </summary>
        private BDiscreteValuesTable this_DiscreteValuesTable  = null;
        /// <summary>
        /// Wrapper for the focused column, shown in the property grid. SetEditMode rebuilds it,
        /// deleting a column clears it, and RefreshData uses its ColumnData name to put focus back
        /// on the same column after a rebuild.
        /// </summary>
        private BDiscreteValuesTableColumn this_ConditionColumn = null;
        /// <summary>
        /// While this is above zero, gv_FocusedColumnChanged skips SetEditMode. RefreshData raises
        /// it and lowers it again in a finally block, so it drops back to its earlier value even
        /// when an error occurs.
        /// </summary>
        private int this_SuppressControlEvents    = 0;
        /// <summary>
        /// Mirrors BoundTable; the setter also hides or shows the row tools.
        /// </summary>
        private bool this_BoundTable              = false;
        /// <summary>
        /// Mirrors ReadOnly; the setter swaps which grid is visible.
        /// </summary>
        private bool this_ReadOnly                = false;

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the BDiscreteValueTableControl class.
        /// </summary>
        public BDiscreteValueTableControl()
        {
            // Builds the toolbar, both grids and the property grid, and attaches every event
            // handler used below.
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the table the control contains.
        /// </summary>
        public BDiscreteValuesTable DataSource
        {
            get
            {
                return this_DiscreteValuesTable;
            }
            set
            {
                // Skips the work only when both the old and the new table are null. Assigning null
                // over an existing table still clears the grid columns and unbinds the grid.
                if (this_DiscreteValuesTable != null || value != null)
                {
                    this_DiscreteValuesTable = value;
                    // Old grid columns are removed before rebinding, and PopulateColumns then
                    // creates one grid column for each column of the new table.
                    gvValues.Columns.Clear();
                    grdValues.DataSource = value;
                    gvValues.PopulateColumns();
                    RefreshData();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the table is bound to a table 
        /// in the database schema.
        /// </summary>
        public bool BoundTable
        {
            get
            {
                return this_BoundTable;
            }
            set
            {
                this_BoundTable = value;

                // A bound table only allows column work: the Rows submenu and the move buttons are
                // hidden, and cell editing is switched off below.
                if (this_BoundTable)
                {
                    barSubItemRows.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barButtonItemMoveDown.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barButtonItemMoveUp.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                else
                {
                    barSubItemRows.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barButtonItemMoveDown.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barButtonItemMoveUp.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }

                gvValues.OptionsBehavior.Editable = !this_BoundTable;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is in read only state.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return this_ReadOnly;
            }
            set
            {
                this_ReadOnly = value;
                // Switches between the editable grid and the read-only grid and hides the toolbar.
                // Passing null to SetResultColumns keeps the current data and only rebuilds the
                // view that fits the new mode.
                barToolbarsListItem.Visible = !this_ReadOnly;
                grdReadOnly.Visible = this_ReadOnly;
                grdValues.Visible = !this_ReadOnly;
                SetResultColumns(null);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Set the edited value table at the table level.
        /// </summary>
        /// <param name="resultColumns">
        /// The column collection.
        /// </param>
        /// <returns>
        /// true if the operation is successful otherwise false.
        /// </returns>
        public bool SetResultColumns(ColumnsCollection resultColumns)
        {
            // Stays false only when an exception is caught. With a null argument and no
            // DataSource, nothing happens and true is returned.
            bool ret_val = false;
            try
            {
                // A non-null collection replaces the whole definition: every existing row and
                // column is dropped before the new ResultColumns is attached.
                if (resultColumns != null)
                {
                    if (DataSource == null)
                    { 
                        // Goes through the DataSource setter, so the new table is bound to
                        // grdValues at once.
                        DataSource = new BDiscreteValuesTable();
                    }

                    DataSource.Rows.Clear();
                    DataSource.Columns.Clear();
                    DataSource.ResultColumns = resultColumns;
                }

                if (this.DataSource != null)
                {
                    if (this.DataSource.ResultColumns != null)
                    {
                        if (ReadOnly)
                        {
                            // Read-only mode shows the metadata, not the data. It builds a
                            // separate table with one row per ColumnData, and its column names
                            // match the FieldName values of the three read-only grid columns.
                            DataTable dt = new DataTable();

                            dt.Columns.Add(new DataColumn("FieldName", typeof(System.String)));
                            dt.Columns.Add(new DataColumn("FieldValue", typeof(System.String)));
                            // The type of FieldType is resolved by name from a resource string.
                            dt.Columns.Add(new DataColumn("FieldType", Type.GetType(ResourceStrings.Get(3612))));

                            foreach (ColumnData columnData in this.DataSource.ResultColumns)
                            {
                                DataRow row = dt.NewRow();

                                row["FieldName"] = columnData.Name;
                                // The visual type is stored as its string form.
                                row["FieldValue"] = Convert.ToString(columnData.VisualType);
                                row["FieldType"] = columnData.Type;

                                dt.Rows.Add(row);
                            }

                            grdReadOnly.DataSource = dt;
                        }
                        else
                        {
                            // Editable mode clears the grid columns, passes each ColumnData to the
                            // table's AddColumn, and then lets the grid pick up the resulting
                            // columns.
                            gvValues.Columns.Clear();
                            foreach (ColumnData columnData in this.DataSource.ResultColumns)
                            {
                                this.DataSource.AddColumn(columnData);
                            } 
                            gvValues.PopulateColumns();
                            RefreshData();
                        }
                    }
                }

                ret_val = true;
            }
            catch (Exception ex)
            {
                // The error is reported and false is returned.
                ex.HandleException(ErrorTypes.GUIProblem, "", false, false);
            }
            return ret_val;
        }

        /// <summary>
        /// Refreshes the control.
        /// </summary>
        public void RefreshData()
        {
            this_SuppressControlEvents++;
            try
            {
                // The focused column's name is taken from this_ConditionColumn before anything
                // changes, so that focus can return to the same column at the end.
                string focused_column_name = "";
                if (this_ConditionColumn != null)
                {
                    focused_column_name = this_ConditionColumn.ColumnData.Name;
                }

                // Ends any active cell editor before widths and focus are changed.
                gvValues.CloseEditor();
                gvValues.PostEditor();

                if (this.DataSource != null)
                {
                    foreach (ColumnData columnData in this.DataSource.ResultColumns)
                    {
                        try
                        {
                            // The -1 value is replaced in the ColumnData itself, so later reads
                            // see 100 and not -1.
                            if (columnData.Width == -1)
                            {   // A width of -1 means that no width has been set - use the default.
                                columnData.Width = 100;
                            }
                            // If this fails for one column, for instance when no grid column has
                            // that name, the catch swallows it and the remaining widths are still
                            // applied.
                            gvValues.Columns[columnData.Name].Width = columnData.Width;
                        }
                        catch (Exception)
                        {

                        }
                    }
                }

                // SetEditMode is called directly because focus changes made here are suppressed.
                // After a deletion this_ConditionColumn is null, so focus falls back to the first
                // column.
                if (!string.IsNullOrEmpty(focused_column_name))
                {
                    gvValues.FocusedColumn = gvValues.Columns[focused_column_name];
                    SetEditMode();
                }
                else if (gvValues.Columns.Count > 0)
                {
                    gvValues.FocusedColumn = gvValues.Columns[0];
                    SetEditMode();
                }
            }
            catch (Exception ex)
            {
                ex.HandleException(ErrorTypes.GUIProblem, "", false, false);
            }
            finally
            {
                // Always undoes the increment at the top of the method, even after an error.
                this_SuppressControlEvents--;
            }
        }

        #endregion

        #region Private Methods

        private void BDiscreteValueTableControl_Load(object sender, EventArgs e)
        {
            // A default table whose type is int is created only at run time, so the designer never
            // builds one.
            if (this.DataSource == null)
            {   // No table has been assigned - create a default one.
                if (!this.DesignMode)
                {    // Only do if we are not in design mode.
                    DataSource = new BDiscreteValuesTable(typeof(int));
                }
            }
        }

        private void barCheckItemProperties_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The check state chooses the layout: pressed shows the grid and the property panel
            // side by side, and released shows only the grid.
            propertyGridValues.Visible = true;

            if (barCheckItemProperties.Down)
            {
                panelContainer.PanelVisibility = SplitPanelVisibility.Both;
                return;
            }
            panelContainer.PanelVisibility = SplitPanelVisibility.Panel1;
        }

        private void gv_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            // Focus changes made inside RefreshData are ignored here, because RefreshData calls
            // SetEditMode itself.
            if (this_SuppressControlEvents == 0)
            {
                SetEditMode();
            }
        }

        private void barButtonItemAddColumn_ItemClick(object sender, ItemClickEventArgs e)
        {
            // true opens the column dialog with a new, generated column.
            EditColumn(true);
        }

        private void barButtonItemDeleteColumn_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The property grid is emptied first, so it no longer refers to the column that
                // may be removed.
                propertyGridValues.PropertyGrid.SelectedObject = null;
                if (gvValues.FocusedColumn != null)
                {
                    if (DataSource.Columns.Contains(gvValues.FocusedColumn.FieldName))
                    {
                        string column_name = gvValues.FocusedColumn.FieldName;
                        // The value member column cannot be deleted; the user only gets a message.
                        if (DataSource.ResultColumns.ValueMember == column_name)
                        {
                            XtraMessageBox.Show(string.Format(ResourceStrings.Get(3641), column_name), ResourceStrings.Get(3750), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            if (XtraMessageBox.Show(string.Format(ResourceStrings.Get(3777), column_name), ResourceStrings.Get(3750), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Cleared before RefreshData so that focus restoration does not
                                // look up the removed name. Focus then lands on the last remaining
                                // column, and because that change is not suppressed, SetEditMode
                                // runs for it.
                                this_ConditionColumn = null;
                                this.DataSource.RemoveColumn(column_name);
                                RefreshData();

                                if (gvValues.Columns.Count > 0)
                                {
                                    gvValues.FocusedColumn = gvValues.Columns[gvValues.Columns.Count - 1];
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.HandleException(ErrorTypes.GUIProblem, "", false, false);
            }
        }

        private void propertyGridValues_PropertyChanged()
        {
            // Every change in the property grid is applied to the column at once.
            ApplyColumnProperties();
        }

        /// <summary>
        /// Replaces each '^' with '_', so "a^b" becomes "a_b". A null name throws inside Replace,
        /// the catch reports it, and null is returned.
        /// </summary>
        private string DbColumnCheck(string columnName)
        {
            string rv = columnName;

            try
            {
                rv = columnName.Replace("^", "_");
            }
            catch (Exception exception)
            {
                exception.HandleException(ErrorTypes.GUIProblem, "", false, false);
            }

            return rv;
        }

        /// <summary>
        /// Checks the edited this_ConditionColumn and writes it back into the ResultColumns and the
        /// DataColumn. Any failed check throws, and the catch then rebuilds the wrapper from the
        /// stored metadata, which discards the edit.
        /// </summary>
        private void ApplyColumnProperties()
        {
            try
            {
                // Xml parameter types are rejected by throwing, which sends control to the catch
                // below.
                if (this_ConditionColumn.ParameterType == ParameterTypes.Xml)
                {
                    throw new ArgumentException(ResourceStrings.Get(3896));
                }

                // The current key and description column names are read before any change, so the
                // switch below compares against the old assignment.
                string column_name = gvValues.FocusedColumn.FieldName;
                string key_column_name = this.DataSource.ResultColumns.ValueMember;
                string description_column_name = this.DataSource.ResultColumns.DisplayMember;

                bool renamed = false;

                if (gvValues.FocusedColumn != null)
                {
                    if (this.DataSource.Columns.Contains(column_name))
                    {
                        // The cleaned name is what gets compared, stored and applied.
                        string new_name = DbColumnCheck(this_ConditionColumn.Name);
                        if (!this.DesignMode)
                        {
                            // A rename is detected by comparing the cleaned name with the stored
                            // name; the duplicate check uses the new name.
                            if (new_name != this_ConditionColumn.ColumnData.Name)
                            {
                                // A name already used by another result column aborts the edit.
                                // Otherwise the rename is only flagged here and carried out after
                                // every check has passed.
                                if (this.DataSource.ResultColumns.Contains(new_name))
                                {
                                    throw new ArgumentException(string.Format(ResourceStrings.Get(3987), this_ConditionColumn.Name));
                                }
                                renamed = true;
                            }
                        }

                        // Making a column the key while another key exists requires the same
                        // visual type as the current key. For example, a column whose parameter
                        // type differs from the existing key's VisualType is refused with a
                        // message naming that type.
                        if (this_ConditionColumn.ColumnType == ColumnTypes.Key)
                        {
                            if (!string.IsNullOrEmpty(key_column_name))
                            {
                                if (key_column_name != this_ConditionColumn.ColumnData.Name)
                                {
                                    if (this.DataSource.ResultColumns[key_column_name].VisualType != this_ConditionColumn.ParameterType)
                                    {
                                        throw new ArgumentException(string.Format(ResourceStrings.Get(4064), this.DataSource.ResultColumns[key_column_name].VisualType));
                                    }
                                }
                            }
                        }

                        // An exception from Validate reaches the same catch as the checks above,
                        // so nothing after this line is applied.
                        this_ConditionColumn.Validate();
                        switch (this_ConditionColumn.ColumnType)
                        {
                            case ColumnTypes.Key:
                                // SetColumnType runs only when the column does not already have
                                // that role, and the message names the old holder and the new one.
                                // Normal columns change nothing here.
                                if (key_column_name != this_ConditionColumn.ColumnData.Name)
                                {
                                    this.DataSource.ResultColumns.SetColumnType(this_ConditionColumn.ColumnData.Name, this_ConditionColumn.ColumnType);
                                    XtraMessageBox.Show(string.Format(ResourceStrings.Get(4137), key_column_name, this_ConditionColumn.ColumnData.Name));
                                }
                                break;
                            case ColumnTypes.Description:
                                if (description_column_name != this_ConditionColumn.ColumnData.Name)
                                {
                                    this.DataSource.ResultColumns.SetColumnType(this_ConditionColumn.ColumnData.Name, this_ConditionColumn.ColumnType);
                                    XtraMessageBox.Show(string.Format(ResourceStrings.Get(4226), description_column_name, this_ConditionColumn.ColumnData.Name));
                                }
                                break;
                            case ColumnTypes.Normal:
                                break;
                        }

                        // Looked up by the old name, because the rename has not yet been applied.
                        DataColumn dataColumn = this.DataSource.Columns[column_name];
                        dataColumn.DefaultValue = this_ConditionColumn.DefaultValue;
                        dataColumn.Caption = new_name;
                        // Order of the rename: the DataColumn is renamed first, then UpdateKey
                        // receives the ColumnData while it still carries the old name, and the
                        // ColumnData's name is changed last.
                        if (renamed)
                        {
                            dataColumn.ColumnName = new_name;
                            this.DataSource.ResultColumns.UpdateKey(this_ConditionColumn.ColumnData, new_name);
                            this_ConditionColumn.ColumnData.Name = new_name;
                        }
                        // Focus is restored through this_ConditionColumn, whose ColumnData now has
                        // the new name.
                        RefreshData();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.HandleException(ErrorTypes.GUIProblem, "", false, false);
                // Rebuilds the wrapper from the stored ColumnData, so the property grid shows the
                // values that are actually in effect and not the rejected edit.
                SetEditMode();
                RefreshData();
            }
        }

        private void SetEditMode()
        {
            try
            {
                // Cleared first, so a failure, or a grid column without matching metadata, leaves
                // nothing selected in the property grid.
                propertyGridValues.PropertyGrid.SelectedObject = null;
                this_ConditionColumn = null;
                if (gvValues.FocusedColumn != null)
                {
                    if (this.DataSource.Columns.Contains(gvValues.FocusedColumn.FieldName))
                    {
                        DataColumn dataColumn = this.DataSource.Columns[gvValues.FocusedColumn.FieldName];

                        if (this.DataSource.ResultColumns.Contains(gvValues.FocusedColumn.FieldName))
                        {
                            // A new wrapper is made on each focus change, and edits collect in it
                            // until ApplyColumnProperties writes them back.
                            this_ConditionColumn = new BDiscreteValuesTableColumn(this.DataSource.ResultColumns[gvValues.FocusedColumn.FieldName]);
                            propertyGridValues.PropertyGrid.SelectedObject = this_ConditionColumn;
                            // The property row named by this resource string is read-only unless
                            // the column type is Normal.
                            propertyGridValues.PropertyGrid.Rows[0].ChildRows[ResourceStrings.Get(4319)].Properties.ReadOnly = !(this_ConditionColumn.ColumnType == ColumnTypes.Normal);
                        }
                        else
                        {
                            propertyGridValues.PropertyGrid.SelectedObject = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.HandleException(ErrorTypes.GUIProblem, "", false, false);
            }
        }

        /// <summary>
        /// Copies the grid's error text onto the row, marks the first cell with the row error, and
        /// sets ExceptionMode to NoAction in place of the grid's default error handling.
        /// </summary>
        private void gv_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            object edit_row = e.Row;
            if (edit_row != null || edit_row is DataRowView)
            {
                DataRow row_value = ((DataRowView)edit_row).Row;
                if (!string.IsNullOrEmpty(e.ErrorText))
                {
                    row_value.RowError = e.ErrorText;
                }
                row_value.SetColumnError(0, row_value.RowError);
                e.ExceptionMode = ExceptionMode.NoAction;
            }
        }

        private void gv_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            if (e.Row != null)
            {
                DataRow row = ((DataRowView)e.Row).Row;

                // A row is invalid when its first cell is DBNull or converts to an empty string.
                // The error text set here is then shown by gv_InvalidRowException.
                if (row[0] == DBNull.Value || string.IsNullOrEmpty(Convert.ToString(row[0])))
                {
                    e.Valid = false;
                    row.RowError = ResourceStrings.Get(4346);
                }
            }
        }

        /// <summary>
        /// Return, Tab or Down on the last column of the last visible row commits that row and, if
        /// it has no errors, starts a new row.
        /// </summary>
        private void gv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
            {
                if (gvValues.FocusedColumn.FieldName == gvValues.Columns[gvValues.Columns.Count - 1].FieldName)
                {
                    // GetVisibleRowHandle(RowCount - 1) gives the handle of the last visible row.
                    if (gvValues.FocusedRowHandle == gvValues.GetVisibleRowHandle(gvValues.RowCount - 1))
                    {
                        e.Handled = true;
                        DataRow dataRow = null;
                        object getRow = gvValues.GetFocusedRow();
                        if (getRow != null || getRow is DataRowView)
                        {
                            dataRow = ((DataRowView)getRow).Row;
                            // Old errors are cleared first, so HasErrors below reflects only the
                            // validation of this commit.
                            dataRow.RowError = "";
                            dataRow.SetColumnError(0, "");  // Make it empty again - it might contain errorinfo!
                        }
                        // The editor is closed and the row updated, the data controller's row edit
                        // is ended, and then both steps repeat.
                        gvValues.CloseEditor();
                        bool updated = gvValues.UpdateCurrentRow();
                        gvValues.DataController.EndCurrentRowEdit();
                        gvValues.CloseEditor();
                        updated = gvValues.UpdateCurrentRow();
                        if (dataRow != null && !dataRow.HasErrors)
                        {
                            // A detached row is not in the table, so no new row is started in that
                            // case.
                            if (dataRow.RowState != DataRowState.Detached)
                            {
                                gvValues.AddNewRow();
                                // Moves the cursor back to the first column, which is the cell
                                // ValidateRow requires to be filled.
                                gvValues.FocusedColumn = gvValues.Columns[0];
                            }
                        }
                    }
                }
            }
        }

        private void gv_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            if (this.DataSource.ResultColumns.Contains(e.Column.FieldName))
            {
                // The width is saved into the ColumnData, so RefreshData applies it again on the
                // next rebuild.
                this.DataSource.ResultColumns[e.Column.FieldName].Width = e.Column.Width;
                if (this_ConditionColumn != null)
                {
                    if (this_ConditionColumn.ColumnData.Name == e.Column.FieldName)
                    {
                        // The property grid is redrawn only when it shows the column that was
                        // resized.
                        propertyGridValues.PropertyGrid.Refresh();
                    }
                }
            }
        }

        private void barButtonItemDeleteRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Deletes every selected row in the editable grid.
                gvValues.DeleteSelectedRows();
            }
            catch (Exception ex)
            {
                ex.HandleException(ErrorTypes.GUIProblem, "", false, false);
            }
        }

        private void barButtonItemAddRow_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The grid starts a new row. Validation then happens in gv_ValidateRow when the
                // row is committed.
                gvValues.AddNewRow();
            }
            catch (Exception ex)
            {
                ex.HandleException(ErrorTypes.GUIProblem, "", false, false);
            }
        }

        private void barButtonItemDeleteRow_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                gvValues.DeleteSelectedRows();
                // Unlike the multi-row delete above, this also refreshes the grid from its data
                // source.
                grdValues.RefreshDataSource();
            }
            catch (Exception ex)
            {
                ex.HandleException(ErrorTypes.GUIProblem, "", false, false);
            }
        }

        private void barButtonItemMoveUp_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // MoveRow returns the moved row, and FindRow turns it back into a handle so focus
                // follows it. Any exception, for example with no focused row, is ignored and focus
                // stays where it was.
                DataRow row = this.DataSource.MoveRow(gvValues.GetFocusedDataRow(), true);
                gvValues.FocusedRowHandle = gvValues.FindRow(row);
            }
            catch (Exception)
            {
            }
        }

        private void barButtonItemMoveDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                DataRow row = this.DataSource.MoveRow(gvValues.GetFocusedDataRow(), false);
                gvValues.FocusedRowHandle = gvValues.FindRow(row);
            }
            catch (Exception)
            {
            }
        }

        private void gv_Click(object sender, EventArgs e)
        {
            try
            {
                // A click on a column header focuses that column, which runs SetEditMode through
                // gv_FocusedColumnChanged. If the event arguments are not mouse arguments, the
                // null access is caught and reported.
                DevExpress.Utils.DXMouseEventArgs args = e as DevExpress.Utils.DXMouseEventArgs;
                GridHitInfo hitInfo = gvValues.CalcHitInfo(args.X, args.Y);
                if (hitInfo.InColumn)
                {
                    gvValues.FocusedColumn = hitInfo.Column;
                }
            }
            catch (Exception ex)
            {
                ex.HandleException(ErrorTypes.GUIProblem, "", false, false);
            }
        }

        private void barButtonItemEditColumn_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditColumn(false);
        }

        /// <summary>
        /// true builds a new column and adds it after the dialog; false edits the focused column
        /// and sends the result through ApplyColumnProperties. It returns false only when an
        /// exception is caught; a cancelled dialog still returns true.
        /// </summary>
        private bool EditColumn(bool newColumn)
        {
            bool ret_val = false;
            try
            {
                BDiscreteValuesTableColumn calculatedColumn = null;

                if (newColumn)
                {
                    string default_name = "Condition";
                    ColumnData columnData = new ColumnData(default_name, typeof(System.String));
                    int id = 1;
                    // Finds the first unused suffix: if Condition1 and Condition2 exist, id stops
                    // at 3 and the name is Condition3.
                    while (this.DataSource.Columns.Contains(default_name + id.ToString()))
                    {
                        id++;
                    }
                    columnData.Name = default_name + id.ToString();
                    columnData.AllowNull = false;
                    columnData.Width = 100;
                    calculatedColumn = new BDiscreteValuesTableColumn(columnData);
                }
                else
                {
                    // For an edit, the dialog receives the focused column's wrapper, so
                    // this_ConditionColumn must be set, and it is only set by SetEditMode.
                    calculatedColumn = this_ConditionColumn;
                }

                frmDiscreteValuesTableColumnProperties frmPropertyGrid = new ElleNex.BDiscreteValueTable.frmDiscreteValuesTableColumnProperties();
                frmPropertyGrid.Column = calculatedColumn;
                frmPropertyGrid.Edit = !newColumn;
                frmPropertyGrid.ResultColumns = this.DataSource.ResultColumns;
                if (frmPropertyGrid.ShowDialog(this) == DialogResult.OK)
                {
                    if (newColumn)
                    {
                        Type type = typeof(System.String);
                        // The storage type comes from the parameter type's GetMaxSystemType when
                        // UseParameterType is set, and from DataType otherwise.
                        if (calculatedColumn.UseParameterType)
                        {
                            type = calculatedColumn.ParameterType.GetMaxSystemType();
                        }
                        else
                        {
                            type = calculatedColumn.DataType;
                        }
                        // The name is cleaned with DbColumnCheck before the column is created.
                        this.DataSource.AddColumn(DbColumnCheck(calculatedColumn.Name), type, calculatedColumn.DefaultValue, calculatedColumn.Width, calculatedColumn.ColumnType, calculatedColumn.AllowNull, calculatedColumn.Description);
                        gvValues.PopulateColumns();

                        RefreshData();

                        // The new column is last; focusing it is not suppressed, so SetEditMode
                        // loads it into the property grid.
                        gvValues.FocusedColumn = gvValues.Columns[gvValues.Columns.Count - 1];
                    }
                    else
                    {
                        this_ConditionColumn.ColumnType = calculatedColumn.ColumnType;
                        this_ConditionColumn.AllowNull = calculatedColumn.AllowNull;
                        this_ConditionColumn.Description = calculatedColumn.Description;
                        this_ConditionColumn.DefaultValue = calculatedColumn.DefaultValue;
                        this_ConditionColumn.Width = calculatedColumn.Width;
                        this_ConditionColumn.Name = calculatedColumn.Name;
                        // Runs the same checks and rename steps as edits made in the property
                        // grid.
                        ApplyColumnProperties();
                    }
                }
                ret_val = true;
            }
            catch (Exception ex)
            {
                ex.HandleException(ErrorTypes.GUIProblem, "", false, false);
            }
            return ret_val;
        }

        private void gv_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                // Copies each grid column's visible position into its ColumnData OrderIndex.
                int count = 0;
                while (count < gvValues.Columns.Count)
                {
                    DevExpress.XtraGrid.Columns.GridColumn gridColumn = gvValues.Columns[count];
                    this.DataSource.ResultColumns[gridColumn.FieldName].OrderIndex = gridColumn.VisibleIndex;
                    count++;
                }

                // The ResultColumns list is sorted before the DataColumns are reordered to match
                // it.
                this.DataSource.ResultColumns.Sort();

                int index = 0;
                while (index < this.DataSource.ResultColumns.Count)
                {
                    string column_name = this.DataSource.ResultColumns[index].Name;
                    // Ordinals are set from index 0 upward. Moving a column to position i only
                    // shifts the columns at i and after, so positions already placed stay fixed:
                    // with A,B,C and a sorted list C,A,B, the first step already gives C,A,B.
                    this.DataSource.Columns[column_name].SetOrdinal(index);
                    index++;
                }
            }
            catch (Exception ex)
            {
                ex.HandleException(ErrorTypes.GUIProblem, "", false, false);
            }
        }

        #endregion
    }
}

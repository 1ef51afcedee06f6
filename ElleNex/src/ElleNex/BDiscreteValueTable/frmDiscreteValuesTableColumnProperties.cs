/*
 * Dialog that shows one discrete-values table column in a property grid for editing. On OK it
 * keeps itself open with a warning when the column is the owner's current data-value-source column
 * and its reference column no longer matches. The caller sets Column, and optionally Edit, before
 * showing the dialog, because the Load handler binds the grid to the column and locks rows from
 * these values.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ZalriLor;
using DevExpress.XtraBars.Docking;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using BDataManager;
using BDataManager.Interfaces;

namespace ElleNex.BDiscreteValueTable
{
    public partial class frmDiscreteValuesTableColumnProperties : XtraForm,ITableColumnsOwner 
    {
        /// <summary>
        /// The column being edited. It is also the grid's SelectedObject, so edits in the grid
        /// change this object directly.
        /// </summary>
        BDiscreteValuesTableColumn _dc;

        public frmDiscreteValuesTableColumnProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When true, Load makes the ColumnHidden row read-only.
        /// </summary>
        private bool _isedit;
        public bool Edit
        {
            get
            {
                return _isedit;
            }
            set
            {
                _isedit = value;
            }
        }

        
        private ColumnsCollection _rc;
        public ColumnsCollection ResultColumns
        {
            get
            {
                return _rc;
            }
            set
            {
                _rc=value;
            }
        }

        public BDiscreteValuesTableColumn Column
        {
            get
            {
                return _dc;
            }
            set
            {
                _dc = value;
            }
        }

        /// <summary>
        /// Rows[0] is taken as the parent row holding the named property rows. DynamicColumnCount
        /// stays editable only for Result columns; for a DVSource column, for example, it is
        /// read-only. Column must be set before the form loads.
        /// </summary>
        private void frmDiscreteValuesTableColumnProperties_Load(object sender, EventArgs e)
        {
            bPropertyGrid1.Grid.SelectedObject = _dc;
            bPropertyGrid1.Grid.Rows[0].ChildRows["DynamicColumnCount"].Properties.ReadOnly = _dc.ColumnType != ColumnTypes.Result;

            if (this.Edit)
            {
                bPropertyGrid1.Grid.Rows[0].ChildRows["ColumnHidden"].Properties.ReadOnly = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (_dc.ColumnType == ColumnTypes.DVSource)
                {
                    // The owning form is cast to IScript. If it does not implement it, the cast
                    // yields null and the exception that follows goes to the catch block.
                    BDataManager.ColumnData cmd = (this.Owner as IScript).GetCurrentColumn(ColumnTypes.DVSource);
                    if (ZalriLor.g.AreEqual(cmd.IMID, this.Column.ID))
                    {
                        if (cmd.xUDValueColumn.UniqueValueColumnID != this.Column.ReferenceColumnID)
                        {
                            // Setting DialogResult to None cancels the OK result, so the dialog
                            // stays open while the warning is shown.
                            this.DialogResult = DialogResult.None;
                            ZalriLor.g.ShowWarning(ZalriLor.g.GetLanguageString("The Column [ID] is the current Column of Datavalue Source! Please change all references to this Column first!", cmd.xUDValueColumn.UniqueValueColumnID));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported here and not rethrown.
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        #region ITableColumnsOwner Members

        /// <summary>
        /// do not use this
        /// </summary>
        public bool HasInputForID
        {
            get
            {
                throw new Exception("not implemented");
            }
            set
            {
                throw new Exception("not implemented");
            }
        }

        #endregion
    }
}

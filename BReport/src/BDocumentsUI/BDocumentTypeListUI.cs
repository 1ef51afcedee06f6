/*
 * Shows document types in a grid and lets the user add or delete them. LoadData fetches the table
 * from BDocumentTypesAdapter using IDList and the edit mode, then rebinds the grid. It keeps the
 * previously focused TypeID focused when that type is still in the new table. Setting IDList and
 * the control's Load event both call LoadData. The New and New-template bar items open a document
 * type dialog through CreateRecord, and the item wired to btnClose_ItemClick calls DeleteRecord;
 * each reloads only when its action succeeds. Formula events are passed on to outside subscribers,
 * and any exception those subscribers throw is swallowed.
 */
using System;
using System.Windows.Forms;
using BSource;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using ZalriLor;
using BReport;
using ElleNex;
using static ElleNex.Extensions;

namespace BDocumentsUI
{
    public partial class BDocumentTypeListUI : DevExpress.XtraEditors.XtraUserControl
    {
        #region [ Enum ]

        public enum Modes
        {
            Normal,
            SelectList
        }
        
        #endregion

        #region [ Delegate ]

        /// <summary>
        /// Handlers can replace the data object through the ref parameter.
        /// </summary>
        public delegate void DataRequestHandler(ref object data, string key);

        #endregion

        #region [ Event ]
        public event FormulaButtonEventHandler ItemFormulaButtonClick;
        public event FormulaButtonPrepareActionEventHandler ItemFormulaPrepareAction;
        public event DataRequestHandler DataRequest;
        #endregion

        private bool m_FirstLoaded = false;
        private bool _editMode = false;
        private string _IDList = "";
        private RTShared.RTDataSets.dsMiscData.DocumentTypesDataTable m_dtDocumentTypes = null;

        public BDocumentTypeListUI()
        {
            InitializeComponent();
        }

        #region [ Properties ]

        /// <summary>
        /// Outside the designer, setting this reloads the grid at once, so it can load before the
        /// control's own Load event, which then loads again.
        /// </summary>
        public string IDList
        {
            get { return this._IDList; }
            set 
            { 
                this._IDList = value;
                if (!this.DesignMode)
                    this.LoadData();
            }
        }

        /// <summary>
        /// Toggles the toolbar, the Formula available column and the group panel. The mode reaches
        /// the loaded rows only on the next LoadData call, so setting it after IDList leaves the
        /// rows as they were loaded.
        /// </summary>
        public bool EditMode
        {
            get { return _editMode; }
            set
            {
                _editMode = value;
                this.mnuDiscriptions.Visible = value;
                this.colFormulaAvailable.Visible = (!value);
                this.gridView1.OptionsView.ShowGroupPanel = (!value);
            }
        }
        #endregion

        #region [ Event Handlers ]

        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Only DeliveryType edits are pushed into the row object, with the value converted to
            // int first.
            if (e.Column.FieldName == "DeliveryType")
            {
                var gridView = ((GridView)sender);
                DeliveryData delivery = gridView.GetRow(e.RowHandle) as DeliveryData;
                delivery.SetDeliveryType(Convert.ToInt32(e.Value));
            }
        }

        private void BDocumentTypeListUI_Load(object sender, EventArgs e)
        {
            // The grid fills the control before the first load.
            this.gridContainer.Dock = DockStyle.Fill;
            this.LoadData();
            this.m_FirstLoaded = true;
        }

        /// <summary>
        /// Clearing DataSource before assigning it makes the grid rebind even when the same table
        /// instance is set again. With highlight, the focused TypeID is read while the grid still
        /// shows the old rows, then refocused afterwards; -1 means there is nothing to restore.
        /// </summary>
        private void BindData(bool highlight)
        {
            int typeID = -1;

            if (highlight)
                typeID = GetTypeID();

            this.gridContainer.DataSource = null;
            this.gridContainer.DataSource = m_dtDocumentTypes;
            
            if (highlight && typeID > -1)
                this.FocusType(typeID);
        }

        private void LoadData()
        {
            try
            {
                // Read before the table is replaced. For example, if TypeID 7 was focused and the
                // new table still has a row with TypeID 7, that row is focused again.
                int typeID = GetTypeID();

                m_dtDocumentTypes = BDocumentTypesAdapter.Load(false, this.IDList, this._editMode);
                this.BindData(true);

                if (typeID > -1)
                    this.FocusType(typeID);
            }
            catch (Exception er)
            {
                // If loading fails, the old table stays bound and the error goes to the shared
                // handler.
                ZalriLor.Errors.Handle(er, ErrorTypes.Error, "", false, false);
            }
        }

        private void FocusType(int typeID)
        {
            // Searches the TypeID column from the first row. When no row matches, the focus is
            // left as it is.
            int rowHandle = this.gridView1.LocateByValue(0, this.gridView1.Columns["TypeID"], typeID);

            if (rowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                this.gridView1.FocusedRowHandle = rowHandle;
        }
        
        /// <summary>
        /// Returns the focused row's TypeID, or -1 when no row is focused, the row is not a
        /// DocumentTypesRow, or reading it throws.
        /// </summary>
        private int GetTypeID()
        {
            int typeID = -1;

            try
            {
                RTShared.RTDataSets.dsMiscData.DocumentTypesRow typesRow =
                    gridView1.GetDataRow(gridView1.FocusedRowHandle) as RTShared.RTDataSets.dsMiscData.DocumentTypesRow;

                if (typesRow != null)
                    typeID = typesRow.TypeID;
            }
            catch (Exception er)
            {
                ZalriLor.Errors.Handle(er, ErrorTypes.Error, "", false, false);
            }

            return typeID;
        }

        private void btnNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.CreateRecord(false);
            }
            catch (Exception er)
            {
                ZalriLor.Errors.Handle(er, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Passes the call on to ItemFormulaPrepareAction subscribers; any exception a handler
        /// throws is dropped, so the caller never sees it.
        /// </summary>
        private void FormulaPrepareAction(object sender, BFormulaProperties.PropertyActions action, object data)
        {
            try
            {
                if (this.ItemFormulaPrepareAction != null)
                    this.ItemFormulaPrepareAction(sender, action, data);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pass-through for button clicks; handler exceptions are dropped here too.
        /// </summary>
        private void FormulaButtonClick(object sender, FormulaButtonEventArgs e)
        {
            try
            {
                if (this.ItemFormulaButtonClick != null)
                    this.ItemFormulaButtonClick(sender, e);
            }
            catch (Exception)
            {
            }
        }

        private void btnNewTemplate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Exceptions raised here are handled inside CreateRecord.
            this.CreateRecord(true);
        }

        private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.DeleteRecord();
        }

        private void CreateRecord(bool isNew)
        {
            try
            {
                frmDocumentType model = Publics.GetNewDocTypeDataForm();
                BDocumentProperties prop = Publics.GetNewDocumentProperties();

                // With isNew true the dialog opens on fresh properties; otherwise the focused type,
                // if any, is read into them first.
                if (!isNew)
                {
                    RTShared.RTDataSets.dsMiscData.DocumentTypesRow typeRow =
                        gridView1.GetFocusedDataRow() as RTShared.RTDataSets.dsMiscData.DocumentTypesRow;
                    if (typeRow != null)
                    {
                        prop.ReadType(typeRow.TypeID);
                    }
                }

                model.DocProperties = prop;

                // The list reloads only when the dialog closes with OK, and LoadData restores the
                // focused type where it can.
                if (model.ShowFormDialog(this) == DialogResult.OK)
                    this.LoadData();
            }
            catch (Exception er)
            {
                ZalriLor.Errors.Handle(er, ErrorTypes.Error, "", false, false);
            }
        }
        
        #endregion

        #region "--- Subroutines ---"

        void DeleteRecord()
        {
            try
            {
                int typeID = GetTypeID();

                // Nothing happens when no document type row is focused.
                if (typeID > -1)
                {
                    // The grid reloads only when DeleteRecord reports true.
                    if (frmDocumentType.DeleteRecord(typeID))
                        this.LoadData();
                }
            }
            catch (Exception er)
            {
                ZalriLor.Errors.Handle(er, ErrorTypes.Error, "", false, false);
            }
        }

        #endregion
    }
}

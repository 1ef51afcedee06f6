/*
 * Lets the user add or edit one document property in a dialog: choose a parameter, alias, default
 * value, comments, an enabled flag and a data source that is either none, a discrete value table
 * or a SQL command. On Load the form works on either a new property with a fresh GUID key or a
 * deep copy of the entry stored under EditedKey, and UpdateControls copies that object into the
 * editors. Parameter and data source changes switch which layout items and editors are shown. On
 * OK, UpdateClass writes the editors back to the working object and then adds it to
 * DocumentProperties or merges it into the stored entry. Errors are passed to Errors.Handle rather
 * than thrown to the caller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ElleNex;
using FilterComponents;
using ZalriLor;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using BReport;


namespace BDocumentsUI
{
    public partial class frmNewDocumentProperty : DevExpress.XtraEditors.XtraForm
    {
        #region definition


        /// <summary>
        /// Table bound to the DiscreteValues grid, so grid edits land in this object;
        /// LoadDataSource sets it and UpdateClass saves it through GetDatasoruceOriginalValue.
        /// </summary>
        private BDataManager.BDiscreteValuesTable _otblDiscreteValues;
        private BDocumentProperty _DocumentProperty;
        /// <summary>
        /// While above zero, DataSourceCombo_EditValueChanged returns without reloading the data
        /// source editors.
        /// </summary>
        public int _intInternalChange = 0;
        /// <summary>
        /// Set during Load when EditedKey is empty; UpdateClass then calls Add instead of updating
        /// an existing entry.
        /// </summary>
        private bool Adding = false;
        
        #region public properties

        /// <summary>
        /// Collection the edited entry is read from in Load and written to on OK; it must be
        /// assigned before the form is shown.
        /// </summary>
        public BDocumentProperties DocumentProperties { get;  set; }
        /// <summary>
        /// Key of the entry to edit; null or empty means a new property is created.
        /// </summary>
        public string EditedKey { get;  set; }
        /// <summary>
        /// Working object the editors read from and write to: a new property or a deep copy of the
        /// stored one.
        /// </summary>
        public BDocumentProperty DocumentProperty
        {
            get{ return _DocumentProperty; }
        }
        #endregion public properties

        #endregion definition
        #region construction
        public frmNewDocumentProperty()
        {
            InitializeComponent();
        }
        #endregion construction
        #region implementation
        #region events

        /// <summary>
        /// Wired by the designer to DataSourceCombo.SelectedIndexChanged; passes the newly selected
        /// type to the overload.
        /// </summary>
        private void ParameterDataSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            ParameterDataSource_SelectedIndexChanged(GetDatasourceHit());
        }

        /// <summary>
        /// Only switches which layout item (command or discrete values) is visible; loading their
        /// content is done by LoadDataSource. BeginUpdate and EndUpdate bracket the changes so the
        /// layout is rebuilt once, and EndUpdate sits in finally so it runs even after an error.
        /// </summary>
        private void ParameterDataSource_SelectedIndexChanged(Parameter.DataSourceTypes DataSource)
        {
            try
            {
                layoutItems.BeginUpdate();
                switch (DataSource)
                {
                    case Parameter.DataSourceTypes.None:
                        itemCommand.Visibility = LayoutVisibility.Never;
                        itemDiscreteValues.Visibility = LayoutVisibility.Never;
                        break;
                    case Parameter.DataSourceTypes.DiscreteValues:
                        itemCommand.Visibility = LayoutVisibility.Never;
                        itemDiscreteValues.Visibility = LayoutVisibility.Always;
                        break;
                    case Parameter.DataSourceTypes.Command:
                        itemCommand.Visibility = LayoutVisibility.Always;
                        itemDiscreteValues.Visibility = LayoutVisibility.Never;
                        break;
                }
            }
            catch (Exception er) { ZalriLor.Errors.Handle(er, ErrorTypes.Unspecified, "", false, false); }
            finally
            {
                layoutItems.EndUpdate();
            }
        }

        private void LoadDataSourceControls()
        {
            try
            {
                // Clear first so a second call does not duplicate entries; the three items map one
                // to one to the data source types read back by GetDatasourceHit.
                DataSourceCombo.Properties.Items.Clear();
                DataSourceCombo.Properties.Items.Add(new Col.BListItem(Parameter.DataSourceTypes.None));
                DataSourceCombo.Properties.Items.Add(new Col.BListItem(Parameter.DataSourceTypes.DiscreteValues));
                DataSourceCombo.Properties.Items.Add(new Col.BListItem(Parameter.DataSourceTypes.Command));
            }
            catch (Exception er) { ZalriLor.Errors.Handle(er, ErrorTypes.Unspecified, "", false, false); }
        }

        private void frmNewDocumentProperty_Load(object sender, EventArgs e)
        {
            try
            {
                ParameterName.ShowTemporalButton = false;
                itemDiscreteValues.TextVisible = false;
                itemCommand.TextVisible = false;

                // Must run before UpdateControls, which selects a combo item by value and needs
                // the items to exist.
                LoadDataSourceControls();

                if (string.IsNullOrEmpty(EditedKey))
                {
                    Adding = true;
                    _DocumentProperty = new BDocumentProperty();
                    // A new GUID string gives the new property a unique key for
                    // DocumentProperties.Add.
                    _DocumentProperty.Key = Guid.NewGuid().ToString();
                }
                else
                {
                    IDocumentProperty ExistingProperty = DocumentProperties[EditedKey];

                    if (string.IsNullOrEmpty(ExistingProperty.Key) == true)
                        _DocumentProperty = null;
                    else
                    {
                        BDocumentProperty OtherDocPropert = (BDocumentProperty)DocumentProperties[EditedKey];
                        if (OtherDocPropert != null)
                        {
                            // Edits go to the object returned by DeepCopyUtils.Copy, not to the
                            // stored entry. The stored entry changes only when UpdateClass passes
                            // both objects to UpdateDocumentProperty.
                            _DocumentProperty = DeepCopyUtils.Copy(OtherDocPropert) as BDocumentProperty;
                        }
                    }
                }
                bool result = UpdateControls();

                // Hands the working property object to the command editor.
                Command.KeyValue = this.DocumentProperty;
            }
            catch (Exception ex) { ZalriLor.Errors.Handle(ex, ErrorTypes.Unspecified, "", false, false); }
        }

        /// <summary>
        /// Original Data of the class
        /// </summary>
        /// <returns></returns>
        private bool UpdateControls()
        {
            // No path sets this to true, so the method returns false on every path.
            bool result = false;

            try
            {
                ParameterName.SetTagValue(DocumentProperty.Parameter.ID, "");
                switch (DocumentProperty.Parameter.ParameterType)
                {
                    case ParameterTypes.String:
                        // String, Number and Decimal defaults all share the text editor, converted
                        // with Convert.ToString.
                        OriginalValueText.Text = Convert.ToString(DocumentProperty.DefaultValue);
                        break;
                    case ParameterTypes.Number:
                        OriginalValueText.Text = Convert.ToString(DocumentProperty.DefaultValue);
                        break;
                    case ParameterTypes.Decimal:
                        OriginalValueText.Text = Convert.ToString(DocumentProperty.DefaultValue);
                        break;
                    case ParameterTypes.Boolean:
                        // The stored default is converted to bool; UpdateClass writes it back as
                        // "1" or "0".
                        OriginalValueBoolean.Checked = (bool)ZalriLor.Functions.ConvertValueToType(DocumentProperty.DefaultValue, typeof(bool));
                        break;
                    case ParameterTypes.DateTime:
                        OriginalValueDate.SetValue(DocumentProperty.DefaultValue);
                        break;
                    // Formula parameters have no default value editor.
                    case ParameterTypes.Formula:
                        break;
                }
                OriginalValueRTF.Text = DocumentProperty.Comments;
                // A null Value means no data source, so None is selected.
                if (DocumentProperty.Value != null)
                {
                    bool selected = DataSourceCombo.SelectItemByValue(DocumentProperty.Value.DataSourceType, true);
                }
                else
                {
                    bool selected = DataSourceCombo.SelectItemByValue(Parameter.DataSourceTypes.None, true);
                }
                EnableCheckBox.Checked = myFunctions.IsDocumentPropertyEnable(DocumentProperty);
                // Runs after the combo selection so GetDatasourceHit sees the stored type; for
                // None it changes nothing.
                LoadDataSource(GetDatasourceHit());

                // Assigned last, so the stored alias replaces any parameter name filled in by
                // ParameterName_EditValueChanged.
                DataSourceAlias.Text = DocumentProperty.DataSourceAlias;
            }
            catch (Exception ex) { ZalriLor.Errors.Handle(ex, ErrorTypes.Unspecified, "", false, false); }

            return result;
        }

        /// <summary>
        /// Load the original data source
        /// </summary>
        /// <returns></returns>
        private object GetDatasoruceOriginalValue(Parameter.DataSourceTypes DataSource)
        {
            // Stays null for None or any other type, so UpdateClass stores no data source value.
            object output = null;

            try
            {
                switch (DataSource)
                {
                    case Parameter.DataSourceTypes.DiscreteValues:
                        // The same table object bound to the grid, so its rows are whatever the
                        // user entered.
                        output = _otblDiscreteValues;
                        break;
                    case Parameter.DataSourceTypes.Command:
                        output = Command.Command;
                        break;
                }
            }
            catch (Exception ex)
            {
                // After a failure the caller receives an empty string instead of null.
                output = "";
                ZalriLor.Errors.Handle(ex, ErrorTypes.Unspecified, "", false, false);
            }
            return output;
        }

        /// <summary>
        /// Saves the current data to the class
        /// </summary>
        /// <returns></returns>
        private bool UpdateClass()
        {
            bool result = false;

            try
            {
                // Creates Value before its members are assigned below; for None it is replaced
                // with null right away.
                if (DocumentProperty.Value == null)
                    DocumentProperty.Value = new BDocumentPropertyValue();

                Parameter.DataSourceTypes DataSource = GetDatasourceHit();

                if (DataSource == Parameter.DataSourceTypes.None)
                    DocumentProperty.Value = null;
                else
                {
                    DocumentProperty.Value.DataSourceType = DataSource;
                    DocumentProperty.Value.DataSourceValue = GetDatasoruceOriginalValue(DataSource);
                }

                switch (DocumentProperty.Parameter.ParameterType)
                {
                    case ParameterTypes.String:
                        DocumentProperty.DefaultValue = OriginalValueText.Text;
                        break;
                    case ParameterTypes.Number:
                        DocumentProperty.DefaultValue = OriginalValueText.Text;
                        break;
                    case ParameterTypes.Decimal:
                        DocumentProperty.DefaultValue = OriginalValueText.Text;
                        break;
                    case ParameterTypes.Boolean:
                        // Convert.ToInt32(true) is 1, so a checked box stores "1" and an unchecked
                        // one "0".
                        int intValue = Convert.ToInt32(OriginalValueBoolean.Checked);
                        DocumentProperty.DefaultValue = intValue.ToString();
                        break;
                    case ParameterTypes.DateTime:
                        DocumentProperty.DefaultValue = OriginalValueDate.Value;
                        break;
                    // Formula parameters keep their existing default value.
                    case ParameterTypes.Formula:
                        break;
                }
                DocumentProperty.Comments = OriginalValueRTF.Text;
                DocumentProperty.DataSourceAlias = DataSourceAlias.Text;
                myFunctions.SetDocumentPropertyEnable(DocumentProperty, EnableCheckBox.Checked);
                if (Adding == true)
                {
                    // The new property goes into the collection only here, on OK; cancelling
                    // leaves the collection untouched.
                    DocumentProperties.Add(DocumentProperty);
                }
                else
                {
                    // The deep copy keeps the stored entry's Key, so this lookup finds the
                    // original; the copied values are moved onto it only through this call.
                    bool done = myFunctions.UpdateDocumentProperty(DocumentProperties[DocumentProperty.Key], DocumentProperty);
                }
            }
            catch (Exception ex) { ZalriLor.Errors.Handle(ex, ErrorTypes.Unspecified, "", false, false); }

            return result;
        }

        private void ParameterName_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Gets the lookup row for the chosen value; anything other than a DataRowView
                // leaves the property unchanged.
                DataRowView row = ParameterName.Properties.GetDataSourceRowByKeyValue(ParameterName.EditValue) as DataRowView;
                if (row != null)
                {
                    // Columns ID, Name and ParameterType of the lookup row are copied into the
                    // working parameter.
                    DocumentProperty.Parameter.ID = Convert.ToInt32(row["ID"]);
                    DocumentProperty.Parameter.Name = Convert.ToString(row["Name"]);
                    DocumentProperty.Parameter.ParameterType = (ParameterTypes)row["ParameterType"];
                    // Shows the default value editor that matches the new parameter type.
                    UpdateValueControls();
                    // Fills the alias from the parameter name only while the alias is empty, so a
                    // typed or stored alias is kept.
                    if (string.IsNullOrEmpty(DataSourceAlias.Text))
                    {
                        DataSourceAlias.Text = DocumentProperty.Parameter.Name;
                    }
                    // Tells the command editor which system type the command result should have.
                    Command.ReturnType = DocumentProperty.Parameter.ParameterType.GetSystemType();
                }
            }
            catch (Exception ex) { ZalriLor.Errors.Handle(ex, ErrorTypes.Unspecified, "", false, false); }
        }

        /// <summary>
        /// Hides all three value editors, then shows only the one that matches the parameter type.
        /// </summary>
        private void UpdateValueControls()
        {
            try
            {
                layoutItems.BeginUpdate();
                itemValueText.Visibility = LayoutVisibility.Never;
                itemValueBoolean.Visibility = LayoutVisibility.Never;
                itemValueDate.Visibility = LayoutVisibility.Never;
                switch (DocumentProperty.Parameter.ParameterType)
                {
                    case ParameterTypes.String:
                        itemValueText.Visibility = LayoutVisibility.Always;
                        break;
                    case ParameterTypes.Number:
                        itemValueText.Visibility = LayoutVisibility.Always;
                        break;
                    case ParameterTypes.Decimal:
                        itemValueText.Visibility = LayoutVisibility.Always;
                        break;
                    case ParameterTypes.Boolean:
                        itemValueBoolean.Visibility = LayoutVisibility.Always;
                        break;
                    case ParameterTypes.DateTime:
                        itemValueDate.Visibility = LayoutVisibility.Always;
                        break;
                    case ParameterTypes.None:
                    case ParameterTypes.Formula:
                        break;
                    // An unknown type throws; there is no catch here, so
                    // ParameterName_EditValueChanged handles it after finally has ended the layout
                    // update.
                    default:
                        throw new Exception("Unsupported parameter type.");
                }
            }
            finally
            {
                layoutItems.EndUpdate();
            }
        }

        /// <summary>
        /// Fills the editor for the chosen data source type; None does nothing here, since
        /// visibility is switched by ParameterDataSource_SelectedIndexChanged.
        /// </summary>
        private void LoadDataSource(Parameter.DataSourceTypes DataSource)
        {
            try
            {
                switch (DataSource)
                {
                    case Parameter.DataSourceTypes.DiscreteValues:
                        DiscreteValues.Visible = true;
                        Command.Visible = false;
                        if (_DocumentProperty != null)
                        {
                            _otblDiscreteValues = null;
                            // The stored table is reused only when the property's saved type is
                            // DiscreteValues; otherwise a fresh empty table is made on every
                            // switch to this type.
                            if (_DocumentProperty.DataSourceType == Parameter.DataSourceTypes.DiscreteValues)
                            {
                                _otblDiscreteValues = _DocumentProperty.Value.DataSourceValue as BDataManager.BDiscreteValuesTable;
                            }
                            if (_otblDiscreteValues == null)
                            {
                                // The new table's value type follows the parameter's system type.
                                _otblDiscreteValues = new BDataManager.BDiscreteValuesTable(_DocumentProperty.Parameter.ParameterType.GetSystemType());
                            }
                            DiscreteValues.DataSource = _otblDiscreteValues;
                            DiscreteValues.RefreshData();
                        }
                        break;
                    case Parameter.DataSourceTypes.Command:
                        // The editor is re-initialized on the default connection and database each
                        // time Command is chosen.
                        Command.Initialize(CommandSettings.DefaultConnection, CommandSettings.DefaultDatabase, null);
                        // A stored command is loaded only when the saved type is Command;
                        // otherwise the editor starts empty.
                        if (_DocumentProperty != null && _DocumentProperty.DataSourceType == Parameter.DataSourceTypes.Command)
                        {
                            Command.Command = (BDataManager.Command)_DocumentProperty.Value.DataSourceValue;
                        }
                        else
                        {
                            Command.Command = null;
                        }
                        Command.SelectedTab = BReport.BSQLCommand.TabTypes.Settings;
                        Command.Visible = true;
                        Command.RefreshCommand();
                        DiscreteValues.Visible = false;
                        break;
                }
            }
            catch (Exception ex) { ZalriLor.Errors.Handle(ex, ErrorTypes.Unspecified, "", false, false); }
        }

        /// <summary>
        /// Wired to EditValueChanged, next to SelectedIndexChanged, which handles visibility for
        /// the same combo.
        /// </summary>
        private void DataSourceCombo_EditValueChanged(object sender, EventArgs e)
        {
            if (_intInternalChange > 0)
                return;
            LoadDataSource(GetDatasourceHit());
        }

        /// <summary>
        /// Returns None when nothing is selected, when the item is not a BListItem, or when the
        /// cast fails; the exception is swallowed.
        /// </summary>
        private Parameter.DataSourceTypes GetDatasourceHit()
        {
            Parameter.DataSourceTypes output = Parameter.DataSourceTypes.None;
            try
            {
                if (DataSourceCombo.SelectedItem != null)
                {
                    if (DataSourceCombo.SelectedItem is Col.BListItem)
                    {
                        Col.BListItem item = (Col.BListItem)DataSourceCombo.SelectedItem;
                        if (item != null)
                        {
                            output = (Parameter.DataSourceTypes)item.Value;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return output;
        }

        /// <summary>
        /// btnOK carries DialogResult.OK, so the dialog closes after this handler returns.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            bool done = UpdateClass();
        }
        #endregion events
        #endregion implementation
    }
}

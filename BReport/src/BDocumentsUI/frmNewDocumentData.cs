/*
 * A dialog for picking a document type, showing that type's parameters, and building an attachment
 * name from them. When the form is shown, the document types go into the lookup; choosing a type
 * runs Fill(object), which reads the type's properties and adds one container item per property.
 * Each item's default comes from the property itself or from a matching report-parameter condition
 * found in the folder's filter conditions. Fill() then evaluates the type's attachment-name
 * template against the current item values, and it runs again whenever an item's internal value
 * changes. OK keeps the dialog open unless CheckAttachmentName reports a match.
 */
using ZalriLor;
using BReport;
using static BReport.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BDataManager;
using ElleNex;
using BFilter;
using BFilter.Conditions;
using BReport.Expressions;
using FilterComponents;
using Constants = ZalriLor.Constants;

namespace BDocumentsUI
{
    public partial class frmNewDocumentData : DevExpress.XtraEditors.XtraForm
    {

        #region Members
        /// <summary>
        /// Folder node whose FilterComponent conditions supply parameter defaults and whose Owner
        /// chain GetDocumentFolderData walks.
        /// </summary>
        private DocumentFolderData _documentFolderData;
        private string _documentName;
        /// <summary>
        /// Properties of the currently selected document type, replaced on each selection by
        /// Fill(object) and read by Fill() to build the attachment name.
        /// </summary>
        private BDocumentProperties _reportProperties;
        /// <summary>
        /// Filter passed to BDocumentTypesAdapter.Load, but only when Records has not been assigned
        /// by the caller.
        /// </summary>
        private string _availableDocumentTypes;
        #endregion

        #region Properties

        /// <summary>
        /// If the caller assigns this before the form is shown, FillDocumentTypes binds it as is
        /// and does not load anything.
        /// </summary>
        public RTShared.RTDataSets.dsMiscData.DocumentTypesDataTable Records { get; set; }

        public string DocumentName
        {
            get { return _documentName; }
            set { _documentName = value; }
        }

        public DocumentFolderData DocumentFolderData
        {
            get { return _documentFolderData; }
            set { _documentFolderData = value; }
        }

        public string AvailableDocumentTypes
        {
            get { return _availableDocumentTypes; }
            set { _availableDocumentTypes = value; }
        }
        
        #endregion

        #region Ctors

        public frmNewDocumentData()
        {
            InitializeComponent();
        }
        #endregion

        #region Events

        /// <summary>
        /// The types are loaded on Shown rather than in the constructor, so Records and
        /// AvailableDocumentTypes assigned after construction are taken into account.
        /// </summary>
        private void frmNewDocumentData_Shown(object sender, EventArgs e)
        {
            try
            {
                FillDocumentTypes(AvailableDocumentTypes);
            }
            catch (Exception exc)
            {
                ZalriLor.Errors.Handle(exc, ZalriLor.ErrorTypes.Error, "", false, false);
            }            
        }

        /// <summary>
        /// Sets txtAttachmentName from the selected type's AttachmentName template. An empty
        /// template falls back to DocumentName after Diacritics.SwitchDiacriticsToVersion0.
        /// Otherwise it builds a table with one column per BDocumentProperty plus an
        /// attachment-name column, fills one row from the container items, and lets
        /// BExpressionEditor evaluate the template over it.
        /// </summary>
        private void Fill()
        {
            try
            {
                if (string.IsNullOrEmpty(_reportProperties.AttachmentName))
                {
                    txtAttachmentName.Text = Diacritics.SwitchDiacriticsToVersion0(DocumentName);
                }
                else
                {
                    BReport.Expressions.DataTable table = RecipientsDataTableHelper.Create();
                    //Fill parameters
                    foreach (IDocumentProperty item in _reportProperties)
                    {
                        if (item is BDocumentProperty)
                        {
                            BDocumentProperty property = item as BDocumentProperty;
                            Item cItem = componentContainer1.Parameters.GetItemByParameterID(property.Parameter);
                            // Lookup-backed parameters are declared with the MessageParameter type
                            // instead of their own parameter type, because the row below stores
                            // the lookup's displayed text, not its value.
                            if ((cItem != null) && (cItem.ValueControl is BLookUp))
                            {
                                //Exclude table parameter
                                RecipientsDataTableHelper.AddRow(table, property.Parameter, ElleNex.Localizer.GetLocalizedResourceString("MessageParameter"));
                                continue;
                            }                            
                            RecipientsDataTableHelper.AddRow(table, property.Parameter, ParameterTypeHelper.GetTypeName(property.Parameter.ParameterType));
                        }
                    }
                    //Fill Attachment Name
                    //Must be after parameter filling
                    RecipientsDataTableHelper.AddRow(table, Constants.DocumentData.MailParameters.AttatchmentName, Localizer.GetLocalizedResourceString("MessageParameter"));
                    // The row is built after every column exists, including the attachment-name
                    // column, so each SetField below has a column to write to.
                    DataRow tableRow = RecipientsDataTableHelper.GetEmptyRow(table);
                    foreach (Item item in componentContainer1.Parameters)
                    {
                        if (item.ValueControl is BLookUp)
                        {
                            BLookUp look = item.ValueControl as BLookUp;
                            // For lookups the visible text goes into the row, so the template sees
                            // what the user sees rather than the key value.
                            tableRow.SetField<object>(Convert.ToString(item.Parameter.ID), look.Text);
                        }
                        else
                        {
                            tableRow.SetField<object>(Convert.ToString(item.Parameter.ID), item.Value);
                        }
                    }
                    // Inside the template, the attachment-name column carries the document name,
                    // with its diacritics switched the same way as in the empty-template branch.
                    tableRow.SetField<object>(Constants.DocumentData.MailParameters.AttatchmentName, Diacritics.SwitchDiacriticsToVersion0(DocumentName));
                    table.Rows.Add(tableRow);
                    BExpressionEditor editor = new BExpressionEditor();
                    // The stored template has its brackets replaced with « and » before the editor
                    // receives it.
                    string expression = ExpressionHelper.ReplaceBrackets(_reportProperties.AttachmentName, '«', '»');
                    editor.ShowForm(this, table, Localizer.GetLocalizedResourceString("MessageParameter"), expression);
                    // The index of the last row, the one just added, is what is passed to GetValue
                    // to read the evaluated result.
                    int attatchmentNameParameterID = table.Rows.Count - 1;
                    object value = editor.GetValue(attatchmentNameParameterID);
                    // A null result from the editor clears the text box rather than leaving the
                    // previous name.
                    if (value != null)
                    {
                        txtAttachmentName.Text = value.ToString();
                    }
                    else
                    {
                        txtAttachmentName.Text = "";
                    }
                }
               
            }
            catch (Exception e)
            {
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Binds the document types to lkpDocument and shows only the display column, without a
        /// header. When exactly one type exists it is selected automatically, and setting EditValue
        /// raises cmbDocument_EditValueChanged, so that type's parameters appear without user
        /// action.
        /// </summary>
        private void FillDocumentTypes(string availableDocumentTypes)
        {
            try
            {
                if (Records == null)
                {
                    Records = BDocumentTypesAdapter.Load(true, availableDocumentTypes, true);
                }
                lkpDocument.Properties.DataSource = Records;
                lkpDocument.Properties.DisplayMember = Constants.DocumentTypes.DisplayMember;
                lkpDocument.Properties.ValueMember = Constants.DocumentTypes.ValueMember;
                // Columns are populated from the bound source first; the loop below then hides
                // every column except the display member.
                lkpDocument.Properties.ForceInitialize();
                lkpDocument.Properties.PopulateColumns();
                lkpDocument.Properties.ShowHeader = false;
                foreach (DevExpress.XtraEditors.Controls.LookUpColumnInfo column in lkpDocument.Properties.Columns)
                {
                    if (column.FieldName != Constants.DocumentTypes.DisplayMember)
                    {
                        column.Visible = false;
                    }
                }
                if (Records.Rows.Count == 1)
                {
                    lkpDocument.EditValue = ((RTShared.RTDataSets.dsMiscData.DocumentTypesRow)Records.Rows[0]).ID;
                }
            }
            catch (Exception exc)
            {
                ZalriLor.Errors.Handle(exc, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Walks upward from the given node through Owner, returning the first node whose DataRow
        /// ID, as a string, equals ID. Example: node A with ID 5 owned by B with ID 7, asked for
        /// "7": A fails the match, the call recurses into B and returns B. Nodes with a null
        /// DataRow are skipped, and the result is null when the chain ends without a match or an
        /// error is handled.
        /// </summary>
        private DocumentFolderData GetDocumentFolderData(DocumentFolderData mainDocumentFolderData, string ID)
        {
            DocumentFolderData result = null;
            try
            {
                if ((mainDocumentFolderData.DataRow != null)
                    && string.Equals(Convert.ToString(BReport.DB.DocumentSourcesDataTableHelper.GetID(mainDocumentFolderData.DataRow)), ID))
                {
                    result = mainDocumentFolderData;
                }
                else if (mainDocumentFolderData.Owner != null)
                {
                    result = this.GetDocumentFolderData(mainDocumentFolderData.Owner,ID);
                }
            }
            catch (Exception e)
            {
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return result;
        }

        /// <summary>
        /// Returns the DocumentSourcesDataTableHelper.GetRows result for the DataRow of the folder
        /// node matching ID, or null when no node matches.
        /// </summary>
        private object GetRow(DocumentFolderData mainDocumentFolderData, string ID)
        {
            object result = null;
            try
            {
                DocumentFolderData tfd = GetDocumentFolderData(mainDocumentFolderData, ID);
                if (tfd != null)
                {
                    result = DocumentSourcesDataTableHelper.GetRows(tfd.DataRow, ID);
                }
            }
            catch (Exception e)
            {
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return result;
        }

        /// <summary>
        /// Walks the condition tree depth-first and adds one item per report-parameter condition
        /// whose parameter is ColumnData: Code is the column ID and Description is GetString of the
        /// condition's first value. The collection is created only when the first item is found, so
        /// result stays null for a tree with no such conditions.
        /// </summary>
        private void AddParameter(Condition co, ref Col.BListCollection result)
        {
            try
            {
                if (Item.IsReportParameter(co))
                {
                    Col.BListItem item = new Col.BListItem();
                    object parameter = Item.GetParameter(co);
                    if (parameter is ColumnData)
                    {
                        item.Code = ((ColumnData)parameter).ID;
                        item.Description = GetString(co.Values[0]);
                        if (result == null)
                        {
                            result = new Col.BListCollection();
                        }
                        result.Add(item);
                    }
                }
                if ((co.Conditions != null))
                {
                    if (co.Conditions.Count > 0)
                    {
                        foreach (Condition item in co.Conditions)
                        {
                            AddParameter(item, ref result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Interprets a condition value through GetValueSourcePropertiesFromClipboard. For Input
        /// the raw value string is returned. For Report the text after the first '!' is returned,
        /// so "Sheet!Total" yields "Total", and a string without '!' is returned whole. Any other
        /// source type yields an empty string, as does a handled error.
        /// </summary>
        private string GetString(object value)
        {
            string result = "";
            try
            {
                string str = "";
                // vs starts as Input, so the raw string is returned unless the call sets another
                // source type.
                FilterComponents.Parameter.ValueSourceTypes vs = FilterComponents.Parameter.ValueSourceTypes.Input;
                bool b = FilterComponents.Parameter.GetValueSourcePropertiesFromClipboard(value.ToString(), ref str, ref vs);
                //We need to fill  values from report
                switch (vs)
                {
                    case FilterComponents.Parameter.ValueSourceTypes.Input:
                        result = value.ToString();
                        break;
                    case FilterComponents.Parameter.ValueSourceTypes.Report:
                        int i = str.IndexOf('!');
                        if (i > -1)
                        {
                            result = str.Substring(i + 1);
                        }
                        else
                        {
                            result = str;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return result;
        }
        
        /// <summary>
        /// Rebuilds the parameter container for the document type whose ID is in tag. Only an int
        /// of zero or more is acted on. The finally block resumes the container's layout on every
        /// exit path, including handled errors.
        /// </summary>
        private void Fill(object tag)
        {
            try
            {
                try
                {
                    int id = -1;
                    if (tag is int)
                    {
                        id = Convert.ToInt32(tag);
                    }
                    if (id > -1)
                    {
                        componentContainer1.SuspendLayout();
                        bool b = FilterControl.CanShow(componentContainer1);
                        // A fresh BDocumentProperties is read for the chosen type, so properties
                        // from a previous selection are not carried over.
                        _reportProperties = new BDocumentProperties();
                        _reportProperties.ReadType(id);
                        //Add ReportProperties
                        foreach (IDocumentProperty item in _reportProperties)
                        {
                            // Subject properties get no container item.
                            if (DocumentPropertyHelper.IsSubject(item.Key))
                            {
                                continue;
                            }
                            BDocumentProperty property = item as BDocumentProperty;
                            Col.BListItem li = null;
                            Col.BListCollection cBase = null;
                            // Gathers report-parameter conditions from the folder's filter; a
                            // condition whose Code equals this property's column ID supplies a
                            // fallback default.
                            AddParameter(DocumentFolderData.FilterComponent.Conditions, ref cBase);
                            if (cBase != null)
                            {
                                foreach (Col.BListItem cp in cBase)
                                {
                                    if (cp.Code == property.Column.ID)
                                    {
                                        // The condition's Description is used as the folder ID for
                                        // GetRow, and the row object it returns becomes the item's
                                        // value.
                                        li = new Col.BListItem(cp.Code, cp.Description, this.GetRow(DocumentFolderData, cp.Description.ToString()));
                                        break;
                                    }
                                }
                            }
                            BDataManager.Parameter parameter = new BDataManager.Parameter();
                            parameter.ParameterName = property.Key;
                            parameter.Name = property.Description;
                            // Properties without a data source keep their own parameter type.
                            // Others become list parameters fed from DocumentListSource's table
                            // and column.
                            if (property.DataSource == FilterComponents.Parameter.DataSourceTypes.None)
                            {
                                parameter.ParameterType = property.Parameter.ParameterType;
                            }
                            else
                            {
                                parameter.ParameterType = FilterComponents.ParameterTypes.List;
                                parameter.ListSource.SetSource(DocumentListSource.Table, DocumentListSource.Column, false);
                            }
                            parameter.ID = property.ID;
                            parameter.Direction = ParameterDirection.Input;
                            // A non-empty DefaultValue wins. Otherwise the matched condition's
                            // value, converted to the property's parameter type, is used if
                            // present.
                            if (string.IsNullOrEmpty(property.DefaultValue))
                            {
                                if (li != null)
                                {
                                    if (li.Value != null)
                                    {
                                        bool setValue = parameter.SetValue(FilterComponents.Functions.ConvertValueToType(li.Value, property.Parameter.ParameterType), FilterComponents.Parameter.ValueSourceTypes.Constant);
                                    }
                                }
                            }
                            else
                            {
                                bool setValue = parameter.SetValue(property.DefaultValue, FilterComponents.Parameter.ValueSourceTypes.Constant);
                            }
                            parameter.DataType = property.Parameter.ParameterType.GetSystemType();
                            parameter.Source = property.Source;
                            parameter.IMID = property.IMID;
                            // Parameters that are not adjustable are shown disabled and are kept
                            // out of the user filter.
                            Item newItem = componentContainer1.AddItem(parameter, true, false, 0);
                            if (newItem != null)
                            {
                                newItem.IMID = parameter.IMID;
                                newItem.Parameter = parameter;
                                newItem.UseInUserFilter = parameter.Adjustable;
                                newItem.ValueControl.Enabled = parameter.Adjustable;
                            }
                            // The property now points at the new parameter, which lets Fill() find
                            // the matching container item through GetItemByParameterID.
                            property.Parameter = parameter;
                        }
                        // The attachment name is recomputed once all items exist, so the template
                        // sees every parameter.
                        Fill();
                    }
                }
                catch (Exception exc)
                {
                    ZalriLor.Errors.Handle(exc, ZalriLor.ErrorTypes.Error, "", false, false);
                }
            }
            finally
            {
                componentContainer1.ResumeLayout();
            }
        }

        private void componentContainer1_ValueChanged(object sender, ValueEventArgs e)
        {
            // Answers every ValueChanged event from the container with false.
            e.Value = false;
        }

        private void cmbDocument_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                Fill(lkpDocument.EditValue);
            }
            catch (Exception exc)
            {
                ZalriLor.Errors.Handle(exc, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        private void componentContainer1_ParametersChanged(object sender, EventArgs e)
        {
            // Each internal value change in the container re-evaluates the attachment name.
            Fill();
        }

        /// <summary>
        /// True when DocumentSourcesDataTableHelper.CountRows finds at least one row for
        /// DocumentName, the typed attachment name, DocumentSources.ScannedFile and the extension
        /// from GetExtension. An exception is handled and yields false.
        /// </summary>
        private bool CheckAttachmentName()
        {
            bool result = false;
            try
            {
                string extension = GetExtension();
                result = DocumentSourcesDataTableHelper.CountRows(DocumentName, txtAttachmentName.Text, DocumentSources.ScannedFile, extension) > 0;
            }
            catch(Exception exc)
            {
                result = false;
                ZalriLor.Errors.Handle(exc, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return result;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // okButton's DialogResult is OK, so the form closes by default. Setting None here
            // keeps it open when CheckAttachmentName returns false.
            if (!CheckAttachmentName())
            {
                this.DialogResult = DialogResult.None;
            }
        }
        #endregion
    }
}

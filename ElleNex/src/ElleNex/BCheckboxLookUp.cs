/*
 * Provides a drop-down editor whose popup hosts a grid with a check-box column, so the user can
 * tick several rows of a bound data source. SetDataSource binds the grid and adds an unbound
 * boolean column. The grid's CustomColumnData handler reads check state from the _checkedItems
 * table, which maps each key to its display value, and the CellValueChanged handler writes changes
 * back to it. The Value property converts that table to and from the shape chosen by
 * MultivalueScenario, while the QueryDisplayText and QueryResultValue handlers render it into the
 * editor's text. Formula-button support is delegated to ElleNex.Functions, and the button is
 * resized when message 15 arrives and when the control resizes.
 */
using System;
using System.Data;
using System.Collections;
using System.Xml;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraRichEdit;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using ZalriLor;
using ZalriLor.Interfaces;
using static ZalriLor.Extensions;
using BDataManager;
using Parameter = FilterComponents.Parameter;
using FilterComponents;
using System.Reflection;
using static ElleNex.BFormulaProperties;

namespace ElleNex
{
    /// <summary>
    /// This class represents a checkbox lookup control
    /// </summary>
    public partial class BCheckboxLookUp : PopupContainerEdit, IAttachedFunctionOwner, IIdentifiedMember, IValueSourceOwner, IFormulaControl
    {
        #region Variables definition
        /// <summary>
        /// Raised by OnFormulaButtonClick with this control as sender, whatever object the formula
        /// button reports as sender.
        /// </summary>
        public event FormulaButtonEventHandler FormulaButtonClick;
        /// <summary>
        /// Raised by OnFormulaButtonPrepareAction with this control as sender; the tag and data
        /// come from the formula button unchanged.
        /// </summary>
        public event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction;
        protected FormulaButonType _useFormulaButton; //Use formula button
        /// <summary>
        /// Replaced through ApplyFormulaSettings whenever UseFormulaButton is set and may be null,
        /// so WndProc and OnResize check it before calling AdjustSize.
        /// </summary>
        protected IFormulaButton _formulaButton; //Formula button control

        ///<summary>Lookup item unique identifier</summary>
        protected System.Guid _imid;
        ///<summary>Set assembly name for the generated formula support functions code</summary>
        protected string _strAssemblyName = "";
        ///<summary>Toolbar type for this control</summary>
        protected ToolbarTypes _toolbarType = ToolbarTypes.Function;

        #endregion


        #region Constructors
        /// <summary>
        /// Builds the popup, grid and view at once, so SetDataSource and the Value setter find _gc
        /// and _gv already in place.
        /// </summary>
        public BCheckboxLookUp()
            : base()
        {
            init();
        }
        #endregion

        #region Overrides

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            int i = m.Msg;
            // The base handler has already run; only message 15 goes on to resize the formula
            // button, and every other message returns here.
            if (i != 15)
            {
                return;
            }
            // Exceptions from AdjustSize are caught and discarded so they do not leave the window
            // procedure.
            try
            {
                if (_formulaButton != null)
                {
                    _formulaButton.AdjustSize();
                }
            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// The selection state, mapping each checked row's ValueColumn value to its DisplayColumn
        /// value. The grid check boxes, Value and the display-text handlers all read or rebuild
        /// this one table; as a Hashtable it holds each key once and enumerates in no particular
        /// order.
        /// </summary>
        private Hashtable _checkedItems = new Hashtable();
        /// <summary>
        /// Names the key column, which the Value setter's row filter and both grid handlers read
        /// from each DataRow, so it must match a column of the bound table.
        /// </summary>
        private string _valueColumn;
        /// <summary>
        /// Gets or sets the name of the column which value is to be extracted from the data source
        /// </summary>
        public string ValueColumn
        {
            get
            {
                return _valueColumn;                
            }
            set
            {
                _valueColumn = value;
            }
        }

        /// <summary>
        /// Supplies the text stored against each checked key, which QueryDisplayText joins into the
        /// editor's display text.
        /// </summary>
        private string _displayColumn;
        /// <summary>
        /// Gets or sets the name of the column which value is to be displayed in the display control
        /// </summary>
        public string DisplayColumn
        {
            get
            {
                return _displayColumn;
            }
            set
            {
                _displayColumn = value;
            }
        }

        /// <summary>
        /// Chooses how Value packs and unpacks _checkedItems; scenarios without a conversion branch
        /// give a null Value and, when assigned while a DataTable is bound, clear the selection.
        /// </summary>
        private MultivalueScenarios _multivalueScenario;
        /// <summary>
        /// hold the value that indicates what data type does the control hold
        /// </summary>
        public MultivalueScenarios MultivalueScenario
        {
            get
            {
                return _multivalueScenario;
            }
            set
            {
                _multivalueScenario = value;
            }
        }

        private BValueSource _valueSource;
        /// <summary>
        /// gets or sets the value source of the control
        /// </summary>
        public BValueSource ValueSource
        {
            get
            {
                return _valueSource;
            }
            set
            {
                _valueSource = value;
            }
        }

        /// <summary>
        /// Sets the value source of the control from available collection of objects
        /// </summary>
        /// <param name="data"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool SetValueSource(object data, Parameter.ValueSourceTypes type)
        {
            // Delegates to ElleNex.Functions with this control as the owner that receives the
            // source, and passes its success flag straight back.
            return ElleNex.Functions.SetValueSource(this, data, type);
        }

        #endregion


        #region User Interface

        /// <summary>
        /// hold the form's toolbar type
        /// </summary>
        public ToolbarTypes FormulaToolbarType
        {
            get
            {
                return _toolbarType;
            }
            set
            {
                // Only read when UseFormulaButton is assigned, so set it before UseFormulaButton
                // for the new toolbar type to reach the button.
                _toolbarType = value;
            }
        }

        /// <summary>
        /// Gets or sets the formula button control
        /// </summary>
        public ElleNex.IFormulaButton FormulaButtonControl
        {
            get
            {
                return _formulaButton;
            }
            set
            {
                // Assigning here swaps the button without going through ApplyFormulaSettings, so
                // this setter attaches no click or prepare handlers.
                _formulaButton = value;
            }
        }

        /// <summary>
        /// Determines whether or not to use formula button
        /// </summary>
        public FormulaButonType UseFormulaButton
        {
            get
            {
                return _useFormulaButton;
            }
            set
            {
                _useFormulaButton = value;
                // Every assignment hands the current button to ApplyFormulaSettings by reference so
                // it can be replaced.
                ElleNex.Functions.ApplyFormulaSettings(this, _useFormulaButton, ref _formulaButton, new FormulaButtonEventHandler(OnFormulaButtonClick), new FormulaButtonPrepareActionEventHandler(OnFormulaButtonPrepareAction), _toolbarType);
            }
        }

        /// <summary>
        /// hold the libary assembly name associated with the parent form
        /// </summary>
        public string AssemblyName
        {
            get
            {
                return this._strAssemblyName;
            }
            set
            {
                _strAssemblyName = value;
            }
        }

        /// <summary>
        /// Raises the FormulaButtonClick event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormulaButtonClick(object sender, FormulaButtonEventArgs e)
        {
            // Nothing happens when no handler is subscribed.
            if (FormulaButtonClick != null)
            {
                FormulaButtonClick(this, e);
            }
        }

        /// <summary>
        /// Raises the FormulaButtonPrepareAction event
        /// </summary>
        private void OnFormulaButtonPrepareAction(object sender, BFormulaProperties.PropertyActions tag, object data)
        {
            if (FormulaButtonPrepareAction != null)
            {
                // Tag and data pass through unchanged; only the sender is replaced with this
                // control.
                FormulaButtonPrepareAction(this, tag, data);
            }
        }

        /// <summary>
        /// Gets the width of the function buttons in this control
        /// </summary>
        public int ButtonWidth
        {
            get
            {
                int buttonWidth = 0;                
                // Reports the width of the first editor button only, and 0 when the editor has no
                // buttons.
                if (this.Properties.Buttons.Count > 0)
                {                    
                    buttonWidth = Convert.ToInt32(this.Properties.Buttons[0].Width);
                }
                return buttonWidth;
            }
        }

        /// <summary>
        /// Gets or sets the item unique identifier
        /// </summary>
        public Guid IMID
        {
            get
            {
                // A new identifier is created on the first read if none was assigned, then kept
                // for later reads.
                if (_imid == System.Guid.Empty)
                {
                    _imid = System.Guid.NewGuid();
                }
                return _imid;
            }
            set
            {
                _imid = value;
            }
        }

        /// <summary>
        /// Returns a list of attached functions to this item
        /// </summary>
        /// <param name="attachedFunctions"></param>
        public void GetAttachedFunctions(ref System.Collections.ObjectModel.Collection<string> attachedFunctions)
        {
            
        }

        
        /// <summary>
        /// Drop-down panel shown by the editor; it hosts _gc, which is docked to fill it.
        /// </summary>
        private PopupContainerControl _pcc;
        private GridControl _gc;
        /// <summary>
        /// View whose events drive the check state; SetDataSource rebuilds its columns.
        /// </summary>
        private GridView _gv;

        #endregion

        #region Data manipulation

        /// <summary>
        /// Gets or sets the control's value
        /// </summary>
        public object Value
        {
            get
            {
                object value = null;
                try
                {                                        
                    // Each scenario packs _checkedItems differently; any exception is reported
                    // through Errors.Handle and Value then returns null.
                    FilterComponents.MultivalueScenarios scenario = this.MultivalueScenario;

                    //!!!For now assume that the Value property can hold a collection of multiple values or a single value
                    switch (scenario)
                    {
                        case MultivalueScenarios.SingleValued:
                            // SingleValued returns an ArrayList of the checked keys, e.g. keys 3
                            // and 7 give a two-element list, in Hashtable enumeration order rather
                            // than the order they were checked.
                            ArrayList selectedKeys = new ArrayList();
                            foreach (DictionaryEntry keys in _checkedItems)
                            {
                                selectedKeys.Add(keys.Key);                                
                            }
                            value = selectedKeys;
                            break;
                        case MultivalueScenarios.MultiValuedDelimited:
                            // Each key is quoted and followed by a comma, then the trailing comma
                            // is trimmed: keys A and B give 'A','B' (or 'B','A'), and no selection
                            // gives an empty string.
                            string sel = "";
                            foreach (DictionaryEntry keys in _checkedItems)
                            {
                                sel += String.Format(@"'{0}',", keys.Key);
                            }
                            sel = sel.Trim(',');
                            value = sel;
                            break;
                        case MultivalueScenarios.MultiValuedXmlDelimited:
                            // Builds a list root with one item per checked row holding key and
                            // value children, e.g.
                            // <list><item><key>1</key><value>Red</value></item></list>, returned
                            // as a string.
                            XmlDocument xmlEventList = new XmlDocument();
                            XmlElement xmlSelected = xmlEventList.CreateElement("", "list", "");                            
                            xmlEventList.AppendChild(xmlSelected);
                            foreach (DictionaryEntry keys in _checkedItems)
                            {
                                XmlElement itm = xmlEventList.CreateElement("item");
                                XmlElement ky = xmlEventList.CreateElement("key");
                                ky.InnerText = Convert.ToString(keys.Key);
                                XmlElement vl = xmlEventList.CreateElement("value");
                                vl.InnerText = Convert.ToString(keys.Value);
                                itm.AppendChild(ky);
                                itm.AppendChild(vl);
                                xmlSelected.AppendChild(itm);
                            }
                            string xmlstring = xmlEventList.OuterXml;
                            value = xmlstring;
                            break;
                        case MultivalueScenarios.MultiValuedInteger:
                            // Numeric keys are ORed together as bit flags: keys 1 and 4 give 5.
                            // Non-numeric keys are skipped and no selection gives 0. A numeric key
                            // that is not a boxed int makes the cast throw, which is reported and
                            // leaves Value null.
                            int intvalue = 0;
                            foreach (DictionaryEntry keys in _checkedItems)
                            {
                                if (keys.Key.GetType().GetMajorType() == MajorTypes.Numeric)
                                {
                                    intvalue = intvalue | (int)keys.Key;
                                }
                            }
                            value = intvalue;
                            break;
                        // These scenarios have no conversion here and leave Value null.
                        case MultivalueScenarios.MultiValuedStringIndexes:
                            break;
                        case MultivalueScenarios.MultiValuedDateTime:
                            break;
                        case MultivalueScenarios.MultiValuedDateTimeFormat:
                            break;
                        case MultivalueScenarios.MultiValuedCommaDelimited:
                            break;
                    }
                }
                catch (Exception exc)
                {
                    Errors.Handle(exc, ErrorTypes.Error, "", false, false);
                }
                return value;
            }
            set
            {
                // Nothing changes unless the grid is bound directly to a DataTable; otherwise the
                // current checks stay as they are. Each branch builds strSelection as a run of
                // quoted keys, each followed by a comma.
                DataTable dt = this._gc.DataSource as DataTable;
                if (dt != null)
                {
                    string strSelection = "";
                    switch (this.MultivalueScenario)
                    {
                        case MultivalueScenarios.SingleValued:
                            // Only an ArrayList is read here; any other value, including null,
                            // leaves strSelection empty, which clears all checks below.
                            if (value is ArrayList)
                            {
                                ArrayList list = (ArrayList)value;
                                foreach (var item in list)
                                {
                                    strSelection += String.Format(@"'{0}',", Convert.ToString(item));                                    
                                }
                            }
                            break;
                        case MultivalueScenarios.MultiValuedDelimited:
                            string[] vals;
                            if (value != null)
                            {
                                // An ArrayList must hold strings, since ToArray(typeof(string))
                                // throws for other element types. Any other value is split on
                                // commas, e.g. A,B becomes 'A','B',.
                                if (!String.IsNullOrEmpty(Convert.ToString(value)))
                                {
                                    if (value is ArrayList)
                                    {
                                        vals = ((ArrayList)value).ToArray(typeof(string)) as string[];
                                    }
                                    else
                                    {
                                        vals = Convert.ToString(value).Split(',');
                                    }
                                    foreach (string item in vals)
                                    {
                                        strSelection += String.Format(@"'{0}',", item);
                                    }
                                }
                            }
                            break;

                        case MultivalueScenarios.MultiValuedCommaDelimited:
                            break;
                        case MultivalueScenarios.MultiValuedXmlDelimited:
                            break;
                        case MultivalueScenarios.MultiValuedInteger:
                            // A null value converts to 0, and from an ArrayList only the first
                            // element is used.
                            int intvalue = 0;
                            if (value is ArrayList)
                            {
                                intvalue = Convert.ToInt32(((ArrayList)value)[0]);
                            }
                            else
                            {
                                intvalue = Convert.ToInt32(value);
                            }
                            // Walks the powers of two up to the value and keeps each set bit: 5
                            // yields keys 1 and 4, giving '1','4',. Zero or negative values select
                            // nothing.
                            for (int key = 1; key <= intvalue; key = key * 2)
                            {
                                if ((intvalue & key) == key)
                                {
                                    strSelection += String.Format(@"'{0}',", key.ToString());
                                }
                            }
                            break;
                        case MultivalueScenarios.MultiValuedStringIndexes:
                            break;
                        case MultivalueScenarios.MultiValuedDateTime:
                            break;
                        case MultivalueScenarios.MultiValuedDateTimeFormat:
                            break;
                    }
                    
                    // The old selection is dropped before rebuilding, so any key absent from the
                    // new value is unchecked.
                    _checkedItems = new Hashtable();
                    if (!String.IsNullOrEmpty(strSelection))
                    {
                        // Trimming commas and then the outer quotes turns 'A','B', into A','B,
                        // which the format below wraps back into ('A','B').
                        strSelection = strSelection.Trim(',');
                        strSelection = strSelection.Trim('\'');

                        if (String.IsNullOrEmpty(strSelection) == false)
                        {
                            // For a ValueColumn named Id the filter reads Id IN ('A','B'). Only
                            // keys found in the table are kept, each stored with its row's
                            // DisplayColumn value, and a key matched by several rows is added
                            // once.
                            string filterExpression = String.Format("{0} IN ('{1}')", this.ValueColumn, strSelection);
                            DataRow[] filteredRows = dt.Select(filterExpression);
                            foreach (DataRow r in filteredRows)
                            {
                                if (_checkedItems.ContainsKey(r[this.ValueColumn])==false)
                                {
                                    _checkedItems.Add(r[this.ValueColumn], r[this.DisplayColumn]);
                                }
                            }
                        }
                    }
                }               
               
            }
        }

        /// <summary>
        /// Binds the popup grid to dataSource and turns it into a check list; after reporting any
        /// exception through Errors.Handle it returns false.
        /// </summary>
        public bool SetDataSource(object dataSource, string dataMember, string valueColumn, string displayColumn)
        {
            bool bSuccess = false;
            try
            {
                // Call the initialization routine if the lookup control is null
                if (_gc == null)
                {
                    // init recreates _pcc, _gc and _gv when the grid is missing.
                    this.init();
                }
                // DataMember is set before DataSource, and ForceInitialize runs before the columns
                // are populated, so the view sees the final binding.
                _gc.DataMember = dataMember;
                _gc.DataSource = dataSource;                
                _gc.ForceInitialize();
                _gc.RefreshDataSource();
                if (dataSource is DataTable)
                {
                    // A DataTable supplies its own schema; for any other source the view builds
                    // its columns from the bound list.
                    _gv.PopulateColumns((DataTable)dataSource);
                }
                else
                {
                    _gv.PopulateColumns();
                }
                foreach (GridColumn gvcol in _gv.Columns)
                {
                    // Data columns are read-only, so the check column added below is the one cell
                    // a user can toggle, and its edits reach CellValueChanged as a bool.
                    gvcol.OptionsColumn.AllowEdit = false;
                }
                
                //Add unbounded column to the grid view and make it visible         
                _unboundedColumn = new GridColumn();
                _unboundedColumn.Caption = "";
                _unboundedColumn.Name = "UnboundedCol";
                _unboundedColumn.FieldName = "UnboundedCol";
                // As an unbound boolean column, its values come from _gv_CustomColumnData rather
                // than from the data source.
                _unboundedColumn.UnboundType = UnboundColumnType.Boolean;
                _unboundedColumn.Visible = true;
                _gv.Columns.Add(_unboundedColumn);
                // Placed first and 20 pixels wide; SetLayoutFromResultColumns adds the same 20
                // when it sizes the popup.
                _unboundedColumn.VisibleIndex = 0;
                _unboundedColumn.Width = 20;

                //assing the key and display column names                
                ValueColumn = valueColumn;
                // The key and display column names are assigned only after binding succeeds; the
                // grid handlers and the Value setter read rows through them.
                DisplayColumn = displayColumn;

                //Return a true value on successful call
                bSuccess = true;
            }
            catch (Exception exc)
            {                
                Errors.Handle(exc, ErrorTypes.Error, "", false, false);
                return false;
            }
            return bSuccess;
        }


        /// <summary>
        /// Copies visibility, width and caption from each ColumnData onto the grid column of the
        /// same name, then sizes the popup to the sum of the visible widths.
        /// </summary>
        public void SetLayoutFromResultColumns(ColumnsCollection columns)
        {
            try
            {
                int totalWidth = 0;
                if (columns!=null)
                {
                    if (columns.Count > 0)
                    {
                        // If no column is marked visible, the first one is made visible so that at
                        // least one entry is shown.
                        bool bDefaultColumnSet = false;
                        foreach (ColumnData tagColumn in columns)
                        {
                            if (tagColumn.Visible)
                            {
                                bDefaultColumnSet = true;
                                break;
                            }
                        }
                        if (!bDefaultColumnSet)
                        {                            
                            columns[0].Visible = true;
                        }
                        foreach (ColumnData tagColumn in columns)
                        {
                            GridColumn gvcol = null;
                            // A name with no matching grid column is skipped, and any exception
                            // from the lookup is discarded.
                            try
                            {
                                gvcol = _gv.Columns[tagColumn.Name];
                            }
                            catch (Exception exc)
                            {                                
                            }
                            if (gvcol!=null)
                            {
                                gvcol.Visible = tagColumn.Visible;
                                // The width is copied even when negative; the sum below then uses
                                // the column's VisibleWidth instead.
                                gvcol.Width = tagColumn.Width;
                                gvcol.Caption = tagColumn.Title;
                                if (tagColumn.Visible)
                                {
                                    // Example: visible widths 100 and -1, with the second column
                                    // drawn at 75, give a total of 175 and a popup 195 wide.
                                    if (tagColumn.Width > -1)
                                    {
                                        totalWidth = totalWidth + tagColumn.Width;
                                    }
                                    else
                                    {
                                        totalWidth = totalWidth + gvcol.VisibleWidth;
                                    }
                                    
                                }
                            }
                        }
                    }
                }
                // Null or empty columns leave totalWidth at 0, giving a 20-pixel popup.
                _pcc.Width = totalWidth + 20;
            }
            catch (Exception exc)
            {
                Errors.Handle(exc, ErrorTypes.Error, "", false, false);                
            }
        }

        private GridColumn _unboundedColumn;
        /// <summary>
        /// Supplies the check state for unbound boolean cells by looking up the row's key in
        /// _checkedItems; writes to the cell are not handled here but in CellValueChanged.
        /// </summary>
        private void _gv_CustomColumnData(object sender, CustomColumnDataEventArgs e)
        {
            try
            {
                // The list-source index is mapped to a row handle to fetch the DataRow, whose
                // ValueColumn value is the lookup key.
                DataRow r = this._gv.GetDataRow(this._gv.GetRowHandle(e.ListSourceRowIndex));
                object keyValue = r[ValueColumn];
                UnboundColumnType type = e.Column.UnboundType;
                if (type == DevExpress.Data.UnboundColumnType.Boolean)
                {
                    
                    if (e.IsGetData)
                    {
                        e.Value = _checkedItems.ContainsKey(keyValue);
                    }
                }
                return;                
            }
            catch (Exception exc)
            {
                Errors.Handle(exc, ErrorTypes.Error, "", false, false);
                return;
            }
        }

        /// <summary>
        /// Keeps _checkedItems in step with a toggled check box: true adds the key with its display
        /// value and false removes the key, and the ContainsKey checks make repeated toggles
        /// harmless.
        /// </summary>
        private void _gv_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                DataRow r = this._gv.GetDataRow(e.RowHandle);
                object keyValue = r[ValueColumn];
                // A non-bool cell value makes this cast throw; the exception is reported and the
                // selection stays unchanged.
                bool selected = (bool)e.Value;
                if (selected)
                {
                    if (_checkedItems.ContainsKey(keyValue) == false)
                    {
                        _checkedItems.Add(keyValue, r[DisplayColumn]);
                    }
                }
                else
                {
                    if (_checkedItems.ContainsKey(keyValue) == true)
                    {
                        _checkedItems.Remove(keyValue);
                    }
                }                            
                return;                
            }
            catch (Exception exc)
            {
                Errors.Handle(exc, ErrorTypes.Error, "", false, false);
                return;
            }
        }

        /// <summary>
        /// After the base resize, the formula button is resized to follow the editor.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (_formulaButton != null)
            {

                this._formulaButton.AdjustSize();
            }
        }

        #region Initialize lookup window size and position

        /// <summary>
        /// Builds the display text from the checked display values, each wrapped in quotes, then
        /// trims the outer quotes. Red and Blue give Red''Blue (in Hashtable order), and the
        /// tooltip drops all quotes, giving RedBlue.
        /// </summary>
        private void repositoryItemPopupContainerEdit1_QueryDisplayText(object sender, DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs e)
        {
            string choice = "";

            foreach (DictionaryEntry keys in _checkedItems)
            {
                choice += String.Format("'{0}'", keys.Value);
            }
            choice = choice.Trim('\'');
            e.DisplayText = choice;
            this.ToolTip = choice.Replace("'", "");
        }

        /// <summary>
        /// Sets the editor's result value from the checked keys in the same quoted form, e.g. keys
        /// 1 and 4 give 1''4 with tooltip 14. This string is the edit value and is separate from
        /// the Value property.
        /// </summary>
        private void repositoryItemPopupContainerEdit1_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            //get the value and set the display text   
            string values = "";

            foreach (DictionaryEntry keys in _checkedItems)
            {
                values += String.Format("'{0}'", keys.Key);
            }
            values=values.Trim('\'');
            e.Value = values;            
            this.ToolTip = values.Replace("'", "");
        }

        /// <summary>
        /// Creates the popup, grid and view and wires their events; the constructor calls it, and
        /// SetDataSource calls it again if the grid is missing.
        /// </summary>
        private void init()
        {            
            this._pcc = new DevExpress.XtraEditors.PopupContainerControl();
            this._gc = new DevExpress.XtraGrid.GridControl();
            this._gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._unboundedColumn = new DevExpress.XtraGrid.Columns.GridColumn();

            ((System.ComponentModel.ISupportInitialize)(this._pcc)).BeginInit();
            // Initialization is begun and layout suspended before configuration, and both are
            // ended in matching order below.
            this._pcc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gv)).BeginInit();
            this.SuspendLayout();
            // These handlers turn _checkedItems into the editor's result value when the popup
            // closes and into the text shown in the edit box.
            this.QueryResultValue += repositoryItemPopupContainerEdit1_QueryResultValue;
            this.QueryDisplayText += repositoryItemPopupContainerEdit1_QueryDisplayText;

            // 
            // _pc
            //
            this._pcc.Controls.Add(this._gc);
            this._pcc.Location = new System.Drawing.Point(44, 135);
            this._pcc.Text = "Choose related ";
            this._pcc.Size = new System.Drawing.Size(471, 211);
            this._pcc.TabIndex = 1;

            // 
            // _constrainedStuatedQuestion
            // 
            this._gc.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gc.EmbeddedNavigator.Text = "";
            this._gc.Location = new System.Drawing.Point(0, 0);
            this._gc.MainView = this._gv;
            this._gc.Text = "Star List";
            this._gc.Size = new System.Drawing.Size(471, 211);
            this._gc.TabIndex = 0;
            this._gc.ViewCollection.Add(this._gv);
            // 
            // gridView2
            // 
            this._gv.OptionsSelection.MultiSelect = false;
            this._gv.OptionsView.ShowGroupPanel = false;
            this._gv.OptionsView.ShowFooter = false;
            this._gv.OptionsView.ShowIndicator = false;
            this._gv.GridControl = this._gc;
            this._gv.Name = "gridView2";
            // These two handlers are the only link between the grid check boxes and _checkedItems.
            this._gv.CustomColumnData += _gv_CustomColumnData;
            this._gv.CellValueChanged += _gv_CellValueChanged;

            // 
            // unboundedColumn
            // 
            this._unboundedColumn.Caption = "";
            this._unboundedColumn.Name = "";
            this._unboundedColumn.FieldName = "";
            this._unboundedColumn.Visible = true;
            this._unboundedColumn.VisibleIndex = 0;
            // The popup panel joins this control's Controls before initialization ends and before
            // PopupControl is assigned.
            this.Controls.Add(this._pcc);

            ((System.ComponentModel.ISupportInitialize)(this._pcc)).EndInit();
            this._pcc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gv)).EndInit();
            // Tells the editor to show _pcc as its drop-down.
            this.Properties.PopupControl = this._pcc;
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}

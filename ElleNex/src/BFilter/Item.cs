/*
 * Builds and runs one row of a filter panel: a title (a plain label, or a checkbox when the row is
 * selectable), one value editor chosen by ItemControlType, and optional extra controls such as an
 * ID code box, all registered by role in _subitems. Each constructor reads a Parameter, sizes the
 * row from the owning BContainer, creates the editor and writes a default through the Value
 * setter. Value normalises incoming data into _objValue and pushes it into the editor. Editor
 * change events run OnValueChange, which reads the editor back into _objValue and raises
 * InternalValueChange. Focus, title and formula-button events are re-raised with the Item as
 * sender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ZalriLor;
using static ZalriLor.Extensions;
using BDataManager;
using Parameter = FilterComponents.Parameter;
using ZalriLor.Interfaces;
using ElleNex;
using FilterComponents;

namespace BFilter
{
    /// <summary>
    /// One value(element) of filter and available operations with that value
    /// </summary>
    public partial class Item : Panel, ZalriLor.Interfaces.IAttachedFunctionOwner, IIdentifiedMember, IValueSourceOwner, IFormulaControl
    {
        #region IAttachFunctionOwner Members

        /// <summary>
        /// Part of IAttachedFunctionOwner; the Item adds nothing to the supplied collection.
        /// </summary>
        public void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {
        
        }

        #endregion

        #region Global variables

        /// <summary>
        /// Minimum width value for value control
        /// </summary>
        protected const int cMinValueControlWidth = 50;

        /// <summary>
        /// Owner of Item
        /// </summary>
        protected BContainer _owner;
        
        /// <summary>
        /// Title control
        /// </summary>
        protected Control _cntrTitleControl;

        /// <summary>
        /// Value control
        /// </summary>
        protected Control _cntrValueControl;

        /// <summary>
        /// Value of Item
        /// </summary>
        protected Object _objValue;

        /// <summary>
        /// Width of title label
        /// </summary>
        protected int _intTitleWidth = 100;

        /// <summary>
        /// Top of item control
        /// </summary>
        protected int _intCurrentTop;

        /// <summary>
        /// Left of item control
        /// </summary>
        protected int _intCurrentLeft;

        /// <summary>
        /// Height of control
        /// </summary>
        protected int _intItemHeight = 20;

        /// <summary>
        /// User choose value or not
        /// </summary>
        protected bool _blnIsSelectableMode;

        /// <summary>
        /// Control has values or not
        /// </summary>
        protected bool _blnHasValues;

        /// <summary>
        /// Key of value (= varnormName)
        /// </summary>
        protected string _strKey;
        
        /// <summary>
        /// Variable value source string
        /// </summary>
        protected string _strValuesSource = "";

        /// <summary>
        /// TYpe of values source
        /// </summary>
        protected FilterComponents.Parameter.DataSourceTypes _enValuesSourceType;

        /// <summary>
        /// Type of visual control for choose, enter value
        /// </summary>
        protected ItemControlType _enItemControlType = ItemControlType.Text;


        /// <summary>
        /// Type of value of Item is in hierarchy of value (Masters and details)
        /// </summary>
        protected ParameterTypes _enVisualType = ParameterTypes.Value;
        
        /// <summary>
        /// Subitems of Item
        /// </summary>
        protected ItemControls _subitems;

        /// <summary>
        /// Type of value of Item
        /// </summary>
        protected Type _tpValueType;

        /// <summary>
        /// Stored margins id multicolumn mode
        /// </summary>
        private Hashtable htMargins;

        /// <summary>
        /// Data field
        /// </summary>
        private string dataField;

        /// <summary>
        /// Suppresses raising of value change event
        /// </summary>
        private bool _blnIgnoreValueChange;

        #endregion
        #region Formula button

        /// <summary>
        /// Show or not formula button
        /// </summary>
        protected FormulaButonType _useFormulaButton = FormulaButonType.None;

        /// <summary>
        /// Formula button control
        /// </summary>
        protected IFormulaButton formulaButtonControl;

        /// <summary>
        /// Backing field for IMID, whose getter creates a new Guid on the first read if none has
        /// been assigned.
        /// </summary>
        protected System.Guid _imid;

        #endregion


        #region Constructors

        /// <summary>
        /// Ctor 
        /// </summary>
        /// <param name="owner">Owner container</param>
        /// <param name="parameter">Paramter wich contain all data for this item</param>
        /// <param name="controlType">Visual type</param>
        /// <param name="isSelectable">Contain checkbox with title label</param>
        /// <param name="isReadOnly">Is control read only</param>
        /// <param name="defaultValue">Value that will be placed into control</param>
        /// <param name="useFormulaButton">Add formula button</param>
        public Item(BContainer owner, FilterComponents.Parameter parameter, ItemControlType controlType, bool isSelectable, bool isReadOnly, Object defaultValue, ElleNex.FormulaButonType useFormulaButton)
        {
            // Every constructor follows the same order: store the owner, key and Parameter, create
            // _subitems, take the caption width and row height from the owner, add the title, then
            // build the value editor and write its default. Exceptions are rethrown to the caller.
            try
            {
                // Input conditions are read once here. Only the Text editor uses them, to apply an
                // edit mask; a null parameter already throws at this first member access.
                FilterComponents.InputConditions conditions = parameter.InputConditions;
                this._owner = owner;
                this._enItemControlType = controlType;
                this._strKey = parameter.NORMNAME;
                this._blnIsSelectableMode = isSelectable;

                // Parameter must be set before the next line, because ValueType is copied from
                // Parameter.DataType.
                this.Parameter = parameter;

                this._tpValueType = this.Parameter.DataType;
                this._enVisualType = parameter.VisualType;

                // Suellenex must exist before AddTitle, which registers the title in _subitems.
                if (this._subitems == null)
                    this._subitems = new ItemControls(this);

                // Without an owner the field defaults stay: a title width of 100 and a row height
                // of 20.
                if (this._owner != null)
                {
                    this._intTitleWidth = this._owner.CaptionWidth;
                    this._intItemHeight = this._owner.ItemHeight;
                }

                Control cntrTitle = this.AddTitle(parameter.Name);

                cntrTitle.Text = parameter.Name;

                // The row grows to fit the title but never shrinks below the owner's height.
                // Example: with an owner ItemHeight of 18 and a title 21 high, the row becomes 21.
                if (this._intItemHeight < cntrTitle.Height)
                    this._intItemHeight = cntrTitle.Height;

                this.Height = this._intItemHeight;

                // Adding value control
                switch (controlType)
                {
                    #region ItemControlType.Date
                    // Date editor: it is kept hidden while configured and is enabled unless
                    // read-only. Its default is written before the change handler is attached, so
                    // the editor's own events cannot re-enter OnValueChange during setup.
                    case ItemControlType.Date:
                        {
                            ElleNex.BFilterDate dpFilterDate = new ElleNex.BFilterDate();
                            dpFilterDate.Visible = false;
                            dpFilterDate.Enabled = !isReadOnly;
                            this._cntrValueControl = dpFilterDate;
                            // A null default falls back to ProfileCorrections.DateForEmpty. The
                            // Value setter then pushes the chosen value into the date editor,
                            // because _cntrValueControl is already set.
                            WriteDefaultValue(defaultValue, ProfileCorrections.DateForEmpty);

                            // Устанавливаем значение Item-a в значения из контрола даты
                            if (dpFilterDate.Date < new DateTime(1754, 1, 1))
                            {
                                // If the editor ends up holding a date earlier than the cutoff in
                                // the check, both arguments become DateForEmpty, so the stored
                                // value and the editor agree on the empty-date form.
                                WriteDefaultValue(ProfileCorrections.DateForEmpty, ProfileCorrections.DateForEmpty);
                            }
                            dpFilterDate.ValueChanged += new EventHandler(OnValueChange);
                            dpFilterDate.Enter += new EventHandler(OnControlEnter);
                            dpFilterDate.Leave += new EventHandler(OnControlLeave);


                            dpFilterDate.Visible = true;

                            // Registered under the Value role with the item key; GetControls,
                            // GetControl and AddAdditionalControl find it through this
                            // registration.
                            this._subitems.Add(new ItemControl(ControlInternalType.Value, this._strKey, dpFilterDate), -1, -1, 200, 0, false);
                            // Formula buttons are attached only when the editor implements
                            // IFormulaControl and a button type other than None was requested.
                            this.AddFormulaToolbar(dpFilterDate, useFormulaButton);


                            break;
                        }
                    #endregion
                    #region ItemControlType.CheckBox
                    // Checkbox editor: it has no caption of its own, because the row title already
                    // shows the parameter name.
                    case ItemControlType.CheckBox:
                        {
                            ElleNex.BCheckBox chkCb = new ElleNex.BCheckBox();
                            chkCb.Visible = false;
                            chkCb.BackColor = System.Drawing.Color.Transparent;
                            chkCb.Enabled = !isReadOnly;
                            chkCb.Text = "";
                            this._cntrValueControl = chkCb;
                            // A null default, or one that converts to empty text, becomes false.
                            // The fallback false is not a string, so WriteDefaultValue treats
                            // empty text as missing.
                            WriteDefaultValue(defaultValue, false);

                            chkCb.CheckedChanged += new EventHandler(OnValueChange);
                            chkCb.Enter += new EventHandler(OnControlEnter);
                            chkCb.Leave += new EventHandler(OnControlLeave);

                            chkCb.Visible = true;

                            this._subitems.Add(new ItemControl(ControlInternalType.Value, this._strKey, chkCb), -1, -1, 200, 0, false);
                           
                            this.AddFormulaToolbar(chkCb, useFormulaButton);

                            break;
                        }
                    #endregion
                    #region ItemControlType.Text
                    // Text editor: an input mask from InputConditions is applied only when a
                    // non-empty Mask is given, and the mask type is taken from conditions.Type by
                    // enum conversion.
                    case ItemControlType.Text:
                        {
                            ElleNex.BTextBox txtTb = new ElleNex.BTextBox();
                            txtTb.Visible = false;
                            txtTb.Enabled = !isReadOnly;

                            // Если есть ограничения ввода данных для этого параметра
                            if (conditions != null)
                            {
                                // Если длина текста может быть задана
                                if (!string.IsNullOrEmpty(conditions.Mask))
                                {
                                    // Устанавливаем маску
                                    txtTb.Properties.Mask.EditMask = conditions.Mask;
                                    // Устанавливаем тип маски
                                    txtTb.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)conditions.Type;
                                    // Устанавливаем использование маски и для пустой тоже
                                    txtTb.Properties.Mask.UseMaskAsDisplayFormat = true;
                                }
                            }

                            // Stored before the default is written, because the Value setter
                            // pushes into _cntrValueControl.
                            this._cntrValueControl = txtTb;

                            // Simple values default to empty text; Master and Detail default to
                            // Strings.Master. Both fallbacks are strings, so an explicitly empty
                            // default is kept as given and not replaced.
                            switch (this._enVisualType)
                            {
                                // Если значение параметра простое(число, дата, текст)
                                case ParameterTypes.Value:
                                    {
                                        WriteDefaultValue(defaultValue, "");
                                        break;
                                    }
                                // Если значение параметра мастер
                                case ParameterTypes.Master:
                                    {
                                        WriteDefaultValue(defaultValue, Strings.Master);
                                        break;
                                    }
                                case ParameterTypes.Detail:
                                    {
                                        WriteDefaultValue(defaultValue, Strings.Master);
                                        break;
                                    }
                            }

                            // Change, focus and leave events are wired only after the default is
                            // in place.
                            txtTb.TextChanged += new EventHandler(OnValueChange);
                            txtTb.Enter += new EventHandler(OnControlEnter);
                            txtTb.Leave += new EventHandler(OnControlLeave);

                            txtTb.Visible = true;

                            this._subitems.Add(new ItemControl(ControlInternalType.Value, this._strKey, txtTb), -1, -1, 200, 0, false);

                            this.AddFormulaToolbar(txtTb, useFormulaButton);


                            break;
                        }
                    #endregion
                    #region ItemControlType.Spin
                    // Spin editor: only Master and Detail parameters get a default here, and both
                    // fall back to Strings.Master.
                    case ItemControlType.Spin:
                        {
                            ElleNex.BSpinEdit spinEdit = new ElleNex.BSpinEdit();
                            spinEdit.Visible = false;

                            spinEdit.Enabled = !isReadOnly;

                            this._cntrValueControl = spinEdit;
                            switch (this._enVisualType)
                            {
                                case ParameterTypes.Master:
                                    {
                                        WriteDefaultValue(defaultValue, Strings.Master);
                                        break;
                                    }
                                case ParameterTypes.Detail:
                                    {
                                        WriteDefaultValue(defaultValue, Strings.Master);
                                        break;
                                    }
                            }

                            // TextChanged drives OnValueChange, which reads the spin editor's
                            // Value back into _objValue on every text change.
                            spinEdit.TextChanged += new EventHandler(OnValueChange);
                            spinEdit.Enter += new EventHandler(OnControlEnter);
                            spinEdit.Leave += new EventHandler(OnControlLeave);

                            spinEdit.Visible = true;

                            this._subitems.Add(new ItemControl(ControlInternalType.Value, this._strKey, spinEdit), -1, -1, 200, 0, false);

                            this.AddFormulaToolbar(spinEdit, useFormulaButton);

                            break;
                        }
                        #endregion

                }

                // A selectable item's title checkbox is created unchecked, so all other
                // suellenex start disabled until the user ticks it.
                if (this._blnIsSelectableMode)
                {
                    this.WriteIsUsedValues(((BCheckBox)cntrTitle).Checked);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Ctor 
        /// </summary>
        /// <param name="owner">Owner container</param>
        /// <param name="parameter">Paramter wich contain all data for this item</param>
        /// <param name="controlType">Visual type</param>
        /// <param name="isSelectable">Contain checkbox with title label</param>
        /// <param name="isReadOnly">Is control read only</param>
        /// <param name="defaultValue">Value that will be placed into control</param>
        /// <param name="useFormulaButton">Add formula button</param>
        /// <param name="IDWidth">Width of ID control if control code =IDComboBox</param>
        /// <param name="dropDownWidth">Width of dropdown window</param>
        public Item(BContainer owner, FilterComponents.Parameter parameter, ItemControlType controlType, bool isSelectable, bool isReadOnly, Object defaultValue, ElleNex.FormulaButonType useFormulaButton, int IDWidth, int dropDownWidth)
        {
            // Same setup order as the first constructor, for the IDComboBox, ComboBox and ListBox
            // editor types; any other control type gets only a title.
            try
            {
                this._owner = owner;
                this._enItemControlType = controlType;
                this._strKey = parameter.NORMNAME;
                this._blnIsSelectableMode = isSelectable;

                this.Parameter = parameter;

                this._tpValueType = this.Parameter.DataType;
                this._enVisualType = parameter.VisualType;

                if (this._subitems == null)
                    this._subitems = new ItemControls(this);

                BContainer containerOwner = null;

                // Caption width and row height come from the owner when there is one; otherwise
                // the field defaults stay.
                if (this._owner != null && this._owner is BContainer)
                {
                    containerOwner = (BContainer)this._owner;
                    this._intTitleWidth = containerOwner.CaptionWidth;
                    this._intItemHeight = containerOwner.ItemHeight;
                }

                Control cntrTitle = this.AddTitle(parameter.Name);
                cntrTitle.Text = parameter.Name;
                if (this._intItemHeight < cntrTitle.Height)
                    this._intItemHeight = cntrTitle.Height;

                this.Height = this._intItemHeight;

                switch (this._enItemControlType)
                {
                    #region ItemControlType.IDComboBox
                    // IDComboBox: resolves which table columns hold the displayed and stored
                    // values and loads the rows. It then builds a single- or multi-select lookup,
                    // optionally preceded by a small text box for typing the code directly.
                    case ItemControlType.IDComboBox:
                        {
                            // useInternalName adds the code text box. needExternalName decides
                            // whether that box is visible and whether the lookup is placed to the
                            // right of it.
                            bool useInternalName = false;
                            bool needExternalName = true;

                            // external name field name
                            string strExternalName = "";
                            // internal name field name
                            string strInternalName = "";
                            System.Data.DataTable dt = null;
                            // With no data source, no table is loaded and both column names stay
                            // empty, so the lookup is created without rows.
                            if (parameter.DataSourceType != FilterComponents.Parameter.DataSourceTypes.None)
                            {

                                // Получаем имя колонки для внутреннего и внешнего имени
                                parameter.DataSource.GetMembers(ref strExternalName, ref strInternalName);

                                // Check if need to add a textfield for InternalName
                                useInternalName = parameter.DataSource.HasInputForID;

                                // Rows are loaded here only when the parameter has no
                                // SelectionCondition; with one, dt stays null and the lookup is
                                // built empty. Load errors are reported through Errors.Handle, and
                                // construction continues.
                                try
                                {
                                    if (parameter.SelectionCondition == null ||
                                        parameter.SelectionCondition.Length == 0)
                                        dt = parameter.DataSource.GetDataTable();
                                }
                                catch (Exception ex)
                                {
                                    Errors.Handle(ex, ErrorTypes.Error, Strings.SetComboSource, false, false);
                                }


                                // Если Таблица была найдена
                                if (dt != null)
                                {


                                    // Missing column names are filled from the table. Example with
                                    // columns Name and Id: if both are empty, Name is displayed
                                    // and Id is stored. If the external name is Code and the
                                    // internal one is empty, Code is used for both. In a
                                    // one-column table with both empty, that column serves both.
                                    bool externalNameEmpty = string.IsNullOrEmpty(strExternalName);
                                    bool internalNameEmpty = string.IsNullOrEmpty(strInternalName);

                                    // Если внешнее имя не задано
                                    if (externalNameEmpty == true)
                                        // Задаем его
                                        strExternalName = dt.Columns[0].ColumnName;

                                    // Если внутреннее имя не задано
                                    if (internalNameEmpty == true)
                                    {
                                        // Задаем его равным внешнему имени или
                                        // если колонок больше чем 1 то ставим туда вторую колонку
                                        if (externalNameEmpty == false)
                                            strInternalName = strExternalName;
                                        else
                                            if (dt.Columns.Count > 1)
                                                strInternalName = dt.Columns[1].ColumnName;
                                            else
                                                strInternalName = dt.Columns[0].ColumnName;
                                    }
                                }
                            }

                            // Check if combobox or checkedcombobox should be added
                            if (parameter.IsMultivalued)

                            {
                                // Multivalued parameters get a checked lookup whose
                                // MultivalueScenario is copied from the parameter; OnValueChange
                                // later reads its CheckedValues.
                                ElleNex.BCheckboxLookUp clSrc = new ElleNex.BCheckboxLookUp();
                                clSrc.Properties.NullText = "";
                                clSrc.Visible = false;
                                clSrc.Enabled = !isReadOnly;

                                clSrc.MultivalueScenario = parameter.MultivalueScenario;

                                clSrc.EditValueChanged += new EventHandler(OnValueChange);
                                clSrc.Enter += new EventHandler(OnControlEnter);
                                clSrc.Leave += new EventHandler(OnControlLeave);

                                clSrc.Visible = true;

                                // Задаем источник для элемента данных
                                if (dt != null)
                                {
                                    clSrc.SetDataSource(dt, "", strExternalName, strInternalName);
                                    BDataManager.Interfaces.ITableColumnsOwner itCo = parameter.DataSource.DataSource as BDataManager.Interfaces.ITableColumnsOwner;
                                    if (itCo != null)
                                    {
                                        clSrc.SetLayoutFromResultColumns(itCo.ResultColumns);
                                        // The code box stays visible only when the data source
                                        // exposes at least two result columns; with one column it
                                        // is hidden and the lookup is not shifted.
                                        needExternalName = itCo.ResultColumns.Count > 1;
                                    }
                                }

                                this._cntrValueControl = clSrc;
                            }
                            else
                            {
                                // Single-valued parameters get a plain lookup. ExternalCode and
                                // InternalCode are assigned before SetSource and RefreshSource
                                // run.
                                ElleNex.BLookUp clSrc = new ElleNex.BLookUp();
                                clSrc.Properties.NullText = "";
                                clSrc.Visible = false;
                                clSrc.Enabled = !isReadOnly;

                                clSrc.EditValueChanged += new EventHandler(OnValueChange);
                                clSrc.Enter += new EventHandler(OnControlEnter);
                                clSrc.Leave += new EventHandler(OnControlLeave);

                                clSrc.Visible = true;

                                // Задаем источник для элемента данных
                                if (dt != null)
                                {
                                    clSrc.SetDataSource(dt);
                                    clSrc.ExternalCode = strExternalName;
                                    clSrc.InternalCode = strInternalName;

                                    clSrc.SetSource();
                                    clSrc.RefreshSource();
                                    BDataManager.Interfaces.ITableColumnsOwner itCo = parameter.DataSource.DataSource as BDataManager.Interfaces.ITableColumnsOwner;
                                    if (itCo != null)
                                    {
                                        clSrc.SetLayoutFromResultColumns(itCo.ResultColumns);
                                        needExternalName = itCo.ResultColumns.Count > 1;
                                    }
                                }
                                this._cntrValueControl = clSrc;
                            }

                            // -1 is passed to ItemControls.Add as the left position unless a
                            // visible code box precedes the lookup. In that case the lookup starts
                            // two pixels right of the box: a box ending at 150 puts the lookup at
                            // 152.
                            int currentLeft = -1;

                            // Add internal name textbox
                            if (useInternalName)
                            {
                                // Code box: its TextChanged goes to OnInternalValueChange rather
                                // than OnValueChange. The typed code reaches the lookup only on
                                // Enter or when focus leaves, through srcIDComboBox_ValueChanged.
                                ElleNex.BTextBox internalText = new ElleNex.BTextBox();
                                internalText.Visible = false;
                                internalText.Enabled = !isReadOnly;

                                internalText.TextChanged += new EventHandler(OnInternalValueChange);
                                internalText.Enter += new EventHandler(OnInternalEnter);
                                internalText.Leave += new EventHandler(OnInternalLeave);
                                internalText.KeyPress += new KeyPressEventHandler(IDControl_KeyPress);

                                internalText.Visible = needExternalName;

                                // Registered under the Other role with the parameter key, even
                                // when hidden. GetIDControl and the IDComboBox branch of
                                // OnValueChange find it as the first Other control.
                                this._subitems.Add(new ItemControl(ControlInternalType.Other, parameter.NORMNAME, internalText), currentLeft, -1, 45, 0, false);

                                if (needExternalName)
                                {
                                    currentLeft = internalText.Right + 2;
                                }
                            }

                            this.AddFormulaToolbar(this._cntrValueControl, useFormulaButton);

                            // The lookup is registered after the code box, so currentLeft already
                            // holds the box's right edge.
                            this._subitems.Add(new ItemControl(ControlInternalType.Value, parameter.NORMNAME, this._cntrValueControl), currentLeft, -1, 200, 0, false);
                      
                            // The default is written last, after the lookup has its rows, because
                            // the Value setter casts the first value to the type found in the
                            // lookup's value column. With the null fallback, an empty-text default
                            // is stored as null.
                            this.WriteDefaultValue(defaultValue, null);

                            break;
                        }
                    #endregion
                    #region ItemControlType.ComboBox
                    // Plain combo: created here without items and without a default value.
                    case ItemControlType.ComboBox:
                        {
                            ElleNex.BComboBox combo = new ElleNex.BComboBox();
                            combo.Visible = false;
                            combo.Enabled = !isReadOnly;

                            this._cntrValueControl = combo;
                            combo.SelectedValueChanged += new EventHandler(OnValueChange);
                            combo.Enter += new EventHandler(OnControlEnter);
                            combo.Leave += new EventHandler(OnControlLeave);


                            combo.Visible = true;

                            this._subitems.Add(new ItemControl(ControlInternalType.Value, parameter.NORMNAME, combo), -1, -1, 200, 0, false);

                            this.AddFormulaToolbar(combo, useFormulaButton);

                            break;
                        }
                    #endregion
                    #region ItemControlType.ListBox
                    // List box: registered with the row height as its height argument, and
                    // OnValueChange stores its SelectedValue.
                    case ItemControlType.ListBox:
                        {
                            ElleNex.BListBox listbox = new ElleNex.BListBox();
                            listbox.Visible = false;
                            listbox.Enabled = !isReadOnly;

                            this._cntrValueControl = listbox;

                            listbox.SelectedValueChanged += new EventHandler(OnValueChange);
                            listbox.Enter += new EventHandler(OnControlEnter);
                            listbox.Leave += new EventHandler(OnControlLeave);

                            listbox.Visible = true;

                            this._subitems.Add(new ItemControl(ControlInternalType.Value, parameter.NORMNAME, listbox), -1, -1, 200, this._intItemHeight, false);
                     

                            this.AddFormulaToolbar(listbox, useFormulaButton);

                            break;
                        }
                        #endregion
                }

                if (this._blnIsSelectableMode)
                {
                    this.WriteIsUsedValues(((BCheckBox)this._cntrTitleControl).Checked);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Ctor 
        /// </summary>
        /// <param name="owner">Owner container</param>
        /// <param name="parameter">Paramter wich contain all data for this item</param>
        /// <param name="controlType">Visual type</param>
        /// <param name="isSelectable">Contain checkbox with title label</param>
        /// <param name="isReadOnly">Is control read only</param>
        /// <param name="control">Value control</param>
        /// <param name="useFormulaButton">Add formula button</param>
        /// <param name="onValueChange">Changed event of control</param>
        public Item(BContainer owner, FilterComponents.Parameter parameter, BFilter.ItemControlType controlType, bool isSelectable, bool isReadOnly, System.Windows.Forms.Control control, ElleNex.FormulaButonType useFormulaButton, ref EventHandler onValueChange)
        {
            // Wraps an editor built by the caller, and attaches only Enter and Leave. The change
            // handler is handed back through onValueChange; the caller must subscribe it to the
            // control's own change event, or _objValue never follows the editor.
            try
            {
                this._owner = owner;
                this._enItemControlType = controlType;
                this._strKey = parameter.NORMNAME;
                this._blnIsSelectableMode = isSelectable;

                this.Parameter = parameter;

                this._tpValueType = this.Parameter.DataType;
                this._enVisualType = parameter.VisualType;

                if (this._subitems == null)
                    this._subitems = new ItemControls(this);

                BContainer containerOwner = null;

                if (this._owner != null && this._owner is BContainer)
                {
                    containerOwner = (BContainer)this._owner;
                    this._intTitleWidth = containerOwner.CaptionWidth;
                    this._intItemHeight = containerOwner.ItemHeight;
                }

                Control cntrTitle = this.AddTitle(parameter.Name);

                cntrTitle.Text = parameter.Name;
                if (this._intItemHeight < cntrTitle.Height)
                    this._intItemHeight = cntrTitle.Height;

                this.Height = this._intItemHeight;

                // The control is hidden while adjusted, disabled when read-only, then stored as
                // the value control.
                control.Visible = false;
                control.Enabled = !isReadOnly;
                this._cntrValueControl = control;

                // Добавляем событие на изменение значений как контрола
                onValueChange = new EventHandler(this.OnValueChange);
                control.Enter += new EventHandler(OnControlEnter);
                control.Leave += new EventHandler(OnControlLeave);

                control.Visible = true;

                // Registered with the row height as its height argument, like the list box.
                this._subitems.Add(new ItemControl(ControlInternalType.Value, parameter.NORMNAME, control), -1, -1, 200, this._intItemHeight, false);
                
                // Only controls implementing IFormulaControl can carry formula buttons; others are
                // added without them.
                if (control is IFormulaControl)
                {
                    this.AddFormulaToolbar(control, useFormulaButton);
                }


                if (this._blnIsSelectableMode)
                {
                    this.WriteIsUsedValues(((BCheckBox)this._cntrTitleControl).Checked);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Vars

        /// <summary>
        /// Value source 
        /// </summary>
        public BValueSource ValueSource
        {
            // Value source stored on the Item itself. GetValueSource reads a different one, taken
            // from the value editor.
            get
            {
                return _vs;
            }
            set
            {
                this._vs = value;
            }
        }

        /// <summary>
        /// Set value source
        /// </summary>
        /// <param name="data">DataSource</param>
        /// <param name="type">DataSoucre type</param>
        /// <returns></returns>
        public bool SetValueSource(object data, FilterComponents.Parameter.ValueSourceTypes type)
        {
            // Delegates to ElleNex.Functions.SetValueSource with this Item as the target and
            // returns its success flag.
            bool result = ElleNex.Functions.SetValueSource(this, data, type);
            return result;
        }
        BValueSource _vs;
        #region IFormulaControl Members

        /// <summary>
        /// Виды кнопки мастеров, которые могут быть показаны в данном конторле.
        /// </summary>
        public FormulaButonType UseFormulaButton
        {
            // Setting this on the Item only records the button type; AddFormulaToolbar sets the
            // same property on the value editor.
            get
            {
                return this._useFormulaButton;
            }
            set
            {
                this._useFormulaButton = value;
            }
        }

        /// <summary>
        /// Assembly
        /// </summary>
        string IFormulaControl.AssemblyName
        {
            // Reachable only through the IFormulaControl interface; it starts as an empty string.
            get { return _strAssemblyName; }
            set { _strAssemblyName = value; }
        }

        /// <summary>
        /// Formula button control
        /// </summary>
        public IFormulaButton FormulaButtonControl
        {
            get
            {
                return this.formulaButtonControl;
            }
            set
            {
                this.formulaButtonControl = value;
            }
        }
        protected string _strAssemblyName = "";
        #endregion

        /// <summary>
        /// Parameter contained by Item
        /// </summary>
        public Parameter Parameter { get { return _p; } set { _p = value; } }
        Parameter _p;

        /// <summary>
        /// Type of Item value
        /// </summary>
        public Type ValueType 
        {
            // Changing ValueType affects later Value assignments, which cast non-lookup values to
            // this type; the value already stored is not recast.
            get { return this._tpValueType; }
            set 
            { 
                this._tpValueType = value; 
            }
        }

        /// <summary>
        /// Data field
        /// </summary>
        public string DataField
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }

        /// <summary>
        /// Owner of item
        /// </summary>
        public BContainer Owner
        {
            // Read-only; the owner is fixed by the constructor.
            get { return this._owner; }
        }

        /// <summary>
        /// Stored margins for item control
        /// </summary>
        public Hashtable Margins
        {
            get { return htMargins; }
            set { htMargins = value; }
        }


        /// <summary>
        /// Title control
        /// </summary>
        public Control TitleControl
        {
            // Assigning here only swaps the reference. ReplaceTitle and AddCheckboxForTitle also
            // remove the old title from the panel and manage its handlers.
            get { return this._cntrTitleControl; }
            set { this._cntrTitleControl = value; }
        }

        /// <summary>
        /// Value control
        /// </summary>
        public Control ValueControl
        {
            // Swapping the editor here does not rewire events. OnValueChange casts its sender
            // according to ControlType, so a new control must match that type.
            get { return this._cntrValueControl; }
            set { this._cntrValueControl = value; }
        }

        /// <summary>
        /// Value of item
        /// </summary>
        public Object AbsoluteValue
        {
            // Unlike Value, a Date item is returned as a double cast in STRICT mode. Other types
            // return the stored value unchanged, and a failed cast gives null.
            get
            {
                return this.GetTypedParameterValue();
            }
        }

        /// <summary>
        /// Get first value, was a multivalue and will be converted to single value
        /// </summary>
        /// <returns></returns>
        public Object GetFirstValue()
        {
            // Reads _objValue directly, without the Parameter checks of GetValue. A list gives its
            // first element, or null when empty; anything else is returned as is.
            Object value = null;
            try
            {
                if (this._objValue is ArrayList)
                {
                    ArrayList arr = this._objValue as ArrayList;
                    if (arr.Count > 0)
                    {
                        value = arr[0];
                    }
                }
                else
                {
                    value = this._objValue;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through Errors.Handle instead of being thrown, and the
                // method then returns null.
                Errors.Handle(ex, ErrorTypes.Error, Strings.GetValueErrorMessage, false, false);
            }

            return value;
        }

        /// <summary>
        /// Get value from Parameter and detect master/details
        /// </summary>
        /// <param name="defaultScenario">Default scenario if parameter for that Item is available only for 'GetValue' method output</param>
        /// <returns></returns>
        public Object GetValue(MultivalueScenarios defaultScenario)
        {
            // Multivalued parameters are collapsed according to defaultScenario. Single-valued
            // ones return the first list element, or the value itself.
            Object value = null;

            try
            {
                if (this.Parameter != null && this.Parameter.IsMultivalued)
                {
                    // For multivalued parameters Value is expected to be an ArrayList; any other
                    // type throws on this cast, and the exception is rethrown.
                    ArrayList values = (ArrayList)this.Value;

                    switch (defaultScenario)
                    {
                        // EQUAL has no single-value form, so asking for it throws with
                        // Strings.UndefinedMultivalueScenario.
                        case MultivalueScenarios.EQUAL:
                            {
                                throw new Exception(Strings.UndefinedMultivalueScenario);
                            }
                        case MultivalueScenarios.LIST:
                            {
                                value = "";
                                break;
                            }
                        // BITMASK ORs every integer item together: values 1, 4 and 4 give 5.
                        // Non-integer items are skipped, and an empty list gives 0.
                        case MultivalueScenarios.BITMASK:
                            {
                                // Combine all integer values as flags
                                int flags = 0;
                                foreach (object item in values)
                                {
                                    if (item.GetType().GetMajorType() == MajorTypes.Integer)
                                        flags |= (int)item;
                                }
                                value = flags;
                                break;
                            }
                    }
                }
                else
                {
                    // Если передаётся список значений
                    if (this.Value is ArrayList)
                    {
                        ArrayList arr = (ArrayList)this.Value;
                        if (arr.Count > 0)
                        {
                            value = arr[0];
                        }
                    }

                    else
                    {
                        value = this.Value;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return value;
        }

        /// <summary>
        /// Value of Item
        /// </summary>
        public Object Value
        {
            get
            {
                return this._objValue;
            }
            set
            {
                // Date items: date-like entries are converted with Utility.GetDate, and anything
                // else, such as relative-date text, is kept. A list passes through
                // Utility.CloneArray and is converted element by element.
                if (this._enVisualType == ParameterTypes.Date)
                {
                    if ((value is System.Collections.ArrayList))
                    {
                        ArrayList tempValue = Utility.CloneArray((ArrayList)value);
                        for (int i = 0; i < tempValue.Count; i++)
                        {
                            object tempObject = tempValue[i];
                            if (Utility.ObjectIsDate(tempObject))
                                tempObject = Utility.GetDate(tempObject);
                            tempValue[i] = tempObject;
                        }
                        this._objValue = tempValue;
                    }
                    else
                    {
                        if (Utility.ObjectIsDate(value))
                            this._objValue = Utility.GetDate(value);
                        else
                            this._objValue = value;
                    }
                }
                else
                {
                    // Non-lookup items cast the value, or each list element, to ValueType through
                    // DataCaster.Cast. IDComboBox items keep it uncast, because the cast type
                    // comes from the lookup's rows further down.
                    if (this._cntrValueControl == null || this._enItemControlType != ItemControlType.IDComboBox)
                    {
                        if (value is System.Collections.ArrayList)
                        {
                            ArrayList tempValue = Utility.CloneArray((ArrayList)value);
                            for (int i = 0; i < tempValue.Count; i++)
                            {
                                object tempObject = tempValue[i];
                                tempObject = DataCaster.Cast(tempObject, _tpValueType);
                                tempValue[i] = tempObject;
                            }
                            this._objValue = tempValue;
                        }
                        else
                        {

                            this._objValue = DataCaster.Cast(value, _tpValueType);
                        }

                    }
                    else if (this._enItemControlType == ItemControlType.IDComboBox)
                    {
                        if ((value is System.Collections.ArrayList))
                        {
                            this._objValue = Utility.CloneArray((ArrayList)value);
                        }
                        else
                        {
                        
                            this._objValue = value;
                        }

                    }
                }
                // Second stage: push the normalised value into the editor. Writing to the editor
                // can raise its change event and re-enter OnValueChange, which reads the editor
                // back into _objValue. Any exception here is swallowed and the normalised value
                // stays stored.
                try
                {
                    object GetFirstValue;
                    // Если контрол задан 
                    if (this._cntrValueControl != null)
                    {
                        // В зависимости от его типа
                        switch (_enItemControlType)
                        {
                            #region ItemControlType.IDComboBox
                            case ItemControlType.IDComboBox:
                                if ((this._cntrValueControl is BLookUp))
                                {
                                    // A single lookup shows one value: the first list element, or
                                    // the value itself.
                                    GetFirstValue = this.GetFirstValue(_objValue, 0, null);
                                    BLookUp source = (BLookUp)this._cntrValueControl;
                                    try
                                    {
                                        // The first value is cast to the runtime type of the first
                                        // non-empty entry in the lookup's value column, so text
                                        // can become the column's key type. Without such a row, or
                                        // on error, ValueType is used.
                                        object NonEmptyRow = Utility.GetNonEmptyRow(source.Properties.DataSource as DataTable, source.ValueField);
                                        if (NonEmptyRow != null)
                                            GetFirstValue = DataCaster.Cast(GetFirstValue, NonEmptyRow.GetType());
                                        else
                                            GetFirstValue = DataCaster.Cast(GetFirstValue, _tpValueType);
                                    }
                                    catch (Exception)
                                    {
                                        GetFirstValue = DataCaster.Cast(GetFirstValue, _tpValueType);
                                    }
                                    source.EditValue = GetFirstValue;
                                }
                                else if ((this._cntrValueControl is BCheckboxLookUp))
                                {
                                    // Checked lookups receive the whole stored value, list
                                    // included.
                                    BCheckboxLookUp clSrc = (BCheckboxLookUp)this._cntrValueControl;
                                    clSrc.Value = this._objValue;
                                }
                                break;
                            #endregion
                            case ItemControlType.ComboBox:
                                GetFirstValue = this.GetFirstValue(_objValue, 0, null);
                                ElleNex.BComboBox combo = (ElleNex.BComboBox)this._cntrValueControl;
                                // The combo's EditValue is replaced only when its current value
                                // has the same runtime type as the first value. An empty
                                // EditValue is always replaced.
                                if (combo.EditValue == null || combo.EditValue.GetType() == GetFirstValue.GetType())
                                {
                                    combo.EditValue = GetFirstValue;
                                }
                                break;
                            #region ItemControlType.CheckBox
                            case (ItemControlType.CheckBox):
                                // Checkbox editors are ticked from the first value through
                                // DataCaster.castToBoolean.
                                GetFirstValue = this.GetFirstValue(_objValue, 0, null);
                                ElleNex.BCheckBox cntrCb = (ElleNex.BCheckBox)this._cntrValueControl;
                                cntrCb.Checked = DataCaster.castToBoolean(GetFirstValue);
                                break;
                            #endregion
                            #region ItemControlType.Date
                            case ItemControlType.Date:
                                // The first value is written to the date editor as an object. If
                                // it is not date-like, it is also written as RelativeValue text.
                                GetFirstValue = this.GetFirstValue(_objValue, 0, null);
                                // Если значение является датой
                                if (Utility.ObjectIsDate(GetFirstValue))
                                    GetFirstValue = Utility.GetDate(GetFirstValue);
                                ElleNex.BFilterDate dtFilterDate = (ElleNex.BFilterDate)this._cntrValueControl;

                                // Записываем дату как объект
                                dtFilterDate.SetValue(GetFirstValue);

                                // Если значение является датой
                                if (Utility.ObjectIsDate(GetFirstValue))
                                    // то больше ничего не делаем
                                    break;
                                // иначе записываем значение как текст
                                dtFilterDate.RelativeValue = Convert.ToString(GetFirstValue);
                                break;
                            #endregion
                            #region ItemControlType.Text
                            case ItemControlType.Text:
                                // Text editors show the first value converted through
                                // DataCaster.castToString.
                                GetFirstValue = this.GetFirstValue(_objValue, 0, null);
                                ElleNex.BTextBox txtTextbox = (ElleNex.BTextBox)this._cntrValueControl;

                                txtTextbox.Text = DataCaster.castToString(GetFirstValue);

                                break;
                            #endregion
                            #region ItemControlType.Spin
                            case ItemControlType.Spin:
                                GetFirstValue = this.GetFirstValue(_objValue, 0, null);
                                ElleNex.BSpinEdit spinEdit = (ElleNex.BSpinEdit)this._cntrValueControl;

                                // Master spin values go through Convert.ToInt32, others through
                                // castToDecimal. Example: a double 2.6 becomes 3 for a Master
                                // parameter.
                                if (this._enVisualType == ParameterTypes.Master)
                                    spinEdit.Value = Convert.ToInt32(GetFirstValue);
                                else
                                    spinEdit.Value =  DataCaster.castToDecimal(GetFirstValue);

                                // Read back from the editor, so _objValue holds the number the
                                // spin editor actually kept, not the incoming value.
                                this._objValue = spinEdit.Value;
                                break;
                            #endregion

                            #region ItemControlType.ListBox
                            case ItemControlType.ListBox:
                                    ElleNex.BListBox clLB = (ElleNex.BListBox)this._cntrValueControl;

                                break;
                            #endregion
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Get first value from objValue 
        /// </summary>
        /// <param name="obj">objValue (maybe array)</param>
        /// <param name="index">default index</param>
        /// <param name="castTo">type of value (for typecast)</param>
        /// <returns></returns>
        private Object GetFirstValue(Object obj, int index, Type castTo)
        {
            // Returns obj[index] for an ArrayList and obj otherwise. An index outside the list,
            // including any index on an empty list, is caught and gives null. Every call in this
            // class passes index 0 and a null castTo.
            Object val = null;

            try
            {
                if (obj is ArrayList)
                {
                    ArrayList arr = obj as ArrayList;
                    val = arr[index];
                }
                else
                {
                    val = obj;
                }

                if (Utility.NotEmpty(castTo, null))
                {
                    val = DataCaster.Cast(val, castTo);
                }
            }
            catch (Exception)
            {
            }

            return val;
        }

        /// <summary>
        /// Get additional data which IDCombobox contain
        /// </summary>
        /// <returns></returns>
        public Object GetAdditionalData()
        {
            object obj = null;

            try
            {
                // Lookup items return the DataRow behind the selected entry, accepting either a
                // DataRowView or a DataRow. They return null when the editor is not a BLookUp or
                // the selection is neither type. Every other control type returns the stored
                // value.
                switch (_enItemControlType)
                {
                    #region ItemControlType.IDComboBox
                    case(ItemControlType.IDComboBox):
                    {
                        // Если данная контрола соответствует контролу лукапа
                        if (this.ValueControl is BLookUp)
                        {
                            BLookUp source = (BLookUp)this.ValueControl;
                            // то получаем выделенную строку из него
                            object SelectedRow = source.GetSelectedRow();

                                // Если выделенная строка была правильной
                            if (SelectedRow is DataRowView)
                                {
                                    DataRow ReturnedRow = ((DataRowView)SelectedRow).Row;

                                    obj = ReturnedRow;
                                }
                            // Если простой строкой
                            else if (SelectedRow is DataRow)
                            {
                                DataRow ReturnedRow = (DataRow) SelectedRow;

                                obj = ReturnedRow;
                            }
                        }

                        break;
                    }
                    #endregion
                    #region ItemControlType.ComboBox
                    case ItemControlType.ComboBox:
                    {
                        obj = this._objValue;
                        break;
                    }
                    #endregion
                    #region ItemControlType.ListBox
                    case ItemControlType.ListBox:
                    {
                        obj = this._objValue;
                        break;
                    }
                    #endregion
                    default:
                    {
                        obj = this._objValue;
                        break;
                    }
                }
            }
            catch (Exception) { }

            return obj;
        }

        /// <summary>
        /// Get typecasted value
        /// </summary>
        /// <returns></returns>
        private Object GetTypedParameterValue()
        {
            Object obj = null;

            try
            {
                switch (this._enItemControlType)
                {
                    #region ItemControlType.Date
                    case ItemControlType.Date:
                        {
                            // If the cast to double throws, the exception is caught and the method
                            // returns null.
                            obj = DataCaster.Cast(this._objValue, typeof(double), DataCaster.CastMode.STRICT);
                            break;
                        }
                   #endregion
                    default:
                    {
                        obj = this._objValue;
                        break;
                    }
                }
            }
            catch (Exception) { }

            return obj;
        }
        #endregion

        #region Sizes
        #region CurrentLeft
        /// <summary>
        /// Current left point
        /// </summary>
        public int CurrentLeft
        {
            get { return this._intCurrentLeft; }
            set { this._intCurrentLeft = value; }
        }
        #endregion

        #region CurrentTop
        /// <summary>
        /// Current top point
        /// </summary>
        public int CurrentTop
        {
            get { return this._intCurrentTop; }
            set { this._intCurrentTop = value; }
        }
        #endregion

        #region TitleWidth
        /// <summary>
        /// Title width
        /// </summary>
        public int TitleWidth
        {
            get { return this._intTitleWidth; }
            set { this._intTitleWidth = value; }
        }
        #endregion

        #endregion

        #region HasValues
        /// <summary>
        /// Are the values added
        /// </summary>
        public bool HasValues
        {
            get { return this._blnHasValues; }
            set { this._blnHasValues = value; }
        }
        #endregion

        #region IsSelectableMode
        /// <summary>
        /// Does item contains checkbox with title 
        /// </summary>
        public bool IsSelectableMode
        {
            get { return this._blnIsSelectableMode; }
            set
            {
                this._blnIsSelectableMode = value;
                // Setting the mode rebuilds the title at once: a checkbox replaces the label, or
                // the reverse, keeping text, position and size. Setting the current mode again
                // changes nothing.
                this.AddCheckboxForTitle();
            }
        }
        #endregion

        #region Key
        /// <summary>
        /// Key of Item
        /// </summary>
        public string Key
        {
            get { return this._strKey; }
            set { this._strKey = value; }
        }
        public string NormalKey
        {
            // Recomputed from Key on every read through ZalriLor.Functions.GetNormalKey.
            get { return ZalriLor.Functions.GetNormalKey(this._strKey); }
        }

        #endregion

        #region ValuesSource
        /// <summary>
        /// Variable source
        /// </summary>
        public string ValuesSource
        {
            get { return this._strValuesSource; }
            set { this._strValuesSource = value; }
        }
        #endregion

        #region ValuesSourceType
        /// <summary>
        /// Type of values source
        /// </summary>
        public FilterComponents.Parameter.DataSourceTypes ValuesSourceType
        {
            get { return this._enValuesSourceType; }
            set { this._enValuesSourceType = value; }
        }
        #endregion

        #region ControlType
        /// <summary>
        /// Visual type - button, spinbox, textbox etc.
        /// </summary>
        public BFilter.ItemControlType ControlType
        {
            get { return this._enItemControlType; }
            set { this._enItemControlType = value; }
        }
        #endregion

        #region Visual type
        /// <summary>
        /// Visual type of filter item - master, detail or by default simple
        /// </summary>
        public ParameterTypes Type
        {
            get { return this._enVisualType; }
            set { this._enVisualType = value; }
        }
        #endregion
        #region Title Checked

        /// <summary>
        /// Is control checked/usable/enabled
        /// </summary>
        public bool IsTitleChecked
        {
            get
            {
                bool value = true;
                try
                {
                    // Rows without a checkbox title report true, so they always count as in use.
                    // In selectable mode, a title that is not a BCheckBox throws, and the
                    // exception is rethrown.
                    if (this._blnIsSelectableMode)
                    {
                        value = ((BCheckBox)(this.TitleControl)).Checked;
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return value;
            }
            set
            {
                // The setter works whenever the title is a checkbox, regardless of the mode flag.
                // Ticking it reaches OnItemCheckedChanged when that handler is attached, as it is
                // for titles made by AddTitle or AddCheckboxForTitle.
                if (this.TitleControl is BCheckBox)
                {
                    ((BCheckBox)this.TitleControl).Checked = value;
                }
            }
        }
        #endregion Title

        #region IMID

        /// <summary>
        /// Identifier of item
        /// </summary>
        public System.Guid IMID
        {
            get
            {
                // Generated on first read, so later reads return the same identifier unless the
                // setter assigns another.
                if (this._imid == System.Guid.Empty)
                    this._imid = System.Guid.NewGuid();
                return this._imid;
            }
            set
            {
                this._imid = value;
            }
        }

        #endregion



        #region Events

        /// <summary>
        /// Formula button control has been clicked.
        /// </summary>
        public event FormulaButtonEventHandler FormulaButtonClick;

        /// <summary>
        /// Formula button control prepare action
        /// </summary>
        public event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction;
        /// <summary>
        /// Значение было изменено.
        /// </summary>
        public event ValueEventHandler CheckedChanged;

        /// <summary>
        /// Метка заголовка была щелкнута мышью.
        /// </summary>
        public event System.EventHandler LabelMouseDown;

        /// <summary>
        /// Значение во внутреннем контроле изменилось.
        /// </summary>
        public event System.EventHandler InternalValueChange;

        /// <summary>
        /// В данный контрол входят.
        /// </summary>
        public event System.EventHandler InternalEnter;

        /// <summary>
        /// Покидают данный контрол.
        /// </summary>
        public event EventHandler InternalLeave;

        /// <summary>
        /// В данный контрол входят.
        /// </summary>
        public event System.EventHandler ControlEnter;

        /// <summary>
        /// Покидают данный контрол.
        /// </summary>
        public event EventHandler ControlLeave;

        #endregion

        #region Title control options

        /// <summary>
        /// Swaps in a title built by the caller at the old title's location. With noResize the new
        /// control keeps its own size; otherwise it takes the old title's size. The old control is
        /// removed and disposed. The new one gets no handlers here, so the caller wires any
        /// mouse-down or checkbox events.
        /// </summary>
        public void ReplaceTitle(Control titleControl, bool noResize)
        {
            try
            {
                Control oldControl = this.TitleControl;
                Point oldControlLocation = oldControl.Location;
                Size oldControlSize;
                if (noResize)
                    oldControlSize = titleControl.Size;
                else
                    oldControlSize = oldControl.Size;

                // Unsubscribing with a new delegate instance works because delegate removal
                // matches by target and method.
                oldControl.MouseDown -= new MouseEventHandler(this.OnLabelMouseDown);
                this.Controls.Remove(oldControl);
                oldControl.Dispose();
                oldControl = null;

                // Registered under the Title role with an empty key, like the titles made by
                // AddTitle.
                this._subitems.Add(new ItemControl(ControlInternalType.Title, "", titleControl), oldControlLocation.X, oldControlLocation.Y, oldControlSize.Width, oldControlSize.Height, false);

                this._cntrTitleControl = titleControl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Adding checkbox to the label of Item
        /// </summary>
        private void AddCheckboxForTitle()
        {
            try
            {
                bool isCheckbox = this.TitleControl is BCheckBox;

                // Rebuilds only when the mode and the current title kind disagree, for example
                // when the mode is turned on while the title is still a Label.
                if (_blnIsSelectableMode != isCheckbox)
                {
                    string titleString = this.TitleControl.Text;
                    // The first Title entry is dropped from _subitems before the new title is
                    // registered, so the registry keeps one title entry.
                    int removable = this._subitems.FirstControlTypeIndex(ControlInternalType.Title);
                    if (removable > -1)
                        this._subitems.RemoveAt(removable);

                    Control cntrTitle = this.TitleControl;
                    Point ctrlLocation = cntrTitle.Location;
                    Size ctrlSize = cntrTitle.Size;
                    // Handlers are detached before disposal, so the old control no longer calls
                    // back into the Item.
                    if (isCheckbox)
                    {
                        ((BCheckBox)cntrTitle).CheckedChanged -= new EventHandler(this.OnItemCheckedChanged);
                     }

                    cntrTitle.MouseDown -= new MouseEventHandler(this.OnLabelMouseDown);
                    this.Controls.Remove(cntrTitle);
                    cntrTitle.Dispose();
                    cntrTitle = null;

                    if (this._blnIsSelectableMode)
                    {
                        ElleNex.BCheckBox cntrCb = new BCheckBox();
                        cntrCb.Visible = false;
                        cntrCb.BackColor = System.Drawing.Color.Transparent;
                        // The new checkbox starts unchecked, as in AddTitle.
                        cntrCb.Checked = false;
                        cntrCb.TabStop = false;
                        cntrCb.Text = titleString;
                        cntrCb.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                        cntrCb.CheckedChanged += new EventHandler(this.OnItemCheckedChanged);
                        cntrCb.MouseDown += new MouseEventHandler(this.OnLabelMouseDown);

                        this._subitems.Add(new ItemControl(ControlInternalType.Title, "", cntrCb), ctrlLocation.X, ctrlLocation.Y, ctrlSize.Width, ctrlSize.Height, false);

                        this._cntrTitleControl = cntrCb;
                    }
                    else
                    {
                        Label cntrLable = new Label();
                        cntrLable.Visible = false;
                        cntrLable.BackColor = System.Drawing.Color.Transparent;
                        cntrLable.TabStop = false;
                        cntrLable.AutoSize = true;
                        cntrLable.TextAlign = ContentAlignment.MiddleLeft;
                        cntrLable.Text = titleString;
                        cntrLable.MouseDown += new MouseEventHandler(this.OnLabelMouseDown);


                        this._subitems.Add(new ItemControl(ControlInternalType.Title, "", cntrLable), ctrlLocation.X, ctrlLocation.Y, ctrlSize.Width, ctrlSize.Height, false);

                        this._cntrTitleControl = cntrLable;
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets value of lookup control from the internal code textbox
        /// </summary>
        /// <param name="sender">Internal code textbox</param>
        private void srcIDComboBox_ValueChanged(object sender)
        {
            try
            {
                if (this.ControlType == ItemControlType.IDComboBox)
                {
                    ElleNex.BTextBox txt = sender as BTextBox;
                    BLookUp idLookup = this.ValueControl as BLookUp;
                    if (idLookup != null && txt != null)
                    {
                        // The typed text is cast to the DataType of the lookup's value column, for
                        // example text 17 to an Int32 key, and set as EditValue. That can raise
                        // the lookup's change event and so reach OnValueChange. A missing table or
                        // column is reported through Errors.Handle.
                        DataTable dt = (DataTable)idLookup.DataSource;
                        idLookup.EditValue = DataCaster.Cast(txt.Text, dt.Columns[idLookup.ValueField].DataType);
                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }
        #endregion
        #region Internal controls operations

        /// <summary>
        /// Сохраняет значение из контрола при его изменении. 
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <param name="e">Событие.</param>
        protected void OnValueChange(object sender, System.EventArgs e)
        {
            try
            {
                // Reads the sender back into _objValue according to ControlType and VisualType, so
                // the sender must be the value editor of that type. Any exception replaces the
                // value with Utility.PreferableDefault for the visual type, and
                // InternalValueChange still fires.
                switch (_enItemControlType)
                {
                    #region ItemControlType.CheckBox
                    case ItemControlType.CheckBox:
                        // Checkbox items store the checked state as a bool.
                        _objValue = ((BCheckBox)sender).Checked;
                        break;
                    #endregion
                    #region ItemControlType.ComboBox
                    case ItemControlType.ComboBox:
                        switch (this._enVisualType)
                        {
                            // Если значение параметра простое(число, дата, текст)
                            case ParameterTypes.Value:
                                {
                                    break;
                                }
                            // Если значение параметра мастер
                            case ParameterTypes.Master:
                                {
                                    break;
                                }
                            case ParameterTypes.Detail:
                                {
                                    break;
                                }
                        }
                        break;
                    #endregion
                    #region ItemControlType.Date
                    case ItemControlType.Date:
                        try
                        {

                            // The date editor's Date is stored. A cast failure from an unexpected
                            // sender is caught locally, and the previous value is kept.
                            ElleNex.BFilterDate dpFilterDate = (ElleNex.BFilterDate)sender;
                            if (dpFilterDate != null)
                                _objValue = dpFilterDate.Date;
                           
                        }
                        catch (Exception) { }
                        break;
                    #endregion
                    #region ItemControlType.Text
                    case ItemControlType.Text:
                        switch (this._enVisualType)
                        {
                            // Если значение параметра простое(число, дата, текст)
                            case ParameterTypes.Value:
                                {
                                    // Plain text is stored as typed; Master and Detail text goes
                                    // through castToDouble.
                                    _objValue = ((BTextBox)sender).Text;
                                    break;
                                }
                            // Если значение параметра мастер
                            case ParameterTypes.Master:
                                {
                                    _objValue = DataCaster.castToDouble(((BTextBox)sender).Text);
                                    break;
                                }
                            case ParameterTypes.Detail:
                                {
                                    _objValue = DataCaster.castToDouble(((BTextBox)sender).Text);
                                    break;
                                }
                        }
                        break;
                    #endregion
                    #region ItemControlType.Spin
                    case ItemControlType.Spin:
                        switch (this._enVisualType)
                        {
                            case ParameterTypes.Value:
                                {
                                    _objValue = ((BSpinEdit)sender).Value;
                                    break;
                                }
                            case ParameterTypes.Master:
                                {
                                    // Master stores a double and Detail a decimal. A Value-type
                                    // spin editor stores the editor's number as it is.
                                    _objValue = DataCaster.castToDouble(((BSpinEdit)sender).Value);
                                    break;
                                }
                            case ParameterTypes.Detail:
                                {
                                    _objValue = DataCaster.castToDecimal(((BSpinEdit)sender).Value);
                                    break;
                                }
                        }
                        break;
                    #endregion
                    #region ItemControlType.IDComboBox
                    case ItemControlType.IDComboBox:
                        if (sender is BLookUp)
                        {
                            BLookUp clSrc = (BLookUp)sender;
                            // The lookup value is cast according to the visual type and mirrored
                            // into the code box: null clears it, and anything else is written as
                            // text. Writing the box raises its TextChanged, which goes to
                            // OnInternalValueChange, not back here.
                            _objValue = DataCaster.Cast(clSrc.EditValue, _enVisualType);

                            ArrayList existControlTemp = this.GetControls(ControlInternalType.Other);
                            if (existControlTemp != null)
                            {
                                if (existControlTemp.Count > 0)
                                {
                                    BTextBox existControl = existControlTemp[0] as BTextBox;
                                    if (existControl != null)
                                    {
                                        if (this._objValue == null)
                                            existControl.Text = "";
                                        else
                                            existControl.Text = Convert.ToString(this._objValue);
                                    }
                                }
                            }

                        }
                        else if (sender is BCheckboxLookUp)
                        {
                            BCheckboxLookUp clSrc = (BCheckboxLookUp)sender;

                            MultivalueScenarios multivalueScenarios = this.Parameter.MultivalueScenario;
                            // With EQUAL, the checked values are stored through
                            // Utility.CloneArray; other scenarios store CheckedValues directly.
                            if (multivalueScenarios == MultivalueScenarios.EQUAL)
                                _objValue = Utility.CloneArray(clSrc.CheckedValues);
                            else
                            {
                                _objValue = clSrc.CheckedValues;
                            }
                        }
                        
                        break;
                    #endregion

                    #region ItemControlType.ListBox
                    case ItemControlType.ListBox:
                        // List boxes store SelectedValue as is.
                        _objValue = ((BListBox)sender).SelectedValue;
                        break;
                    #endregion
                }
            }
            catch
            {
                // Fallback for any failure in the branches above.
                _objValue = Utility.PreferableDefault(this._enVisualType);
            }

            // _blnIgnoreValueChange is set only by SetDataSource and silences this event while a
            // value is cleared. The event arguments carry the new _objValue.
            if (!this._blnIgnoreValueChange && this.InternalValueChange != null)
                this.InternalValueChange(this, new ValueEventArgs(_objValue));
        }

        /// <summary>
        /// Передаёт событие входа в контрол значения. 
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <param name="e">Событие.</param>
        protected void OnControlEnter(object sender, System.EventArgs e)
        {
            // Focus events are re-raised with the Item as sender, so subscribers see the row
            // rather than the inner editor.
            if (this.ControlEnter != null)
                this.ControlEnter(this, e);
        }

        /// <summary>
        /// Передаёт событие выхода из контрола значения. 
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <param name="e">Событие.</param>
        protected void OnControlLeave(object sender, System.EventArgs e)
        {
            if (this.ControlLeave != null)
                this.ControlLeave(this, e);
        }

        /// <summary>
        /// Устанавливает внешний вид соответственно смене Title. 
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <param name="e">Событие.</param>
        protected void OnItemCheckedChanged(object sender, System.EventArgs e)
        {
            // The title checkbox toggles the whole row: every other child control is enabled or
            // disabled, then the new state is reported through CheckedChanged as a ValueEventArgs
            // holding the bool. The sender must be a BCheckBox.
            bool chkTitleChecked = ((BCheckBox)sender).Checked;
            WriteIsUsedValues(chkTitleChecked);

            ValueEventArgs veTag = new ValueEventArgs(chkTitleChecked);

            if (CheckedChanged != null)
                CheckedChanged(this, veTag);
        }

        /// <summary>
        /// Устанавливает доступность всех контролов, кроме заголовка. 
        /// </summary>
        /// <param name="Value">Доступность.</param>
        private void WriteIsUsedValues(bool Value)
        {
            // Works on the panel's child controls rather than on _subitems, so any control placed
            // on the panel is included; only the current title is skipped.
            try
            {
                // Для этого в цикле выбираем все контролы
                foreach (Control c in this.Controls)
                {
                    // Если контрол не является заголовком
                    if (!c.Equals(this.TitleControl))
                    {
                        c.Enabled = Value;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Mouse-down on the title, whether label or checkbox, is re-raised with the Item as
        /// sender.
        /// </summary>
        protected void OnLabelMouseDown(object sender, System.EventArgs e)
        {
            if (this.LabelMouseDown != null)
                this.LabelMouseDown(this, e);
        }

        /// <summary>
        /// Применяет введённый код по нажатию Enter. 
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <param name="e">Событие.</param>
        private void IDControl_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // A carriage return is the character Enter produces in KeyPress; other keys are left
            // to the text box.
            if (Convert.ToChar(e.KeyChar) == '\r')
            {
                if (sender is BTextBox)
                    srcIDComboBox_ValueChanged(sender);
            }
        }

        /// <summary>
        /// Передаёт событие изменения значения во внутреннем контроле.
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <param name="e">Событие.</param>
        protected void OnInternalValueChange(object sender, System.EventArgs e)
        {
            // Code-box text changes are forwarded with plain EventArgs, while OnValueChange raises
            // the same event with ValueEventArgs. Subscribers therefore receive both argument
            // types.
            if (this.InternalValueChange != null)
                this.InternalValueChange(this, e);
        }

        /// <summary>
        /// Передаёт событие входа во внутренний контрол. 
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <param name="e">Событие.</param>
        protected void OnInternalEnter(object sender, System.EventArgs e)
        {
            if (this.InternalEnter != null)
                this.InternalEnter(this, e);
        }

        /// <summary>
        /// Применяет введённый код и передаёт событие выхода из внутреннего контрола. 
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <param name="e">Событие.</param>
        protected void OnInternalLeave(object sender, System.EventArgs e)
        {
            // The lookup update runs before InternalLeave is raised, so subscribers see the lookup
            // already moved to the typed code.
            if (sender is BTextBox)
                this.srcIDComboBox_ValueChanged(sender);

            if (InternalLeave != null)
            {
                InternalLeave(this, e);
            }
        }
        #region Formula button
        /// <summary>
        /// Forwards the button's prepare action with the original sender; exceptions from
        /// subscribers are swallowed.
        /// </summary>
        protected void OnFormulaButtonPrepareAction(object sender, ElleNex.BFormulaProperties.PropertyActions action, object e)
        {
            try
            {
                // If event exists
                if (this.FormulaButtonPrepareAction != null)
                {
                    // Fills flags of Item during prepare action
                    this.FormulaButtonPrepareAction(sender, action, e);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// CLick event handler for formula button
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event's data</param>
        protected void OnFormulaButtonClick(object sender, FormulaButtonEventArgs e)
        {
            // Click forwarding keeps the button as sender; exceptions from subscribers are
            // swallowed and do not reach the button.
            try
            {
                // If event exists
                if (this.FormulaButtonClick != null)
                {
                    // Push data for formula button to raise anything
                    FormulaButtonClick(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #endregion

        #region Internal controls methods

        /// <summary>
        /// Get value source for item's control
        /// </summary>
        public       BValueSource GetValueSource()
        {
            // Reads the value source from the value editor when it implements IFormulaControl, and
            // returns null otherwise. Errors are reported as information. This is separate from
            // the Item's own ValueSource property.
            BValueSource result = null;
            try
            {
                if(result == null)

                    if (this.ValueControl is IFormulaControl)
                    {
                        result = ((ElleNex.IFormulaControl)this.ValueControl).ValueSource;
                    }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Information, "", false, false);
            }

            return result;
        }

        /// <summary>
        /// Looks up a registered control by key and returns null when the key is absent or the
        /// lookup fails. Value and Other controls use the parameter key, titles an empty key, and
        /// additional controls the key their caller gave.
        /// </summary>
        public Control GetControl(string key)
        {
            Control tmpCtrl = null;

            try
            {

                if (this._subitems.Contains(key))
                {
                    tmpCtrl = this._subitems[key];
                }
            }
            catch (Exception) { }

            return tmpCtrl;
        }

        /// <summary>
        /// Set enabled property for any internal controls by type
        /// </summary>
        /// <param name="type">Type of control</param>
        /// <param name="enabled">Set to enabled</param>
        public void SetControlsEnabledStatus(ControlInternalType type, bool enabled)
        {
            try
            {
                // Enables or disables every control registered under the role. A role with no
                // controls changes nothing, and errors are swallowed.
                ArrayList arrCtrl = this.GetControls(type);

                foreach (object obj in arrCtrl)
                {
                    Control c = (Control)obj;
                    c.Enabled = enabled;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the suellenex registered with the given role, in registration order. The list
        /// is empty when there are none or when enumeration fails.
        /// </summary>
        public ArrayList GetControls(ControlInternalType type)
        {
            ArrayList arrCtrl = new ArrayList();

            try
            {
                foreach (ItemControl ic in this._subitems)
                {
                    if (ic.ControlType == type)
                    {
                        arrCtrl.Add(ic.ValueControl);
                    }
                }
            }
            catch (Exception)
            {
            }

            return arrCtrl;
        }

        /// <summary>
        /// Adds a caller's control after the existing ones, shrinking the value editor to make
        /// room. It needs an owner, whose VerticalDistance is used as the gap between controls.
        /// </summary>
        public void AddAdditionalControl(System.Windows.Forms.Control control, string key)
        {
            // Up and down margin
            int spaceY = (this._owner.VerticalDistance);
            int maxWidth = 0;
            int titleLocationLeft = 0;
            // Hide control
            control.Visible = false;

            // maxWidth ends as the rightmost edge of all non-value suellenex, such as the title
            // or the code box. It is 0 when there are none.
            foreach (ItemControl ic in this._subitems)
            {
                if (ic.ControlType != ControlInternalType.Value)
                {
                    Control parentControl = ic.ValueControl;
                    if (parentControl != null)
                    {
                        if (maxWidth < parentControl.Right)
                        {
                            maxWidth = parentControl.Right;
                        }
                    }
                }
            }
            titleLocationLeft = maxWidth;
            // Room is made only if the width right of the non-value controls, minus one gap,
            // exceeds the new control's width. Example: a row 400 wide, non-value controls ending
            // at 100, a gap of 5 and a new control 60 wide give 295 > 60, so the editor is shrunk.
            if ((this.Width - maxWidth - spaceY) > control.Width && _cntrValueControl != null)
            {
                Control cntrValue = _cntrValueControl;
                if (cntrValue != null)
                {
                    // If the editor would fall below cMinValueControlWidth, it is set to that
                    // minimum and the new control takes the rest. Example: with an editor 100
                    // wide, 100 - 60 - 10 = 30 < 50, so the editor becomes 50 and the control 400
                    // - 100 - 50 - 10 = 240.
                    if (cntrValue.Width - control.Width - (2 * spaceY) < cMinValueControlWidth)
                    {
                        cntrValue.Width = cMinValueControlWidth;
                        control.Width = this.Width - maxWidth - cMinValueControlWidth - (2 * spaceY);
                    }
                    else
                    {
                        // Otherwise the editor loses the new control's width plus one gap: 200 -
                        // (60 + 5) = 135.
                        cntrValue.Width = cntrValue.Width - (control.Width + spaceY);
                    }
                }
                // CurrentLeft records where the next control starts, one gap right of the shrunk
                // editor.
                this._intCurrentLeft = cntrValue.Right + spaceY;

            }

            // Placing of additional control
            int left = titleLocationLeft + control.Width;
            System.Drawing.Rectangle dispCtrl = this.DisplayRectangle;
            if (left > dispCtrl.Right - spaceY)
            {
                System.Drawing.Rectangle dispCtrl1 = this.DisplayRectangle;
                titleLocationLeft = (dispCtrl1.Right - spaceY) - control.Width;
            }

            // Registered under the Additional role with the caller's key, so GetControl(key)
            // returns it later.
            this._subitems.Add(new ItemControl(ControlInternalType.Additional, key, control), -1, -1, control.Width, control.Height, false);
        }

        /// <summary>
        /// Writes default value into Item or additional value if default value is empty
        /// </summary>
        /// <param name="defaultData">Default value</param>
        /// <param name="additionalData">Value for empty default value</param>
        private void WriteDefaultValue(object defaultData, object additionalData)
        {
            // Chooses between the given default and the fallback, then stores the choice through
            // Value, so the editor is updated too.
            if (defaultData != null)
            {
                // A non-string fallback replaces defaults that convert to empty text: an empty
                // string with fallback false gives false. A string fallback never replaces a
                // non-null default, so an explicit empty string stays empty.
                if (!(additionalData is string))
                {
                    if (string.IsNullOrEmpty(Convert.ToString(defaultData)))
                    {
                        this.Value = additionalData;
                    }
                    else
                    {
                        this.Value = defaultData;
                    }
                }
                else
                {
                    this.Value = defaultData;
                }
            }
            else
            {
                // A null default always takes the fallback.
                this.Value = additionalData;
            }
        }

        /// <summary>
        /// Add formula tool strip to control 
        /// </summary>
        /// <param name="control">Addable control</param>
        /// <param name="useFormulaButton">Button permission</param>
        protected void AddFormulaToolbar(Control control, FormulaButonType useFormulaButton)
        {
            try
            {
                // If any buttons was disabled then do nothing
                if (useFormulaButton != FormulaButonType.None)
                {
                    // Control not must be empty
                    if (control is IFormulaControl)
                    {
                        // After this assignment the next lines need a non-null
                        // FormulaButtonControl. If it is null, the exception is swallowed and no
                        // formula events are forwarded.
                        IFormulaControl ifc = (IFormulaControl)control;

                        // Add buttons
                        ifc.UseFormulaButton = useFormulaButton;
                        
                        // Add attached events
                        ifc.FormulaButtonControl.FormulaButtonClick += new FormulaButtonEventHandler(this.OnFormulaButtonClick);
                        ifc.FormulaButtonControl.FormulaButtonPrepareAction += new FormulaButtonPrepareActionEventHandler(this.OnFormulaButtonPrepareAction);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Add title to Item, void where is no title
        /// </summary>
        /// <param name="title">Text that will be written as title</param>
        /// <returns>Added control</returns>
        protected Control AddTitle(string title)
        {
            try
            {
                // Selectable rows get an unchecked checkbox title wired to OnItemCheckedChanged;
                // other rows get an auto-sized label. Both forward mouse-down, are registered
                // under the Title role with the title width, and become _cntrTitleControl.
                if (this._blnIsSelectableMode)
                {
                    ElleNex.BCheckBox cntrCb = new BCheckBox();
                    cntrCb.Visible = true;
                    cntrCb.BackColor = System.Drawing.Color.Transparent;
                    cntrCb.Checked = false;
                    cntrCb.TabStop = false;
                    cntrCb.Text = title;
                    cntrCb.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                    cntrCb.CheckedChanged += new EventHandler(this.OnItemCheckedChanged);
                    cntrCb.MouseDown += new MouseEventHandler(this.OnLabelMouseDown);

                    this._subitems.Add(new ItemControl(ControlInternalType.Title, "", cntrCb), -1, -1, this._intTitleWidth, 0, false);

                    this._cntrTitleControl = cntrCb;

                    return cntrCb;
                }

                Label cntrLable = new Label();
                cntrLable.Visible = true;
                cntrLable.BackColor = System.Drawing.Color.Transparent;
                cntrLable.TabStop = false;
                cntrLable.AutoSize = true;
                cntrLable.TextAlign = ContentAlignment.MiddleLeft;
                cntrLable.Text = title;
                cntrLable.MouseDown += new MouseEventHandler(this.OnLabelMouseDown);

                this._subitems.Add(new ItemControl(ControlInternalType.Title, "", cntrLable), -1, -1, this._intTitleWidth, 0, false);

                this._cntrTitleControl = cntrLable;
                return cntrLable;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Hands the tooltip to every date editor placed directly on the panel and leaves other
        /// controls alone. Returns true unless an exception occurs.
        /// </summary>
        public bool SetTooltipControl(System.Windows.Forms.ToolTip toolTip)
        {
            bool result = false;
            try
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl is BFilterDate)
                    {
                        BFilterDate bDate = (BFilterDate)ctrl;
                        bDate.SetTooltipControl(toolTip);
                    }
                }
                result = true;
            }
            catch (Exception) { }

            return result;
        }

        /// <summary>
        /// Checks if value is master or detail
        /// </summary>
        /// <returns>True if value is simple</returns>
        public bool IsSimpleValue()
        {
            bool result = true;

            try
            {
                // Only date items can be non-simple: a date editor using a relative date counts as
                // not simple. Every other control type returns true.
                switch (this.ControlType)
                {
                    case ItemControlType.Date:
                        {
                            BFilterDate dtFilterDate = (BFilterDate)this.ValueControl;
                            result = !dtFilterDate.UseRelativeDate;
                            break;
                        }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }
        #endregion

        #region Formulas
        public bool SetVisibleControlsEnabledStatus(bool enabled)
        {
            bool result = false;
            try
            {
                Control ctrlIDControl;
                switch (this.ControlType)
                {
                    // ID combo items toggle the code box together with the lookup; other types
                    // toggle only the value editor. A missing value editor throws, and the
                    // exception is rethrown.
                    case ItemControlType.IDComboBox:
                        ctrlIDControl = this.GetIDControl();
                        if(ctrlIDControl != null)
                            ctrlIDControl.Enabled = enabled;
                        this._cntrValueControl.Enabled = enabled;
                        break;
                    default:
                        this._cntrValueControl.Enabled = enabled;
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        public Control GetIDControl()
        {
            Control ctrl = null;
            try
            {
                // The code box is the first control under the Other role; the result is null when
                // the item has none.
                ArrayList arrCtrl = this.GetControls(ControlInternalType.Other);
                if (arrCtrl != null)
                {
                    if (arrCtrl.Count > 0)
                    {
                        if (arrCtrl[0] is Control)
                        {
                            ctrl = arrCtrl[0] as Control;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }

            return ctrl;
        }

        public int ButtonWidth
        {
            get
            {
                int width = 0;
                switch (this.ControlType)
                {
                    case ItemControlType.Unknown:
                    case ItemControlType.Text:
                    case ItemControlType.Date:
                    case ItemControlType.CheckBox:
                    case ItemControlType.ComboBox:
                    case ItemControlType.ListBox:
                    case ItemControlType.IDComboBox:
                    case ItemControlType.Spin:
                        break;
                }

                // Width of the value editor's formula button, or 0 when the editor does not
                // implement IFormulaControl. The button object must be a Control for this cast to
                // succeed.
                if (_cntrValueControl is IFormulaControl)
                {
                    width = ((Control)((IFormulaControl)this._cntrValueControl).FormulaButtonControl).Width;
                }

                return width;
            }
        }

        /// <summary>
        /// Finds the Item that directly contains the control. Returns "Value" for simple
        /// parameters, and an empty string for other visual types or when no Item is found.
        /// </summary>
        public static string GetItemPosibleValueTypes(object control)
        {
            string result = "";

            try
            {
                Item objItem = GetControlParentItem(control);
                if (objItem != null)
                {
                    switch (objItem.Parameter.VisualType)
                    {
                        case ParameterTypes.Value:
                            {
                                result = ParameterTypes.Value.ToString();
                                break;
                            }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Same rule and result as GetItemPosibleValueTypes.
        /// </summary>
        public static string GetItemPosibleValueTypesToSet(object control)
        {
            string result = "";

            try
            {
                Item objItem = GetControlParentItem(control);
                if (objItem != null)
                {
                    switch (objItem.Parameter.VisualType)
                    {
                        case ParameterTypes.Value:
                            {
                                result = ParameterTypes.Value.ToString();
                                break;
                            }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        public static Item GetControlParentItem(object control)
        {
            Item result = null;

            try
            {
                if (control is Control)
                {
                    Control cntrl = control as Control;
                    if (cntrl != null)
                    {
                        // Only the direct parent is checked, so a control nested deeper inside an
                        // Item yields null.
                        result = cntrl.Parent as Item;
                    }
                }
            }
            catch (Exception) { }

            return result;
        }

        public void SetDataSource(System.Data.DataTable data)
        {
            try
            {
                if (data != null)
                {
                    // Only BLookUp editors are rebound; null data or any other editor leaves the
                    // item unchanged.
                    if (this._cntrValueControl is BLookUp)
                    {
                        BLookUp idLookup = this._cntrValueControl as BLookUp;

                        idLookup.SetDataSource(data);

                        // Column names are resolved only when the lookup has no value field yet.
                        // Unlike the constructor, an empty internal name always falls back to the
                        // second column, or the first if there is only one, even when an external
                        // name is set.
                        if (string.IsNullOrEmpty(idLookup.ValueField))
                        {
                            string externCode;
                            string internalCode;
                            bool externCodeEmpty;
                            bool internalCodeEmpty;

                            externCode = "";
                            internalCode = "";

                            this.Parameter.DataSource.GetMembers(ref externCode, ref internalCode);

                            externCodeEmpty = string.IsNullOrEmpty(externCode);
                            internalCodeEmpty = string.IsNullOrEmpty(internalCode);

                            if (externCodeEmpty == true) externCode = data.Columns[0].ColumnName;

                            if (internalCodeEmpty == true)
                            {
                                if (data.Columns.Count > 1) internalCode = data.Columns[1].ColumnName;
                                else internalCode = data.Columns[0].ColumnName;
                            }

                            idLookup.ExternalCode = externCode;
                            idLookup.InternalCode = internalCode;
                        }

                        // A current value that matches no row is cleared. Text values are quoted
                        // for the Select expression with embedded quotes doubled, so it's becomes
                        // 'it''s'. Other values are written through Convert.ToString.
                        if (this._objValue != null)
                        {
                            string strFilterValue = this._objValue is string ? "'" + ((string)this._objValue).Replace("'", "''") + "'" : Convert.ToString(this._objValue);
                            DataRow[] drFoundRows = data.Select(idLookup.ValueField.ToString() + "=" + strFilterValue);
                            if (drFoundRows == null || drFoundRows.Length == 0)
                            {
                                // The flag silences InternalValueChange while the value is
                                // cleared, so subscribers are not notified of this reset.
                                this._blnIgnoreValueChange = true;
                                this.Value = null;
                                this._blnIgnoreValueChange = false;
                            }
                        }

                        // The lookup is refreshed after any clearing. As in the constructor, its
                        // layout follows the data source's result columns when they are available.
                        idLookup.SetSource();
                        idLookup.RefreshSource();

                        BDataManager.Interfaces.ITableColumnsOwner tcs = this.Parameter.DataSource.DataSource as BDataManager.Interfaces.ITableColumnsOwner;
                        if (tcs != null)
                            idLookup.SetLayoutFromResultColumns(tcs.ResultColumns);
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        public delegate void ValueChangedEventHandler(Item sender, object obj);
       
    }
}

/*
 * Provides a date filter input that holds either an absolute date, edited in dtDate, or a relative
 * date built in a popup with four tab pages and stored as a serialized string. The relative-date
 * toggle drives UseRelativeDate, which decides which of the two editors is visible; Value and
 * TextValue then read from whichever mode is active. Popup edits refresh a description label live
 * through GetRelativeValue and GetRelativeDescription. Only the Ok button commits the new string,
 * and RelativeDateChanging subscribers may cancel it first. SetTooltip both raises ValueChanged
 * and refreshes tooltips, and the setters and handlers that commit a value call it.
 */
namespace ElleNex {
    using System;
    using System.Drawing;

    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Xml.Linq;
    

    public partial class BFilterDate : DevExpress.XtraEditors.XtraUserControl, IValueSourceOwner, IFormulaControl {
        
        // Function Block which gets fired when the value of one of the controls changes.
        
        // Event handler of chaged function
        public delegate void RelativeDateChangeHandler(string oldValue, string newValue, ref bool cancel);
        
        // Event handler
        public event RelativeDateChangeHandler RelativeDateChanging;

        // Event handler of chaged function
        private EventHandler mGenericValueChanged;

        /// <summary>
        /// The add accessor builds the combined delegate and swaps it in with CompareExchange,
        /// retrying if another thread replaced the field between the read and the swap, so a
        /// concurrent subscription is not lost.
        /// </summary>
        public event EventHandler ValueChanged {
            add {
                {
                    EventHandler handler2;
                    EventHandler handler3 = this.mGenericValueChanged;
                    // The loop ends only when the field still held handler2 at the moment of the
                    // swap; otherwise handler3 carries the newer list into the next try.
                    do {
                        handler2 = handler3;
                        EventHandler handler4 = ((EventHandler)(global::System.Delegate.Combine(handler2, value)));
                        handler3 = System.Threading.Interlocked.CompareExchange(ref this.mGenericValueChanged, handler4, handler2);
                    }
                    while ((handler3 != handler2));
                }
            }
            // Mirrors the add accessor, using Delegate.Remove in the same compare-and-swap loop.
            remove {
                {
                    EventHandler handler2;
                    EventHandler handler3 = this.mGenericValueChanged;
                    do {
                        handler2 = handler3;
                        EventHandler handler4 = ((EventHandler)(global::System.Delegate.Remove(handler2, value)));
                        handler3 = System.Threading.Interlocked.CompareExchange(ref this.mGenericValueChanged, handler4, handler2);
                    }
                    while ((handler3 != handler2));
                }
            }
        }

        /// <summary>
        /// The first entry of each popup list and combo is selected before the change handlers are
        /// attached, so these initial selections do not run dtRelativeDateDayChange during
        /// construction and the popup opens with a valid selection on every list.
        /// </summary>
        public BFilterDate() {
            InitializeComponent();

            this.Resize += new System.EventHandler(this.FilterChildControlDate_Resize);
            this.chkIsRelative.CheckedChanged += new System.EventHandler(this.ToggleButton_Toggle);

            this.lstRelCommonPeriodList.SelectedIndex = 0;
            this.lstRelPeriodList.SelectedIndex = 0;
            this.lstCustomRelPeriodList.SelectedIndex = 0;
            this.cboCustomDate.SelectedIndex = 0;

            // Every change in the popup updates the description
            this.lstRelCommonPeriodList.SelectedIndexChanged += new System.EventHandler(this.dtRelativeDateDayChange);
            this.lstRelPeriodList.SelectedIndexChanged += new System.EventHandler(this.dtRelativeDateDayChange);
            this.lstCustomRelPeriodList.SelectedIndexChanged += new System.EventHandler(this.dtRelativeDateDayChange);
            this.cboCustomDate.SelectedIndexChanged += new System.EventHandler(this.dtRelativeDateDayChange);
            this.spinRelativeCommonCount.EditValueChanged += new System.EventHandler(this.dtRelativeDateDayChange);
            this.spinRelativePeriodCount.EditValueChanged += new System.EventHandler(this.dtRelativeDateDayChange);
            this.spinRelativeYearCount.EditValueChanged += new System.EventHandler(this.dtRelativeDateDayChange);
            this.timeRelative.EditValueChanged += new System.EventHandler(this.dtRelativeDateDayChange);
            this.Calendar1.DateTimeChanged += new System.EventHandler(this.dtRelativeDateDayChange);

            // Visibility and layout run last, after all the defaults are in place, so the absolute
            // editor starts visible and sized to the initial width.
            SetControlVisibility();
            ArrangeControls();
        }

        #region Properties for initialization
        
        // [IN] Internal variable for the setting registry key
        private string mSettingsKeyName = "";

        // [IN] Registry keyname (in XML format) where the components settings should be stored
        public string SettingsKeyName {
            get {
                return mSettingsKeyName;
            }
            set {
                mSettingsKeyName = value;
            }
        }

        // [IN] property for readonly
        private bool mReadOnly = false;

        // [IN] Enables or disables readonly of the control
        public bool ReadOnly {
            get {
                return mReadOnly;
            }
            set {
                mReadOnly = value;
                // Read-only is enforced by disabling the whole user control, so its child editors
                // and the toggle stop taking input; ShowCalendar also returns early while this
                // flag is set.
                this.Enabled = (mReadOnly == false);
            }
        }

        /// <summary>
        /// Changes only whether the toggle responds to clicks; whether it is shown is controlled by
        /// ShowIsRelativeButton.
        /// </summary>
        public bool EnableIsRelativeButton {
            get {
                return chkIsRelative.Enabled;
            }
            set {
                chkIsRelative.Enabled = value;
            }
        }

        // [IN] Display if the is relative date button should be shown.
        protected bool _blnShowIsRelativeButton = false;

        /// <summary>
        /// Setting this re-runs ArrangeControls, which shows or hides the toggle and moves both
        /// editors to the right of it or back to the left edge.
        /// </summary>
        public bool ShowIsRelativeButton {
            get {
                return _blnShowIsRelativeButton;
            }
            set {
                _blnShowIsRelativeButton = value;
                ArrangeControls();
            }
        }

        // [INOUT] use this as an indicator whether a reactive datevalue is used
        protected bool _blnUseRelativeDate = false;

        // Set while the checkbox is changed by code to prevent flickering
        protected bool _blnIntChange = false;

        // The last absolute date value
        protected DateTime _dtRelativeValue;

        public bool UseRelativeDate {
            get {
                return _blnUseRelativeDate;
            }
            // _blnIntChange is raised for the whole setter, so the CheckedChanged event fired by
            // the checkbox write below does not call back into this setter.
            set {
                
                // for fixing flickering effect
                _blnIntChange = true;

                _blnUseRelativeDate = value;
                // Writing Checked raises CheckedChanged at once; because _blnIntChange is true,
                // ToggleButton_Toggle skips the assignment and only calls SetTooltip.
                this.chkIsRelative.Checked = _blnUseRelativeDate;
                SetControlVisibility();

                // Leaving relative mode copies the editor's date into _dtRelativeValue, so the
                // stored absolute value tracks what is shown.
                if (_blnUseRelativeDate == false) {
                    _dtRelativeValue = dtDate.DateTime;

                    SetTooltip();

                    // Each toggle builds a new Font from the current one; bold marks relative mode
                    // and regular marks absolute mode.
                    chkIsRelative.Font = new System.Drawing.Font(chkIsRelative.Font, System.Drawing.FontStyle.Regular);
                } else {
                    chkIsRelative.Font = new System.Drawing.Font(chkIsRelative.Font, System.Drawing.FontStyle.Bold);
                }

                // for fixing flickering effect
                _blnIntChange = false;
            }
        }
        
        // [IN] Time should be used.
        protected bool _blnUseTime = false;

        public bool UseTime {
            get {
                return _blnUseTime;
            }
            // When on, a culture-specific "short date + short time" pattern is applied to the edit
            // mask and to both formats; when off, only DisplayFormat is reset to "d", so the mask
            // and EditFormat keep any date-time pattern set earlier.
            set {
                _blnUseTime = value;
                // enable or disable the TimePart
                if (_blnUseTime) {
                    // Passing false as useUserOverride takes the stock patterns of the current
                    // culture name and ignores user overrides from the system settings.
                    System.Globalization.DateTimeFormatInfo ix = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false).DateTimeFormat;
                    dtDate.Properties.Mask.EditMask = (ix.ShortDatePattern + " " + ix.ShortTimePattern);
                    dtDate.Properties.DisplayFormat.FormatString = (ix.ShortDatePattern + " " + ix.ShortTimePattern);
                    dtDate.Properties.EditFormat.FormatString = (ix.ShortDatePattern + " " + ix.ShortTimePattern);
                } else {
                    dtDate.Properties.DisplayFormat.FormatString = "d";
                }
            }
        }

        public DateTime Date {
            // In relative mode this returns the last stored absolute value, not the editor's date;
            // in absolute mode it returns the editor's current date.
            get {
                DateTime myDate = _dtRelativeValue;
                if (UseRelativeDate == false) {
                    myDate = dtDate.DateTime;
                }
                return myDate;
            }
            // The value goes into both the backing field and the editor, and time display is
            // turned on only when the value has a time of day: 2009-03-02 02:00 sets UseTime true,
            // 2009-03-02 00:00 sets it false. If the editor assignment throws, the field still
            // holds the new value.
            set {
                _dtRelativeValue = value;

                try {
                    dtDate.DateTime = value;
                    // If a time of day is given, the time should be displayed

                    if (value != new DateTime(value.Year, value.Month, value.Day)) {
                        UseTime = true;
                    } else {
                        UseTime = false;
                    }
                }catch (Exception ex) {
                }
            }
        }
        #endregion
        
        #region Properties for the actual value (request the value)

        // [OUT] The relativevalue in string format
        protected string _strRelativeValue;

        /// <summary>
        /// The setter updates the combo text only after LoadData has set _blnIsLoaded; before that,
        /// LoadData renders the stored string when the control loads. Both paths pass setValues
        /// true, so the popup controls are also positioned to match the value.
        /// </summary>
        public string RelativeValue {
            get {
                return _strRelativeValue;
            }
            set {
                _strRelativeValue = value;
                if (_blnIsLoaded) {
                    cboDateCalculated.Text = GetRelativeDescription(_strRelativeValue, true);
                }
            }
        }
        
        // [OUT] The actual value of the fitler component
        public string Value {
            // Returns the serialized relative string in relative mode; otherwise it returns Date
            // formatted by DateTime.ToString for the current culture, which includes the time
            // part.
            get {
                string myValue = "";
                if (_blnUseRelativeDate) {
                    myValue = RelativeValue;
                } else {
                    myValue = this.Date.ToString();
                }

                return myValue;
            }
        }
        
        // [OUT] Display Text
        public string TextValue {
            // Readable counterpart of Value: the combo's description text in relative mode,
            // otherwise the editor's date converted with ToString.
            get {
                string myValue = "";
                if (_blnUseRelativeDate) {
                    myValue = cboDateCalculated.Text;
                } else {
                    DateTime jDate = this.dtDate.DateTime;
                    myValue = jDate.ToString();
                }

                return myValue;
            }
        }

        // [OUT] The RelativeDate comboBox
        public BComboBase RelativeDateCombo {
            // Exposes the relative-mode editor so callers can reach its buttons and properties.
            get {
                return cboDateCalculated;
            }
        }

        // [OUT] Visible for all properties which map on the SPRelativeDate-Object
        protected ZalriLor.RelativeDate.RelativeDateTypes _uRelativeDateType = default(ZalriLor.RelativeDate.RelativeDateTypes);

        // Internal variable if component is loaded
        protected bool _blnIsLoaded = false;
        
        // This function returns the description of the relative value. That method is used from outside the filtercomponent enviroment.
        public string GetRelativeDescription() {
            // Describes a value built from the popup's current selections, not the committed
            // RelativeValue, and does not move any popup control; any exception is rethrown to the
            // caller.
            string myValue = "";
            try {
                myValue = GetRelativeDescription(GetRelativeValue(), false);
            } catch (Exception ex) {
                throw;
            }

            return myValue;
        }
        #endregion
        
        #region Functions

        // This function returns the description of the relative value.
        // A bool variable is used by the GetRelativeDescription
        private string GetRelativeDescription(string strValue, bool setValues) {

            // Deserializes the string, maps it, records its type in _uRelativeDateType and returns
            // the string from RelativeDateGetQuery, which callers show as the description. With
            // setValues true it also selects the matching tab and loads that tab's controls. On
            // any error it reports through ZalriLor.Errors.Handle and returns the empty string.
            string strQueryValue = "";

            try {
                ZalriLor.RelativeDate relDate;

                relDate = MyGlobal.RelativeDateDeserialize(strValue);
                MyGlobal.RelativeDateMapping(relDate);
                _uRelativeDateType = MyGlobal.RelativeDateGetType(relDate);
                strQueryValue = MyGlobal.RelativeDateGetQuery(relDate);

                if (setValues == true) {
                    // The tab indices here must stay in step with GetRelativeValue, which casts
                    // the selected tab index straight to RelativeDateTypes.
                    switch (_uRelativeDateType) {
                        case ZalriLor.RelativeDate.RelativeDateTypes.RelToday:
                            tabMain.SelectedTabPageIndex = 0;

                            // The calendar date is rebuilt as now plus the stored day offset, so
                            // the shown date moves with the current day: an offset of -7 shows the
                            // date a week before now.
                            this.Calendar1.DateTime = (DateTime.Now).AddDays(MyGlobal.RelativeDateGetDaysAdd(relDate));

                            break;
                        case ZalriLor.RelativeDate.RelativeDateTypes.RelCommon:
                            tabMain.SelectedTabPageIndex = 1;

                            lstRelCommonPeriodList.SelectedIndex =( MyGlobal.RelativeDateGetPeriodType(relDate));

                            spinRelativeCommonCount.Value = new decimal(MyGlobal.RelativeDateGetPeriodCount(relDate));
                            break;
                        case ZalriLor.RelativeDate.RelativeDateTypes.RelPeriod:
                            tabMain.SelectedTabPageIndex = 2;

                            // A compare type of -1 selects the last list entry (index 30); other
                            // values are one-based, so 5 selects index 4. GetRelativeValue applies
                            // the inverse mapping.
                            if (MyGlobal.RelativeDateGetCompareType(relDate) == -1) {
                                lstRelPeriodList.SelectedIndex =(30);
                            } else {
                                lstRelPeriodList.SelectedIndex =( MyGlobal.RelativeDateGetCompareType(relDate) - 1);
                            }

                            spinRelativePeriodCount.Value = new decimal(MyGlobal.RelativeDateGetCount(relDate));
                            break;
                        // Free-range values select no tab and leave the popup controls as they
                        // are.
                        case ZalriLor.RelativeDate.RelativeDateTypes.RelCustom:
                            break;
                    }
                }
            } catch (Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Missing, "", false, false);
            }

            return strQueryValue;
        }


        // Returns the minimum control size to wich the control should be sized.
        public int GetMinHeight() {
            
            // Returns the smaller of the two editor heights, or 0 if reading them throws.
            int i = 0;

            try {
                i = dtDate.Size.Height;
                if (i > cboDateCalculated.Size.Height) {
                    i = cboDateCalculated.Size.Height;
                }
            } catch (Exception ex) {
            }

            return i;
        }
        
        // Sets the controls visibility depended on the reaktivity state
        private void SetControlVisibility() {
            // Only one editor is visible at a time: the computed combo in relative mode, the date
            // editor otherwise.
            if (UseRelativeDate == true) {
                dtDate.Visible = false;
                cboDateCalculated.Visible = true;
            } else {
                dtDate.Visible = true;
                cboDateCalculated.Visible = false;
            }
        }

        // Sizes and places the date controls depending on the visibility of the relative button
        private void ArrangeControls() {
            // Both editors get the same bounds because only one is visible. With the toggle shown
            // they start 2 pixels right of it: a toggle at 0 with width 31 gives left 33 and, in a
            // 446-wide control, a width of 413. The control's own height then follows the combo's
            // height plus 1.
            chkIsRelative.Visible = _blnShowIsRelativeButton;

            if (_blnShowIsRelativeButton) {
                int left = chkIsRelative.Left + chkIsRelative.Width + 2;
                dtDate.SetBounds(left, 0, this.Size.Width - left, 0);
                cboDateCalculated.SetBounds(left, 0, this.Size.Width - left, 0);
            } else {
                dtDate.SetBounds(0, 0, this.Size.Width, 0);
                cboDateCalculated.SetBounds(0, 0, this.Size.Width, 0);
            }

            this.Height = cboDateCalculated.Height + 1;
        }

        // Sets the virtual value of the overlying filtercomponent
        public void SetValue(object value) {
            // A DateTime argument selects absolute mode and sets Date. Anything else, including
            // null (which Convert.ToString turns into an empty string), selects relative mode and
            // becomes the serialized string. The mode is switched before the value is stored, so
            // the right editor is visible when the value is applied.
            try {
                if (value is DateTime) {
                    UseRelativeDate = false;
                    Date = Convert.ToDateTime(value);
                } else {
                    UseRelativeDate = true;
                    RelativeValue = Convert.ToString(value);
                }

                SetTooltip();
            }catch (Exception ex) {
            }
        }

        // Sets the tooltip control
        public bool SetTooltipControl(System.Windows.Forms.ToolTip toolTip) {
            // Stores the ToolTip supplied by the caller and applies the current text at once;
            // returns true once both steps have run.
            bool iReturn = false;
            
            try {
                _tooltip = toolTip;
                SetTooltip();
                iReturn = true;
            } catch (Exception ex) {
            }

            return iReturn;
        }

        // Sets the tooltip on all suellenex
        private bool SetTooltip() {
            // Raises ValueChanged first, so every caller of SetTooltip also notifies subscribers.
            // Then, if a ToolTip has been supplied, the same text is set on the user control and
            // on whichever editor is visible. Returns false if a handler or a tooltip call threw.
            bool iReturn = false;

            try {
                // Reads the backing field directly; null means nobody has subscribed to
                // ValueChanged.
                if ((mGenericValueChanged != null)) {
                    mGenericValueChanged(this, System.EventArgs.Empty);
                }
                
                // Set tooltip if component is in database edit mode
                if (_tooltip != null) {
                    if (_blnUseRelativeDate == true) {
                        string sValue = cboDateCalculated.Text;

                        _tooltip.SetToolTip(this, sValue);
                        _tooltip.SetToolTip(cboDateCalculated, sValue);
                    } else {
                        string sValue;

                        DateTime jDate = this.dtDate.DateTime;
                        sValue = jDate.ToString();

                        _tooltip.SetToolTip(this, sValue);
                        _tooltip.SetToolTip(dtDate, sValue);
                    }
                }
                iReturn = true;
            } catch (Exception ex) {
            }

            return iReturn;
        }
        
        // Returns The Actual relative value
        private string GetRelativeValue() {
            // Gathers every popup control into a new ZalriLor.RelativeDate, whichever tab is
            // active, and serializes it; the active tab index becomes PeriodType. On error it
            // reports through ZalriLor.Errors.Handle and returns the empty string.
            string myRelativeValue = "";

            try {
                ZalriLor.RelativeDate relDate;

                relDate = new ZalriLor.RelativeDate();

                relDate.PeriodType = (ZalriLor.RelativeDate.RelativeDateTypes)tabMain.SelectedTabPageIndex;
                relDate.Date = this.Calendar1.DateTime;
                relDate.CommonPeriodLast = lstRelCommonPeriodList.SelectedIndex;
                relDate.CommonPeriodCount = Convert.ToInt32(this.spinRelativeCommonCount.Value);
                // Inverse of the mapping in GetRelativeDescription: list index 30 becomes -1, and
                // any other index i becomes i + 1, so index 4 is stored as 5.
                relDate.PeriodLast = lstRelPeriodList.SelectedIndex == 30 ? -1 : lstRelPeriodList.SelectedIndex + 1;
                relDate.CustomPeriodLast = lstCustomRelPeriodList.SelectedIndex;
                relDate.CustomYearCount = Convert.ToInt32(this.spinRelativeYearCount.Value);

                // PeriodCount has two sources: for the calculated-period type it takes the spin
                // count, and for every other type it takes the free-range combo's selected index,
                // 0 being "of Today".
                if (MyGlobal.RelativeDateGetType(relDate) == ZalriLor.RelativeDate.RelativeDateTypes.RelPeriod) {
                    relDate.PeriodCount = Convert.ToInt32(this.spinRelativePeriodCount.Value);
                } else {
                    relDate.PeriodCount = this.cboCustomDate.SelectedIndex;
                }

                myRelativeValue = MyGlobal.RelativeDateSerialize(relDate);
            } catch (Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Missing, "", false, false);
            }
            return myRelativeValue;
        }
        
        #endregion
        
        #region Value source

        /// <summary>
        /// Sets Date only, without switching modes; a value that Convert.ToDateTime rejects leaves
        /// everything unchanged.
        /// </summary>
        public void SetAbsoluteValue(object value) {
            try {
                this.Date = Convert.ToDateTime(value);
            } catch (Exception ex) {
            }
        }

        // Internal variable for the current valuesource
        private BDataManager.BValueSource mValueSource;

        // [OUT] Returns the current Valuesource
        public BDataManager.BValueSource ValueSource {
            get {
                return mValueSource;
            }
            set {
                mValueSource = value;
            }
        }

        // Sets the ValueSource of the underlying filtercomponent
        public bool SetValueSource(object data, FilterComponents.Parameter.ValueSourceTypes type) {
            // Hands this control, the data and the source type to ElleNex.Functions.SetValueSource
            // and returns its result.
            return ElleNex.Functions.SetValueSource(this, data, type);
        }

        #endregion
        #region Formula Button
        // Event handler for the newly button clicked event.
        public event FormulaButtonEventHandler FormulaButtonClick;
        public event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction;

        protected ToolbarTypes _toolbarType = ToolbarTypes.Function;
        /// <summary>
        /// The UseFormulaButton setter reads this value, so set it before UseFormulaButton for it
        /// to take effect.
        /// </summary>
        public ToolbarTypes FormulaToolbarType {
            get {
                return _toolbarType;
            }
            set {
                _toolbarType = value;
            }
        }

        /// <summary>
        /// Holds the same button reference that ApplyFormulaSettings fills through ref _ft in the
        /// UseFormulaButton setter.
        /// </summary>
        public IFormulaButton FormulaButtonControl {
            get {
                return _ft;
            }
            set {
                _ft = value;
            }
        }

        // Internal variable which will return the current state of the formula button
        protected FormulaButonType _useFormulaButton = FormulaButonType.None;
        // Formuala button definition
        protected IFormulaButton _ft = null;
        
        public FormulaButonType UseFormulaButton {
            get {
                return _useFormulaButton;
            }
            set {
                // On each set, _ft is passed by reference to ApplyFormulaSettings together with
                // invokers that re-raise the button's events with this control as the sender.
                _useFormulaButton = value;
                ElleNex.Functions.ApplyFormulaSettings(this, _useFormulaButton, ref _ft, new FormulaButtonEventHandler(this.FormulaButtonClick_Invoker), new FormulaButtonPrepareActionEventHandler(this.FormulaButtonPrepareAction_Invoker), _toolbarType);
            }
        }

        // Internal variable which will return the current AssemblyName
        protected string _strAssemblyName = "";

        public string AssemblyName {
            get {
                return _strAssemblyName;
            }
            set {
                _strAssemblyName = value;
            }
        }
        
        // Formula Button Click invoker
        private void FormulaButtonClick_Invoker(object sender, FormulaButtonEventArgs e) {
            // Replaces the sender with this control, so subscribers see the filter rather than the
            // button.
            if ((FormulaButtonClick != null)) {
                FormulaButtonClick(this, e);
            }
        }
        
        // Formula Button PrepareAction invoker
        private void FormulaButtonPrepareAction_Invoker(object sender, BFormulaProperties.PropertyActions action, object selectedobject) {
            // Forwards the action and selected object unchanged, with this control as the sender.
            if ((FormulaButtonPrepareAction != null)) {
                FormulaButtonPrepareAction(this, action, selectedobject);
            }
        }

        /// <summary>
        /// Width of the combo's first editor button, or 0 when the combo has no buttons.
        /// </summary>
        public int ButtonWidth {
            get {
                int width = 0;
                if (cboDateCalculated.Properties.Buttons.Count > 0) {
                    width = cboDateCalculated.Properties.Buttons[0].Width;
                }

                return width;
            }
        }
        #endregion

        #region Events
        
        // Sizes and places the controls
        private void FilterChildControlDate_Resize(object sender, System.EventArgs e) {
            // Keeps the editor bounds in step with the control's width on every resize.
            ArrangeControls();
        }

        // Invokes the "isreative" event
        private void ToggleButton_Toggle(object sender, System.EventArgs e) {
            
            // Check flag IntChange for fixing flicker effect IntChange is false means the user has changed the checkbox, if it is true than it is a user interface action to prevent flickering
            if (_blnIntChange == false) {
                // Only a user click reaches this assignment; a change made in code by
                // UseRelativeDate arrives with _blnIntChange set.
                UseRelativeDate = chkIsRelative.Checked;
            }
            
            // Runs in both cases, so a toggle made in code also raises ValueChanged here.
            SetTooltip();
        }

        private void dtRelativeDateDayChange(object sender, System.EventArgs e) {
            // Every watched popup editor and the calendar send their changes here, to refresh the
            // live description.
            cboDateCacl();
        }

        private void cboDateCacl() {
            try {
                // Writes only the description label; the committed _strRelativeValue and the combo
                // text stay unchanged until Ok is pressed. Exceptions are rethrown.
                lblDescription.Text = GetRelativeDescription(GetRelativeValue(), false);
            } catch (Exception ex) {
                throw;
            }
        }

        /// <summary>
        /// Runs on the Load event; from then on the RelativeValue setter updates the combo
        /// directly. A value stored before loading is rendered here with setValues true, which also
        /// positions the popup controls.
        /// </summary>
        private void LoadData(object sender, System.EventArgs e) {
            try {
                // only activate the tooltips after the userinterface has been loaded
                _blnIsLoaded = true;

                if (_strRelativeValue != null) {
                    cboDateCalculated.Text = GetRelativeDescription(_strRelativeValue, true);
                }
            } catch (Exception ex) {
            }
        }
        

        // Outgoing MouseEvents
        
        private void cboDateCalculated_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            // MouseUp Event
            try {
                // Converts the position from the combo's coordinates to this control's through
                // screen space, then raises MouseUp on the user control: a click at (5,5) in a
                // combo placed at left 33 becomes (38,5).
                Point pt = this.PointToClient(this.cboDateCalculated.PointToScreen(new Point(e.X, e.Y)));
                MouseEventArgs er = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
                base.OnMouseUp(er);
            } catch (Exception ex) {
            }
        }

        private void dtDate_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            // MouseUp Event
            try {
                // Same translation as for the combo, starting from the date editor's coordinates.
                Point pt = this.PointToClient(this.dtDate.PointToScreen(new Point(e.X, e.Y)));
                MouseEventArgs er = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
                base.OnMouseUp(er);
            } catch (Exception ex) {
            }
        }
        #endregion
        
        #region RES Popup Handling

        protected enum PeriodResult {
            Current = 0,
            Positive1 = 1,
            Positive2 = 2,
            Negative1 = -1,
            Negative2 = -3,
        }

        private void cboDateHandleMouseUp(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // A press on any of the combo's buttons opens the popup.
            ShowCalendar();
        }

        // Closes the popup without taking over the values
        private void cmdCancel_Click(object sender, EventArgs e) {
            // Hides the popup without storing anything; the popup controls keep their edited state
            // for the next time it opens.
            cboDatePopupHandler.HidePopup();
        }

        private void cmdRelPeriodOk_Click(object sender, EventArgs e) {
            try {
                bool blnParamsCancel = false;
                // Subscribers to RelativeDateChanging get the old and new strings, and any of them
                // can set cancel, which keeps the popup open and the old value in place.
                string strNewValue = GetRelativeValue();
                GetRelativeDescription(strNewValue, false);

                // Check wether value has really changed
                if (this.RelativeDateChanging != null) {
                    this.RelativeDateChanging(_strRelativeValue, strNewValue, ref blnParamsCancel);
                }

                if (blnParamsCancel == false) {
                    _strRelativeValue = strNewValue;
                    // setValues is false because the popup controls already hold this value.
                    cboDateCalculated.Text = GetRelativeDescription(strNewValue, false);
                    cboDatePopupHandler.HidePopup();
                    SetTooltip();
                }
            } catch (Exception ex) {
            }
        }

        private void TabPageRelDateChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
            // The selected tab becomes the PeriodType read by GetRelativeValue, so switching tabs
            // refreshes the description.
            cboDateCacl();
        }

        #endregion
        
        #region DialogBox

        /// <summary>
        /// Stays null until SetTooltipControl supplies a ToolTip; SetTooltip skips all tooltip work
        /// while it is null, and Dispose clears it.
        /// </summary>
        protected ToolTip _tooltip = null;

        // Popup which shows the relative date selection
        private BPopup cboDatePopupHandler;

        /// <summary>
        /// Does nothing while ReadOnly is set. The popup is created once, on first use; later calls
        /// hide it and then show it again. BControlTab, the panel hidden in this control's layout,
        /// is shown as the popup content below cboDateCalculated.
        /// </summary>
        public void ShowCalendar() {
            try {
                if (ReadOnly == true) {
                    return;
                }

                if ((cboDatePopupHandler != null)) {
                    cboDatePopupHandler.HidePopup();
                } else {
                    cboDatePopupHandler = new BPopup(PopupType.WithFocus);
                    cboDatePopupHandler.Font = System.Windows.Forms.Control.DefaultFont;
                    cboDatePopupHandler.UseBaseColor = true;
                    cboDatePopupHandler.MouseDownHide = true;

                    // Get the actual colors of the skin
                    DevExpress.Skins.Skin ct = DevExpress.Skins.CommonSkins.GetSkin(this.LookAndFeel);
                    // Takes the back color of the current skin's panel element, so the popup
                    // matches the control's look and feel.
                    cboDatePopupHandler.BaseColor = ct[DevExpress.Skins.CommonSkins.SkinGroupPanel].Color.GetBackColor();
                }

                cboDatePopupHandler.ShowPopupToControl(BControlTab, cboDateCalculated, 0, 1, Position.Bottom, 1);
            } catch (Exception ex) {
                throw;
            }
        }
        
        // Sets the current value of the datetime control after change of date
        private void dtDateEditValueChanged(object sender, EventArgs e) {
            // Keeps _dtRelativeValue in step with edits in the absolute editor and raises
            // ValueChanged through SetTooltip.
            try {
                _dtRelativeValue = dtDate.DateTime;
                SetTooltip();
            } catch (Exception ex) {
            }
        }

        // Opens the date collection dialog
        private void ShowCalendar(object sender, EventArgs e) {
            // A click on the combo's text area also opens the popup, while ButtonPressed handles
            // its buttons.
            ShowCalendar();
        }

        // Prevents the "ding" sound when the return button is pressed in the date textbox.
        private void cboDateCalculatedKeyDown(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            MyGlobal.GlobalCommon.HandleTextboxKeypressEvent(e, true);
        }
        #endregion

        #region Dispose and vs.net

        /// <summary>
        /// base.OnResize raises Resize, which runs ArrangeControls; after that the formula button,
        /// if there is one, adjusts its own size.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);

            // If the ToolbarButton is existing call the resizing of the control ToolbarButton
            if (_ft != null) {
                _ft.AdjustSize();
            }

            return;
        }

        // Dispose the components and releases the tooltip
        protected override void Dispose(bool disposing) {
            // The tooltip reference is cleared only when the components container exists; the
            // ToolTip was supplied through SetTooltipControl and is not disposed here.
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                    _tooltip = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion// Required by the Windows Form Designer

        #region Designername
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // DO NOT MODIFY IT IN THE CODE EDITOR
        private void InitializeComponent() {
            this.BControlTab = new DevExpress.XtraEditors.PanelControl();
            this.BGroupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.timeRelative = new DevExpress.XtraEditors.TimeEdit();
            this.cmdRelToday = new DevExpress.XtraEditors.SimpleButton();
            this.cmdRelPeriodOk = new DevExpress.XtraEditors.SimpleButton();
            this.tabMain = new DevExpress.XtraTab.XtraTabControl();
            this.tabRelDate = new DevExpress.XtraTab.XtraTabPage();
            this.Calendar1 = new DevExpress.XtraEditors.DateControl();
            this.tabRelCommon = new DevExpress.XtraTab.XtraTabPage();
            this.Label1 = new DevExpress.XtraEditors.LabelControl();
            this.spinRelativeCommonCount = new DevExpress.XtraEditors.SpinEdit();
            this.lstRelCommonPeriodList = new DevExpress.XtraEditors.ListBoxControl();
            this.lblRelCommonDesc = new DevExpress.XtraEditors.LabelControl();
            this.tabRelPeriod = new DevExpress.XtraTab.XtraTabPage();
            this.Label5 = new DevExpress.XtraEditors.LabelControl();
            this.spinRelativePeriodCount = new DevExpress.XtraEditors.SpinEdit();
            this.lstRelPeriodList = new DevExpress.XtraEditors.ListBoxControl();
            this.lblRelPeriodDesc = new DevExpress.XtraEditors.LabelControl();
            this.tabCustomRange = new DevExpress.XtraTab.XtraTabPage();
            this.cboCustomDate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.Label6 = new DevExpress.XtraEditors.LabelControl();
            this.spinRelativeYearCount = new DevExpress.XtraEditors.SpinEdit();
            this.lstCustomRelPeriodList = new DevExpress.XtraEditors.ListBoxControl();
            this.Label8 = new DevExpress.XtraEditors.LabelControl();
            this.Label9 = new DevExpress.XtraEditors.LabelControl();
            this.Label10 = new DevExpress.XtraEditors.LabelControl();
            this.spinRelativeDayCount = new DevExpress.XtraEditors.SpinEdit();
            this.lstCustomRelDayList = new DevExpress.XtraEditors.ListBoxControl();
            this.dtDate = new DevExpress.XtraEditors.DateEdit();
            this.cboDateCalculated = new BComboBase();
            this.chkIsRelative = new DevExpress.XtraEditors.CheckButton();
            ((System.ComponentModel.ISupportInitialize)(this.BControlTab)).BeginInit();
            this.BControlTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BGroupControl3)).BeginInit();
            this.BGroupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeRelative.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.tabRelDate.SuspendLayout();
            this.tabRelCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinRelativeCommonCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRelCommonPeriodList)).BeginInit();
            this.tabRelPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinRelativePeriodCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRelPeriodList)).BeginInit();
            this.tabCustomRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCustomDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRelativeYearCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstCustomRelPeriodList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRelativeDayCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstCustomRelDayList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDateCalculated.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // BControlTab
            // 
            this.BControlTab.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BControlTab.Controls.Add(this.BGroupControl3);
            this.BControlTab.Controls.Add(this.timeRelative);
            this.BControlTab.Controls.Add(this.cmdRelToday);
            this.BControlTab.Controls.Add(this.cmdRelPeriodOk);
            this.BControlTab.Controls.Add(this.tabMain);
            this.BControlTab.Location = new System.Drawing.Point(0, 125);
            this.BControlTab.Name = "BControlTab";
            this.BControlTab.Size = new System.Drawing.Size(347, 274);
            this.BControlTab.TabIndex = 20;
            this.BControlTab.Visible = false;
            // 
            // BGroupControl3
            // 
            this.BGroupControl3.Controls.Add(this.lblDescription);
            this.BGroupControl3.Location = new System.Drawing.Point(4, 206);
            this.BGroupControl3.Name = "BGroupControl3";
            this.BGroupControl3.Size = new System.Drawing.Size(337, 59);
            this.BGroupControl3.TabIndex = 5;
            this.BGroupControl3.Text = "Description";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblDescription.Location = new System.Drawing.Point(5, 20);
            this.lblDescription.Name = "Label1";
            this.lblDescription.Size = new System.Drawing.Size(324, 34);
            this.lblDescription.TabIndex = 4;
            // 
            // timeRelative
            // 
            this.timeRelative.EditValue = new System.DateTime(2009, 3, 1, 0, 0, 0, 0);
            this.timeRelative.Location = new System.Drawing.Point(235, 42);
            this.timeRelative.Name = "timeRelative";
            this.timeRelative.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeRelative.Size = new System.Drawing.Size(100, 20);
            this.timeRelative.TabIndex = 3;
            // 
            // cmdRelToday
            // 
            this.cmdRelToday.Location = new System.Drawing.Point(257, 144);
            this.cmdRelToday.Name = "cmdRelToday";
            this.cmdRelToday.Size = new System.Drawing.Size(75, 23);
            this.cmdRelToday.TabIndex = 2;
            this.cmdRelToday.Text = "Abbrechen";
            this.cmdRelToday.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdRelPeriodOk
            // 
            this.cmdRelPeriodOk.Location = new System.Drawing.Point(257, 115);
            this.cmdRelPeriodOk.Name = "cmdRelPeriodOk";
            this.cmdRelPeriodOk.Size = new System.Drawing.Size(75, 23);
            this.cmdRelPeriodOk.TabIndex = 1;
            this.cmdRelPeriodOk.Text = "Ok";
            this.cmdRelPeriodOk.Click += new System.EventHandler(this.cmdRelPeriodOk_Click);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabMain.Appearance.Options.UseBackColor = true;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedTabPage = this.tabRelDate;
            this.tabMain.Size = new System.Drawing.Size(349, 274);
            this.tabMain.TabIndex = 0;
            this.tabMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabRelDate,
            this.tabRelCommon,
            this.tabRelPeriod,
            this.tabCustomRange});
            this.tabMain.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabPageRelDateChanged);
            // 
            // tabRelDate
            // 
            this.tabRelDate.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabRelDate.Appearance.PageClient.Options.UseBackColor = true;
            this.tabRelDate.Controls.Add(this.Calendar1);
            this.tabRelDate.Name = "tabRelDate";
            this.tabRelDate.Size = new System.Drawing.Size(343, 247);
            this.tabRelDate.Text = "Specific Date";
            // 
            // Calendar1
            // 
            this.Calendar1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.Calendar1.DateTime = new System.DateTime(2006, 10, 2, 0, 0, 0, 0);
            this.Calendar1.EditValue = null;
            this.Calendar1.Location = new System.Drawing.Point(3, 3);
            this.Calendar1.Name = "Calendar1";
            this.Calendar1.ShowWeekNumbers = true;
            this.Calendar1.Size = new System.Drawing.Size(198, 172);
            this.Calendar1.TabIndex = 26;
            this.Calendar1.WeekNumberRule = DevExpress.XtraEditors.Controls.WeekNumberRule.Default;
            // 
            // tabRelCommon
            // 
            this.tabRelCommon.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabRelCommon.Appearance.PageClient.Options.UseBackColor = true;
            this.tabRelCommon.Controls.Add(this.Label1);
            this.tabRelCommon.Controls.Add(this.spinRelativeCommonCount);
            this.tabRelCommon.Controls.Add(this.lstRelCommonPeriodList);
            this.tabRelCommon.Controls.Add(this.lblRelCommonDesc);
            this.tabRelCommon.Name = "tabRelCommon";
            this.tabRelCommon.Size = new System.Drawing.Size(343, 247);
            this.tabRelCommon.Text = "Common Date Value";
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(9, 38);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(45, 13);
            this.Label1.TabIndex = 7;
            this.Label1.Text = "Previous";
            // 
            // spinRelativeCommonCount
            // 
            this.spinRelativeCommonCount.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRelativeCommonCount.Location = new System.Drawing.Point(82, 12);
            this.spinRelativeCommonCount.Name = "spinRelativeCommonCount";
            this.spinRelativeCommonCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRelativeCommonCount.Size = new System.Drawing.Size(61, 20);
            this.spinRelativeCommonCount.TabIndex = 6;
            // 
            // lstRelCommonPeriodList
            // 
            this.lstRelCommonPeriodList.Items.AddRange(new object[] {
            "Year",
            "Semester",
            "Quarter",
            "Month",
            "Week",
            "Day",
            "Item 7"});
            this.lstRelCommonPeriodList.Location = new System.Drawing.Point(82, 38);
            this.lstRelCommonPeriodList.Name = "lstRelCommonPeriodList";
            this.lstRelCommonPeriodList.Size = new System.Drawing.Size(120, 116);
            this.lstRelCommonPeriodList.TabIndex = 5;
            // 
            // lblRelCommonDesc
            // 
            this.lblRelCommonDesc.Location = new System.Drawing.Point(9, 16);
            this.lblRelCommonDesc.Name = "lblRelCommonDesc";
            this.lblRelCommonDesc.Size = new System.Drawing.Size(61, 13);
            this.lblRelCommonDesc.TabIndex = 4;
            this.lblRelCommonDesc.Text = "Current time ";
            // 
            // tabRelPeriod
            // 
            this.tabRelPeriod.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabRelPeriod.Appearance.PageClient.Options.UseBackColor = true;
            this.tabRelPeriod.Controls.Add(this.Label5);
            this.tabRelPeriod.Controls.Add(this.spinRelativePeriodCount);
            this.tabRelPeriod.Controls.Add(this.lstRelPeriodList);
            this.tabRelPeriod.Controls.Add(this.lblRelPeriodDesc);
            this.tabRelPeriod.Name = "tabRelPeriod";
            this.tabRelPeriod.Size = new System.Drawing.Size(343, 247);
            this.tabRelPeriod.Text = "Calculated Value";
            // 
            // Label5
            // 
            this.Label5.Location = new System.Drawing.Point(9, 38);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(19, 13);
            this.Label5.TabIndex = 7;
            this.Label5.Text = "Last";
            // 
            // spinRelativePeriodCount
            // 
            this.spinRelativePeriodCount.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRelativePeriodCount.Location = new System.Drawing.Point(82, 12);
            this.spinRelativePeriodCount.Name = "spinRelativePeriodCount";
            this.spinRelativePeriodCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRelativePeriodCount.Size = new System.Drawing.Size(61, 20);
            this.spinRelativePeriodCount.TabIndex = 6;
            // 
            // lstRelPeriodList
            // 
            this.lstRelPeriodList.Items.AddRange(new object[] {
            "Item 1",
            "Item 2",
            "Item 3",
            "Item 4",
            "Item 5",
            "Item 6",
            "Item 7",
            "Item 8",
            "Item 9",
            "Item 10",
            "Item 11",
            "Item 12",
            "Item 13",
            "Item 14",
            "Item 15",
            "Item 16",
            "Item 17",
            "Item 18",
            "Item 19",
            "Item 20",
            "Item 21",
            "Item 22",
            "Item 23",
            "Item 24",
            "Item 25",
            "Item 26",
            "Item 27",
            "Item 28",
            "Item 29",
            "Item 30",
            "Item 31"});
            this.lstRelPeriodList.Location = new System.Drawing.Point(82, 38);
            this.lstRelPeriodList.Name = "lstRelPeriodList";
            this.lstRelPeriodList.Size = new System.Drawing.Size(120, 120);
            this.lstRelPeriodList.TabIndex = 5;
            // 
            // lblRelPeriodDesc
            // 
            this.lblRelPeriodDesc.Location = new System.Drawing.Point(9, 16);
            this.lblRelPeriodDesc.Name = "lblRelPeriodDesc";
            this.lblRelPeriodDesc.Size = new System.Drawing.Size(64, 13);
            this.lblRelPeriodDesc.TabIndex = 4;
            this.lblRelPeriodDesc.Text = "Current time ";
            // 
            // tabCustomRange
            // 
            this.tabCustomRange.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabCustomRange.Appearance.PageClient.Options.UseBackColor = true;
            this.tabCustomRange.Controls.Add(this.cboCustomDate);
            this.tabCustomRange.Controls.Add(this.Label6);
            this.tabCustomRange.Controls.Add(this.spinRelativeYearCount);
            this.tabCustomRange.Controls.Add(this.lstCustomRelPeriodList);
            this.tabCustomRange.Controls.Add(this.Label8);
            this.tabCustomRange.Name = "tabCustomRange";
            this.tabCustomRange.Size = new System.Drawing.Size(343, 247);
            this.tabCustomRange.Text = "Free Range";
            // 
            // cboCustomDate
            // 
            this.cboCustomDate.Location = new System.Drawing.Point(92, 34);
            this.cboCustomDate.Name = "cboCustomDate";
            this.cboCustomDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboCustomDate.Properties.Items.AddRange(new object[] {
            "of Today",
            "of last week",
            "of current week",
            "of last month",
            "of current month",
            "end of last quarter",
            "end of previous quarter",
            "of last year",
            "of current year",
            "of last semester",
            "of current semester",
            "Custom"});
            this.cboCustomDate.Size = new System.Drawing.Size(120, 20);
            this.cboCustomDate.TabIndex = 12;
            // 
            // Label6
            // 
            this.Label6.Location = new System.Drawing.Point(9, 38);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(19, 13);
            this.Label6.TabIndex = 11;
            this.Label6.Text = "Last";
            // 
            // spinRelativeYearCount
            // 
            this.spinRelativeYearCount.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRelativeYearCount.Location = new System.Drawing.Point(92, 9);
            this.spinRelativeYearCount.Name = "spinRelativeYearCount";
            this.spinRelativeYearCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRelativeYearCount.Size = new System.Drawing.Size(61, 20);
            this.spinRelativeYearCount.TabIndex = 10;
            // 
            // lstCustomRelPeriodList
            // 
            this.lstCustomRelPeriodList.Items.AddRange(new object[] {
            "Item 1",
            "Item 2",
            "Item 3",
            "Item 4",
            "Item 5",
            "Item 6",
            "Item 7",
            "Item 8",
            "Item 9",
            "Item 10",
            "Item 11",
            "Item 12",
            "Item 13",
            "Item 14",
            "Item 15",
            "Item 16",
            "Item 17",
            "Item 18",
            "Item 19",
            "Item 20",
            "Item 21",
            "Item 22",
            "Item 23",
            "Item 24",
            "Item 25",
            "Item 26",
            "Item 27",
            "Item 28",
            "Item 29",
            "Item 30",
            "Item 31 (range)"});
            this.lstCustomRelPeriodList.Location = new System.Drawing.Point(92, 60);
            this.lstCustomRelPeriodList.Name = "lstCustomRelPeriodList";
            this.lstCustomRelPeriodList.Size = new System.Drawing.Size(120, 95);
            this.lstCustomRelPeriodList.TabIndex = 9;
            // 
            // Label8
            // 
            this.Label8.Location = new System.Drawing.Point(9, 13);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(56, 13);
            this.Label8.TabIndex = 8;
            this.Label8.Text = "Year Range";
            // 
            // Label9
            // 
            this.Label9.Location = new System.Drawing.Point(0, 42);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(19, 13);
            this.Label9.TabIndex = 7;
            this.Label9.Text = "Last";
            // 
            // Label10
            // 
            this.Label10.Location = new System.Drawing.Point(0, 15);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(64, 13);
            this.Label10.TabIndex = 4;
            this.Label10.Text = "Start of Range";
            // 
            // spinRelativeDayCount
            // 
            this.spinRelativeDayCount.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRelativeDayCount.Location = new System.Drawing.Point(82, 12);
            this.spinRelativeDayCount.Name = "spinRelativeDayCount";
            this.spinRelativeDayCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRelativeDayCount.Size = new System.Drawing.Size(61, 20);
            this.spinRelativeDayCount.TabIndex = 6;
            // 
            // lstCustomRelDayList
            // 
            this.lstCustomRelDayList.Location = new System.Drawing.Point(82, 38);
            this.lstCustomRelDayList.Name = "lstCustomRelDayList";
            this.lstCustomRelDayList.Size = new System.Drawing.Size(120, 120);
            this.lstCustomRelDayList.TabIndex = 5;
            // 
            // dtDate
            // 
            this.dtDate.EditValue = new System.DateTime(2009, 3, 2, 2, 0, 0, 0);
            this.dtDate.Location = new System.Drawing.Point(37, 0);
            this.dtDate.Name = "dtDate";
            this.dtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtDate.Properties.Mask.EditMask = "d";
            this.dtDate.Properties.DisplayFormat.FormatString = "d";
            this.dtDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtDate.Properties.EditFormat.FormatString = "d";
            this.dtDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dtDate.Properties.ShowWeekNumbers = true;
            this.dtDate.Size = new System.Drawing.Size(188, 20);
            this.dtDate.TabIndex = 22;
            this.dtDate.EditValueChanged += new System.EventHandler(this.dtDateEditValueChanged);
            this.dtDate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dtDate_MouseUp);
            // 
            // cboDateCalculated
            // 
            this.cboDateCalculated.EditValue = null;
            this.cboDateCalculated.Location = new System.Drawing.Point(238, 0);
            this.cboDateCalculated.Name = "cboDateCalculated";
            this.cboDateCalculated.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDateCalculated.Size = new System.Drawing.Size(199, 20);
            this.cboDateCalculated.TabIndex = 23;
            this.cboDateCalculated.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cboDateHandleMouseUp);
            this.cboDateCalculated.Click += new System.EventHandler(this.ShowCalendar);
            this.cboDateCalculated.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboDateCalculatedKeyDown);
            this.cboDateCalculated.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cboDateCalculated_MouseUp);
            // 
            // chkIsRelative
            // 
            this.chkIsRelative.Location = new System.Drawing.Point(0, 0);
            this.chkIsRelative.Name = "chkIsRelative";
            this.chkIsRelative.Size = new System.Drawing.Size(31, 20);
            this.chkIsRelative.TabIndex = 25;
            this.chkIsRelative.Text = ".";
            // 
            // BFilterDateRelative
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboDateCalculated);
            this.Controls.Add(this.dtDate);
            this.Controls.Add(this.BControlTab);
            this.Controls.Add(this.chkIsRelative);
            this.Name = "BFilterDateRelative";
            this.Size = new System.Drawing.Size(446, 410);
            this.Load += new System.EventHandler(this.LoadData);
            ((System.ComponentModel.ISupportInitialize)(this.BControlTab)).EndInit();
            this.BControlTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BGroupControl3)).EndInit();
            this.BGroupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeRelative.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.tabRelDate.ResumeLayout(false);
            this.tabRelCommon.ResumeLayout(false);
            this.tabRelCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinRelativeCommonCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRelCommonPeriodList)).EndInit();
            this.tabRelPeriod.ResumeLayout(false);
            this.tabRelPeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinRelativePeriodCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRelPeriodList)).EndInit();
            this.tabCustomRange.ResumeLayout(false);
            this.tabCustomRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCustomDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRelativeYearCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstCustomRelPeriodList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRelativeDayCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstCustomRelDayList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDateCalculated.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Panel holding the tab control and the Ok and cancel buttons; it stays hidden in this
        /// control's layout, and ShowCalendar shows it as the popup content.
        /// </summary>
        internal DevExpress.XtraEditors.PanelControl BControlTab;
        /// <summary>
        /// Its Click runs cmdCancel_Click, so it closes the popup without storing anything.
        /// </summary>
        internal DevExpress.XtraEditors.SimpleButton cmdRelToday;
        /// <summary>
        /// Its Click runs cmdRelPeriodOk_Click, which commits the popup value unless a subscriber
        /// cancels.
        /// </summary>
        internal DevExpress.XtraEditors.SimpleButton cmdRelPeriodOk;
        internal DevExpress.XtraEditors.TimeEdit timeRelative;
        internal DevExpress.XtraTab.XtraTabControl tabMain;
        internal DevExpress.XtraTab.XtraTabPage tabRelDate;
        internal DevExpress.XtraEditors.DateControl Calendar1;
        internal DevExpress.XtraTab.XtraTabPage tabRelPeriod;
        internal DevExpress.XtraEditors.LabelControl Label5;
        internal DevExpress.XtraEditors.SpinEdit spinRelativePeriodCount;
        /// <summary>
        /// Its 31 entries map to stored compare types 1 through 30, and the last entry maps to -1.
        /// </summary>
        internal DevExpress.XtraEditors.ListBoxControl lstRelPeriodList;
        internal DevExpress.XtraEditors.LabelControl lblRelPeriodDesc;
        internal DevExpress.XtraTab.XtraTabPage tabRelCommon;
        internal DevExpress.XtraEditors.LabelControl Label1;
        internal DevExpress.XtraEditors.SpinEdit spinRelativeCommonCount;
        internal DevExpress.XtraEditors.ListBoxControl lstRelCommonPeriodList;
        internal DevExpress.XtraEditors.LabelControl lblRelCommonDesc;
        internal DevExpress.XtraTab.XtraTabPage tabCustomRange;
        /// <summary>
        /// Its selected index becomes PeriodCount for every type except the calculated period.
        /// </summary>
        internal DevExpress.XtraEditors.ComboBoxEdit cboCustomDate;
        internal DevExpress.XtraEditors.LabelControl Label6;
        internal DevExpress.XtraEditors.SpinEdit spinRelativeYearCount;
        /// <summary>
        /// Its selected index is stored as CustomPeriodLast.
        /// </summary>
        internal DevExpress.XtraEditors.ListBoxControl lstCustomRelPeriodList;
        internal DevExpress.XtraEditors.LabelControl Label8;
        internal DevExpress.XtraEditors.LabelControl Label9;
        internal DevExpress.XtraEditors.LabelControl Label10;
        internal DevExpress.XtraEditors.SpinEdit spinRelativeDayCount;
        internal DevExpress.XtraEditors.ListBoxControl lstCustomRelDayList;
        internal DevExpress.XtraEditors.GroupControl BGroupControl3;
        /// <summary>
        /// Shows the live description that cboDateCacl rebuilds while the popup is being edited.
        /// </summary>
        internal DevExpress.XtraEditors.LabelControl lblDescription;
        internal DevExpress.XtraEditors.DateEdit dtDate;
        /// <summary>
        /// Visible only in relative mode; its text is the description of the committed relative
        /// value.
        /// </summary>
        internal BComboBase cboDateCalculated;
        internal DevExpress.XtraEditors.CheckButton chkIsRelative;
        #endregion
    }
}

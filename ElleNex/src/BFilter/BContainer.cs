/*
 * Lays out parameter items inside a panel from left to right, wrapping onto new rows, and keeps
 * them in a separate parameter collection. AddParameterControl wires each item's events to
 * handlers that raise matching container-level events, and AddControl places controls using a
 * layout cursor held in shared fields. AddControl moves that cursor forward, RemoveLastParameter
 * moves it back and Reset returns it to the margins, so adding and removing must go through these
 * methods to keep positions consistent. Values can be pushed into items with ApplyParameters,
 * found by parameter name through the indexer, or joined into one string with GetCache.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalriLor;
using ElleNex;
using FilterComponents;

namespace BFilter
{
    public partial class BContainer : Panel
    {
        #region Event-Declarations
        /// <summary>
        /// Item events raised again by the container with the item as sender, so a caller
        /// subscribes once here instead of on each item.
        /// </summary>
        public event FormulaButtonEventHandler ItemFormulaButtonClick;
        public event FormulaButtonPrepareActionEventHandler ItemFormulaPrepareAction;
        public event ValueEventHandler ItemCheckedChanged;
        public event EventHandler ItemLabelMouseDown;
        public event EventHandler ItemInternalValueChange;
        public event EventHandler ItemInternalEnter;
        public event EventHandler ItemInternalLeave;
        public event EventHandler ItemControlEnter;
        public event EventHandler ItemControlLeave;
        #endregion Event-Declarations

        #region Fields
        /// <summary>
        /// Layout cursor: the x position where the next control starts in the current row.
        /// </summary>
        protected int _intCurrentLeft;
        /// <summary>
        /// Top of the current row, before the AutoScrollPosition offset is added.
        /// </summary>
        protected int _intCurrentTop;
        /// <summary>
        /// Height of the tallest control in the current row, used to move the top down when
        /// AddControl wraps; Reset sets it to zero.
        /// </summary>
        protected int _intCurrentMaxHeight;
        protected int _intInternalControlOffset = 6;
        protected int _intVerticalDistance = 6;
        protected int _intBottomMargin = 6;
        protected int _intRightMargin = 6;
        protected int _intTopMargin = 6;
        protected int _intLeftMargin = 6;
        protected int _intItemHeight = 20;
        protected int _intCaptionWidth = 120;
        /// <summary>
        /// AddParameterControl appends to this collection and RemoveLastParameter drops its last
        /// entry; Reset disposes and replaces it.
        /// </summary>
        protected Items _colParameters;
        protected ElleNex.FormulaButonType _useFormulaButton;
        protected bool _blnIsRelativeMode;
        protected bool _blnForceSelectableParameters; // erzwingt das auswählen der Parameter, nicht über Textbox veränderbar
        protected object _objCommand;
        #endregion Fields
        #region Properties
        /// <summary>
        /// Der Red leitet aus der Art des UL (Report/ReportsManager) ab, ob der FB_Button anzuzeigen ist.
        /// Diese Funktionalität kann auch nachträglich überschrieben werden und wird dann auf jeden Fall genutzt.
        /// </summary>
        public FormulaButonType UseFormulaButton
        {
            get { return _useFormulaButton; }
            set { _useFormulaButton = value; }
        }
        public bool ForceSelectableParameters
        {
            get { return _blnForceSelectableParameters; }
            set { _blnForceSelectableParameters = value; }
        }

        public bool IsRelativeMode
        {
            get { return _blnIsRelativeMode; }
            set { _blnIsRelativeMode = value; }
        }

        public int CaptionWidth
        {
            get { return _intCaptionWidth; }
            set { _intCaptionWidth = value; }
        }
        public int LeftMargin
        {
            get { return _intLeftMargin; }
            set { _intLeftMargin = value; }
        }
        public int TopMargin
        {
            get { return _intTopMargin; }
            set { _intTopMargin = value; }
        }
        public int RightMargin
        {
            get { return _intRightMargin; }
            set { _intRightMargin = value; }
        }
        public int BottomMargin
        {
            get { return _intBottomMargin; }
            set { _intBottomMargin = value; }
        }
        public int VerticalDistance
        {
            get { return _intVerticalDistance; }
            set { _intVerticalDistance = value; }
        }
        public int InternalControlOffset
        {
            get { return _intInternalControlOffset; }
            set { _intInternalControlOffset = value; }
        }
        public int ItemHeight
        {
            get { return _intItemHeight; }
            set { _intItemHeight = value; }
        }
        public Items Parameters
        {
            get { return _colParameters; }
            set { _colParameters = value; }
        }
        public object Command
        {
            get { return _objCommand; }
            set { _objCommand = value; }
        }
        #endregion Properties
        #region Constructor-Destructor
        /// <summary>
        /// Starts with an empty parameter collection; the cursor fields stay at zero until Reset
        /// sets them to the margins.
        /// </summary>
        public BContainer()
            : base()
        {
            _colParameters = new Items();
        }
        #endregion Constructor-Destructor

        #region Methods (Public)
        /// <summary>
        /// Removes the last child control together with the last entry of the parameter collection,
        /// and returns true only when a control was found.
        /// </summary>
        public bool RemoveLastParameter()
        {
            bool blnResult = false;
            try
            {
                Item cntrItem = null;
                // Only the final child in Controls order is kept; every child is cast to Item as
                // it is visited.
                foreach (Item item in this.Controls)
                {
                    cntrItem = item;
                }

                if (cntrItem != null)
                {
                    // Moving the cursor top back to the removed control's top makes the next
                    // control start on that row.
                    _intCurrentTop = cntrItem.Top;
                    this.Controls.Remove(cntrItem);
                    cntrItem.Dispose();

                    this.Parameters.RemoveLast();
                    blnResult = true;
                }
                // Left returns to the margin even when nothing was removed, so the next control
                // begins at the start of a row.
                _intCurrentLeft = _intLeftMargin;
            }
            catch (Exception ex)
            {
            }
            return blnResult;
        }
        /// <summary>
        /// Uebertraegt die auswaehlbaren Werte der uebergebenen Parameter in die eigenen Parameter
        /// </summary>
        public bool ApplyParameters(FilterComponents.Parameters parameters)
        {
            // Matches each item to the given parameters by name; only selectable parameters with
            // non-null SelectableValues overwrite the item's Value, all others leave it unchanged.
            // Exceptions are rethrown, so true means every item was visited.
            bool blnResult = false;
            try
            {
                foreach (Item item in this.Controls)
                {
                    // Ueberspringen aller nichtsagenden Controls
                    FilterComponents.Parameter tmpParam = item.Tag as FilterComponents.Parameter; // null wenn nicht vorhanden
                    // Items whose Tag is not a FilterComponents.Parameter are skipped.
                    if (tmpParam != null)
                    {
                        if (parameters.Contains(tmpParam.ParameterName))
                        {
                            Parameter mergeParameter = parameters[tmpParam.ParameterName];

                            if (mergeParameter.IsSelectable)
                            {
                                if (mergeParameter.SelectableValues != null)
                                {
                                    item.Value = mergeParameter.SelectableValues;
                                }
                            }
                        }
                    }
                }
                blnResult = true;
            }
            catch (Exception ex)
            {
                throw;
            }
            return blnResult;
        }
        public Item this[string key]
        {
            // Linear search by ParameterName over the children; the first match wins and null is
            // returned when none matches. It reads item.Parameter, while ApplyParameters reads the
            // Tag.
            get
            {
                Item Param = null;
                foreach (Item item in this.Controls)
                {
                    if (item.Parameter.ParameterName == key)
                    {
                        Param = item;
                        break;
                    }
                }
                return Param;
            }
        }

        public bool Reset()
        {
            // Removes and disposes the children, disposes the parameter collection and rewinds the
            // cursor, so the next AddControl starts at the top-left margins of an empty row.
            bool blnRetVal = false;
            try
            {
                foreach (Item item in this.Controls)
                {
                    this.Controls.Remove(item);
                    item.Dispose();
                }
                blnRetVal = true;

                _intCurrentTop = _intTopMargin;
                _intCurrentLeft = _intLeftMargin;
                _intCurrentMaxHeight = 0;

                // Clear removes any child the loop above left behind.
                this.Controls.Clear();
                // Items of the old collection are disposed through Global before a fresh
                // collection replaces it.
                Global.DisposeCollectionItems(_colParameters);
                _colParameters = new Items();
            }
            catch (Exception)
            {
            }
            return blnRetVal;
        }
        public string GetCache()
        {
            // Joins every item's cache string, each followed by '«', so two items returning "a"
            // and "b" give "a«b«" and no items give "". On an exception the error goes to
            // ZalriLor.Errors and the text built so far is returned.
            string strResult = "";
            try
            {
                foreach (Item item in this.Controls)
                {
                    strResult += item.GetCache() + '«';
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return strResult;
        }
        protected bool AddControl(Control cntr, int cntrWidth, int cntrHeight)
        {
            // Places one control at the cursor, wraps to a new row when it does not fit, then
            // moves the cursor right by its width. The control must be an Item because of the
            // ListBox check below.
            this.Controls.Add(cntr);
            // A height of zero or less means the control's own current height is used.
            if (cntrHeight <= 0)
            {
                cntrHeight = cntr.Height;
            }

            // The limit is the panel Width minus both margins. With Width 300 and margins of 6 the
            // limit is 288: a 200-wide control at left 6 reaches 206 and fits, but a following
            // 100-wide one at left 206 would reach 306, so the top grows by the row height, say
            // 20, plus the vertical distance 6, and left returns to 6.
            if (_intCurrentLeft + cntrWidth > this.Width - (_intLeftMargin + _intRightMargin))
            {
                _intCurrentTop = _intCurrentTop + _intCurrentMaxHeight + _intVerticalDistance;
                _intCurrentMaxHeight = cntrHeight;
                _intCurrentLeft = _intLeftMargin;
            }
            else if (_intCurrentMaxHeight < cntrHeight)
            {
                _intCurrentMaxHeight = cntrHeight;
            }
            // AutoScrollPosition.Y is zero or negative when scrolled, so adding it keeps the
            // control at its place within the scrolled content.
            cntr.SetBounds(_intCurrentLeft, _intCurrentTop + this.AutoScrollPosition.Y, cntrWidth, cntrHeight);

            // A ListBox item takes the height of its value control, is placed again with it, and
            // that height replaces the row height even if it is smaller.
            if (((Item)cntr).ControlType == ItemControlType.ListBox)
            {
                cntrHeight = ((Item)cntr).ValueControl.Height;
                cntr.SetBounds(_intCurrentLeft, _intCurrentTop + this.AutoScrollPosition.Y, cntrWidth, cntrHeight);
                _intCurrentMaxHeight = cntrHeight;
            }

            cntr.Visible = true;
            // The next control in the row starts right after this one, with no gap.
            _intCurrentLeft = _intCurrentLeft + cntrWidth;
            return true;
        }
        /// <summary>
        /// Fügt einen ParameterControl hinzu
        /// </summary>
        public void AddParameterControl(Item cntrItem, int height)
        {
            // Layout is suspended while the item is set up, relative mode is off during setup and
            // restored afterwards, and ItemCreating fires first with the item's Parameter.
            this.SuspendLayout();
            bool blnTmp = _blnIsRelativeMode;
            this.IsRelativeMode = false;
            if (ItemCreating != null)
                ItemCreating(cntrItem, new ValueEventArgs(cntrItem.Parameter));

            // The item stays hidden until it is placed; anchoring left and right makes it stretch
            // with the panel width.
            cntrItem.Visible = false;
            cntrItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Breite für Control berechnen. Volle Breite der Parent-Breite abzüglich der Margins
            int intWidth = this.ClientSize.Width - (_intLeftMargin + _intRightMargin);
            // Variable-Werte/Beschriftung des Controls initialisieren
            this.InitControl(cntrItem, intWidth, height);
            // Variablen-Events einbinden
            cntrItem.FormulaButtonClick += new FormulaButtonEventHandler(item_FormulaButtonClick);
            // This event is forwarded inline to ItemFormulaPrepareAction when that has
            // subscribers.
            cntrItem.FormulaButtonPrepareAction += delegate(object sender, BFormulaProperties.PropertyActions action, object value)
            {
                if (ItemFormulaPrepareAction != null)
                {
                    ItemFormulaPrepareAction(sender, action, value);
                }
            };
            cntrItem.CheckedChanged += new ValueEventHandler(item_ItemCheckedChanged);
            cntrItem.LabelMouseDown += new EventHandler(item_LabelMouseDown);
            cntrItem.InternalValueChange += new EventHandler(item_InternalValueChange);
            cntrItem.InternalEnter += new EventHandler(item_InternalEnter);
            cntrItem.ControlEnter += new EventHandler(item_ControlEnter);
            cntrItem.ControlLeave += new EventHandler(item_ControlLeave);

            // Relative mode is restored only after all handlers are attached.
            this.IsRelativeMode = blnTmp;
            // Variable auch der VariabelCollection hinzufügen
            _colParameters.Add(cntrItem);
            this.ResumeLayout();
        }
        public bool SetTooltipControl(ToolTip toolTip)
        {
            // Passes the tooltip to every Item child and skips other controls; false is returned
            // only when an exception occurs.
            bool blnResult = false;
            try
            {
                foreach (Control item in this.Controls)
                {
                    if (item is Item)
                    {
                        ((Item)item).SetTooltipControl(toolTip);
                    }
                }
                blnResult = true;
            }
            catch (Exception ex)
            {
            }
            return blnResult;
        }

        #endregion Methods (Public)

        #region Methods (Protected)
        protected override Control.ControlCollection CreateControlsInstance()
        {
            // WinForms calls this to create the child collection; the parameter collection is also
            // created here if it is missing, so it exists even when this runs before the
            // constructor body.
            if (_colParameters == null)
            {
                _colParameters = new Items();
            }
            return base.CreateControlsInstance();
        }

        protected void item_FormulaButtonClick(object sender, FormulaButtonEventArgs e)
        {
            // The forwarders below share one pattern: raise the container event only when it has
            // subscribers, and swallow any exception thrown by those subscribers.
            try
            {
                if (ItemFormulaButtonClick != null)
                {
                    ItemFormulaButtonClick(sender, e);
                }
            }
            catch (Exception ex)
            {
            }
        }
        protected void item_ItemCheckedChanged(object sender, ValueEventArgs e)
        {
            try
            {
                if (ItemCheckedChanged != null)
                {
                    ItemCheckedChanged(sender, e);
                }
            }
            catch (Exception ex)
            {
            }
        }
        protected void item_LabelMouseDown(object sender, EventArgs e)
        {
            try
            {
                if (ItemLabelMouseDown != null)
                {
                    ItemLabelMouseDown(sender, e);
                }
            }
            catch (Exception ex)
            {
            }
        }
        protected void item_InternalValueChange(object sender, EventArgs e)
        {
            try
            {
                // ValueChanged is raised first, reusing e when it is already a ValueEventArgs and
                // otherwise wrapping the sending item's current Value, so sender must then be an
                // Item. ItemInternalValueChange then gets the original e.
                if (ValueChanged != null)
                    ValueChanged(sender, e as ValueEventArgs ?? new ValueEventArgs(((Item)sender).Value));
                if (ItemInternalValueChange != null)
                {
                    ItemInternalValueChange(sender, e);
                }
            }
            catch (Exception ex)
            {
            }
        }
        protected void item_InternalEnter(object sender, EventArgs e)
        {
            try
            {
                if (ItemInternalEnter != null)
                {
                    ItemInternalEnter(sender, e);
                }
            }
            catch (Exception ex)
            {
            }
        }

        protected void item_InternalLeave(object sender, EventArgs e)
        {
            // Raises ItemInternalLeave for the sending item with the original arguments.
            try
            {
                if (ItemInternalLeave != null)
                {
                    ItemInternalLeave(sender, e);
                }
            }
            catch (Exception ex)
            {
            }
        }

        protected void item_ControlEnter(object sender, EventArgs e)
        {
            try
            {
                if (ItemControlEnter != null)
                {
                    ItemControlEnter(sender, e);
                }
            }
            catch (Exception ex)
            {
            }
        }

        protected void item_ControlLeave(object sender, EventArgs e)
        {
            // Raises ItemControlLeave for the sending item with the original arguments.
            try
            {
                if (ItemControlLeave != null)
                {
                    ItemControlLeave(sender, e);
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion Methods (Protected)
    }
}

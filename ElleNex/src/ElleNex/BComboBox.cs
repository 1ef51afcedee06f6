/*
 * Extends the DevExpress combo box with a formula button, a value source, a member identifier and
 * an optional manual Backspace deletion while autocomplete is on. Setting UseFormulaButton hands
 * the formula settings, the toolbar type and two private relay methods to
 * Functions.ApplyFormulaSettings, which fills _ft. Clicks and prepare actions then come back
 * through the relays and are raised again as this control's own events. After every paint message
 * and every resize, _ft is resized. With autocomplete and AllowBackSpaceWithAutoComplete both on,
 * a Backspace key press is marked handled, and removeAutoEntry edits Text itself on key up.
 */
using System;
using System.Windows.Forms;
using ZalriLor;
using ZalriLor.Interfaces;
using BDataManager;

namespace ElleNex
{
    public class BComboBox : DevExpress.XtraEditors.ComboBoxEdit, IAttachedFunctionOwner, IIdentifiedMember, IValueSourceOwner, IFormulaControl
    {
        #region Fields (11)

        protected string _strAssemblyName = "";
        protected ToolbarTypes _toolbarType = ToolbarTypes.Function;
        private FormulaButtonEventHandler _FormulaButtonClickEventHandler;
        private FormulaButtonPrepareActionEventHandler _FormulaButtonPrepareActionEventHandler;
        protected FormulaButonType _useFormulaButton;
        protected IFormulaButton _ft;
        protected System.Guid _imid;
        private bool _AllowBackSpaceWithAutoComplete = false;
        private BValueSource _ValueSource = null;

        #endregion Fields

        #region Constructors (1)

        public BComboBox()
        {
        }

        #endregion Constructors

        #region Properties (7)

        // Summary:
        //     автоэлемент компонента может удалиться по нажатию KEY BACK
        public bool AllowBackSpaceWithAutoComplete
        {
            get
            {
                return this._AllowBackSpaceWithAutoComplete;
            }
            set
            {
                this._AllowBackSpaceWithAutoComplete = value;
            }
        }

        public BValueSource ValueSource
        {
            get
            {
                return _ValueSource;
            }
            set
            {
                _ValueSource = value;
            }
        }

        public event FormulaButtonEventHandler FormulaButtonClick
        {
            add
            {
                // Lock-free subscription. It combines the handler into the snapshot last read and
                // stores the result only if the field still holds that snapshot. If another thread
                // changed the field in between, the loop retries with the newer value, so no
                // subscription is lost.
                FormulaButtonEventHandler handler = this._FormulaButtonClickEventHandler;
                FormulaButtonEventHandler formulaButtonEventHandler;
                do
                {
                    formulaButtonEventHandler = handler;
                    FormulaButtonEventHandler buttonEventHanller = (FormulaButtonEventHandler)System.Delegate.Combine(formulaButtonEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<FormulaButtonEventHandler>(ref this._FormulaButtonClickEventHandler, buttonEventHanller, formulaButtonEventHandler);
                }
                while (handler != formulaButtonEventHandler);
            }
            remove
            {
                // Same compare-and-swap loop, removing the handler instead of adding it.
                FormulaButtonEventHandler handler = this._FormulaButtonClickEventHandler;
                FormulaButtonEventHandler formulaButtonEventHandler;
                do
                {
                    formulaButtonEventHandler = handler;
                    FormulaButtonEventHandler buttonEventHanller = (FormulaButtonEventHandler)System.Delegate.Remove(formulaButtonEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<FormulaButtonEventHandler>(ref this._FormulaButtonClickEventHandler, buttonEventHanller, formulaButtonEventHandler);
                }
                while (handler != formulaButtonEventHandler);
            }
        }

        public event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction
        {
            add
            {
                // Same lock-free add/remove pattern as FormulaButtonClick, applied to the
                // prepare-action handler field.
                FormulaButtonPrepareActionEventHandler handler = this._FormulaButtonPrepareActionEventHandler;
                FormulaButtonPrepareActionEventHandler formulaButtonPrepareActionEventHandler;
                do
                {
                    formulaButtonPrepareActionEventHandler = handler;
                    FormulaButtonPrepareActionEventHandler buttonPrepareActionEventHandler = (FormulaButtonPrepareActionEventHandler)System.Delegate.Combine(formulaButtonPrepareActionEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<FormulaButtonPrepareActionEventHandler>(ref this._FormulaButtonPrepareActionEventHandler, buttonPrepareActionEventHandler, formulaButtonPrepareActionEventHandler);
                }
                while (handler != formulaButtonPrepareActionEventHandler);
            }
            remove
            {
                FormulaButtonPrepareActionEventHandler handler = this._FormulaButtonPrepareActionEventHandler;
                FormulaButtonPrepareActionEventHandler formulaButtonPrepareActionEventHandler;
                do
                {
                    formulaButtonPrepareActionEventHandler = handler;
                    FormulaButtonPrepareActionEventHandler buttonPrepareActionEventHandler = (FormulaButtonPrepareActionEventHandler)System.Delegate.Remove(formulaButtonPrepareActionEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<FormulaButtonPrepareActionEventHandler>(ref this._FormulaButtonPrepareActionEventHandler, buttonPrepareActionEventHandler, formulaButtonPrepareActionEventHandler);
                }
                while (handler != formulaButtonPrepareActionEventHandler);
            }
        }

        public ToolbarTypes FormulaToolbarType
        {
            get
            {
                return _toolbarType;
            }
            set
            {
                _toolbarType = value;
            }
        }

        public IFormulaButton FormulaButtonControl
        {
            get
            {
                return _ft;
            }
            set
            {
                _ft = value;
            }
        }

        public FormulaButonType UseFormulaButton
        {
            get
            {
                return _useFormulaButton;
            }
            set
            {
                // Set FormulaToolbarType before this property, because its current value is passed
                // along here and a later change to it does not rebuild the button.
                _useFormulaButton = value;
                // Assigning this property rebuilds the formula button through _ft every time.
                ElleNex.Functions.ApplyFormulaSettings(this, _useFormulaButton, ref _ft, new FormulaButtonEventHandler(this.BControl_FormulaButtonClick), new FormulaButtonPrepareActionEventHandler(this.BControl_FormulaButtonPrepareAction), _toolbarType);
            }
        }

        /// <summary>
        /// наименование сборки редактирования функций
        /// </summary>
        public string AssemblyName
        {
            get
            {
                return _strAssemblyName;
            }
            set
            {
                _strAssemblyName = value;
            }
        }

        // Summary:
        //     Gets the width of the first editor button (if assigned).
        public int ButtonWidth
        {
            get
            {
                // Returns 0 when the editor has no buttons. Otherwise it returns the width of the
                // button at index 0 only.
                int i = 0;
                if (this.Properties.Buttons.Count > 0)
                {
                    i = this.Properties.Buttons[0].Width;
                }
                return i;
            }
        }

        // Summary:
        //     Identifier of the member object
        //
        // Value:
        //     Guid. Identifier of the member object
        public System.Guid IMID
        {
            get
            {
                if (this._imid == null)
                {
                    this._imid = System.Guid.Empty;
                }
                return this._imid;
            }
            set
            {
                this._imid = value;
            }
        }

        #endregion Properties

        #region Methods (11)

        // Public methods (3) 
        public void GetAttachedFunctions(ref System.Collections.ObjectModel.Collection<string> attachedFunctions)
        {
        }

        public bool SetValueSource(object data, FilterComponents.Parameter.ValueSourceTypes type)
        {
            // Passes this control along with the data and source type, and returns whatever
            // Functions.SetValueSource reports.
            return ElleNex.Functions.SetValueSource(this, data, type);
        }

        // Protected methods (4) 
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void WndProc(ref Message m)
        {
            // The base call runs first, so the control has finished painting before the formula
            // button is resized. 0xF is the Win32 WM_PAINT code; every other message returns
            // early.
            base.WndProc(ref m);
            const int WM_PAINT = 0xF;
            if (m.Msg != WM_PAINT)
            {
                return;
            }
            // Any exception from AdjustSize is discarded, so it never escapes the window procedure
            // during painting.
            try
            {
                if (_ft != null)
                {
                    _ft?.AdjustSize();
                }
            }
            catch (System.Exception)
            {
            }
        }

        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only when Backspace, autocomplete and the flag all apply is the press marked handled
            // before base. This keeps the editor's own Backspace handling from running; the
            // deletion happens in OnKeyUp instead.
            if (e.KeyChar == (char)Keys.Back)
            {
                if (this.Properties.AutoComplete == true)
                {
                    if (this.AllowBackSpaceWithAutoComplete == true)
                    {
                        e.Handled = true;
                    }
                }
            }
            base.OnKeyPress(e);
        }

        protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                if (this.Properties.AutoComplete == true)
                {
                    if (this.AllowBackSpaceWithAutoComplete == true)
                    {
                        // The key-up half of the Backspace path, where removeAutoEntry performs
                        // the deletion.
                        e.Handled = true;
                        removeAutoEntry();
                    }
                }
            }
            base.OnKeyUp(e);
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // Keeps the formula button sized to the editor after its bounds change.
            if (_ft != null)
            {
                _ft?.AdjustSize();
            }
        }

        // Private methods (4) 
        private void BControl_FormulaButtonClick(object sender, FormulaButtonEventArgs e)
        {
            // Raises the event again with this combo box as sender, in place of the inner button's
            // sender.
            if (_FormulaButtonClickEventHandler != null)
            {
                _FormulaButtonClickEventHandler(this, e);
            }
        }

        /// <summary>
        /// Raises the prepare action again with this control as sender; the action and the object
        /// pass through unchanged.
        /// </summary>
        private void BControl_FormulaButtonPrepareAction(object sender, BFormulaProperties.PropertyActions propAction, object obj)
        {
            if (_FormulaButtonPrepareActionEventHandler != null)
            {
                _FormulaButtonPrepareActionEventHandler(this, propAction, obj);
            }
        }

        private void removeAutoEntry()
        {
            // With a selection, it deletes only the selected text. Without one, znak=1 also
            // deletes the character before the caret. Example: Text "Moscow", start 3, length 3
            // gives "Mos" with the caret at 3. Text "Moscow", start 3, length 0 gives "Mocow" with
            // the caret at 2.
            int p = this.SelectionStart;
            int znak = 0;

            if (this.SelectionLength == 0)
            {
                znak = 1;
            }

            // At caret 0 with no selection, p - znak is -1, so the text stays unchanged rather
            // than calling Substring with a negative length.
            if (p - znak > -1)
            {
                string s = this.Text;
                s = s.Substring(0, p - znak) + s.Substring(p + this.SelectionLength);
                this.Text = s;
                //привести выделенный текст в соответствие
                this.SelectionStart = p - znak;
            }
        }

        #endregion Methods
    }
}

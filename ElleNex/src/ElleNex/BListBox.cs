/*
 * Adds value-source binding, a formula button and a persistent identity to a DevExpress list box.
 * Binding and formula-button setup are delegated to shared helpers in ElleNex.Functions, which
 * receive this control. Button clicks and prepare-action callbacks come back through private
 * handlers, which raise the public events with the list box as sender. The button is resized
 * whenever the list box is.
 */
using System;
using DevExpress.XtraEditors;
using System.Collections.ObjectModel;
using ZalriLor.Interfaces;
using static ElleNex.BFormulaProperties;
using BDataManager;

using ZalriLor;

namespace ElleNex
{
    public class BListBox : DevExpress.XtraEditors.ListBoxControl, IAttachedFunctionOwner, IIdentifiedMember, IValueSourceOwner, IFormulaControl
    {
        /// <summary>
        /// Stored only; SetValueSource does not write this field itself.
        /// </summary>
        private BValueSource _bvsValueSource;
        protected string _strAssemblyName = "";
        /// <summary>
        /// The toolbar type is passed to the helper only when UseFormulaButton is set, so it must
        /// be set first to take effect.
        /// </summary>
        protected ToolbarTypes _toolbarType = ToolbarTypes.Function;

        public event FormulaButtonEventHandler FormulaButtonClick;
        public event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction;
        protected FormulaButonType _useFormulaButton;
        /// <summary>
        /// Filled by ApplyFormulaSettings through the ref argument and null until then.
        /// </summary>
        protected IFormulaButton formulaButton = null;

        #region ValueSource
        public BValueSource ValueSource
        {
            get { return _bvsValueSource; }
            set { _bvsValueSource = value; }
        }
        /// <summary>
        /// Binding goes through the shared value-source helper; no connector is kept.
        /// </summary>
        public bool SetValueSource(object data, FilterComponents.Parameter.ValueSourceTypes type)
        {
            return ElleNex.Functions.SetValueSource(this, data, type);
        }
        #endregion

        #region Formula
        public ToolbarTypes FormulaToolbarType
        {
            get { return _toolbarType; }
            set { _toolbarType = value; }
        }
        public IFormulaButton FormulaButtonControl
        {
            get
            {
                return formulaButton;
            }
            set
            {
                formulaButton = value;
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
                _useFormulaButton = value;
                // Reconnects the button on every set.
                ElleNex.Functions.ApplyFormulaSettings(this, _useFormulaButton, ref formulaButton, new FormulaButtonEventHandler(FormulaButtonClick_), new FormulaButtonPrepareActionEventHandler(FormulaButtonPrepareActionAction), _toolbarType);
            }
        }
        /// <summary>
        /// Raises FormulaButtonClick with the list box as sender instead of the button, so
        /// subscribers get the owning control.
        /// </summary>
        private void FormulaButtonClick_(object Sender, FormulaButtonEventArgs e)
        {
            if (FormulaButtonClick != null)
            {
                FormulaButtonClick(this, e);
            }
        }
        /// <summary>
        /// Forwards the action and parameter unchanged, swapping in the list box as sender.
        /// </summary>
        private void FormulaButtonPrepareActionAction(object Sender, PropertyActions e, object parameter)
        {
            if (FormulaButtonPrepareAction != null)
            {
                FormulaButtonPrepareAction(this, e, parameter);
            }
        }
        #endregion

        public string AssemblyName
        {
            get { return _strAssemblyName; }
            set
            {
                _strAssemblyName = value;
            }
        }

        /// <summary>
        /// Width comes from the blank button image resource, not from the attached button.
        /// </summary>
        public int ButtonWidth
        {
            get
            {
                return ElleNex.Properties.Resources.BBLANK.Width;
            }
        }

        #region IIdentifiedMember

        protected Guid _imid;
        /// <summary>
        /// A new GUID is created on first read while the value is empty. Once read or assigned, the
        /// value stays the same.
        /// </summary>
        public Guid IMID
        {
            get
            {
                if (_imid == Guid.Empty)
                    _imid = Guid.NewGuid();

                return _imid;
            }
            set { _imid = value; }
        }

        #endregion

        #region IAttachedFunctionOwner Members

        /// <summary>
        /// Adds nothing and leaves the collection as passed.
        /// </summary>
        public void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {
        }

        #endregion

        /// <summary>
        /// The base resize runs first, so the button adjusts to the new size of the list box.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (formulaButton != null)
            {
                formulaButton?.AdjustSize(); 
            }
        }
    }
}

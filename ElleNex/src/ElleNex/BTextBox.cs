/*
 * Declares the handler delegate and event argument types used by formula buttons, then a text
 * editor with the same value-source, formula-button and identifier state as BSpinEdit. Its
 * ValueFromFunction exchange differs from BSpinEdit's in two ways. GetValueFromFunction always
 * stores the editor's text, taking the type from the value source when there is one.
 * ApplyValueFromFunction treats every type except Value as a source to resolve. As in BSpinEdit,
 * setting UseFormulaButton wires the button through ApplyFormulaSettings, using the toolbar type
 * current at that moment.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Controls;

using ZalriLor;
using ZalriLor.Interfaces;
using static FilterComponents.Parameter;
namespace ElleNex
{
    /// <summary>
    /// Editors raise this with themselves as sender, passing on the args that came from the button.
    /// </summary>
    public delegate void FormulaButtonEventHandler(object sender, FormulaButtonEventArgs e);
    /// <summary>
    /// Carries the object that raised the click. Every handler in a multicast invocation shares one
    /// instance, so a handler that reassigns ButtonObject changes what later handlers see.
    /// </summary>
    public class FormulaButtonEventArgs : System.EventArgs
    {
        object _buttonObject;

        public FormulaButtonEventArgs(object buttonObject) : base()
        {
            _buttonObject = buttonObject;
        }

        public object ButtonObject
        {
            get
            {
                return _buttonObject;
            }
            set
            {
                _buttonObject = value;
            }
        }
    }

    /// <summary>
    /// Wraps a single untyped value; the setter lets a handler replace it in the shared instance.
    /// </summary>
    public class ValueEventArgs : System.EventArgs
    {
        object _value;
        public ValueEventArgs(object value)
            : base()
        {
            _value = value;
        }

        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
    }

    public partial class BTextBox : DevExpress.XtraEditors.TextEdit, IAttachedFunctionOwner, IIdentifiedMember, ElleNex.IValueSourceOwner, IFormulaControl
    {

        #region property

        protected string _strAssemblyName = "";

        protected FormulaButonType _useFormulaButton;
        /// <summary>
        /// Starts null and is filled or replaced by ApplyFormulaSettings through its ref parameter.
        /// OnResize checks it for null before use.
        /// </summary>
        protected IFormulaButton _ft;

        protected ToolbarTypes _toolbarType = ToolbarTypes.Function;

        #endregion

        public BTextBox()
        {
        }

        protected System.Guid _imid;



        #region value source interface
        BDataManager.BValueSource _ValueSource;
        public BDataManager.BValueSource ValueSource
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
        public bool SetValueSource(object data, FilterComponents.Parameter.ValueSourceTypes type)
        {
            return ElleNex.Functions.SetValueSource(this, data, type);
        }
        #endregion

        #region IFormulaControl
        public event FormulaButtonEventHandler FormulaButtonClick;

        public event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction;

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
                _useFormulaButton = value;
                // Reapplies the formula settings on every assignment with the current
                // _toolbarType, so FormulaToolbarType has to be set first.
                ElleNex.Functions.ApplyFormulaSettings(this, _useFormulaButton, ref _ft,
                    new FormulaButtonEventHandler(OnClick),
                    new FormulaButtonPrepareActionEventHandler(OnPrepareAction), _toolbarType);
            }
        }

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

        private void OnClick(object sender, FormulaButtonEventArgs e)
        {
            // Subscribers receive the editor as sender instead of the button that was clicked.
            if (FormulaButtonClick != null && FormulaButtonClick.GetInvocationList().Length > 0)
            {
                FormulaButtonClick(this, e);
            }
        }

        private void OnPrepareAction(object sender, BFormulaProperties.PropertyActions Action, object Value)
        {
            // Forwards the button's prepare-action callback under the editor's identity; without a
            // subscriber nothing happens.
            if (FormulaButtonPrepareAction != null)
            {
                FormulaButtonPrepareAction(this, Action, Value);
            }
        }

        /// <summary>
        /// Unlike BSpinEdit, this does not measure the editor's buttons; it always reports
        /// ZalriLor.Const.ButtonWidth.
        /// </summary>
        public int ButtonWidth
        {
            get
            {
                return ZalriLor.Const.ButtonWidth;
            }
        }

        #endregion

        #region IIdentifiedMember


        public System.Guid IMID
        {
            get
            {
                // GenerateIMID receives the field by reference on each read, so it can assign the
                // identifier before it is returned.
                CommonFunctions.GenerateIMID(ref _imid);
                return _imid;
            }
            set
            {
                _imid = value;
            }
        }
        #endregion

        #region IAttachedFunctionOwner Members

        public void GetAttachedFunctions(ref System.Collections.ObjectModel.Collection<string> attachedFunctions)
        {

        }

        #endregion

        #region General value interface

        public BDataManager.ValueFromFunction GetValueFromFunction()
        {
            // The type comes from the value source when one is set, and Value is the editor's Text
            // in both cases. Example: with a Reference source and Text "abc", the result is
            // Reference with "abc"; with no source, it is Value with "abc". The embedded reference
            // name is copied either way.
            BDataManager.ValueFromFunction value = new BDataManager.ValueFromFunction(_ValueSource == null ? FilterComponents.Parameter.ValueSourceTypes.Value : _ValueSource.Type, Text);
            value.SetEmbeddedReferenceName(EmbeddedReferenceName);
            return value;
        }

        public void ApplyValueFromFunction(BDataManager.ValueFromFunction value)
        {
            try
            {
                // A null argument clears the text instead of throwing.
                if (value == null)
                {
                    Text = null;
                }
                else
                {
                    FilterComponents.Parameter.ValueSourceTypes valueSourceType = value.Type;

                    // Only the Value type writes Text directly. Every other type, Function and
                    // EntityCollector included, goes to SetValueSource with that same type, and
                    // then the embedded reference name is copied.
                    if (valueSourceType == FilterComponents.Parameter.ValueSourceTypes.Value)
                    {
                        this.Text = value.Value;
                    }
                    else
                    {
                        SetValueSource(value.Value, value.Type);

                        EmbeddedReferenceName = value.GetEmbeddedReferenceName();
                        return;

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region inherited method and routine

        /// <summary>
        /// Keeps the formula button, when there is one, sized to the editor.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (_ft != null)
            {
                _ft.AdjustSize();
            }
        }

        #endregion
    }
}

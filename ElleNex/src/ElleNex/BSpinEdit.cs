/*
 * A numeric spin editor that holds either a typed value or a reference to a value source, plus an
 * optional formula button. GetValueFromFunction and ApplyValueFromFunction convert that state to a
 * ValueFromFunction and back. With no source set, the editor's text is used; with a source, its
 * IMID and the embedded reference name are used. Setting UseFormulaButton hands the editor to
 * ElleNex.Functions.ApplyFormulaSettings together with two private handlers, which re-raise the
 * button's events with the editor as sender. The current FormulaToolbarType is passed at that
 * moment, so it must be set before UseFormulaButton to take effect.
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
    public partial class BSpinEdit : DevExpress.XtraEditors.SpinEdit, IAttachedFunctionOwner, IIdentifiedMember, ElleNex.IValueSourceOwner, IFormulaControl
    {
        #region property

        protected string _strAssemblyName = "";

        protected FormulaButonType _useFormulaButton;

        /// <summary>
        /// Passed by reference to ApplyFormulaSettings, so that call can create, replace or clear
        /// the button. OnResize and FormulaButtonControl then work with whatever it leaves here.
        /// </summary>
        protected IFormulaButton _ft;

        protected ToolbarTypes _toolbarType = ToolbarTypes.Function;
        #endregion
        public BSpinEdit()
        {
        }

        protected System.Guid _imid;


        #region value source interface
        /// <summary>
        /// Set directly or through SetValueSource. While it is null, the editor's value is its own
        /// text.
        /// </summary>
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
        /// <summary>
        /// Delegates to the shared ElleNex.Functions.SetValueSource with this editor as owner and
        /// returns that call's result.
        /// </summary>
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

        public ElleNex.FormulaButonType UseFormulaButton
        {
            get
            {
                return _useFormulaButton;
            }
            set
            {
                _useFormulaButton = value;

                // Runs on every assignment, even of the same value, and passes the current
                // _toolbarType. A later change to FormulaToolbarType is not seen until
                // UseFormulaButton is assigned again.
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
        private void OnClick(object sender, ElleNex.FormulaButtonEventArgs e)
        {
            // Subscribers receive the editor, not the clicked button, as sender; with no
            // subscribers nothing is raised.
            if (FormulaButtonClick != null && FormulaButtonClick.GetInvocationList().Length > 0)
            {
                FormulaButtonClick(this, e);
            }
        }

        private void OnPrepareAction(object sender, BFormulaProperties.PropertyActions Action, object Value)
        {
            if (FormulaButtonPrepareAction != null)
            {
                // Forwards the button's prepare-action callback with the action and value
                // unchanged and the editor as sender.
                FormulaButtonPrepareAction(this, Action, Value);
            }
        }

        /// <summary>
        /// Only the first entry in Properties.Buttons decides the result. An empty collection gives
        /// 0.
        /// </summary>
        public int ButtonWidth
        {
            get
            {
                int nRlT = 0;
                if (this.Properties.Buttons.Count > 0)
                {
                    nRlT = this.Properties.Buttons[0].Width;
                }
                return nRlT;
            }
        }

        #endregion

        #region IIdentifiedMember


        public System.Guid IMID
        {
            get
            {
                // InitIMID receives the field by reference on every read, so it can set the
                // identifier before it is returned, including after a value was assigned through
                // the setter.
                ZalriLor.Functions.InitIMID(ref _imid);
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
            BDataManager.ValueFromFunction objRlt = new BDataManager.ValueFromFunction();

            try
            {
                // Example: with no value source and Text "12", the result has Type Value and Value
                // "12". With a source, Value is the source's IMID in Guid's default hyphenated
                // string form.
                if (this.ValueSource == null)
                {
                    objRlt.Type = FilterComponents.Parameter.ValueSourceTypes.Value;

                    objRlt.Value = this.Text;
                }
                else
                {
                    objRlt.Type = FilterComponents.Parameter.ValueSourceTypes.Reference;

                    objRlt.Value = this.ValueSource.IMID.ToString();

                    objRlt.SetEmbeddedReferenceName(EmbeddedReferenceName);
                }
            }
            catch (Exception)
            {
            }
            // If any step above throws, the exception is dropped and the object is returned as
            // filled so far, possibly with its default Type and Value.
            return objRlt;
        }

        /// <summary>
        /// Value restores Text, and Reference resolves the stored IMID through SetValueSource
        /// before copying the embedded reference name. Function, EntityCollector and any other type
        /// leave the editor unchanged. A null argument throws on value.Type, which is caught, so
        /// nothing changes.
        /// </summary>
        public void ApplyValueFromFunction(BDataManager.ValueFromFunction value)
        {
            try
            {
                switch (value.Type)
                {
                    case FilterComponents.Parameter.ValueSourceTypes.Value:
                        this.Text = value.Value;
                        break;
                    case FilterComponents.Parameter.ValueSourceTypes.Reference:
                        SetValueSource(value.Value, FilterComponents.Parameter.ValueSourceTypes.Reference);

                        EmbeddedReferenceName = value.GetEmbeddedReferenceName();

                        break;
                    case FilterComponents.Parameter.ValueSourceTypes.Function:
                        break;
                    case FilterComponents.Parameter.ValueSourceTypes.EntityCollector:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region inherited method and routine

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the formula button sized to the editor whenever the editor resizes.
            if (_ft != null)
            {
                _ft?.AdjustSize();
            }
        }

        #endregion
    }
}

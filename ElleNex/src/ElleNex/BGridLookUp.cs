/*
 * Grid lookup editor that can carry a formula button, a value source and a stable identifier. The
 * formula button object (_ft) is created or replaced by Functions.ApplyFormulaSettings when
 * UseFormulaButton is set. After that, WndProc keeps it sized and OnResize refreshes its marker,
 * and its click and prepare-action events are re-raised from this control. Data binding and
 * value-source setup are handed to helper classes rather than done here.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Diagnostics;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using ZalriLor.Interfaces;
using ZalriLor;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using System.Runtime.InteropServices;
using static ElleNex.BFormulaProperties;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using BDataManager;
using GlobalInterfaces = ZalriLor.Interfaces;
using System.Xml.Serialization;
using DevExpress.XtraGrid.Views.Grid.Customization;

namespace ElleNex
{
    public partial class BGridLookUp : GridLookUpEdit , IAttachedFunctionOwner,IIdentifiedMember ,IValueSourceOwner, IFormulaControl
    {
        /// <summary>
        /// Win32 paint message code that WndProc checks for.
        /// </summary>
        private const int WM_PAINT = 0x000F;

        private BDataManager.BValueSource _vs;
    
        public BGridLookUp()
        {

        }

        /// <summary>
        /// The base handler runs first, so the control has already painted before the formula
        /// button is resized. Any exception from that adjustment is swallowed so painting itself
        /// does not fail.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            int msg = m.Msg;
            if (msg == WM_PAINT)
            {
                try
                {
                    #region painting
                    if (this._ft != null)
                    {
                        _ft?.AdjustSize();
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                }
            }
        }

        #region IValueSourceOwner Members

        public BDataManager.BValueSource ValueSource
        {
            get
            {
                return _vs;
            }
            set
            {
                _vs = value;
            }
        }

        /// <summary>
        /// Delegates to Functions.SetValueSource with this control as the target and returns its
        /// result.
        /// </summary>
        public bool SetValueSource(object data, FilterComponents.Parameter.ValueSourceTypes type)
        {
            return ElleNex.Functions.SetValueSource(this, data, type);
        }

        #endregion
        #region IFormulaControl members
        public event FormulaButtonEventHandler FormulaButtonClick;
        public event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction;
        protected FormulaButonType _useFormulaButton;
        protected IFormulaButton _ft;

        /// <summary>
        /// Read by the UseFormulaButton setter, so set it before UseFormulaButton if the new
        /// toolbar type is to reach ApplyFormulaSettings.
        /// </summary>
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
                // _ft is passed by ref, so ApplyFormulaSettings may assign a new button object to
                // it. The two handlers passed in re-raise that button's events from this control.
                ElleNex.Functions.ApplyFormulaSettings(this, _useFormulaButton, ref _ft, new FormulaButtonEventHandler(_ft_FormulaButtonClick), new FormulaButtonPrepareActionEventHandler(ControlButton_FormulaPrepareAction), _toolbarType);
            }
        }

        protected string _strAssemblyName = "";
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
        protected ToolbarTypes _toolbarType = ToolbarTypes.Function;

        /// <summary>
        /// Re-raises the click with this control as sender. With no subscribers the click is
        /// dropped.
        /// </summary>
        private void _ft_FormulaButtonClick(object sender, FormulaButtonEventArgs e)
        {
            if (FormulaButtonClick != null) FormulaButtonClick((this), e);
        }

        /// <summary>
        /// Forwards the action code and arguments unchanged, with this control as sender.
        /// </summary>
        private void ControlButton_FormulaPrepareAction(object sender, BFormulaProperties.PropertyActions actcode, object args)
        {
            if (FormulaButtonPrepareAction != null) FormulaButtonPrepareAction(this, actcode, args);
        }

        /// <summary>
        /// Width of the first editor button, or 0 when the editor has no buttons.
        /// </summary>
        public int ButtonWidth
        {
            get
            {

                int w = 0;
                if (this.Properties.Buttons.Count > 0)
                {
                    w = (this.Properties.Buttons[0]).Width;
                }
                return w;
            }
        }
        #endregion


        #region IIdentifiedMember Members
        protected Guid _imid;
        /// <summary>
        /// Every read passes the field by ref to InitIMID, which can assign it before it is
        /// returned. The setter stores the value as given.
        /// </summary>
        public Guid IMID
        {
            get
            {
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

        /// <summary>
        /// Keeps the formula button marker in step with the new size, after the base resize logic
        /// has run.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this._ft != null)
            {
                this._ft?.RefreshMarker();
            }
        }

        #region ITypedList Members

        /// <summary>
        /// Binding of the display and value members is delegated to BLookupDataSourceHelper.
        /// </summary>
        public void SetDataSource(System.ComponentModel.ITypedList dataSource, string displayMember,string valueMember)
        {
            BLookupDataSourceHelper.SetupGridLookUpEdit(this, dataSource, displayMember, valueMember);
        }
        #endregion
    }
}

/*
 * Lets any WinForms control serve as the dropdown content of a DevExpress popup-container editor.
 * When ControlToShow is set, the control is either used as the popup itself, if it already is a
 * PopupControlContainer, or placed inside the container held in _popup.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

namespace ElleNex
{
    public partial class BComboBase : DevExpress.XtraEditors.PopupContainerEdit
    {
        protected System.Windows.Forms.Control _controlToShow = null;

        protected DevExpress.XtraBars.PopupControlContainer _popup = null;

        public BComboBase()
            : base()
        {
        }

        public System.Windows.Forms.Control ControlToShow
        {
            get
            {
                return _controlToShow;
            }
            set
            {
                // A new container is made when none exists yet. At run time one is also made for
                // any value that is not itself a container, null included, and it replaces the
                // previous one in _popup.
                if (_popup == null || !this.DesignMode && !(value is DevExpress.XtraBars.PopupControlContainer))
                {
                    _popup = new DevExpress.XtraBars.PopupControlContainer();
                }
                _controlToShow = value;
                if (_controlToShow != null)
                {
                    linkPopupToControlToShow();
                }
            }
        }

        /// <summary>
        /// True only when both fields are set and the shown control is the popup object itself.
        /// That is the case after linkPopupToControlToShow adopted a container.
        /// </summary>
        protected bool ControlToShowEqualsPopupControl()
        {
            bool result = false;
            try
            {
                if (_controlToShow != null && _popup != null)
                {
                    result = _controlToShow.Equals(_popup);
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        private void linkPopupToControlToShow()
        {
            try
            {
                if (_controlToShow is DevExpress.XtraBars.PopupControlContainer)
                {
                    _popup = (DevExpress.XtraBars.PopupControlContainer)_controlToShow;
                }
                else
                {
                    // Places the control at the container's top-left corner at its own size. The
                    // setter has already ensured a container exists for values that are not
                    // containers.
                    _popup.Controls.Add(_controlToShow);
                    _controlToShow.SetBounds(0, 0, _controlToShow.Width, _controlToShow.Height);
                    _popup.Visible = true;
                    _popup.DesignControl = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

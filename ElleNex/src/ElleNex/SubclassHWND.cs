/*
 * Two helpers for watching window messages. SubclassHWND is a NativeWindow that, once attached to
 * a handle, lets each message go through default processing and then raises NewMessage for codes
 * registered with AddMessage. MessageFilter, once added to the application's message filters,
 * watches mouse-button presses while Popup is set. It raises CancelPopup when a press lands
 * outside the popup's bounds. Disposing it also raises CancelPopup and then clears Popup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using ZalriLor;
using BHtml;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Drawing;
using System.Linq;
namespace ElleNex
{
    public class SubclassHWND : System.Windows.Forms.NativeWindow
    {
        public SubclassHWND()
        {
        }

        event NewMessageEventHandler _NewMessage;
        public event NewMessageEventHandler NewMessage
        {
            add
            {
                _NewMessage = (NewMessageEventHandler)System.Delegate.Combine(_NewMessage, value);
            }
            remove
            {
                _NewMessage = (NewMessageEventHandler)System.Delegate.Remove(_NewMessage, value);
            }
        }

        /// <summary>
        /// Holds the registered message codes and stays null until the first AddMessage, so until
        /// then WndProc raises nothing.
        /// </summary>
        int[] _Messages;

        /// <summary>
        /// Grows the array by one per call by copying it. Example: AddMessage(5) then AddMessage(7)
        /// gives {5, 7}. Duplicates are kept, but WndProc only checks whether a code is present.
        /// </summary>
        public void AddMessage(int msg)
        {
            int L = 0;
            int[] N;
            if (_Messages != null)
            {
                L = _Messages.Length;
                N = new int[L + 1];
                System.Array.Copy(_Messages, N, L);
                N[L] = msg;
                _Messages = N;
            }
            else
            {
                this._Messages = new int[1] { msg };
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {

            // Base processing runs first, so handlers see the message after the window procedure
            // has handled it, including its Result.
            base.WndProc(ref m);

            if (_Messages != null)
            {
                //Raise event on occurrence of specified messages
                if (System.Array.IndexOf(_Messages, m.Msg) > -1 && _NewMessage != null)
                {
                    SubclassEventArgs e = new SubclassEventArgs(m);
                    _NewMessage(this, ref e);
                }
            }
        }

    }

    public class MessageFilter : System.IDisposable, IMessageFilter
    {
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCRBUTTONDOWN = 0x00A4;
        private const int WM_NCMBUTTONDOWN = 0x00A7;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MBUTTONDOWN = 0x0207;

        private PopupCancelEventHandler _PopupCancel;

        /// <summary>
        /// Handlers receive a cancel flag by reference that always starts false.
        /// </summary>
        internal event PopupCancelEventHandler CancelPopup
        {
            add
            {
                _PopupCancel = (PopupCancelEventHandler)System.Delegate.Combine(_PopupCancel, value);
            }
            remove
            {
                _PopupCancel = (PopupCancelEventHandler)System.Delegate.Remove(_PopupCancel, value);
            }
        }

        private System.Windows.Forms.Control _PopupControl;

        public System.Windows.Forms.Control Popup
        {
            get
            {
                return _PopupControl;
            }
            set
            {
                _PopupControl = value;
            }
        }

        /// <summary>
        /// Always returns false, so every message, including the presses it reacts to, is still
        /// dispatched normally. Without a popup set, it inspects nothing.
        /// </summary>
        public bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            if (_PopupControl != null)
            {
                switch (m.Msg)
                {
                    case WM_NCLBUTTONDOWN:
                    case WM_NCRBUTTONDOWN:
                    case WM_NCMBUTTONDOWN:
                    case WM_LBUTTONDOWN:
                    case WM_RBUTTONDOWN:
                    case WM_MBUTTONDOWN:
                        OnMouseDown();
                        break;
                    default:
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares the cursor position, in screen coordinates, with Popup.Bounds, which are in the
        /// parent's client coordinates; the two match only when Popup is a top-level window.
        /// Example: for a popup form at (100,100) with size 200x150, a press at (350,120) raises
        /// CancelPopup and a press at (150,150) does not.
        /// </summary>
        public void OnMouseDown()
        {
            System.Drawing.Point pt = System.Windows.Forms.Control.MousePosition;

            if (_PopupControl != null)
            {
                bool fCancel;

                if (!_PopupControl.Bounds.Contains(pt))
                {
                    fCancel = false;
                    OnCancelPopup(ref fCancel);
                }
            }
        }

        protected virtual void OnCancelPopup(ref bool cancel)
        {
            if (_PopupCancel != null)
            {
                _PopupCancel(ref cancel);
            }
        }

        #region IDispose, dispose members


        bool disposed = false;

        /// <summary>
        /// Only the first call does work. Disposing raises CancelPopup while Popup is still set and
        /// then clears it; a call with false only marks the filter disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    bool cancel = false;
                    OnCancelPopup(ref cancel);
                    _PopupControl = null;
                }
            }

            disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

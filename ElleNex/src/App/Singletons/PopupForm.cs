/*
 * Two popup surfaces, one a form and one a plain control, share the same window setup. Each
 * creates its window so it takes no activation, has no taskbar entry and stays above other
 * windows, with an optional system drop shadow. Each also answers mouse hit tests as transparent,
 * so clicks fall through to whatever lies beneath. ShowShadow sets a flag that CreateParams reads,
 * so the shadow depends on the property being set before the window handle is created. BorderColor
 * only stores a color, starting from the appearance default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

using ElleNex;

namespace App.Singletons
{
    internal partial class PopupForm : System.Windows.Forms.Form, IPopup
    {
        /// <summary>
        /// Set only by the ShowShadow setter and read only by CreateParams. It starts false, so no
        /// drop shadow is requested until ShowShadow is assigned true, even though showShadow
        /// itself starts true.
        /// </summary>
        protected bool useShadowStyle;
        protected bool showShadow = true;
        protected Color borderColor = AppearanceObject.GetDefaultBorderColor();

        public PopupForm()
            : base()
        {
        }

        public bool ShowShadow
        {
            get
            {
                return this.showShadow;
            }
            set
            {
                this.showShadow = value;

                // The shadow style is requested only when the caller asks for it and
                // _IsWinXpOrLater returns true. In every other case useShadowStyle is cleared, so
                // assigning false always withdraws the request.
                if (this.showShadow == true)
                {
                    if (_IsWinXpOrLater())
                    {
                        this.useShadowStyle = true;
                        return;
                    }
                }
                this.useShadowStyle = false;
            }
        }

        public Color BorderColor
        {
            get
            {
                return this.borderColor;
            }
            set
            {
                borderColor = value;
            }
        }

        /// <summary>
        /// WinForms reads CreateParams when the window handle is created, so a ShowShadow change
        /// made after that shows up only if the handle is recreated.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // The extended style bits let the popup appear without taking focus from the
                // window in use. They also keep it out of the taskbar and the Alt+Tab list, and
                // above windows that are not topmost.
                CreateParams persCreateParams = base.CreateParams;


                //WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW | WS_EX_TOPMOST
                persCreateParams.ExStyle |= 0x08000088;

                if (this.useShadowStyle == true)
                {
                    // CS_DROPSHADOW is a window class style that has the system draw a shadow
                    // beneath the window's outline.
                    persCreateParams.ClassStyle |= (int)NativeMethods.CS.CS_DROPSHADOW;
                }
                return persCreateParams;
            }
        }

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method, which runs for every
        /// message.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            int intMessage = (int)m.Msg;

            //WM_NCHITTEST: window is transparent for mouse hit testing
            if (intMessage == 0x0084)
            {
                // Returning -1 (HTTRANSPARENT) without calling base makes the system send the
                // mouse input to the window underneath in the same thread, so the popup never
                // receives clicks itself.
                m.Result = new System.IntPtr(-1);
                return;
            }
            base.WndProc(ref m);
        }
    }
    internal partial class PopupControl : System.Windows.Forms.Control, IPopup
    {
        protected bool useShadowStyle;
        protected bool showShadow = true;
        protected Color borderColor = AppearanceObject.GetDefaultBorderColor();
        public PopupControl()
            : base()
        {
        }

        /// <summary>
        /// Follows the same rule as the form's ShowShadow: the shadow flag is set only for true
        /// when _IsWinXpOrLater also returns true, and it takes effect at handle creation.
        /// </summary>
        public bool ShowShadow
        {
            get
            {
                return this.showShadow;
            }
            set
            {
                this.showShadow = value;

                if (this.showShadow == true)
                {
                    if (_IsWinXpOrLater())
                    {
                        this.useShadowStyle = true;
                        return;
                    }
                }
                this.useShadowStyle = false;
            }
        }

        public Color BorderColor
        {
            get
            {
                return this.borderColor;
            }
            set
            {
                borderColor = value;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams persCreateParams = base.CreateParams;


                //WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW | WS_EX_TOPMOST
                persCreateParams.ExStyle |= 0x08000088;

                if (this.useShadowStyle == true)
                {
                    persCreateParams.ClassStyle |= (int)NativeMethods.CS.CS_DROPSHADOW;
                }
                return persCreateParams;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Any exception thrown while handling a message, including one from base processing,
            // is caught and dropped here, so it never reaches the message loop.
            try
            {
                int intMessage = (int)m.Msg;

                //WM_NCHITTEST: control is transparent for mouse hit testing
                if (intMessage == 0x0084)
                {
                    m.Result = new System.IntPtr(-1);
                    return;
                }

                base.WndProc(ref m);
            }
            catch (Exception)
            {
            }
        }
    }

}

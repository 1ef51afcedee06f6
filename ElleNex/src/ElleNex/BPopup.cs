/*
 * Lifts a client control out of its container into a floating host (a PopupControl or a PopupForm)
 * that is reparented under the desktop window and placed next to a parent control.
 * ShowPopupToControl saves the client's and this control's parent, location, anchor, dock and
 * visibility, and HidePopup puts all of them back from those same fields. While the popup shows,
 * the parent form is subclassed for activation and move messages, and an application message
 * filter can cancel the popup on mouse-down. An optional timer grows the host to full size. The
 * client size can be kept as "width,height" under an appSettings key. Unmanaged holds the user32
 * imports and message constants, and SubclassEventArgs carries the subclassed message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Configuration;

using App.Singletons;
using ZalriLor;

namespace ElleNex
{	
	public partial class BPopup : UserControl
	{
		/// <summary>
		/// Padding in pixels between the border and the client on each side, so it is added twice
		/// to each of width and height.
		/// </summary>
		private	short				_sMargins;
		/// <summary>
		/// Minimum height of the caption strip, together with the caller's resizableHandlerOffset,
		/// so the 12x12 resize grip fits.
		/// </summary>
		private	const int			cResizeHandleSize = 12;
		protected	const string	cSection = "appSettings";
		protected	bool			_resizable;
		protected	bool			_blnHasCaption;
		protected	bool			_blnShowShadow = true;
		protected	bool			_blnMouseDownHide = true;
		protected	bool			_blnPopupShowing;
		protected	bool			_blnIsClientVisible;
		protected	bool			_blnIsThisVisible;
		protected	bool			_blnResizing;
		protected	bool			_blnAutoResizeClient = true;
		protected	int				_intOffsetLeft;
		protected	int				_intOffsetTop;
		protected	int				_intX;
		protected	int				_intY;
		protected	int				_intAnimSpeed;
		protected	int				_intAnimStep = 15;
		protected	string			_strCaption;
		/// <summary>
		/// An empty key turns off saving and restoring the client size.
		/// </summary>
		protected	string			_strSettingsKeyName = "";
		private		nint			_hwndDesktop;
		/// <summary>
		/// Starts as Showing so that the wait loop in ShowPopupToControl only blocks after Animate
		/// has switched the state to Opening.
		/// </summary>
		protected	AnimationState	_uAnimState = AnimationState.Showing;
		protected	AnimationDirection	_uAnimDirection;
		protected	Color			_clrBorderColor = Color.Transparent;
		private		Color			_clrInternalBorderColor = Color.Transparent;
		protected	Configuration	_config;
		protected	Control			_cntrClient;
		protected	Control			_cntrParent;
		protected	Control			_cntrOldParent;
		protected	Control			_cntrThisOldParent;
		protected	Form			_frmParentForm;
		/// <summary>
		/// Screen position computed by PositionPopup; OnTimer reuses it to keep the top-left corner
		/// fixed while the host grows.
		/// </summary>
		protected	Point			_ptCntrLocation;
		protected	Point			_ptClientOrigLocation;
		protected	Point			_ptThisOrigLocation;
		protected	Panel			_pnlResizingPanel;
		protected	Pen				_pen;
		protected	Pen				_penInt;
		protected	PopupType		_popupType;
		protected	Position		_position;
		protected	SolidBrush		_brush;
		protected	Size			_szClient;
		protected	Rectangle		_rcWorkingArea;
		protected	Image			_imgBackgroundImage;
		protected	System.Windows.Forms.Timer		_tmrAnimate; //Timer lives in the context of our form			
		protected	AnchorStyles	_clientOrigAnchor;
		protected	DockStyle		_thisDocStyle;
		protected	MessageFilter	filter;
		protected	SubclassHWND	_clsParentFormHandle;
		/// <summary>
		/// Combined by the custom event accessors; HidePopup drops every subscriber at once by
		/// nulling it.
		/// </summary>
		private		PopupCancelEventHandler	_popupCancel;
		private		PopupForm		_frmBoundPopup;
		private		PopupControl	_cntrUnboundPopup;
		private		Label			_lblCaption;
		/// <summary>
		/// Whichever of _frmBoundPopup or _cntrUnboundPopup is current; CreatePopupHost keeps only
		/// one of them alive.
		/// </summary>
		private		Control			_cntrPopupHost;
		/// <summary>
		/// One pixel outside the client's bounds; it is recomputed after each drag resize and drawn
		/// with _penInt.
		/// </summary>
		private		Rectangle		_rcInternalBorder;

		/// <summary>
		/// popupType decides in CreatePopupHost whether the host is a PopupControl (NoFocus) or a
		/// PopupForm.
		/// </summary>
		public	BPopup(PopupType popupType)
		{
			InitializeComponent();
			_hwndDesktop = Unmanaged.GetDesktopWindow();
			_popupType = popupType;
		}

		public	BPopup()
		{
			InitializeComponent();
			_hwndDesktop = Unmanaged.GetDesktopWindow();
			_popupType = PopupType.NoFocus;
		}
		
		/// <summary>
		/// Explicit accessors keep the delegate in a field that HidePopup can clear.
		/// </summary>
		public event PopupCancelEventHandler PopupCancel
		{
			add
			{
				_popupCancel = (PopupCancelEventHandler)Delegate.Combine(_popupCancel, value);
			}
			remove
			{
				_popupCancel = (PopupCancelEventHandler)Delegate.Remove(_popupCancel, value);
			}
		}

		public bool AutoResizeClient
		{
			get
			{
				return _blnAutoResizeClient;
			}
			set
			{
				_blnAutoResizeClient = value;
			}
		}

		/// <summary>
		/// A non-Transparent value reserves one extra pixel of margin, but the inner rectangle is
		/// drawn only when OnPaintBackground also has a border pen.
		/// </summary>
		public Color InternalBorderColor
		{
			get
			{
				return _clrInternalBorderColor;
			}
			set
			{
				_clrInternalBorderColor = value;
			}
		}

		public string Caption
		{
			get
			{
				return _strCaption;
			}
			// The label is updated only while the caption is shown; otherwise HasCaption copies
			// the text when it is turned on.
			set
			{
				_strCaption = value;
				if (_blnHasCaption == true)
				{
					_lblCaption.Text = _strCaption;
				}
			}
		}

		public short Margins
		{
			get
			{
				return _sMargins;
			}
			set
			{
				_sMargins = value;
			}
		}

		public bool HasCaption
		{
			get
			{
				return _blnHasCaption;
			}
			set
			{
				_blnHasCaption = value;
				if (_blnHasCaption == true)
				{
					_lblCaption.Text = _strCaption;
					_lblCaption.Visible = true;
				}
				else
				{
					_lblCaption.Text = "";
					_lblCaption.Visible = false;
				}
			}
		}

		public bool Resizable
		{
			get
			{
				return _resizable;
			}
			set
			{
				_resizable = value;
			}
		}

		public PopupType PopupType
		{
			get
			{
				return _popupType;
			}
			set
			{
				_popupType = value;
			}
		}

		public bool Shadow
		{
			get
			{
				return _blnShowShadow;
			}
			set
			{
				_blnShowShadow = value;
			}
		}

		/// <summary>
		/// Timer interval in milliseconds; zero or less turns animation off in both Animate and
		/// ShowPopupToControl.
		/// </summary>
		public int AnimationSpeed
		{
			get
			{
				return _intAnimSpeed;
			}
			set
			{
				_intAnimSpeed = value;
			}
		}

		/// <summary>
		/// Pixels added to the host's height (and width) on each timer tick.
		/// </summary>
		public int AnimationStep
		{
			get
			{
				return _intAnimStep;
			}
			set
			{
				_intAnimStep = value;
			}
		}

		public AnimationDirection AnimationDirection
		{
			get
			{
				return _uAnimDirection;
			}
			set
			{
				_uAnimDirection = value;
			}
		}

		public bool MouseDownHide
		{
			get
			{
				return _blnMouseDownHide;
			}
			set
			{
				_blnMouseDownHide = value;
			}
		}

		public Color BorderColor
		{
			get
			{
				return _clrBorderColor;
			}
			set
			{
				_clrBorderColor = value;
			}
		}

		/// <summary>
		/// True from ShowPopupToControl, which creates the subclass, until HidePopup nulls it.
		/// </summary>
		public bool IsPanelVisible
		{
			get
			{
				bool	retVal = false;

				if(_clsParentFormHandle != null)
				{
					retVal = true;
				}

				return retVal;
			}
		}

		public string SettingsKeyName
		{
			get
			{
				return _strSettingsKeyName;
			}
			set
			{
				_strSettingsKeyName = value;
			}
		}

		/// <summary>
		/// Builds the host on first use: a PopupControl for NoFocus, otherwise a PopupForm. Any
		/// host of the other kind is disposed. An existing host is reused while it matches
		/// PopupType.
		/// </summary>
		private void	CreatePopupHost()
		{
			try
			{
				// Rebuilds when no host exists, or when "type is NoFocus" and "host is the unbound
				// control" disagree; e.g. host is a PopupForm and PopupType becomes NoFocus: true
				// versus false, so a PopupControl replaces it.
				if(_cntrPopupHost == null || (_popupType == PopupType.NoFocus) != (_cntrPopupHost == _cntrUnboundPopup))
				{
					if(_popupType == PopupType.NoFocus)
					{
						if(_frmBoundPopup != null)
						{
							_frmBoundPopup.Dispose();
							_frmBoundPopup = null;
						}

						_cntrUnboundPopup = new PopupControl();
						_cntrUnboundPopup.ShowShadow = _blnShowShadow;
						_cntrPopupHost = _cntrUnboundPopup;
					}
					else
					{
						if(_cntrUnboundPopup != null)
						{
							_cntrUnboundPopup.Dispose();
							_cntrUnboundPopup = null;
						}

						_frmBoundPopup = new PopupForm();
						_frmBoundPopup.ShowShadow = _blnShowShadow;
						_cntrPopupHost = _frmBoundPopup;
					}
				}
			}
			catch(Exception)
			{
				throw;
			}
		}

		#region Overrides

		protected override void OnLoad(EventArgs e)
		{
			// Load form settings
			base.OnLoad(e);
			InitSettings();
		}

		#endregion

		/// <summary>
		/// Makes sure the key exists in the exe configuration (an empty value if new), saves and
		/// refreshes it, and leaves _config for OnResizeMouseUp; errors are swallowed.
		/// </summary>
		protected void	InitSettings()
		{
			try
			{
				if(_strSettingsKeyName == "")
				{
					return;
				}

				_config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
				if(_config.AppSettings.Settings[_strSettingsKeyName] == null)
				{
					_config.AppSettings.Settings.Add(_strSettingsKeyName, "");
				}
				_config.Save(ConfigurationSaveMode.Modified);
				ConfigurationManager.RefreshSection("appSettings");
			}
			catch(Exception)
			{

			}
		}

		/// <summary>
		/// Builds and shows the popup. The client is sized from the settings, then grown by the
		/// border, margin and caption sizes. The host is placed, and the client and this control
		/// are reparented into it. The parent form is watched, and the filter and resize grip are
		/// attached. Errors go to Errors.Handle.
		/// </summary>
		public void	ShowPopupToControl(Control clientControl, Control parentControl, int offsetLeft, int offsetTop, Position position, int resizableHandlerOffset)
		{
			try
			{
                // A BPopup cannot be the client of another popup; the call does nothing.
                if (clientControl is BPopup)
				{
					return;
				}

				CreatePopupHost();

				// Kept hidden while it is sized, positioned and filled, and shown only once
				// everything is in place.
				_cntrPopupHost.Visible = false;
				_frmParentForm = parentControl.FindForm();
				_cntrParent = parentControl;
				_cntrClient = clientControl;
				_intOffsetLeft = offsetLeft;
				_intOffsetTop = offsetTop;
				_position = position;
				_blnPopupShowing = true;
				// Only activation messages at first; WM_MOVING is added at the end, once the popup
				// is positioned.
				_clsParentFormHandle = new SubclassHWND();
				_clsParentFormHandle.AddMessage(Unmanaged.WM_ACTIVATEAPP);
				_clsParentFormHandle.AddMessage(Unmanaged.WM_NCACTIVATE);
				_clsParentFormHandle.AssignHandle(_frmParentForm.Handle);
				_clsParentFormHandle.NewMessage += new  NewMessageEventHandler(OnParentFormMessage) ;

				if(_popupType == PopupType.Bound)
				{
					_frmBoundPopup.FormBorderStyle = FormBorderStyle.None;
					_frmBoundPopup.ShowInTaskbar = false;
				}

				// These values are restored by HidePopup.
				_ptClientOrigLocation = _cntrClient.Location;
				_ptThisOrigLocation = Location;
				_clientOrigAnchor = _cntrClient.Anchor;
				_cntrClient.Anchor = AnchorStyles.None;
				_szClient = _cntrClient.Size;

				try
				{
					// A stored "320,240" resizes the client to 320x240; an empty or unparsable
					// value leaves the client's own size.
					string key = _strSettingsKeyName;

					if(key != "")
					{	
						InitSettings();
						if(_config.AppSettings.Settings[key] != null)
						{
							string value = _config.AppSettings.Settings[key].Value;
							
							if(value != "")
							{	
								string[] dimensions = value.Split(new char[] { ',' });
								_szClient.Width = int.Parse(dimensions[0]);
								_szClient.Height = int.Parse(dimensions[1]);
								_cntrClient.Size = _szClient;
							}
						}
					}
				}
				catch(Exception)
				{

				}
				// Frame thickness per side: the border pen, a one-pixel gap when needed, and the
				// internal-border pixel.
				short	intBorderPen = 0;
				short	intInternalPen = 0;
				short	sMarginRatio = 0;
					
				if(_clrInternalBorderColor != Color.Transparent)
				{
					sMarginRatio = 1;
					_penInt = new Pen(_clrInternalBorderColor);
				}

				switch(BorderStyle)
				{
					case BorderStyle.None:
						// A custom one-pixel border is painted only with BorderStyle.None and a
						// BorderColor; with no margin and no internal border, one gap pixel keeps
						// the client off the frame.
						if(_clrBorderColor != Color.Transparent)
						{
							intBorderPen = 1;
							if(sMarginRatio + _sMargins == 0)
							{
								intInternalPen = 1;
							}
							_pen = new Pen(_clrBorderColor);
							_brush = new SolidBrush(BackColor);
						}
						break;
					case BorderStyle.FixedSingle:
						intBorderPen = 1;
						break;
					case BorderStyle.Fixed3D:
						intBorderPen = 2;
						break;
				}

				// E.g. Fixed3D, margins 3, no internal border: 2*(2+3+0+0)=10, so a 200-wide
				// client needs a 210-wide host.
				_szClient.Width += 2 * (intBorderPen + _sMargins + intInternalPen + sMarginRatio);
				_szClient.Height += 2 * (intBorderPen + _sMargins + intInternalPen + sMarginRatio);

				// Caption height is the measured text height plus 2, raised to at least 12 plus
				// the offset; e.g. text 15 gives 17, but an offset of 8 lifts it to 20.
				if(_resizable == true || _blnHasCaption == true)
				{
					Graphics	gr = CreateGraphics();
					SizeF		sz;

					sz = gr.MeasureString(_strCaption, Font, Width);
							
					int	intCaptionHeight;

					intCaptionHeight = Convert.ToInt32(sz.Height) + 2;

					if(intCaptionHeight < cResizeHandleSize + resizableHandlerOffset)
					{
						intCaptionHeight = cResizeHandleSize + resizableHandlerOffset;
					}
				
					_lblCaption.Height = intCaptionHeight;
					_szClient.Height += intCaptionHeight;
					_lblCaption.Visible = _blnHasCaption;
				}

				_cntrPopupHost.Size = _szClient; // Set size to internalized form

				// Check visibility of client control
				_blnIsClientVisible = _cntrClient.Visible;
				_blnIsThisVisible = Visible;
				Visible = true;
				// Parenting to the desktop lets the host float outside the parent form's bounds.
				Unmanaged.SetParent(_cntrPopupHost.Handle, _hwndDesktop);


				// Needs the final _szClient, so it must follow all the size additions.
				PositionPopup();

				// Store old container
				if(_cntrClient.Parent != null)
				{
					_cntrOldParent = _cntrClient.Parent;
				}
				if(Parent != null)
				{
					_cntrThisOldParent = Parent;
				}						

				// Move client into this form
				Controls.Add(_cntrClient);
				_cntrPopupHost.Controls.Add(this);
				_thisDocStyle = Dock;
				if(AutoResizeClient == true)
				{
					Dock = DockStyle.Fill;
				}

				// Anchor client suitably to scroll within larger form if necessary
				_cntrClient.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
				// Set client to position within border
				_cntrClient.Location = new Point(intBorderPen + intInternalPen + _sMargins + sMarginRatio, intBorderPen + intInternalPen + _sMargins + sMarginRatio);

				_rcInternalBorder = new Rectangle(_cntrClient.Location.X - 1, _cntrClient.Location.Y - 1, _cntrClient.Size.Width + 1, _cntrClient.Size.Height + 1);

				// Place this at the origin of the popup host
				Location = new Point(0,0);	

				_cntrClient.Visible = true;
				try
				{
					_cntrClient.Refresh();
				}
				catch (System.Exception)
				{
				}

				// Starting size for the animation; OnTimer grows it back to _szClient.
				if(_intAnimSpeed > 0)
				switch (_uAnimDirection)
				{
					case AnimationDirection.TopToBottom:
						_cntrPopupHost.Height = 2;
						break;
					case AnimationDirection.TopLeftToBottomRight:
						_cntrPopupHost.Size = new Size(1, 1);
						break;
				}

				// Let the parent form own the popup form
				if(_popupType == PopupType.Bound)
				{
					_frmParentForm.AddOwnedForm(_frmBoundPopup);
				}

				// DropShow enabled
				_cntrPopupHost.Visible = true;
				
				// Do filtering on control handle messages
				if(_blnMouseDownHide == true)
				{
					// The filter raises CancelPopup, which reaches OnCancelPopup and hides unless
					// a subscriber cancels.
					filter = new MessageFilter();
					filter.CancelPopup += new PopupCancelEventHandler(OnCancelPopup);
					Application.AddMessageFilter(filter);
				
					if(_popupType == PopupType.Bound)
					{
						_frmBoundPopup.Show();
						_frmBoundPopup.Activate();
						filter.Popup = _frmBoundPopup;
					}
					else
					{
						filter.Popup = _cntrUnboundPopup;
					}
				}
				else
				{
					if(_popupType == PopupType.Bound)
					{
						_frmBoundPopup.Show();
						_frmBoundPopup.Activate();
					}
				}						

				//Ensure that the focus goes to the client and **not** to the form
				Focus();

				// Pumps messages until OnTimer sets Showing, so the method does not return
				// mid-animation.
				while(_uAnimState == AnimationState.Opening)
				{
					Application.DoEvents();
				}

				// Reset any internal resizing handler
				if(_resizable == true)
				{
					_pnlResizingPanel = new Panel();
                    if(_imgBackgroundImage == null)
                    {
                        _imgBackgroundImage = Global.gimgResize;
                    }

					_pnlResizingPanel.BackgroundImage = _imgBackgroundImage;
					_pnlResizingPanel.BackColor = BackColor;
					_pnlResizingPanel.Cursor = Cursors.SizeNWSE;
					// Grip placed 12 pixels plus the offset and border in from the host's
					// bottom-right; the anchor keeps it there as the host resizes.
					_pnlResizingPanel.SetBounds(_szClient.Width - (12 + resizableHandlerOffset + intBorderPen), _szClient.Height - (12 + resizableHandlerOffset + intBorderPen), 12, 12);
					_pnlResizingPanel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
					
					// Add to Form
					_pnlResizingPanel.Parent = _cntrPopupHost;
					_pnlResizingPanel.BringToFront();
					
					// Register Handlers
					_pnlResizingPanel.MouseUp += new MouseEventHandler(OnResizeMouseUp);
					_pnlResizingPanel.MouseDown += new MouseEventHandler(OnResizeMouseDown);
					_pnlResizingPanel.MouseMove += new MouseEventHandler(OnResizeMouseMove);
				}

				if(_clsParentFormHandle != null)
				{
					// From now on, parent form moves reposition the popup through
					// OnParentFormMessage.
					_clsParentFormHandle.AddMessage(Unmanaged.WM_MOVING);
				}
			}
			catch(Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ErrorTypes.Application, "", false, false);
			}
		}

		/// <summary>
		/// Sets Opening (which disposes any earlier timer) and starts a fresh timer that drives
		/// OnTimer until the host reaches full size.
		/// </summary>
		public void	Animate()
		{
			try
			{
				if(_intAnimSpeed > 0)
				{
					SetAnimationStatus(AnimationState.Opening);
					_tmrAnimate = new System.Windows.Forms.Timer();
					_tmrAnimate.Tick += new EventHandler(OnTimer);
					_tmrAnimate.Interval = _intAnimSpeed;
					_tmrAnimate.Start();
				}
			}
			catch(Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Every state change stops and disposes the current timer, so reaching Showing ends the
		/// animation.
		/// </summary>
		protected void		SetAnimationStatus(AnimationState status)
		{
			_uAnimState = status;
			if(_tmrAnimate != null)
			{
				_tmrAnimate.Stop();
				_tmrAnimate.Dispose();
			}
		}

		protected void	OnTimer(Object sender, EventArgs e)
		{
			try
			{
				// Resize to target value
				switch(_uAnimState)
				{
					case AnimationState.Opening:
						switch (_uAnimDirection)
						{
							case AnimationDirection.TopToBottom:

								// E.g. target 100, step 15, starting at 2: 17, 32, 47, 62, 77, 92;
								// then 92 > 85, so the height snaps to 100 and the state becomes
								// Showing.
								if(_cntrPopupHost.Height <= _szClient.Height - _intAnimStep)
								{
									_cntrPopupHost.Height = _cntrPopupHost.Height + _intAnimStep;
								}
								else
								{
									_cntrPopupHost.Height = _szClient.Height;
									SetAnimationStatus(AnimationState.Showing);
								}
								break;
							case AnimationDirection.TopLeftToBottomRight:

								int	intHeight;

								if(_cntrPopupHost.Height <= _szClient.Height - _intAnimStep)
								{
									intHeight = _cntrPopupHost.Height + _intAnimStep;
								}
								else
								{
									intHeight = _szClient.Height;
								}

								int	intWidth;

								if(_cntrPopupHost.Width <= _szClient.Width - _intAnimStep)
								{
									intWidth = _cntrPopupHost.Width + _intAnimStep;
								}
								else
								{
									intWidth = _szClient.Width;
								}

								// Width and height step independently; each snaps to its target
								// when less than one step remains.
								_cntrPopupHost.SetBounds(_ptCntrLocation.X, _ptCntrLocation.Y, intWidth, intHeight);
								Update();
								
								// Finishes only when both dimensions have reached the target.
								if(intWidth >= _szClient.Width)
									if(intHeight >= _szClient.Height)
									{
										SetAnimationStatus(AnimationState.Showing);
									}
								break;
						}
						break;
					case AnimationState.Closing:
						break;
					case AnimationState.Showing:
						break;
				}
			}
			catch(Exception)
			{
				throw;
			}
		}
		public	void	HidePopup()
		{
			try
			{
                // Returns early when not shown, so repeated cancel messages or calls do no harm.
                if(Visible == false || _blnPopupShowing == false)
                {
                    return;
                }
				_blnPopupShowing = false;

				_cntrPopupHost.Visible = false;
				_cntrClient.Visible = false;
				// All PopupCancel subscribers are dropped, so handlers must subscribe again before
				// the next show.
				if(_popupCancel != null)
				{
					_popupCancel = null;
				}

				if(_clsParentFormHandle != null)
				{
					_clsParentFormHandle.ReleaseHandle();
					_clsParentFormHandle.NewMessage -= new NewMessageEventHandler(OnParentFormMessage);
					_clsParentFormHandle = null;
				}

				if(filter != null)
				{
					Application.RemoveMessageFilter(filter);
					filter.Dispose();
					filter = null;
				}
				
				// Returns the client to its saved container, location, anchor and visibility.
				if(_cntrOldParent != null)
				{
					_cntrOldParent.Controls.Add(_cntrClient);
					_cntrClient.Location = _ptClientOrigLocation;
					_cntrClient.Anchor = _clientOrigAnchor;
					_cntrClient.Visible = _blnIsClientVisible;
					_cntrOldParent = null;
				}
				// Without a saved parent, this control is detached instead.
				if(_cntrThisOldParent != null)
				{
					_cntrThisOldParent.Controls.Add(this);
				}
				else
				{
					this.Parent = null;
				}

				this.Location = _ptThisOrigLocation;
				this.Visible = _blnIsThisVisible;

				if(AutoResizeClient == true)
				{
					Dock = _thisDocStyle;
				}

				_cntrThisOldParent = null;
                // Gives activation back to the form of the control the popup was shown against.
                Form frmParentForm = _cntrParent.FindForm();

                if (frmParentForm != null)
                {
                    frmParentForm.Activate();
                }
			}
			catch(Exception)
			{

			}
		}

		/// <summary>
		/// Computes the host's screen location from the parent's screen origin. E.g. Bottom with
		/// the parent at (100,200), height 20 and zero offsets gives (100,220). BottomRight and
		/// TopRight align the right edges, and Left puts the popup at the parent's right edge,
		/// level with its top. Other values leave it at the parent's origin.
		/// </summary>
		private	void	PositionPopup()
		{
			try
			{
				Point	pt = _cntrParent.PointToScreen(new Point(0, 0));

				switch (_position)
				{
					case Position.Bottom:
						pt.Offset(_intOffsetLeft, _cntrParent.Height + _intOffsetTop);
						break;
					case Position.BottomLeft:
						pt.Offset(_intOffsetLeft, _cntrParent.Height + _intOffsetTop);
						break;
					case Position.BottomRight:
						pt.Offset(_cntrParent.Width - _szClient.Width + _intOffsetLeft, _cntrParent.Height + _intOffsetTop);
						break;
					case Position.Top:
						pt.Offset(_intOffsetLeft, -_szClient.Height + _intOffsetTop);
						break;
					case Position.TopLeft:
						pt.Offset(_intOffsetLeft, -_szClient.Height + _intOffsetTop);
						break;
					case Position.TopRight:
						pt.Offset(_cntrParent.Width - _szClient.Width - _intOffsetLeft, -_szClient.Height + _intOffsetTop);
						break;
					case Position.Left:
						pt.Offset(_cntrParent.Width + _intOffsetLeft, _intOffsetTop);
						break;
				}

				_ptCntrLocation = pt;
				_rcWorkingArea = Screen.GetWorkingArea(_ptCntrLocation);

				// When the popup would run past the bottom of the working area, it is flipped
				// above the parent control, but only if it then still starts inside the working area.
				if(_ptCntrLocation.Y + _szClient.Height > _rcWorkingArea.Bottom)
				{
					int	intParentTop = _cntrParent.PointToScreen(new Point(0, 0)).Y;

					if(intParentTop - _szClient.Height >= _rcWorkingArea.Top)
					{
						_ptCntrLocation.Y = intParentTop - _szClient.Height;
					}
				}
				
				// Clamps the right edge against the working area's right edge.
				if(_ptCntrLocation.X + _szClient.Width > _rcWorkingArea.Right)
				{
					// E.g. working area right 1920, width 300, x 1700: 2000 > 1920, so x becomes
					// 1620.
					_ptCntrLocation.X = _rcWorkingArea.Right - _szClient.Width;
				}

				_cntrPopupHost.Location = _ptCntrLocation;
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Ends the drag and stores the client's (not the host's) size as "width,height", matching
		/// what ShowPopupToControl reads back before adding the frame sizes again. It relies on
		/// _config set by InitSettings; failures are swallowed.
		/// </summary>
		private void	OnResizeMouseUp(object sender, MouseEventArgs e)
		{
			_blnResizing = false;

			_cntrPopupHost.Update();
			Update();

			try
			{
				string	strKeyName = _strSettingsKeyName;

				if(strKeyName == "")
				{
					return;
				}

				KeyValueConfigurationElement	element = _config.AppSettings.Settings[strKeyName];

				element.Value = _cntrClient.Width.ToString() + "," + _cntrClient.Height.ToString();

				_config.Save(ConfigurationSaveMode.Modified);
				ConfigurationManager.RefreshSection("appSettings");
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// The grip moves with the host's bottom-right corner, so the pointer's offset from the
		/// mouse-down point is just the new motion. The client follows through its anchors or this
		/// control's Fill dock.
		/// </summary>
		private void	OnResizeMouseMove(object sender, MouseEventArgs e)
		{
			if (_blnResizing == true)
			{
				try
				{
					Size sz = _cntrPopupHost.Size;

					sz.Width += (e.X - _intX);
					sz.Height += (e.Y - _intY);
					_cntrPopupHost.Size = sz;
					Update();

					_rcInternalBorder = new Rectangle(_cntrClient.Location.X - 1, _cntrClient.Location.Y - 1, _cntrClient.Size.Width + 1, _cntrClient.Size.Height + 1);
				}
				catch{}
			}
		}

		private void	OnResizeMouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button starts a drag.
			if(e.Button == MouseButtons.Left)
			{
				_blnResizing = true;
				_intX = e.X;
				_intY = e.Y;

			}
		}

		/// <summary>
		/// A subscriber may set CancelMsg to true to keep the popup open; otherwise it is hidden.
		/// </summary>
		private	void	OnCancelPopup(ref bool CancelMsg)
		{
			if(_popupCancel != null)
			{
				_popupCancel(ref CancelMsg);
			}

			if(CancelMsg == false)
			{
				HidePopup();
			}
		}

		/// <summary>
		/// Handles messages from the subclassed parent form.
		/// </summary>
		private void	OnParentFormMessage(object sender, ref SubclassEventArgs e)
		{
			Message m = e.Msg;

			switch(m.Msg)
			{
				case Unmanaged.WM_ACTIVATEAPP:
					
					int i;

					WndProc(ref m);
					switch(m.WParam.ToInt32())
					{
						// wParam 0 means the application is being deactivated; the popup is
						// cancelled, and if it really closed the form is told to draw as inactive.
						case 0:
							if(_blnPopupShowing)
							{		

								bool	blnCancelMsg = false;
								OnCancelPopup(ref blnCancelMsg);
								if(blnCancelMsg == false)
								{
									i = Unmanaged.PostMessage(_frmParentForm.Handle, Unmanaged.WM_NCACTIVATE, 0, IntPtr.Zero);
								}
							}
							break;
					}
					break;
				case Unmanaged.WM_MOVING:
					// Keeps the popup attached to the parent control while the form is dragged.
					PositionPopup();
					WndProc(ref m);
					break;
				case Unmanaged.WM_NCACTIVATE:
					if(_blnPopupShowing)
					{
                        // While the popup shows, a deactivation of the form's frame is answered by
                        // forcing the active state, so the form's caption does not look inactive.
                        if (m.WParam.ToInt32() == 0)
                        {
                            i = Unmanaged.SendMessage(_frmParentForm.Handle, Unmanaged.WM_NCACTIVATE, 1, IntPtr.Zero);
                        }
					}
					break;
			}
		}
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void		InitializeComponent()
		{
			_lblCaption = new Label();
			this.SuspendLayout();

			_lblCaption.BackColor = System.Drawing.Color.Transparent;
			_lblCaption.Dock = DockStyle.Bottom;
			_lblCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			_lblCaption.Location = new System.Drawing.Point(0, 96);
			_lblCaption.Name = "label";
			_lblCaption.Size = new System.Drawing.Size(131, 13);
			_lblCaption.TabIndex = 0;
			_lblCaption.Visible = false;

			this.Controls.Add(_lblCaption);
			this.Name = "";
			this.Size = new System.Drawing.Size(131, 109);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Custom painting only when ShowPopupToControl created _pen (BorderStyle.None plus a
		/// BorderColor): fill with BackColor, one-pixel outer frame, then the inner frame.
		/// </summary>
		protected override void		OnPaintBackground(PaintEventArgs e)
		{
			if(_pen != null)
			{
				e.Graphics.FillRectangle(_brush, 0, 0, Width, Height);
				e.Graphics.DrawRectangle(_pen, 0, 0, Width - 1, Height - 1);
				if(_penInt != null)
				{
					e.Graphics.DrawRectangle(_penInt, _rcInternalBorder);
				}
			}
			else
			{
				base.OnPaintBackground(e);
			}
		}
		#endregion
	}

	#region Unmanaged Class

	/// <summary>
	/// Window style and message constants plus user32 imports used by the popup code.
	/// </summary>
	public class Unmanaged
	{
		#region Constants
		#region Window style constants
		
		public const int WS_EX_TOOLWINDOW = 0x00000080;
		public const int WS_EX_NOACTIVATE = 0x08000000;
		public const int WS_EX_TOPMOST = 0x00000008;
		public const int CS_DROPSHADOW = 0x00020000;
		#endregion

		#region Combo constants
		public const int CB_SHOWDROPDOWN = 0x014F;
		#endregion

		#region Window Message constants
		public const int WM_NCHITTEST = 0x0084;
		public const int WM_MOVING = 0x0216;
		public const int WM_COMMAND = 0x0111;
		public const int WM_MOVE = 0x0003;
		public const int WM_ACTIVATEAPP = 0x001C;
		public const int WM_NCACTIVATE = 0x0086;
		/// <summary>
		/// Return value for WM_NCHITTEST that makes a window pass mouse input to what lies
		/// underneath.
		/// </summary>
		public const int HTTRANSPARENT = -1;
		public const int WM_LBUTTONDOWN = 0x0201; //left mouse button
		public const int WM_RBUTTONDOWN = 0x0204; //right mouse button
		public const int WM_MBUTTONDOWN = 0x0207; //middle mouse button
		public const int WM_NCLBUTTONDOWN = 0x00A1; //left mouse button
		public const int WM_NCRBUTTONDOWN = 0x00A4; //right mouse button
		public const int WM_NCMBUTTONDOWN = 0x00A7; //middle mouse button
		
		#endregion

		#endregion
		#region Unmanaged code
		[DllImport("user32", EntryPoint="SetParent")]			
		public static extern int SetParent(nint hWndChild, nint hWndNewParent );
		[DllImport("user32", EntryPoint="GetParent")]			
		public static extern nint GetParent(nint hWndChild);
		[DllImport("user32", EntryPoint="ShowWindow")]			
		public static extern int ShowWindow(nint hWnd, int nCmdShow );
		[DllImport("user32.dll", EntryPoint="GetDesktopWindow")]
		public static extern nint GetDesktopWindow();
		[DllImport("User32.Dll", EntryPoint="IsChild")]
		private static extern int IsChild(nint p0);

		/// <summary>
		/// PostMessage queues the message and returns at once; SendMessage waits for the window to
		/// process it.
		/// </summary>
		[DllImport("user32", EntryPoint="PostMessage", CharSet=CharSet.Auto)]			
		public static extern int PostMessage(nint handle, int msg, int wParam, nint lParam);
		[DllImport("user32", EntryPoint="SendMessage", CharSet=CharSet.Auto)]			
		public static extern int SendMessage(nint handle, int msg, int wParam, nint lParam);

		[DllImport("user32.dll", EntryPoint="ReleaseCapture")]			
		public static extern bool ReleaseCapture();
		#endregion
	}
	#endregion

	#region SubclassEventArgs

	/// <summary>
	/// Wraps the Message seen by the subclass; Msg is settable so a handler that gets it by ref can
	/// replace it.
	/// </summary>
	public class SubclassEventArgs : EventArgs
	{		
		private	Message	_msg;

		public SubclassEventArgs(Message msg)
		{
			_msg = msg;
		}

		public Message Msg
		{
			get{return _msg;}
			set{_msg = value;}
		}
	}

	#endregion
}

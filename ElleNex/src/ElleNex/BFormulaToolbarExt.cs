/*
 * Attaches a small square mark and a hover toolbar to an existing editor control, and can overlay
 * that editor with a hyperlink showing a formula name. SetFormulaEditor must run before anything
 * else: it stores the editor, sorts it into a kind that decides where the mark sits near its
 * top-right corner, and subscribes to the editor's mouse, focus and dispose events. When the
 * pointer enters a narrow strip at the editor's right edge, ShowToolbar opens a popup holding this
 * control and its toolbar, or only a hand cursor appears when ShowToolbarOnMouseMove is false.
 * Leaving the editor or this control, clicking a toolbar button, or the one-second timer finding
 * the pointer outside both popup and editor closes the popup. Button clicks reach callers through
 * FormulaButtonClick.
 */
namespace ElleNex
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
    using System.Security.Permissions;

	using ZalriLor;
	using Col;
	using FilterComponents;
    using DevExpress.XtraEditors;
    using DevExpress.Skins;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.ViewInfo;

    public partial class BFormulaToolbarExt : DevExpress.XtraEditors.XtraUserControl, IFormulaButton
    {


        #region ... Vars ...

        /// <summary>
        /// Foreground color read from the editor in SetFormulaEditor, or from a BFilterDate's own
        /// ForeColor when the editor is one.
        /// </summary>
        protected System.Drawing.Color _clrFore;

        /// <summary>
        /// The popup currently shown, or null. HideToolbar and ShowToolbar(true) reset it to null,
        /// so the next show builds a fresh popup.
        /// </summary>
        protected BPopup popup;
        /// <summary>
        /// Editor kind chosen in SetFormulaEditor. It decides how the mark's top offset and right
        /// inset are computed.
        /// </summary>
        protected enControlType _controlType;

        protected System.Windows.Forms.Control _cntrFormulaEditor;
        protected Shape _shape;
        /// <summary>
        /// True when the editor's right side is treated as holding a vertical scroll bar. In that
        /// case both the mark and the mouse hot zone are moved left by
        /// SystemInformation.VerticalScrollBarWidth.
        /// </summary>
        protected bool _blnHasScrolBar;
        /// <summary>
        /// When false, hovering the hot zone only turns the cursor into a hand and no popup opens.
        /// </summary>
        protected bool _blnShowToolbarOnMouseMove = true;

        /// <summary>
        /// Gap in pixels between the mark and the editor's right inset. It is also the fallback top
        /// offset.
        /// </summary>
        protected const short cMarkOffset = 3;
        /// <summary>
        /// Side length in pixels of the square mark.
        /// </summary>
        protected const short cMarkSize = 5;

        private BToolStrip cobjToolbar;

        public event FormulaButtonEventHandler FormulaButtonClick;
        public event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction;

        /// <summary>
        /// Created by RestartTimer with a 1000 ms interval. A System.Timers.Timer raises Elapsed on
        /// a thread-pool thread, which is why the checks it drives marshal to the UI thread.
        /// </summary>
        protected System.Timers.Timer hideTimer;

        /// <summary>
        /// Hyperlink overlay that covers the editor while FormulaName is non-empty, and null
        /// otherwise.
        /// </summary>
        private DevExpress.XtraEditors.HyperLinkEdit _linkEdit;

		private string strFormulaName = "";
        #endregion

        #region ... Constructors ...

        /// <summary>
        /// Builds the toolbar from the designer code. When useDefault is true, it also fills the
        /// toolbar with the default buttons.
        /// </summary>
        public BFormulaToolbarExt( bool useDefault )
        {
			InitializeComponent();
            if ( useDefault ) SetDefaultToolbar();
        }

        /// <summary>
        /// Does not run InitializeComponent, so Toolbar stays null until it is assigned. It must be
        /// set before AddButton or AddSeparator is used.
        /// </summary>
        public BFormulaToolbarExt()
        {
        }

        #endregion

        #region ... Properties ...

        public BToolStrip Toolbar
        {
            get { return cobjToolbar; }
            set { cobjToolbar = value; }
        }

        /// <summary>
        /// Obtiene o establece el la formula dinamica
        /// pintar el elemento segun la formula dinamica
        /// </summary>
        public string FormulaName
        {
            get { return strFormulaName; }
            set
            {
                strFormulaName = value;
                // Paint uses the mark and the editor stored by SetFormulaEditor. Before that call
                // it fails inside its own catch: the name is kept, but nothing is drawn.
                Paint();
            }
        }


        public bool ShowToolbarOnMouseMove
        {
            get { return _blnShowToolbarOnMouseMove; }
            set { _blnShowToolbarOnMouseMove = value; }
        }

        /// <summary>
        /// Gets or sets formula editor.
        /// </summary>
        public System.Windows.Forms.Control FormulaEditor
        {
            get { return _cntrFormulaEditor; }
            set { _cntrFormulaEditor = value; }
        }

        #endregion

        #region ... Methods ...

        /// <summary>
        /// Creates an image-only button whose magenta pixels are treated as transparent and appends
        /// it to Toolbar. The button is wired to tcmdButton_Click, so a click closes the popup and
        /// raises FormulaButtonClick with this button as sender.
        /// </summary>
        public System.Windows.Forms.ToolStripButton AddButton( System.Drawing.Image image, string name, string text )
        {
            System.Windows.Forms.ToolStripButton cobjResult = null;

            try
            {
                cobjResult = new System.Windows.Forms.ToolStripButton();
                cobjResult.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                cobjResult.Image = image;
                cobjResult.Name = name;
                cobjResult.Text = text;
                cobjResult.ImageTransparentColor = System.Drawing.Color.Magenta;
                cobjResult.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                cobjResult.Click += new System.EventHandler(this.tcmdButton_Click);

                this.Toolbar.Items.Add( cobjResult );
            }
            catch ( Exception exp )
            {
                // The exception is rethrown unchanged, so a null Toolbar reaches the caller.
                throw;
            }

            return cobjResult;
        }

        /// <summary>
        /// Failures are rethrown rather than reported, so the result is never false.
        /// </summary>
        public bool AddSeparator()
        {
            bool blnResult = false;

            try
            {
                this.Toolbar.Items.Add( new System.Windows.Forms.ToolStripSeparator() );
                blnResult = true;
            }
            catch ( Exception exp )
            {
                throw;
            }

            return blnResult;
        }

        /// <summary>
        /// Adds two buttons, a separator and a third button, with names and captions taken from the
        /// string table. Any failure is swallowed, and buttons added before it stay on the toolbar.
        /// </summary>
        public void SetDefaultToolbar()
        {
            try
            {
                System.Windows.Forms.ToolStripButton cobjButtonAppend =
                    AddButton(
                        ToolStripIcons.Expression16x16,
                        Globals.ConvertString.GetStr( 6478 ),
                        Globals.ConvertString.GetStr( 6511 ) );
                System.Windows.Forms.ToolStripButton cobjButtonFunctions =
                    AddButton(
                        ToolStripIcons.Function16x16,
                        Globals.ConvertString.GetStr( 6556 ),
                        Globals.ConvertString.GetStr( 6593 ) );
                AddSeparator();

                AddButton(
                                                                           ToolStripExtraIcons.Alias,
                                                                           Globals.ConvertString.GetStr( 6624 ),
                                                                           Globals.ConvertString.GetStr( 6645 ) );
            }
            catch ( Exception exp )
            {}
        }

        #endregion

        #region ... Events ...

        protected void FormulaEditor_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
        {
            try
            {
                // Mouse coordinates are relative to the control raising the event. The overlay
                // hyperlink sits at 0,0 with the editor's full size, so the same arithmetic also
                // fits its events.
                int intWidth = _cntrFormulaEditor.Width;
                if ( this._blnHasScrolBar )
                {
                    intWidth = _cntrFormulaEditor.Width - SystemInformation.VerticalScrollBarWidth;
                }

                // Example: an editor 200 pixels wide with a 17 pixel scroll bar gives intWidth 183
                // and a zone start of 171. The popup therefore opens for X from 172 to 183.
                int intShowZoneStart = intWidth - 12;

                // The vertical test lets the pointer go up to 4 pixels below the editor's height.
                if ( e.X > intShowZoneStart &&
                    e.X <= intWidth &&
                    e.Y < _cntrFormulaEditor.Height + 4 )
                {
                    if ( _blnShowToolbarOnMouseMove )
                    {
                        ShowToolbar( false );
                    }
                    else
                    {
                        _cntrFormulaEditor.Cursor = Cursors.Hand;
                    }
                }
                else
                {
                    // Outside the zone the cursor is set back to the arrow, and only when it
                    // differs, so repeated moves do not reassign it.
                    if ( _cntrFormulaEditor.Cursor != Cursors.Arrow )
                    {
                        _cntrFormulaEditor.Cursor = Cursors.Arrow;
                    }
                }
            }
            catch ( Exception exp )
            {

            }
        }

        /// <summary>
        /// Calls this class's own Dispose, which only hides the popup and unhooks the editor
        /// events.
        /// </summary>
        protected void FormulaEditor_Disposed( object sender, EventArgs e )
        {
            Dispose();
        }

        /// <summary>
        /// Losing focus closes the popup.
        /// </summary>
        protected void FormulaEditor_Leave( object sender, EventArgs e )
        {
            HideToolbar();
        }

        /// <summary>
        /// Does nothing when no popup is open. Clearing the field makes the next ShowToolbar build
        /// a new popup.
        /// </summary>
        protected void HideToolbar()
        {
            try
            {
                if ( popup != null )
                {
                    popup.Hide();
                    popup = null;
                }
            }
            catch ( Exception exp )
            {
            }
        }

        /// <summary>
        /// Off the UI thread, the call is posted back with BeginInvoke and returns at once. With
        /// hide true, an existing popup is always closed and rebuilt. With hide false, a visible
        /// popup is left as is, while a popup that exists but is hidden is replaced. The new popup
        /// takes its back color from this control and its fore color from the current skin's
        /// text-border element.
        /// </summary>
        protected virtual void ShowToolbar( bool hide )
        {
            try
            {
                if ( this._cntrFormulaEditor.InvokeRequired )
                {
                    this.BeginInvoke(
                        (MethodInvoker)delegate { ShowToolbar( hide ); } );
                    return;
                }


                if ( popup != null )
                {
                    if ( hide )
                    {
                        popup.Hide();
                        popup = null;
                    }
                    else
                    {
                        if ( popup.Visible )
                            return;
                    }
                }

                popup = new BPopup( PopupType.NoFocus );
                popup.CaptureMouse = true;
                popup.StayOnTop = false;

                Skin skn = CommonSkins.GetSkin( this.LookAndFeel );
                popup.BackColor = this.BackColor;

                popup.BorderStyle = BorderStyle.None;
                popup.ForeColor = skn[ CommonSkins.SkinTextBorder ].Color.ForeColor;
                popup.PositionUnderlined = false;

                // Shows this control, and with it the toolbar, as the popup content, placed
                // against the editor's top-right corner.
                popup.ShowPopupToControl( this, this._cntrFormulaEditor,
                          0, 2, Position.TopRight, 1 );
				PreventWmNcEnter( this );
            }
            catch ( Exception exp )
            {
            }
        }

        /// <summary>
        /// Unhooks TimeEvent, stops the timer and drops it, so the next RestartTimer builds a new
        /// one. When no timer exists, both steps fail inside their catches and nothing changes.
        /// </summary>
        protected void StopTimer()
        {
            try
            {
                //timer
                try
                {
                    this.hideTimer.Elapsed -= new System.Timers.ElapsedEventHandler( this.TimeEvent );
                }
                catch ( Exception exp )
                {}

                this.hideTimer.Stop();
                this.hideTimer = null;
            }
            catch ( Exception exp )
            {}
        }

        /// <summary>
        /// Creates the 1000 ms timer on first use. Otherwise it stops and restarts it, so a full
        /// second is counted again from now.
        /// </summary>
        protected void RestartTimer()
        {
            try
            {
                if ( this.hideTimer == null )
                {
                    this.hideTimer = new System.Timers.Timer();
                    this.hideTimer.Elapsed += new System.Timers.ElapsedEventHandler( this.TimeEvent );
                    this.hideTimer.Interval = 1000;
                }
                else
                {
                    this.hideTimer.Stop();
                }
                this.hideTimer.Start();
            }
            catch ( Exception exp )
            {}
        }

        /// <summary>
        /// Sets isOut to true only when the screen cursor lies outside the editor's client
        /// rectangle converted to screen coordinates. With no editor it stays false.
        /// </summary>
        protected void IsMousePositionOutEditor( ref bool isOut )
        {
            isOut = false;

            if ( _cntrFormulaEditor == null )
            {
                return;
            }

            if ( this._cntrFormulaEditor.InvokeRequired )
            {
                _cntrFormulaEditor.Invoke( new MousePositionCheck( IsMousePositionOutEditor ),
                                          new object[] { isOut } );
                return;
            }

            try
            {
                Point pt = Control.MousePosition;
                System.Drawing.Region EditorRegion = new Region( _cntrFormulaEditor.RectangleToScreen( _cntrFormulaEditor.ClientRectangle ) );
                if ( !EditorRegion.IsVisible( pt ) )
                {
                    isOut = true;
                }
            }
            catch ( Exception exp )
            {}
        }

        /// <summary>
        /// Runs on the popup's thread and does nothing when no popup exists. It tests the cursor
        /// first against the popup and then against the editor. When the cursor is outside both, it
        /// closes the popup and stops the timer. Otherwise it sets AutoReset back to true, so the
        /// timer keeps firing every second.
        /// </summary>
        protected void IsMousePositionOutPopup()
        {
            if ( popup == null )
            {
                return;
            }

            if ( this.popup.InvokeRequired )
            {
                this.popup.Invoke( new MethodInvoker( this.IsMousePositionOutPopup ) );
                return;
            }

            bool blnOut = true;
            try
            {
                // If the popup was cleared by the time this runs, the toolbar is hidden and this
                // control's MouseLeave is raised.
                if ( popup == null )
                {
                    HideToolbar();
                    this.OnMouseLeave( new EventArgs() );
                }
                else
                {
                    Point pt = Control.MousePosition;
                    // The popup's client rectangle is compared with the cursor converted into
                    // popup client coordinates, so both are in the same space.
                    Region popRegion = new Region( popup.ClientRectangle );

                    if ( popRegion.IsVisible( popup.PointToClient( pt ) ) )
                    {
                        blnOut = false;
                    }

                    if ( blnOut )
                    {
                        this.IsMousePositionOutEditor( ref blnOut );
                    }

                    if ( blnOut )
                    {
                        HideToolbar();
                        hideTimer.Stop();
                    }
                    else
                    {
                        hideTimer.AutoReset = true;
                    }
                }
            }
            catch ( Exception exp )
            {
            }
        }

        /// <summary>
        /// AutoReset is turned off before the check, so the timer stops after this tick unless
        /// IsMousePositionOutPopup finds the pointer still over the popup or the editor and turns
        /// it back on.
        /// </summary>
        public void TimeEvent( object source, System.Timers.ElapsedEventArgs e )
        {
            try
            {
                hideTimer.AutoReset = false;
                IsMousePositionOutPopup();
            }
            catch ( Exception exp )
            {}
        }


        protected void FormulaEditor_Enter( object sender, System.EventArgs e )
        {
        }

        /// <summary>
        /// Closes the popup when the pointer leaves this control.
        /// </summary>
        protected void this_MouseLeave( object sender, System.EventArgs e )
        {
            HideToolbar();
        }

        /// <summary>
        /// The popup is hidden before handlers run. Any exception thrown by a FormulaButtonClick
        /// handler is swallowed here.
        /// </summary>
        protected void tcmdButton_Click( object sender, System.EventArgs e )
        {
            try
            {
                HideToolbar();

                if ( FormulaButtonClick != null )
                {
                    FormulaButtonClick( sender, new FormulaButtonEventArgs( sender ) );
                }
            }
            catch ( Exception exp )
            {}
        }
        #endregion

        #region ... Disposable ...

        /// <summary>
        /// Removes the handlers that SetFormulaEditor added and forgets the editor. Removing with
        /// new delegate instances works because delegates to the same method on the same target
        /// compare equal.
        /// </summary>
        public void Dispose()
        {
            HideToolbar();
            if ( _cntrFormulaEditor != null )
            {
                _cntrFormulaEditor.Disposed -= new System.EventHandler( this.FormulaEditor_Disposed );
                _cntrFormulaEditor.MouseMove -= new System.Windows.Forms.MouseEventHandler( FormulaEditor_MouseMove );
                _cntrFormulaEditor.Enter -= new System.EventHandler( FormulaEditor_Enter );
                _cntrFormulaEditor.Leave -= new System.EventHandler( FormulaEditor_Leave );
                _cntrFormulaEditor = null;
            }
        }

		#endregion

		#region ... dynamic elements ...
		/// <summary>
		/// Shows the mark only while FormulaName is non-empty. A non-empty name places a
		/// HyperLinkEdit the size of the editor over it with the name as text. An empty name
		/// removes any existing overlay. Returns true when every step ran, and false when an
		/// exception was swallowed.
		/// </summary>
		private bool Paint()
		{
			bool blnResult = false;
			try
			{
				bool blnPaint = !string.IsNullOrEmpty( strFormulaName );
				_shape.Visible = blnPaint;
				if ( blnPaint )
				{
					// A new overlay is created on every non-empty set after removing an earlier
					// one, so setting the name twice leaves a single link.
					if ( _linkEdit != null )
					{
						this._linkEdit.MouseMove -= new MouseEventHandler( FormulaEditor_MouseMove );
						_cntrFormulaEditor.Controls.Remove( _linkEdit );
					}
					_linkEdit = new HyperLinkEdit();
					_cntrFormulaEditor.Controls.Add( _linkEdit );

					_linkEdit.SetBounds( 0, 0, _cntrFormulaEditor.Width, _cntrFormulaEditor.Height );
					_linkEdit.Text = strFormulaName;

					this._linkEdit.BringToFront();
					// The overlay is brought to the front first and the mark after it, so the mark
					// stays drawn on top of the link.
					this._shape.BringToFront();
					// The overlay covers the editor, so the editor itself no longer gets mouse
					// moves there. Hooking the same handler on the link keeps the hot zone
					// working.
					this._linkEdit.MouseMove += new MouseEventHandler( FormulaEditor_MouseMove );
				}
				else if ( _linkEdit != null )
				{
					this._linkEdit.MouseMove -= new MouseEventHandler( FormulaEditor_MouseMove );
					_cntrFormulaEditor.Controls.Remove( _linkEdit );
					_linkEdit = null;
				}

				// Inside a BFilter.Item, the Additional internal control is visible only while no
				// name is set. For example, FormulaName "X" hides it and "" shows it again.
				if ( _cntrFormulaEditor.Parent is BFilter.Item )
				{
					BFilter.Item itTmp = ( BFilter.Item )_cntrFormulaEditor.Parent;
					itTmp.SetInternalControlStateVisible( BFilter.ControlInternalType.Additional, !blnPaint );
				}

				blnResult = true;

			}
			catch ( Exception exp )
			{

			}

			return blnResult;
		}
		#endregion

		#region ... others ...
		/// <summary>
		/// Stores the editor, builds the hidden mark and classifies the editor by type, with the
		/// first matching test winning. It then places the mark inside the editor and subscribes to
		/// its mouse, focus and dispose events.
		/// </summary>
		public void SetFormulaEditor( System.Windows.Forms.Control cntr )
        {
            try
            {
                int intCaptionSize = 0;
                int intTopMark = 0;

                _cntrFormulaEditor = cntr;

                _shape = new Shape();
                _shape.ForeColor = ColorSkinDefaults.cllSkinHeaderBackground;
                _shape.BackColor = ColorSkinDefaults.cllSkinHeaderBackground;
                _shape.Size = new System.Drawing.Size( cMarkSize, cMarkSize );
                _shape.Type = Shape.ShapeType.Rectangle;
                _shape.Visible = false;
                _clrFore = _cntrFormulaEditor.ForeColor;
                if ( _cntrFormulaEditor is System.Windows.Forms.TextBox )
                {
                    System.Windows.Forms.TextBox txt = ( System.Windows.Forms.TextBox )_cntrFormulaEditor;
                    // A TextBox counts as having a scroll bar only when its ScrollBars setting is
                    // Vertical or Both.
                    if ( txt.ScrollBars == ScrollBars.Vertical ||
                        txt.ScrollBars == ScrollBars.Both )
                    {
                        _blnHasScrolBar = true;
                    }
                    else
                    {
                        _blnHasScrolBar = false;
                    }

                    _controlType = enControlType.TextBox;
                }
                else if ( _cntrFormulaEditor is BTextBox )
                {
                    _blnHasScrolBar = false;
                    _controlType = enControlType.TextBox;
                }
                else if ( _cntrFormulaEditor is System.Windows.Forms.ComboBox )
                {
                    _blnHasScrolBar = true;
                    _controlType = enControlType.ComboBox;
                }
                else if ( _cntrFormulaEditor is BComboBox )
                {
                    _blnHasScrolBar = true;
                    _controlType = enControlType.ComboBox;
                }
                else if ( _cntrFormulaEditor is BComboBase )
                {
                    _blnHasScrolBar = true;
                    _controlType = enControlType.BComboBase;
                }
                else if ( _cntrFormulaEditor is BLookUp )
                {
                    _blnHasScrolBar = true;
                    _controlType = enControlType.ComboBox;
                }
                else if ( _cntrFormulaEditor is System.Windows.Forms.DateTimePicker )
                {
                    _blnHasScrolBar = true;
                    _controlType = enControlType.DateTimePicker;
                }
                else if ( _cntrFormulaEditor is BFilterDate )
                {
                    _blnHasScrolBar = true;
                    _controlType = enControlType.BFilterDate;

                    BFilterDate bfd = ( BFilterDate )_cntrFormulaEditor;
                    if ( bfd != null )
                    {
                        _clrFore = bfd.ForeColor;
                    }
                }
                else if ( _cntrFormulaEditor is BSpinEdit )
                {
                    _blnHasScrolBar = true;
                    _controlType = enControlType.TextBox;
                }
                else
                {
                    _blnHasScrolBar = false;
                    _controlType = enControlType.Unknown;
                }

                // The mark is positioned from the editor's current width, and is anchored Top and
                // Right so it follows later resizes.
                intCaptionSize = _cntrFormulaEditor.Width;
                // Example: a TextBox 200 wide and 20 high with MinimumSize height 14 gets a top of
                // (20-14)/2 = 3 and a left of 200-5-3 = 192. When the two heights are equal the
                // top falls back to 3. The default kinds use top 3 and also subtract the scroll
                // bar width, for example 200-17-5-3 = 175. Unknown editors keep top 0.
                switch ( _controlType )
                {
                    case enControlType.TextBox:
                        {
                            int intHeight = _cntrFormulaEditor.Height;
                            Size _sizeFontSize = _cntrFormulaEditor.MinimumSize;
                            intTopMark = ( intHeight - _sizeFontSize.Height ) / 2;
                            if ( intTopMark == 0 ) intTopMark = cMarkOffset;

                            if ( _blnHasScrolBar )
                            {
                                intCaptionSize = intCaptionSize - SystemInformation.VerticalScrollBarWidth;
                            }

                            break;
                        }
                    case enControlType.Unknown:
                        {
                            break;
                        }
                    default:
                        {
                            intTopMark = cMarkOffset;
                            intCaptionSize = intCaptionSize - SystemInformation.VerticalScrollBarWidth;
                            break;
                        }
                }

                _cntrFormulaEditor.Controls.Add( _shape );
                _shape.Anchor = AnchorStyles.None;
                _shape.SetBounds( intCaptionSize - _shape.Width - cMarkOffset, intTopMark, _shape.Width, _shape.Height );
                _shape.Anchor = ( ( AnchorStyles )( AnchorStyles.Top | AnchorStyles.Right ) );
                _shape.BringToFront();
                _shape.Update();

                _cntrFormulaEditor.MouseMove += new System.Windows.Forms.MouseEventHandler( this.FormulaEditor_MouseMove );
                _cntrFormulaEditor.Enter += new System.EventHandler( FormulaEditor_Enter );
                _cntrFormulaEditor.Leave += new System.EventHandler( FormulaEditor_Leave );
                _cntrFormulaEditor.Disposed += new System.EventHandler( FormulaEditor_Disposed );
            }
            catch ( Exception exp )
            {}
        }

        /// <summary>
        /// Has no effect.
        /// </summary>
        public void AdjustSize()
        {
        }

        /// <summary>
        /// There is no catch here, so the method must follow SetFormulaEditor, which creates the
        /// mark.
        /// </summary>
        public void RefreshMarker()
        {
            if ( this._shape.Visible )
            {
                this._shape.Update();
            }
        }

        #endregion
        /// <summary>
        /// Creates a flow-layout toolbar with no grip, adds it to this control and leaves this
        /// control hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.cobjToolbar = new ElleNex.BToolStrip();
            this.SuspendLayout();
            // 
            // cobjToolbar
            // 
            this.cobjToolbar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.cobjToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.cobjToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.cobjToolbar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.cobjToolbar.Location = new System.Drawing.Point( 75, 75 );
            this.cobjToolbar.Name = "cobjToolbar";
            this.cobjToolbar.Size = new System.Drawing.Size( 32, 19 );
            this.cobjToolbar.TabIndex = 1;
            this.cobjToolbar.Text = "cobjToolbar";

            this.Controls.Add( this.cobjToolbar );
            this.Name = "BFormulaToolbarExt";
            this.Visible = false;
            this.ResumeLayout();
        }
        /// <summary>
        /// Matches IsMousePositionOutEditor so that it can be passed to Control.Invoke.
        /// </summary>
        protected delegate void MousePositionCheck( ref bool visible );
    }
}

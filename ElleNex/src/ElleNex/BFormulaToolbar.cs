using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Skins;
using DevExpress.XtraEditors;



namespace ElleNex
{
	/// <summary>
	/// Hosts the formula buttons in a strip that is shown inside a BPopup next to the attached
	/// editor, after the pointer rests on the editor's right-edge marker zone for a moment.
	/// </summary>
	public class BFormulaToolbar : DevExpress.XtraEditors.XtraUserControl , IFormulaButton 
	{
		#region Events

		public event FormulaButtonEventHandler FormulaButtonClick;
		public event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction;

		#endregion

		#region Enums and constants

		/// <summary>
		/// Gap in pixels between the marker's right edge and the right edge of the usable editor
		/// area.
		/// </summary>
		protected const short cMarkOffset = 3;
		/// <summary>
		/// Side length in pixels of the square marker drawn inside the editor.
		/// </summary>
		protected const short cMarkSize = 5;
		/// <summary>
		/// The formula label is found again by this name, so only one label with this name may live
		/// in the editor.
		/// </summary>
		private const string cHyperLinkEditorName ="hleFunctionLabel";

		/// <summary>
		/// Selects what the next timer tick does; the current value is kept in _enumAction and
		/// decides the tick interval.
		/// </summary>
		public enum TimerActions
		{
			Unknown,
			Showing,
			CheckingMouseOver
		}

		#endregion

		#region Delegates

		/// <summary>
		/// Callback shape for checks that report through a ref flag, matching
		/// IsMousePositionOutEditor.
		/// </summary>
		protected delegate void MousePositionCheck(ref bool visible);

		#endregion

		#region Local variables

		private ToolbarTypes _type;
		private string _strFormulaName = "";

		protected Color _clrFore;
		protected BPopup _flt;

		protected enControlType _controlType;
		protected Control _cntrFormulaEditor;
		protected Shape _shape;
		protected bool _blnHasScrolBar;

		protected System.Windows.Forms.Timer _tmr;
		private TimerActions _enumAction = TimerActions.Unknown;
		protected int _intButtonWidth;

		private BToolStrip _toolbarStripFormulas;
		protected bool _blnShowToolbarOnMouseMove = true;

		#endregion

		#region Constructors

		/// <summary>
		/// Buttons are created here only when a type is given; the parameterless constructor leaves
		/// the strip empty until ShowToolbar fills it.
		/// </summary>
		public BFormulaToolbar ( ToolbarTypes type )
		{
			InitializeComponent ();
			this.ToolbarType = type;
			this.SetDefaultToolbar ();
		}

		public BFormulaToolbar ()
		{
			InitializeComponent ();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the type of Fromula toolbar displayed: Expression or Functions
		/// </summary>
		public ToolbarTypes ToolbarType
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		public string FormulaName
		{
			get
			{
				return _strFormulaName;
			}
			set
			{
				// Setting the name rebuilds the label at once, so SetFormulaEditor must be called
				// first or the label is skipped.
				_strFormulaName = value;
				SetFormulaLabel ();
			}
		}


		public BToolStrip Toolbar
		{
			get
			{
				return _toolbarStripFormulas;
			}
			set
			{
				_toolbarStripFormulas = value;
			}
		}

		public bool ShowToolbarOnMouseMove
		{
			get
			{
				return _blnShowToolbarOnMouseMove;
			}
			set
			{
				_blnShowToolbarOnMouseMove = value;
			}
		}

		public Control FormulaEditor
		{
			get
			{
				return _cntrFormulaEditor;
			}
			set
			{
				_cntrFormulaEditor = value;
			}
		}


		#endregion

		#region Public methods

		/// <summary>
		/// Inserts a button to a proper position, so that the buttons are always grouped and sorted. 
		/// </summary>
		/// <param name="name">button name; when the button is clicked this name is returned</param>
		/// <param name="text">button label</param>
		/// <param name="image">image associated with a button</param>
		public ToolStripButton AddButton(Image image, string name, string text)
		{
			// The button's Name is what FormulaButtonClick reports, so names must be unique for a
			// caller to tell buttons apart.
			ToolStripButton btn = null;
			try
			{
				//add Toolbar if not already exists
				this.Add_ToolStripControl ();

				btn = new ToolStripButton ();
				btn.DisplayStyle = ToolStripItemDisplayStyle.Image; 
				btn.Image = image;
				btn.Name = name;
				btn.Text = text;
				btn.ImageTransparentColor = System.Drawing.Color.Magenta;
				btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
				btn.Click += new EventHandler(tcmdButton_Click);
				// Buttons are appended in call order; grouping depends on the order of AddButton
				// and AddSeparator calls.
				_toolbarStripFormulas.Items.Add(btn);
			}
			catch (System.Exception )
			{
				throw;
			}
			return btn;
		}

		/// <summary>
		/// Gets a button by its key.
		/// </summary>
		/// <param name="key">button name</param>
		public ToolStripButton GetButton(string key)
		{
			// Returns null when no strip exists or no item has this key, including when the key
			// names a separator.
			ToolStripButton btn = null;
			try
			{
				if (_toolbarStripFormulas!=null)
				{
					btn = _toolbarStripFormulas.Items[key] as ToolStripButton;
				}
			}
			catch (System.Exception )
			{
			}
			return btn;
		}

		/// <summary>
		/// Inserts a separator into a toolbar.
		/// </summary>
		public bool AddSeparator() 
		{
			bool result = false;
			try
			{
				this._toolbarStripFormulas.Items.Add ( new ToolStripSeparator () ); 
				result = true;
			}
			catch (System.Exception )
			{
				throw;
			}
			return result;
		}
		#endregion

		#region Private and protected methods

		/// <summary>
		/// Adds a button section in case it is not yet linked.
		/// </summary>
		private void Add_ToolStripControl ()
		{
			// InitializeComponent already creates the strip, so this only runs if the Toolbar
			// property was set to null.
			if (_toolbarStripFormulas == null)
			{
				_toolbarStripFormulas = new BToolStrip ();
				this.SuspendLayout();
				_toolbarStripFormulas.BackColor = System.Drawing.SystemColors.Control;
				_toolbarStripFormulas.Dock = System.Windows.Forms.DockStyle.None;
				_toolbarStripFormulas.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
				_toolbarStripFormulas.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
				_toolbarStripFormulas.Location = new System.Drawing.Point(0, 0);
				_toolbarStripFormulas.Name = "_toolbarStripFormulas";
				_toolbarStripFormulas.Size = new System.Drawing.Size(1, 0);
				_toolbarStripFormulas.TabIndex = 0;
				_toolbarStripFormulas.Text = "_Toolbar";
				this.Controls.Add(this._toolbarStripFormulas);
				this.ResumeLayout(false);
			}
		}

		/// <summary>
		/// Adds the standard buttons each time it is called, so a second call adds a second set.
		/// </summary>
		public void SetDefaultToolbar()
		{
			try
			{
				this.Add_ToolStripControl ();
				//Functions
				if ((this.ToolbarType & ToolbarTypes.Function) == ToolbarTypes.Function)
				{
					AddButton(BResources.Abs, BResources.cFormulaStabdardFunctionAbs, BResources.cbtnAbsText);
					AddButton(BResources.Round, BResources.cFormulaStabdardFunctionRound, BResources.cbtnRoundText);
					AddSeparator ();

					AddButton(BResources.Life, BResources.cFormulaAppDateLifeTimeInDays, BResources.cbtnlifeTImeInDaysText);
				}

				//Expression
				if ((this.ToolbarType & ToolbarTypes.Expression) == ToolbarTypes.Expression)
				{
					// This separator comes first so the condition button stays apart from the
					// function group when both groups are present.
					AddSeparator ();
					AddButton(BResources.Condition, BResources.cFormulaStandardexpressionCondition, BResources.cbtnLogicalConditionText);
				}
			}
			catch (System.Exception )
			{
			}
		}

		/// <summary>
		/// Shows a toolbar on top of a formula editor when mouse is moving over it.
		/// Once formula editor is aligned with property grid, the location of a toolbar is calculated (1st param of Pointer),
		/// and is checked during mouse-over processing to assure toolbar is displayed at the property grid level.
		/// </summary>
		protected void FormulaEditor_MouseMove ( object sender, MouseEventArgs e )
		{
			// The hot zone is the 12 pixel strip left of the usable right edge, and below the
			// editor height plus 4. For example, a 100 pixel wide editor with a 17 pixel button
			// gives x from 72 to 83.
			try
			{
				//do not show formula toolbar if mouse is over additional button in BFilter
				int _intFormulaLeft = _cntrFormulaEditor.Width;
				if (_blnHasScrolBar)
				{
					_intFormulaLeft = _cntrFormulaEditor.Width - _intButtonWidth ;
				}
				//margin
				int _iMargin = _intFormulaLeft -12;

				if (e.X > _iMargin)
				{
					if (e.X <= _intFormulaLeft)
					{
						if (e.Y < _cntrFormulaEditor.Height + 4)
						{
							_cntrFormulaEditor.Cursor = Cursors.Hand;
							// While the popup exists, moving over the zone only keeps the hand
							// cursor and does not restart the show timer.
							if (!nMouseCursorIsOverNodeElement ())
							{
								if (_blnShowToolbarOnMouseMove)
									//show formula toolbar after timer puts in action
									RestartTimer(TimerActions.Showing);
							}
							// Returning here keeps the hand cursor; every other position falls
							// through and resets it.
							return;
						}
					}
				}

				//reset the cursor
				if (_cntrFormulaEditor.Cursor != Cursors.Default)
				{
					_cntrFormulaEditor.Cursor = Cursors.Default;
				}
			}
			catch (System.Exception )
			{
			}
		}


		/// <summary>
		/// Ties this toolbar's lifetime to the editor so the handlers and the marker are released
		/// along with it.
		/// </summary>
		protected void FormulaEditor_Disposed(object sender, EventArgs e )
		{
			this.Dispose ();
		}

		protected void FormulaEditor_MouseLeave ( object sender, EventArgs e )
		{
		}

		protected void FormulaEditor_Leave ( object sender, EventArgs e )
		{
			StopTimer ();
			HideToolbar ();
		}

		/// <summary>
		/// Hides a toolbar
		/// </summary>
		protected void HideToolbar() 
		{
			try
			{
				if (_flt!=null)
				{
					_flt.HidePopup();
					// Cleared so the next show builds a new popup instead of reusing a hidden one.
					_flt = null;
				}
			}
			catch (System.Exception )
			{
			}
		}

		/// <summary>
		/// True only while a popup exists and has a window handle; the name does not describe this
		/// check.
		/// </summary>
		private bool nMouseCursorIsOverNodeElement()
		{
			bool blnResult = false;
			try
			{
				if (_flt != null)
				{
					if (_flt.Created)
					{
						blnResult = true;
					}
				}
			}
			catch (System.Exception )
			{
				throw;
			}
			return blnResult;
		}

		/// <summary>
		/// Shows and repositions a popup toolbar.
		/// </summary>
		/// <param name="hide">if TRUE the toolbar is hidden</param>
		protected virtual void ShowToolbar ( bool hide )
		{
			try
			{
				// Builds the default buttons the first time they are needed if none were created
				// in a constructor.
				if (_toolbarStripFormulas==null || _toolbarStripFormulas.Items.Count==0)
				{
					if (this.ToolbarType!=ToolbarTypes.None)
					{
						//this will add given toolbar if not added 
						this.SetDefaultToolbar ();
					}
				}

				if (_flt != null)
				{
					if (hide)
					{
						_flt.HidePopup();
						_flt = null;
					}
					else
					{
						// An already visible popup is left as is, so repeated ticks do not open a
						// second one.
						if (_flt.Created)
						{
							return;
						}
					}
				}

				//when appears at property grid: The popup is hidden when any mouse click occurs '_flt.PopupType = PopupType.WithFocus;'
				_flt = new BPopup ( PopupType.WithFocus );
				//cann't hide because the events does not work
				_flt.MouseDownHide = false;

				DevExpress.Skins.Skin s = DevExpress.Skins.CommonSkins.GetSkin ( this.LookAndFeel);
				_flt.BackColor = this.BackColor ;
				_flt.BorderColor = s.Colors.GetColor(DevExpress.Skins.CommonSkins.SkinTextBorder) ;

				//the user-added scroll bar is disabled because of _flt.PopupType = PopupType.WithFocus;
				_flt.ShowScrollBars = false ;

				// show the pop-up window
				_flt.ShowPopupToControl(this, _cntrFormulaEditor, 0, 2, Position.TopRight, 1);
				// The show timer is stopped before the check timer starts, so the popup is not
				// opened again by a leftover tick.
				StopTimer ();

				//start cursor checker
				RestartTimer (TimerActions.CheckingMouseOver);
			}
			catch (System.Exception )
			{
			}
		}

		/// <summary>
		/// Stops both the formula editor mouse position checker and the popup checker.
		/// </summary>
		protected void StopTimer()
		{
			try
			{
				_enumAction = TimerActions.Unknown;
				if (_tmr !=null)
				{
					// The handler is detached and the timer dropped, so a stopped timer never
					// fires a stale action.
					_tmr.Tick -= new EventHandler(TimeEvent);
					_tmr.Stop ();
					_tmr = null;
				}
			}
			catch (System.Exception )
			{

			}
		}
		/// <summary>
		/// Starts checking for either Showing is executed or mouse going from formula editor/marker to popup.
		/// </summary>
		protected void RestartTimer( TimerActions timerAction )
		{
			try
			{
				if (_tmr!=null)
				{
					//if we already did a same action for current timer - re-init timer and exit
					if (_enumAction == timerAction)
					{
						_tmr.Stop ();
						_tmr.Start ();
						return;
					}
				}
				//restarting will avoid mouse-double check overlap
				StopTimer ();

				_enumAction = timerAction;
				_tmr = new System.Windows.Forms.Timer();
				_tmr.Tick += new EventHandler(TimeEvent);

				switch (timerAction)
				{
					// An interval of zero is not accepted by Windows Forms timers, so Unknown must
					// never reach this switch.
					case TimerActions.Unknown:
						_tmr.Interval = 0;
						break;
					// Delay in milliseconds before the popup opens, measured from the last
					// movement in the zone.
					case TimerActions.Showing:
						_tmr.Interval = 500;
						break;
					// The popup is checked every second to see if the pointer has left both the
					// popup and the editor.
					case TimerActions.CheckingMouseOver:
						_tmr.Interval = 1000;
						break;
					default:
						break;
				}
				_tmr.Start ();
			}
			catch (System.Exception )
			{
			}
		}

		/// <summary>
		/// Checks if cursor is within the formula editor area.
		/// </summary>
		protected void IsMousePositionOutEditor( ref bool isOut )
		{
			// Starts as not out, so a missing editor or a failed check never closes the popup.
			isOut = false; 
			if (_cntrFormulaEditor == null) return;
			try
			{
				System.Drawing.Point hitTestLocation =System.Windows.Forms.Control.MousePosition;
				Region cursorPointer = new Region(_cntrFormulaEditor.RectangleToScreen(_cntrFormulaEditor.ClientRectangle));
				if (!cursorPointer.IsVisible( hitTestLocation ))
				{
					isOut = true;
				}
			}
			catch (System.Exception )
			{
			}
		}

		/// <summary>
		/// Checks if cursor is over the marker of a formula editor.
		/// </summary>
		protected bool IsMousePositionOverMarker()
		{
			bool result = false;
			try
			{
				if (_cntrFormulaEditor!=null)
				{
					//calculate the width not to include vscroller scoll bar  
					int _intFormulaLeft = _cntrFormulaEditor.Width;
					if (_blnHasScrolBar)
					{
						_intFormulaLeft -= _intButtonWidth;
					}

					//check if cursor is over button Zone to allow showing cntrToolbar
					System.Drawing.Point hitTestLocation = System.Windows.Forms.Control.MousePosition;
					Rectangle workAreaButtonZone = _cntrFormulaEditor.RectangleToScreen(_cntrFormulaEditor.ClientRectangle);
					// The zone is the last 12 pixels of the usable width in screen coordinates;
					// the whole editor height counts.
					workAreaButtonZone.Offset (_intFormulaLeft- 12,  0);
					workAreaButtonZone.Width  = 12;
					Region buttonZoneCursorPointer = new Region(workAreaButtonZone);
					if (buttonZoneCursorPointer.IsVisible( hitTestLocation ))
					{
						result = true;
					}
				}
				else
				{
					//formula is not created - use global level
					result = true;
				}
			}
			catch (System.Exception )
			{
			}
			return result;
		}

		/// <summary>
		/// Checks if cursor is out of a toolbar.
		/// </summary>
		protected void IsMousePositionOutPopup()
		{
			if (_flt == null) return;

			// assume if one of several checks fail mouse is out.
			bool isOut = true;
			try
			{
				if (_flt == null)
				{
					base.Dispose ();
					StopTimer ();
				}
				else
				{
					System.Drawing.Point hitTestLocation =System.Windows.Forms.Control.MousePosition;
					Region workArea = new Region(_flt.ClientRectangle);
					// The pointer is mapped into popup client coordinates before the hit test,
					// since MousePosition is in screen coordinates.
					if (workArea.IsVisible( _flt.PointToClient( hitTestLocation )))
					{
						isOut = false;
					}

					//check if cursor is over formula editor instead
					if (isOut)
					{
						IsMousePositionOutEditor (ref isOut);
					}

					//at this point, if the mouse cursor is outside both the toolbar and
					//the formula editor, we need to stop examining the tmrChecker and hide the formula toolbar
					if (isOut)
					{
						StopTimer ();
						HideToolbar ();
					}
					else
					{
						// The tick handler disables the timer before this check, so it must be
						// turned back on here to keep checking.
						_tmr.Enabled = true;
					}
				}
			}
			catch (System.Exception )
			{
			}
		}

		/// <summary>
		/// Timer event to process the pending action.
		/// </summary>
		public void TimeEvent ( object source, EventArgs e ) 
		{
			try
			{
				switch(_enumAction)
				{
					case TimerActions.Showing:
						if (IsMousePositionOverMarker ())
						{
							// The timer is disabled first so a slow popup build cannot be started
							// again by the next tick.
							_tmr.Enabled = false;
							//show toolbar the very first time - with no formula
							ShowToolbar ( false );
						}
						break;
					case TimerActions.CheckingMouseOver:
						// Disabled during the check; IsMousePositionOutPopup turns it back on only
						// while the pointer is still inside.
						_tmr.Enabled = false;
						IsMousePositionOutPopup ();
						break;
				}
			}
			catch (System.Exception )
			{
			}
		}


		protected void FormulaEditor_Enter ( object sender, EventArgs e )
		{
			// no implementation in the base class
		}

		protected void this_MouseLeave ( object sender, EventArgs e )
		{
			base.Dispose ();
		}


		/// <summary>
		/// Processes the user button click
		/// </summary>
		protected void tcmdButton_Click ( object sender, EventArgs e )
		{
			try
			{
				// The popup is closed before the click is reported, so a handler that opens a
				// dialog does not leave it visible.
				StopTimer ();
				HideToolbar ();
				if (FormulaButtonClick!=null)
				{
					FormulaButtonClick(sender, new FormulaButtonEventArgs(((ToolStripItem)sender).Name));
				}
			}
			catch (System.Exception )
			{
			}
		}



		/// <summary>
		/// Hides Component.Dispose; only calls through this type also detach the editor handlers.
		/// </summary>
		public void Dispose ()
		{
			StopTimer ();
			HideToolbar ();
			base.Dispose ();
			//remove forkmula marker
			if (_cntrFormulaEditor !=null)
			{
				_cntrFormulaEditor.Disposed -= new EventHandler(FormulaEditor_Disposed);
				_cntrFormulaEditor.MouseLeave -= new EventHandler(FormulaEditor_MouseLeave);
				_cntrFormulaEditor.MouseMove -= new MouseEventHandler(FormulaEditor_MouseMove);
				_cntrFormulaEditor.Enter -= new EventHandler(FormulaEditor_Enter);
				_cntrFormulaEditor.Leave -= new EventHandler(FormulaEditor_Leave);
				_cntrFormulaEditor = null;
			}
		}

		/// <summary>
		/// Retrives a hyper link added to formula editor.
		/// </summary>
		private DevExpress.XtraEditors.HyperLinkEdit GetHyperLinkEdit()
		{
			DevExpress.XtraEditors.HyperLinkEdit lnk = null;
			// Expects an editor to be attached; with no editor set, the lookup fails instead of
			// returning null.
			foreach (Control cnt in _cntrFormulaEditor.Controls)
			{
				if (cnt.Name == cHyperLinkEditorName)
				{
					lnk = cnt as DevExpress.XtraEditors.HyperLinkEdit;
					break;
				}
			}
			return lnk;
		}

		/// <summary>
		/// Adds a label with the formula name into a formula editor.
		/// </summary>
		private bool SetFormulaLabel ()
		{
			bool blnResult = false;
			try
			{
				if (_cntrFormulaEditor == null) 
				{
					return false;
				}
				
				bool blnAddLabel = !string.IsNullOrEmpty(_strFormulaName);
				// The marker shows only while a label is present, so the label always has a
				// clickable corner.
				_shape.Visible = blnAddLabel;

				//remove exisiting hyperlink
				HyperLinkEdit lbl = GetHyperLinkEdit ();
				// The old label is removed before a new one is added, so there is never more than
				// one label with this name.
				if (lbl != null)
				{
					lbl.MouseMove-=new MouseEventHandler(FormulaEditor_MouseMove);

					_cntrFormulaEditor.Controls.Remove ( lbl );
					lbl = null;
				}

				//add label
				if (blnAddLabel)
				{
					lbl = new HyperLinkEdit ();
					lbl.Name =cHyperLinkEditorName; 

					_cntrFormulaEditor.Controls.Add ( lbl );
					lbl.Top = 0;
					lbl.Left = 0;
					// The label covers the whole editor, so it forwards its own MouseMove to keep
					// the hot zone working.
					lbl.Width = _cntrFormulaEditor.Width;
					lbl.Height = _cntrFormulaEditor.Height ;
					lbl.BringToFront ();
					lbl.Text = _strFormulaName;

					//move shape to front
					_shape.BringToFront ();

					lbl.MouseMove+=new MouseEventHandler(FormulaEditor_MouseMove);
				}

				//when hyperlinked added to filter - hide label if too wide 
				if (_cntrFormulaEditor.Parent is BFilter.Item)
				{
					BFilter.Item c =_cntrFormulaEditor.Parent as BFilter.Item ;
					// Inside a BFilter.Item, the extra control is hidden while a label is present
					// and shown again when it is cleared.
					c.SetInternalControlStateVisible ( BFilter.ControlInternalType.Additional, !blnAddLabel);
				}
				blnResult = true;
			}
			catch (System.Exception )
			{
			}
			return blnResult;
		}

		///
		/// <summary>
		///  Finds the maximum width of all the buttons and returns the result to the caller
		/// </summary>
		/// <returns>the maximum width of all the buttons</returns>
		/// 
		public int GetButtonWidth ()
		{
			int intMax = 0;
			try
			{
				//set max width for formula vsroller width
				if (_cntrFormulaEditor  is IFormulaControl) 
				{
					// A negative FormulaButtonWidth means the editor has no width of its own, so
					// the shared default is used.
					intMax = _cntrFormulaEditor is BTextBox ? ((BTextBox)_cntrFormulaEditor).ButtonWidth : -1;
					if (intMax < 0)
						intMax = ZalriLor.Const.ButtonWidth;
				}
				else
					intMax = ZalriLor.Const.ButtonWidth;
			}
			catch (System.Exception ex ) 
			{
				ZalriLor.Errors.Handle ( ex,ZalriLor.ErrorTypes.Unknown, "", false, false);
			}
			return intMax;
		}

		/// <summary>
		/// Setups a formula editor to show the marker and enables mouse move event.
		/// 
		/// Also, the cntrToolbar is set to be the same size as the textbox so that the 
		/// mouse_move event will still show the cntrToolbar when mouse is over it
		/// </summary>
		/// <param name="cntr"></param>
		public void SetFormulaEditor ( Control cntr )
		{
			try
			{
				int intLeft=0;
				int intTop=0;
				_cntrFormulaEditor = cntr;
				_shape = new Shape ();
				_shape.BackColor = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinForeColor;
				_shape.ForeColor = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinForeColor;
				_shape.Size = new Size ( cMarkSize, cMarkSize);
				_shape.Type = Shape.ShapeType.Rectangle;
				// The marker stays hidden until a formula name is set through SetFormulaLabel.
				_shape.Visible  = false;

				//initialize _clrFore
				_clrFore = _cntrFormulaEditor.ForeColor;

				//see if control has a scroll bar, if yes then the _blnHasScrolBar = true so we need to calculate the left location later
				if (_cntrFormulaEditor is System.Windows.Forms.TextBox)
				{
					System.Windows.Forms.TextBox txtMultiLn = (System.Windows.Forms.TextBox) _cntrFormulaEditor ; /* REQUIRED TO VERIFY SCROLLBAR */
					// Only a TextBox with a vertical scroll bar reserves the right edge;
					// multi-line text with no scroll bar uses the full width.
					if (txtMultiLn.ScrollBars == ScrollBars.Vertical || txtMultiLn.ScrollBars == ScrollBars.Both)
					{
						_blnHasScrolBar = true;
					}
					else
					{
						_blnHasScrolBar = false;
					}
					_controlType = enControlType.TextBox;
				}
				else if (_cntrFormulaEditor is BTextBox)
				{
					_blnHasScrolBar = false;
					_controlType = enControlType.TextBox;
				}
				else if (_cntrFormulaEditor is System.Windows.Forms.ComboBox)
				{
					_blnHasScrolBar = true;
					_controlType = enControlType.ComboBox;
				}
				else if (_cntrFormulaEditor is BComboBox)
				{
					_blnHasScrolBar = true;
					_controlType = enControlType.ComboBox;
				}
				else if(_cntrFormulaEditor is BLookUp)
				{
					_blnHasScrolBar = true;
					_controlType = enControlType.ComboBox;
				}
				else if (_cntrFormulaEditor is BComboBase)
				{
					_blnHasScrolBar = true;
					_controlType = enControlType.BComboBase;
				}
				else if (_cntrFormulaEditor is System.Windows.Forms.DateTimePicker)
				{
					_blnHasScrolBar = true;
					_controlType = enControlType.DateTimePicker;
				}
				else if (_cntrFormulaEditor is BFilterDate)
				{
					_blnHasScrolBar = true;
					_controlType = enControlType.BFilterDate;
					BFilterDate picker = (BFilterDate)_cntrFormulaEditor;
					// A cast that passed the type check is never null here; the filter's fore
					// color is used in place of the editor's.
					if (picker!=null)
					{
						_clrFore = picker.ForeColor;
					}
				}
				else if (_cntrFormulaEditor is BSpinEdit)
				{
					_blnHasScrolBar = true;
					_controlType = enControlType.TextBox;
				}
				else
				{
					_blnHasScrolBar = false;
					_controlType = enControlType.Unknown;
				}

				// get the width of the editing control
				_intButtonWidth = this.GetButtonWidth();

				//get the right most position not to include vscroller client width
				intLeft = _cntrFormulaEditor.Size.Width;

				//start with the left edge of our little indicator right at the end of the edit control left
				switch (_controlType)
				{
					case enControlType.TextBox:

						//set top to center
						intTop = _cntrFormulaEditor.Height ;
						// Height minus itself is always 0, so for text boxes the top is always set
						// to 3 below.
						intTop  = (intTop- _cntrFormulaEditor.Size.Height) / 2;
						if ( intTop == 0)
						{
							intTop = 3;
						}
						if (_blnHasScrolBar)
						{
							intLeft  -= _intButtonWidth;
						}
						break;
					case enControlType.Unknown:
						break;
					default:
						intTop = 3;
						// Combo, lookup and date editors lose the button width on the right so the
						// marker sits left of the drop-down button.
						intLeft  -= _intButtonWidth;
						break;
				}

				//adjust formula marker size not to allow any jumps on the formula textbox when the marker is visible 
				_cntrFormulaEditor.Controls.Add ( _shape );
				// Anchor is cleared while placing the marker so SetBounds is not changed by
				// anchoring, then Top and Right keep it pinned on resize.
				_shape.Anchor = AnchorStyles.None;
				// For example, a 100 pixel editor with a 17 pixel button puts the marker at x =
				// 100 - 17 - 5 - 3 = 75.
				_shape.SetBounds (intLeft - _shape.Width  - cMarkOffset, intTop , _shape.Width ,_shape.Height);

				_shape.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				_shape.BringToFront ();
				_shape.Update ();

				// These handlers must match the ones removed in Dispose, or the editor keeps this
				// toolbar alive.
				_cntrFormulaEditor.MouseLeave += new EventHandler ( FormulaEditor_MouseLeave );
				_cntrFormulaEditor.MouseMove += new MouseEventHandler ( FormulaEditor_MouseMove );
				_cntrFormulaEditor.Enter += new EventHandler ( FormulaEditor_Enter );
				_cntrFormulaEditor.Leave += new EventHandler ( FormulaEditor_Leave );
				_cntrFormulaEditor.Disposed += new EventHandler(FormulaEditor_Disposed);
			}
			catch (System.Exception )
			{
			}
		}

		/// <summary>
		/// Correct the location of a hyper link when location of a formulaEditor is changed.
		/// </summary>
		public void AdjustSize()
		{
			HyperLinkEdit lbl = GetHyperLinkEdit ();
			if (lbl != null)
			{
				// Expects an editor to be attached; the label is resized to cover it fully again.
				lbl.SetBounds(0, 0, _cntrFormulaEditor.Width, _cntrFormulaEditor.Height);
				lbl.BringToFront ();
				_shape.BringToFront ();
			}
		}

		/// <summary>
		/// Adjusts the marker location when width of a formulaeditor is changed.
		/// </summary>
		public void RefreshMarker()
		{
			// Only the z-order is refreshed; the marker keeps its place through its Top and Right
			// anchor.
			if (_shape.Visible)
			{
				_shape.BringToFront ();
				_shape.Update ();
			}
		}


		private void InitializeComponent()
		{
			this._toolbarStripFormulas = new BToolStrip ();
			this.SuspendLayout();
			this._toolbarStripFormulas.BackColor = System.Drawing.SystemColors.Control;
			this._toolbarStripFormulas.Dock = System.Windows.Forms.DockStyle.None;
			this._toolbarStripFormulas.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolbarStripFormulas.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this._toolbarStripFormulas.Location = new System.Drawing.Point(0, 0);
			this._toolbarStripFormulas.Name = "_toolbarStripFormulas";
			this._toolbarStripFormulas.Size = new System.Drawing.Size(1, 0);
			this._toolbarStripFormulas.TabIndex = 0;
			this._toolbarStripFormulas.Text = "_toolbarFormulas";

			this.AutoSize = true;
			this.Controls.Add(this._toolbarStripFormulas); 
			this.Name = BResources.cFormulaToolbarName; //BFormulaToolbar
			this.Size = new System.Drawing.Size(73, 21);
			this.Visible = false;

			this.ResumeLayout(false);
		}
		#endregion
	}
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Skins;
namespace ElleNex
{
	/// <summary>
	/// Shows a property tree in a titled popup below the editor in place of the button strip, and
	/// reports the chosen node.
	/// </summary>
	public partial class BFormulaProperties: BFormulaToolbar , IFormulaButton 
	{
		#region Enums 
		public enum PropertyActions
		{
			FunctionList,	//show function list
			FunctionChosen,	//function is choosen
			UpdateControl = FunctionList,	//the list is filled for the control
			FillTree = FunctionList,	//the function tree is filled
			Resolve = FunctionList,	//the tree of what a formula can resolve to is filled
			NodePrepare = FunctionList,	//the property tree is filled (formula panels of the report types)
			NodeSelectChange = FunctionChosen	//a property of the tree is chosen
		}
		#endregion
		#region Events
		/// <summary>
		/// Hides the base event of the same name, so subscribers of the base event do not receive
		/// these actions.
		/// </summary>
		public event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction;
		#endregion
		#region Local variables
		private TreeView _tree;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor will create a type of tool bar (functions vs expressions)
		/// </summary>
		/// <param name="type"></param>
		public BFormulaProperties ( ToolbarTypes type ) : base ( type )
		{
			InitializeComponent ();
		}

		public BFormulaProperties ()
		{
			InitializeComponent ();
		}

		#endregion

		#region Properties

		public TreeView Tree
		{
			get
			{
				return _tree ;
			}
			set
			{
				_tree = value;
			}
		}

		#endregion

		#region Private and Protected methods

		/// <summary>
		/// Shows a toolbar on top of a formula editor when mouse is moving over it.
		/// Once formula editor is aligned with property grid, the location of a toolbar is calculated (1st param of Pointer),
		/// and is checked during mouse-over processing to assure toolbar is displayed at the property grid level.
		/// </summary>
		private void FormulaEditor_MouseMove ( object sender, MouseEventArgs e )
		{
			try
			{
				//do not show formula toolbar if mouse is over additional button in BFilter
				int _intFormulaLeft = _cntrFormulaEditor.Width;
				if (_blnHasScrolBar)
				{
					// Uses the shared button width rather than the measured _intButtonWidth that
					// the base class uses.
					_intFormulaLeft = _cntrFormulaEditor.Width - ZalriLor.Const.ButtonWidth ;
				}
				//margin
				int _iMargin = _intFormulaLeft -12;

				if (e.X > _iMargin)
				{
					if (e.X <= _intFormulaLeft)
					{
						if (e.Y < _cntrFormulaEditor.Height + 4)
						{
							if (_flt == null || _flt.Created)
							{
								//show formula toolbar after timer puts in action
								RestartTimer(TimerActions.Showing);
							}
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
		/// Shows and repositions a popup toolbar.
		/// </summary>
		/// <param name="hide">if TRUE the toolbar is hidden</param>
		protected override void ShowToolbar ( bool hide )
		{
			try
			{
				//to resolve "calling be from different threat" issue call a service in a thread safe way
				if (_cntrFormulaEditor.InvokeRequired) 
				{
					_cntrFormulaEditor.BeginInvoke ( new MethodInvoker(delegate{this.ShowToolbar(hide);}));
					return;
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
						if (_flt.Created)
						{
							return;
						}
					}
				}

				if (FormulaButtonPrepareAction !=null)
				{
					// Subscribers fill the tree before the popup is built, so the list is current
					// every time it opens.
					FormulaButtonPrepareAction(this, PropertyActions.FunctionList, _tree );
				}

				// No-focus mode lets the editor keep focus while the list is open, and a mouse
				// click may hide it.
				_flt = new BPopup ( PopupType.NoFocus );
				_flt.MouseDownHide = true;

				//set default value for the popup
				DevExpress.Skins.Skin s = DevExpress.Skins.CommonSkins.GetSkin ( this.LookAndFeel);
				_flt.BackColor = this.BackColor ;
				_flt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				_flt.BorderColor = s.Colors.GetColor(DevExpress.Skins.CommonSkins.SkinTextBorder) ;
				// Scroll bars are shown only when the list is not opened by hovering.
				_flt.ShowScrollBars = !_blnShowToolbarOnMouseMove ;
				_flt.Caption = BResources.cWinPropertiesName; //Properties
				_flt.HasCaption = true;

				//show the pop-up window
				_flt.ShowPopupToControl(this, _cntrFormulaEditor, 0, 2, Position.BottomRight, 1);

				//start cursor checker
				RestartTimer (TimerActions.CheckingMouseOver);
			}
			catch (System.Exception )
			{
			}
		}

		private void FunctionList_MouseClick ( object sender, TreeNodeMouseClickEventArgs e )
		{
			try
			{
				if (_flt != null)
				{
					if (_flt.Created)
					{
						if (e.Node != null)
						{
							//this is not a folder
							if (!string.IsNullOrEmpty (e.Node.Name))
							{
								//ensures a function is selected 
								if (e.Node.Tag !=null)
								{
									//hide the toolbat first
									HideToolbar ();
									if (FormulaButtonPrepareAction !=null)
									{
										FormulaButtonPrepareAction(this,PropertyActions.FunctionChosen, e.Node);
									}
								}
							}
						}
					}
				}
			}
			catch (System.Exception ex ) 
			{
				ZalriLor.Errors.Handle ( ex,ZalriLor.ErrorTypes.Unknown, "", false, false);
			}
		}

		/// <summary>
		/// Processes a node click for a case when a property list popup is not created
		/// </summary>
		private void FunctionList_MouseClick_NotCreated ( object sender, TreeNodeMouseClickEventArgs e )
		{
			try
			{
				if (_flt == null)
				{
					if (e.Node != null)
					{
						//this is not a folder
						if (!string.IsNullOrEmpty (e.Node.Name))
						{
							//ensures a function is selected 
							if (e.Node.Tag !=null && FormulaButtonPrepareAction!=null)
							{
								FormulaButtonPrepareAction(this,PropertyActions.FunctionChosen, e.Node);
							}
						}
					}
				}
			}
			catch (System.Exception ex ) 
			{
				ZalriLor.Errors.Handle ( ex,ZalriLor.ErrorTypes.Unknown, "", false, false);
			}
		}

		private void InitializeComponent()
		{
			this._tree = new TreeView ();
			this.SuspendLayout();
			this._tree.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this._tree.ShowLines = false ;
			this._tree.ShowPlusMinus = true;
			this._tree.Location = new System.Drawing.Point(3, 32);
			this._tree.Name = "_frmCategory";
			this._tree.Size = new System.Drawing.Size(239, 142);
			this._tree.TabIndex = 0;
			this._tree.NodeMouseClick += new TreeNodeMouseClickEventHandler(FunctionList_MouseClick); 
			this._tree.NodeMouseClick += new TreeNodeMouseClickEventHandler(FunctionList_MouseClick_NotCreated); 

			this.Controls.Add ( _tree );

			this.Name = BResources.cFormulaTreeName; //BFormulaToolbar.propertyList 

			this.Size = new System.Drawing.Size(245, 177);

			this.Controls.SetChildIndex ( this._tree, 0);
			
			
			this.Visible = false;
			this.ResumeLayout(false);
		}
		#endregion
	}
}

/*
 * A dialog that edits one SharePoint file delivery: the target site connection, the folder and its
 * filter parameters, the file name, the output format, what to do when the file or folder already
 * exists, and ZIP compression. The caller sets DeliveryListParentType, AvailableOutputFormats and
 * SharePointData before showing the form. The Load handler fills the if-exists lists and then
 * pushes SharePointData into the controls through DataSet. On OK, DataGet builds a fresh
 * SharePointFileData from the controls. SharePointData is replaced only when every check passes;
 * otherwise the dialog stays open with the faulty controls flagged. The connection and folder
 * dialogs work on the same SharePointData object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

using BDataManager;
using ZalriLor;
using ElleNex;
using App.Singletons;

namespace DalviRex
{
	/// <summary>
	/// The form meets IIdentifiedMember through its IMID property, which DataSet copies from the
	/// edited data and DataReset clears.
	/// </summary>
	public class frmDISharePoint : DevExpress.XtraEditors.XtraForm, ZalriLor.Interfaces.IIdentifiedMember
	{
		/// <summary>
		/// Holds errorProvider, which is created with this container, so Dispose releases it along
		/// with the container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		/// <summary>
		/// Folder if-exists choice, filled by FillIfExistsLists and read into FolderIfExist by
		/// DataGet.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit loneIfExists2;
		/// <summary>
		/// File if-exists choice, filled by FillIfExistsLists and read into IfExist by DataGet.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit looneIfExists;
		/// <summary>
		/// Filter editor, loaded from SharePointData.Parameters in DataSet and written back into
		/// the parameter copy in DataGet. It is also handed to the folder picker so browsing uses
		/// the same filters.
		/// </summary>
		private BFilter.BContainer filterContainer;
		private DevExpress.XtraEditors.SimpleButton btnRefresh;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
		private DevExpress.XtraLayout.LayoutControlGroup lcgFilter;
		private DevExpress.XtraLayout.LayoutControlItem lciFilter;
		private DevExpress.XtraLayout.LayoutControlItem lciIfExists;
		private DevExpress.XtraLayout.LayoutControlItem lciIfExists2;
		private DevExpress.XtraLayout.LayoutControlGroup lcgCompression;
		private ElleNex.BTextBox txtWorkSheetName;
		private DevExpress.XtraEditors.TextEdit txtPassword2;
		private DevExpress.XtraEditors.TextEdit txtPassword;
		private DevExpress.XtraLayout.LayoutControlItem lciPassword;
		private DevExpress.XtraLayout.LayoutControlItem lciPassword2;
		private DevExpress.XtraEditors.CheckEdit chkCompress;
		private DevExpress.XtraLayout.LayoutControlItem lciCompress;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
		private DevExpress.XtraLayout.LayoutControlItem lciWorkSheetName;
		private DevExpress.XtraEditors.ComboBoxEdit cboOutputFormat;
		private DevExpress.XtraLayout.LayoutControlItem lciOutputFormat;
		private DevExpress.XtraEditors.ButtonEdit txtSiteConn;
		private DevExpress.XtraLayout.LayoutControlItem lciSiteConn;
		private ElleNex.BTextBox txtFolderName;
		private ElleNex.BTextBox txtFolderPath;
		private DevExpress.XtraLayout.LayoutControlGroup lcgFolder;
		private DevExpress.XtraLayout.LayoutControlItem lciFolderPath;
		private DevExpress.XtraLayout.LayoutControlItem lciRefresh;
		private DevExpress.XtraLayout.LayoutControlItem lciFolderName;
		private ElleNex.BTextBox txtFilename;
		private DevExpress.XtraLayout.LayoutControlItem lciFilename;
		private DevExpress.XtraEditors.TextEdit txtDeliveryName;
		private DevExpress.XtraLayout.LayoutControlItem lciDeliveryName;
		/// <summary>
		/// DataGet sets or clears an error on each checked control, then reports success only when
		/// no control is left with an error.
		/// </summary>
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;

		/// <summary>
		/// SharePointData starts as an empty object, so the connection dialog and the folder picker
		/// have something to work on before any data is assigned.
		/// </summary>
		public frmDISharePoint()
		{
			InitializeComponent();
			this.SharePointData = new SharePointFileData();
		}

		/// <summary>
		/// Raised by txtFormula_FormulaButtonClick on behalf of the formula editors and the filter
		/// container.
		/// </summary>
		public event FormulaButtonEventHandler ItemFormulaButtonClick;
		public event FormulaButtonPrepareActionEventHandler ItemFormulaPrepareAction;

		private SharePointFileData _SharePointData;
		/// <summary>
		/// Assigning this property only stores the object and does not refresh the controls.
		/// DataSet or the Load handler does that.
		/// </summary>
		public SharePointFileData SharePointData
		{
			get { return _SharePointData; }
			set 
			{
                _SharePointData = value;
            }
		}

		private DeliveryListParentTypes _DeliveryListParentType;
		/// <summary>
		/// Must be set before the form loads: Load uses it to show or hide the format and worksheet
		/// rows, and DataGet checks it for Report.
		/// </summary>
		public DeliveryListParentTypes DeliveryListParentType
		{
			get { return _DeliveryListParentType; }
			set { _DeliveryListParentType = value; }
		}

		private DeliveryList _ParentDataSource;
		/// <summary>
		/// Passed to clsFile.IsValidObjectName as the list the delivery name is checked against.
		/// </summary>
		public DeliveryList ParentDataSource
		{
			get { return _ParentDataSource; }
			set { _ParentDataSource = value; }
		}

		protected Guid _imid;
		public Guid IMID
		{
			get 
			{
				// The ID is initialised lazily on first read through CommonFunctions.GenerateIMID,
				// so callers can read it before anything has assigned it.
				CommonFunctions.GenerateIMID(ref _imid);
				return _imid; 
			}
			set { _imid = value; }
		}	

		protected OutputFormats _colAvailableOutputFormats = null;
		/// <summary>
		/// Setting this rebuilds the format list. For example, three formats where one fails
		/// CIn.BNU give a two-item list with the first item selected.
		/// </summary>
		public OutputFormats AvailableOutputFormats
		{
			get { return _colAvailableOutputFormats; }
			set
			{
				_colAvailableOutputFormats = value;
				cboOutputFormat.Properties.Items.Clear();

				// Items that fail the CIn.BNU check are skipped. When any item remains, the first
				// one is selected so a format is preselected before DataSet applies a saved one.
				if (_colAvailableOutputFormats != null)
				{
					foreach (OutputFormat outputFormat in _colAvailableOutputFormats)
					{
						if (CIn.BNU(outputFormat))
						{
							Col.BListItem listObject = new Col.BListItem(COf.GetListObjectID(outputFormat), COf.GetListObjectName(outputFormat));
							cboOutputFormat.Properties.Items.Add(listObject);
						}
					}
				}

				if (cboOutputFormat.Properties.Items.Count > 0)
				{
					cboOutputFormat.SelectedIndex = 0;
				}
			}
		}



		/// <summary>
		/// Opens the folder picker and copies back both the full path and the folder's own name.
		/// DataGet needs the name, and the path is what the user sees.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				frmSharepointFolder frm = new frmSharepointFolder();
				try
				{
					// The folder picker shares this form's SharePointData and filter container, so
					// it browses with the current connection and filters. The text fields change
					// only on OK.
					frm.SharePoint = this.SharePointData;
					frm.FieldsContainer = filterContainer;
					if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						txtFolderPath.Text = frm.SelectedFolderFullPath;
						txtFolderName.Text = frm.SelectedFolder;
					}
				}
				finally
				{
					// The picker is disposed even if ShowDialog throws. Exceptions from the whole
					// handler are swallowed.
					if (frm != null) frm.Dispose();
				}				
			}
			catch (System.Exception)
			{
			}			
		}

		/// <summary>
		/// Adds a new Parameter to the Parameter list
		/// </summary>
		/// <param name="parameters">The ParameterList to add to</param>
		/// <param name="tittle">new Parameter Name</param>
		/// <param name="type">new Parameter format </param>
		public void AddParameter(ref FilterComponents.Parameters parameters, string tittle, Type type)
		{
			// Parameters added this way never allow null.
			FilterComponents.Parameter parm4 = new FilterComponents.Parameter();
			parm4.Name = tittle;
			parm4.DataType = type;
			parm4.AllowNull = false;
			parameters.Add(parm4);
		}

		/// <summary>
		/// The connection dialog gets the current SharePointData and, on OK, this form takes
		/// whatever object it returns. On Cancel nothing on this form changes.
		/// </summary>
		private void txtSiteConn_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			try
			{
				frmConnection frm = new frmConnection();
				frm.SharePointData = this.SharePointData;
				if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// From here on, SharePointData may be a different object, or null, than the
					// one DataSet loaded.
					this.SharePointData = frm.SharePointData;

					if (this.SharePointData != null)
					{
						if (this.SharePointData.ConnectionData != null)
						{
							// The folder panel is enabled only for a connected site. Any other
							// result, including null data or a null connection, clears the
							// connection text and disables the panel.
							if (this.SharePointData.HasValidConnection())
							{
								txtSiteConn.Text = this.SharePointData.ConnectionData.ConnectionName;
								SetPanelEnable(true);
								return;
							}
						}
					}
					txtSiteConn.Text = "";
					SetPanelEnable(false);
				}
			}
			catch (System.Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Exclamation, "", false, false);
			}
		}
		/// <summary>
		/// Enabling also makes the folder path focusable. Disabling leaves AllowFocused as it was.
		/// </summary>
		private void SetPanelEnable(bool enable)
		{
			btnRefresh.Enabled = enable;
			txtFolderPath.Enabled = enable;
			filterContainer.Enabled = enable;
			if (enable)
			{
				txtFolderPath.Properties.AllowFocused = true;
			}		
		}
		/// <summary>
		/// Runs once when the form is first shown, after the caller has set the properties the
		/// handler reads.
		/// </summary>
		private void frmDISharePoint_Load(object sender, EventArgs e)
		{
			try
			{
				// The lists must be filled before DataSet, because DataSet selects saved actions
				// by matching against existing items. If the saved action is not in a list, the
				// default first item stays selected.
				FillIfExistsLists();
				if (this.DeliveryListParentType == DeliveryListParentTypes.Job)
				{
                    lciOutputFormat.Visibility = LayoutVisibility.Always;
                    lciWorkSheetName.Visibility = LayoutVisibility.Always;
				}
				else
				{
                    lciOutputFormat.Visibility = LayoutVisibility.Never;
                    lciWorkSheetName.Visibility = LayoutVisibility.Never;
				}

				if (this.SharePointData != null)
				{
					this.DataSet(this.SharePointData);
				}			
			}
			catch (System.Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Exclamation, "", false, false);
			}
		}
		/// <summary>
		/// The button's DialogResult is OK, so the form closes after this handler unless the result
		/// is reset below.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				SharePointFileData data;
				if (!this.DataGet(out data))
				{
					// btnOK carries DialogResult.OK. Resetting it to None keeps the dialog open
					// when validation fails, so the entered values are not lost.
					this.DialogResult = System.Windows.Forms.DialogResult.None;
					return;
				}
				// Only a successful DataGet replaces SharePointData, so the caller reads the
				// edited values from this property after the dialog closes.
				this.SharePointData = data;
			}
			catch (System.Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Exclamation, "", false, false);
			}

		}

		/// <summary>
		/// The result is Information when the name is acceptable and Hand when the duplicate check
		/// reports a clash. The site URL is empty when there is no SharePointData.
		/// </summary>
		public ValidationError GetValidationErrorName()			
		{
			ValidationError lfRetData = new ValidationError(ErrorTypes.Information);
			try
			{
				string lsSiteConnName = "";
				if (this.SharePointData != null)
				{
					// The connection's Key, not its display name, is what the duplicate check
					// gets.
					lsSiteConnName = this.SharePointData.Key;
				}
				if (clsFile.IsValidObjectName(this.ParentDataSource, txtDeliveryName.Text, lsSiteConnName))
				{
					lfRetData.ErrorType = ErrorTypes.Hand;
					lfRetData.Message = BResources.clsValidationErrorStrings.ToBResourceErrorItemType();
				}
			}
			catch (System.Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Exclamation, "", false, false);
			}
			return lfRetData;
		}

		public bool DataGet(out SharePointFileData data)
		{
			bool lfRetData = false;
			try
			{
				// A new object is built instead of editing SharePointData, so a failed validation
				// leaves the stored data unchanged.
				data = new SharePointFileData();

				CUConnection.SAConnectionData_Set(data, CUMapper.SharepointSiteConnectionData_Get());
				CUIntelligent.BValidation_Set(data, CUMapper.Documentation_Interface_Get());
				CUValidate.IsIntelligent_Set(data, CUMapper.Server_Validate_Get());
				// This reads this.SharePointData, as do the connection copy and the IMID below, so
				// the property must not be null when OK is pressed. The constructor sets it, and a
				// connection dialog that returns null would clear it.
				data.Parameters = this.SharePointData.Parameters.CloneData();
				// Writes the filter container's current values into the parameter list taken from
				// SharePointData, so filters the user set on the form replace the stored ones.
				CBString.FilterList_Set
				(
					data.Parameters,
					filterContainer, 
					true,
					-1
				);
				data.FolderName = txtFolderName.Text;
				data.Name = txtDeliveryName.Text;
				if (string.IsNullOrEmpty(txtDeliveryName.Text))
				{
					ErrorProviderOp.DoCheck(ref errorProvider, txtDeliveryName, ResourceStrings.Get(28929), ErrorTypes.Hand);
				}
				else
				{
					ErrorProviderOp.DoCheck(ref errorProvider, txtDeliveryName, "", ErrorTypes.Information);
				}
				// ToSave here and ToShow in DataSet form a pair. A formula resolved for showing is
				// turned back into its stored form on save.
				data.FolderPath = FormulaHelper.ResolveFormula(txtFolderPath.Formula, ResolveTypes.ToSave, "");
				data.FileName = FormulaHelper.ResolveFormula(txtFilename.Formula, ResolveTypes.ToSave, "");
				// Trim makes a name made only of spaces count as empty. For example, "  " trims to
				// "" and is flagged.
				if (string.IsNullOrEmpty(data.FileName.Trim()))
				{
					ErrorProviderOp.DoCheck(ref errorProvider, txtFilename, ResourceStrings.Get(28982), ErrorTypes.Hand);
				}
				else
				{
					ErrorProviderOp.DoCheck(ref errorProvider, txtFilename, "", ErrorTypes.Information);
				}
				// The connection comes from SharePointData, which txtSiteConn_ButtonClick may have
				// replaced after DataSet ran.
				data.ConnectionData = CUConnection.SiteConnectionData_Copy(this.SharePointData.ConnectionData);
				// Every type except Report stores the selected format, and Report stores an empty
				// string. The Load handler shows the format box only for Job, so other types store
				// whatever is selected while the box is hidden.
				if (this.DeliveryListParentType != DeliveryListParentTypes.Report)
				{
					data.FileFormatName = CBLControls.BLookUpEdit_ItemTextGet(cboOutputFormat, "");
					if (string.IsNullOrEmpty(data.FileFormatName))
					{
						ErrorProviderOp.DoCheck(ref errorProvider, cboOutputFormat, ResourceStrings.Get(29033), ErrorTypes.Hand);
					}
					else
					{
						ErrorProviderOp.DoCheck(ref errorProvider, cboOutputFormat, "", ErrorTypes.Information);
					}
				}
				else
				{
					data.FileFormatName = "";
				}

				// If nothing is selected, the item code falls back to 1.
				IfExist.IfExistAction action = (IfExist.IfExistAction)CBLControls.BLookUpEdit_ItemCodeGet(looneIfExists, 1);
				data.IfExist.Action = action;
				// The worksheet name is stored only for AddAsWorkSheet. For any other action the
				// previous name is dropped, not kept.
				if (action == IfExist.IfExistAction.AddAsWorkSheet)
				{
					data.IfExist.SubName = FormulaHelper.ResolveFormula(txtWorkSheetName.Formula, ResolveTypes.ToSave, "");
				}
				
				// The folder action has no sub-name, so FolderIfExist keeps only the action. The
				// same fallback code 1 applies when nothing is selected.
				action = (IfExist.IfExistAction)CBLControls.BLookUpEdit_ItemCodeGet(loneIfExists2, 1);
				data.FolderIfExist.Action = action;
				
				// When the box is unchecked the password boxes are ignored, even if they still
				// hold text.
				if (chkCompress.Checked)
				{
					data.Compress.Type = ElleNex.Compress.Compression.ZIP;
					// The password is stored only when both boxes match. On a mismatch both boxes
					// are flagged and Compress.Password stays unset. An empty pair counts as
					// matching.
					if (string.Equals(txtPassword.Text, txtPassword2.Text))
					{
						ErrorProviderOp.DoCheck(ref errorProvider, txtPassword, "", ErrorTypes.Information);
						ErrorProviderOp.DoCheck(ref errorProvider, txtPassword2, "", ErrorTypes.Information);
						data.Compress.Password = txtPassword.Text;
					}
					else
					{
						ErrorProviderOp.DoCheck(ref errorProvider, txtPassword, CGlo.InvalidPassword, ErrorTypes.Hand);
						ErrorProviderOp.DoCheck(ref errorProvider, txtPassword2, CGlo.InvalidPassword, ErrorTypes.Hand);
					}
				}
				else
				{
					data.Compress.Type = ElleNex.Compress.Compression.DoNotUse;
				}
				
				// txtFolderName is disabled and filled only by the folder picker, so an empty
				// folder name is reported on txtFolderPath, the control the user can act on.
				if (string.IsNullOrEmpty(txtFolderName.Text))
				{
					ErrorProviderOp.DoCheck(ref errorProvider, txtFolderPath, ResourceStrings.Get(29084), ErrorTypes.Hand);
				}
				else
				{					
					ErrorProviderOp.DoCheck(ref errorProvider, txtFolderPath, "", ErrorTypes.Information);
				}

				// txtSiteConn does not accept typed text, so it is filled only by the connection
				// dialog or by DataSet.
				if (string.IsNullOrEmpty(txtSiteConn.Text))
				{
					ErrorProviderOp.DoCheck(ref errorProvider, txtSiteConn, ResourceStrings.Get(29201), ErrorTypes.Hand);
				}
				else
				{
					ErrorProviderOp.DoCheck(ref errorProvider, txtSiteConn, "", ErrorTypes.Information);
				}
				
				// The new object takes the IMID of the current SharePointData, not the form's own
				// IMID property.
				data.IMID = this.SharePointData.IMID;
			}
			catch (System.Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Exclamation, "", false, false);
				lfRetData = false;
				// The out parameter must be assigned on every path, so a failure hands back null
				// together with false.
				data = null;
				return lfRetData;
			}
			// Validity is decided here, from the error provider, after every field has been
			// checked. The earlier checks only set or clear each control's error rather than
			// returning early, so the user sees every problem at once. After an exception the
			// catch returns false instead.
			lfRetData = !ErrorProviderOp.HasError(errorProvider);
			return lfRetData;
		}
		/// <summary>
		/// Each list is cleared before it is filled, so calling this again does not duplicate
		/// items. An exception is swallowed and may leave a list partly filled.
		/// </summary>
		private void FillIfExistsLists()
		{
			try
			{
				looneIfExists.Properties.Items.Clear();
				// Each item is built from the enum value itself, and this is what the ItemCode
				// lookup in DataGet reads back.
				looneIfExists.Properties.Items.Add(new Col.BListItem(ElleNex.IfExist.IfExistAction.Replace));
				looneIfExists.Properties.Items.Add(new Col.BListItem(ElleNex.IfExist.IfExistAction.FindFirstFree));
				looneIfExists.Properties.Items.Add(new Col.BListItem(ElleNex.IfExist.IfExistAction.CreateNewVersion));
				looneIfExists.Properties.Items.Add(new Col.BListItem(ElleNex.IfExist.IfExistAction.DoNothing));
				looneIfExists.SelectedIndex = 0;
				loneIfExists2.Properties.Items.Clear();
				// Folders offer only FindFirstFree and DoNothing, while files also offer Replace
				// and CreateNewVersion. Index 0 is the default for both lists.
				loneIfExists2.Properties.Items.Add(new Col.BListItem(ElleNex.IfExist.IfExistAction.FindFirstFree));
				loneIfExists2.Properties.Items.Add(new Col.BListItem(ElleNex.IfExist.IfExistAction.DoNothing));
				loneIfExists2.SelectedIndex = 0;				
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Name, connection, folder name and filter parameters are read from this.SharePointData,
		/// while paths, format and the if-exists and compression options are read from data.
		/// Callers pass the same object. Any exception leaves the form partly filled and returns
		/// false.
		/// </summary>
		public bool DataSet(SharePointFileData data)
		{
			bool lfRetData = false;
			try
			{
				// Called before any control is filled.
				CUUList.IsInit_Set(this, true);
				
				txtDeliveryName.Text = this.SharePointData.Name;
				txtSiteConn.Text = this.SharePointData.ConnectionData.ConnectionName;
				// Only a valid saved connection unlocks the folder panel. Otherwise it keeps its
				// designer-disabled state.
				if (this.SharePointData.ConnectionData.IsValid)
				{
					SetPanelEnable(true);
				}
				txtFolderName.Text = this.SharePointData.FolderName;
				filterContainer.ApplyParameters(this.SharePointData.Parameters);
				txtFolderPath.Formula = FormulaHelper.ResolveFormula(data.FolderPath, ResolveTypes.ToShow, "");
				txtFilename.Formula = FormulaHelper.ResolveFormula(data.FileName, ResolveTypes.ToShow, "");
				// The saved format is matched by name against the list built by
				// AvailableOutputFormats. If it is not found, the earlier selection stays.
				CBLControls.Relation_ItemIndexSet(cboOutputFormat, data.FileFormatName, true);
				
				if (data.IfExist != null)
				{
					CBLControls.Relation_ItemIndexSet(looneIfExists, data.IfExist.Action, true);
					// The worksheet formula is loaded only for AddAsWorkSheet, which mirrors
					// DataGet saving it only for that action.
					if (data.IfExist.Action == IfExist.IfExistAction.AddAsWorkSheet)
					{
						txtWorkSheetName.Formula = FormulaHelper.ResolveFormula(data.IfExist.SubName, ResolveTypes.ToShow, "");
					}
				}
				if (data.FolderIfExist != null)
				{
					CBLControls.Relation_ItemIndexSet(loneIfExists2, data.FolderIfExist.Action, true);
				}
				if (data.Compress != null)
				{
					// The compression box is only ever checked here, never cleared. The form
					// starts unchecked, and DataReset clears it.
					if (data.Compress.Type == ElleNex.Compress.Compression.ZIP)
					{
						chkCompress.Checked = true;
						txtPassword.Text = data.Compress.Password;
						txtPassword2.Text = data.Compress.Password;
					}
				}

				// Copies the data's ID onto the form, and through it onto the form's identity as
				// an IIdentifiedMember.
				this.IMID = data.IMID;
				lfRetData = true;
			}
			catch (System.Exception)
			{
			}
			return lfRetData;
		}

		/// <summary>
		/// This handler also runs when DataSet or DataReset sets Checked in code, so the password
		/// boxes follow the loaded state as well.
		/// </summary>
		private void chkCompress_CheckedChanged(object sender, EventArgs e)
		{
			// The password boxes follow the checkbox. While they are disabled, their contents are
			// ignored by DataGet.
			txtPassword.Enabled = chkCompress.Checked;
			txtPassword2.Enabled = chkCompress.Checked;
		}

		/// <summary>
		/// Clears the path, file name, worksheet, compression and IMID. The delivery name, folder
		/// name, site connection and filters are left as they are. Returns true unless an exception
		/// occurs.
		/// </summary>
		public bool DataReset(bool fullReset)
		{
			bool lfRetData = false;
			try
			{
				// Reading IMID after this goes through the getter's GenerateIMID call again.
				this.IMID = Guid.Empty;

				txtFilename.Text = "";
				txtFolderPath.Text = "";
				txtWorkSheetName.Text = "";

				// A partial reset keeps the format and if-exists selections. A full reset sets all
				// three to no selection, which DataGet then reads as the fallback codes.
				if (fullReset)
				{
					cboOutputFormat.SelectedIndex = -1;
					looneIfExists.SelectedIndex = -1;
					loneIfExists2.SelectedIndex = -1;
				}

				// Setting Checked to false fires chkCompress_CheckedChanged, which disables both
				// password boxes before they are emptied.
				chkCompress.Checked = false;
				txtPassword.Text = "";
				txtPassword2.Text = "";				
				lfRetData = true;
			}
			catch (System.Exception ex)
			{
                Errors.Handle(ex, ErrorTypes.Information, "", false, false);
			}
			return lfRetData;
		}

		/// <summary>
		/// Formula events from the path, file name, worksheet and filter editors are forwarded to
		/// subscribers of this form. Exceptions thrown by handlers are swallowed.
		/// </summary>
		private void txtFormula_FormulaPrepareAction(object sender, BFormulaProperties.PropertyActions customerAction, object param)
		{
			try
			{
				if (ItemFormulaPrepareAction != null)
				{
					// The original sender is passed on unchanged, so a subscriber can tell which
					// editor raised the event.
					ItemFormulaPrepareAction(sender, customerAction, param);
				}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Like the prepare-action forwarder, this does nothing when no handler is attached to
		/// ItemFormulaButtonClick.
		/// </summary>
		private void txtFormula_FormulaButtonClick(object sender, FormulaButtonEventArgs e)
		{
			try
			{
				if (ItemFormulaButtonClick != null)
				{
					ItemFormulaButtonClick(sender, e);
				}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Controls placed on the form are disposed by the base class through its Controls
		/// collection. This override adds only the components container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout, sets captions and control names from ResourceStrings, and wires the
		/// Load, OK, site button, folder button, compress and formula events. The folder row,
		/// folder button, password boxes and worksheet box start disabled. btnOK and btnCancel
		/// carry the OK and Cancel dialog results.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.loneIfExists2 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.txtDeliveryName = new DevExpress.XtraEditors.TextEdit();
			this.txtFilename = new ElleNex.BTextBox();
			this.txtFolderName = new ElleNex.BTextBox();
			this.txtFolderPath = new ElleNex.BTextBox();
			this.txtSiteConn = new DevExpress.XtraEditors.ButtonEdit();
			this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
			this.cboOutputFormat = new DevExpress.XtraEditors.ComboBoxEdit();
			this.chkCompress = new DevExpress.XtraEditors.CheckEdit();
			this.txtPassword2 = new DevExpress.XtraEditors.TextEdit();
			this.txtPassword = new DevExpress.XtraEditors.TextEdit();
			this.txtWorkSheetName = new ElleNex.BTextBox();
			this.looneIfExists = new DevExpress.XtraEditors.ComboBoxEdit();
			this.filterContainer = new BFilter.BContainer();
			this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lciSiteConn = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciOutputFormat = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciIfExists2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciIfExists = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
			this.lcgCompression = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lciPassword = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciPassword2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciCompress = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcgFolder = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lciFolderPath = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciRefresh = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciFolderName = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcgFilter = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lciFilter = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciFilename = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciWorkSheetName = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciDeliveryName = new DevExpress.XtraLayout.LayoutControlItem();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.loneIfExists2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDeliveryName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFilename.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFolderName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFolderPath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSiteConn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboOutputFormat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCompress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtWorkSheetName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.looneIfExists.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciSiteConn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciOutputFormat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciIfExists2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciIfExists)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgCompression)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciPassword2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciCompress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgFolder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciFolderPath)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRefresh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciFolderName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgFilter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciFilter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciFilename)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciWorkSheetName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciDeliveryName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = ResourceStrings.Get(29288);
			// 
			// loneIfExists2
			// 
			this.loneIfExists2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.loneIfExists2.EditValue = "";
			this.loneIfExists2.Location = new System.Drawing.Point(173, 317);
			this.loneIfExists2.Name = ResourceStrings.Get(29319);
			this.loneIfExists2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.loneIfExists2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.loneIfExists2.Size = new System.Drawing.Size(275, 20);
			this.loneIfExists2.StyleController = this.layoutControl;
			this.loneIfExists2.TabIndex = 4;
			// 
			// layoutControl
			// 
			this.layoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.layoutControl.Controls.Add(this.txtDeliveryName);
			this.layoutControl.Controls.Add(this.txtFilename);
			this.layoutControl.Controls.Add(this.txtFolderName);
			this.layoutControl.Controls.Add(this.txtFolderPath);
			this.layoutControl.Controls.Add(this.txtSiteConn);
			this.layoutControl.Controls.Add(this.btnRefresh);
			this.layoutControl.Controls.Add(this.cboOutputFormat);
			this.layoutControl.Controls.Add(this.chkCompress);
			this.layoutControl.Controls.Add(this.txtPassword2);
			this.layoutControl.Controls.Add(this.txtPassword);
			this.layoutControl.Controls.Add(this.txtWorkSheetName);
			this.layoutControl.Controls.Add(this.loneIfExists2);
			this.layoutControl.Controls.Add(this.looneIfExists);
			this.layoutControl.Controls.Add(this.filterContainer);
			this.layoutControl.Location = new System.Drawing.Point(12, 12);
			this.layoutControl.MinimumSize = new System.Drawing.Size(450, 350);
			this.layoutControl.Name = ResourceStrings.Get(29354);
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(831, 147, 420, 542);
			this.layoutControl.Root = this.layoutControlGroupRoot;
			this.layoutControl.Size = new System.Drawing.Size(450, 490);
			this.layoutControl.TabIndex = 17;
			this.layoutControl.Text = ResourceStrings.Get(29354);
			// 
			// txtDeliveryName
			// 
			this.txtDeliveryName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDeliveryName.Location = new System.Drawing.Point(69, 2);
			this.txtDeliveryName.Name = ResourceStrings.Get(29383);
			this.txtDeliveryName.Properties.MaxLength = 50;
			this.txtDeliveryName.Size = new System.Drawing.Size(379, 20);
			this.txtDeliveryName.StyleController = this.layoutControl;
			this.txtDeliveryName.TabIndex = 21;
			// 
			// txtFilename
			// 
			this.txtFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFilename.BaseText = "";
			this.txtFilename.DataSource = CFormulaFunctions.FileFunctions_Get();
			this.txtFilename.FormulaToolbarType = ElleNex.ToolbarTypes.FunctionAndExpression;
			this.txtFilename.IMID = new System.Guid(ResourceStrings.Get(23539));
			this.txtFilename.Location = new System.Drawing.Point(69, 269);
			this.txtFilename.Name = ResourceStrings.Get(23780);
			this.txtFilename.Size = new System.Drawing.Size(379, 20);
			this.txtFilename.StyleController = this.layoutControl;
			this.txtFilename.TabIndex = 33;
			this.txtFilename.Title = ResourceStrings.Get(23645);
			this.txtFilename.UseFormulaButton = ElleNex.FormulaButonType.Properties;
			this.txtFilename.Values = null;
			this.txtFilename.ToolbarVisible = false;
			this.txtFilename.FormulaButtonClick += new ElleNex.FormulaButtonEventHandler(this.txtFormula_FormulaButtonClick);
			this.txtFilename.FormulaButtonPrepareAction += new ElleNex.FormulaButtonPrepareActionEventHandler(this.txtFormula_FormulaPrepareAction);
			// 
			// txtFolderName
			// 
			this.txtFolderName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFolderName.BaseText = "";
			this.txtFolderName.DataSource = CFormulaFunctions.FileFunctions_Get();
			this.txtFolderName.Enabled = false;
			this.txtFolderName.FilterList = null;
			this.txtFolderName.FormulaToolbarType = ElleNex.ToolbarTypes.Function;
			this.txtFolderName.IMID = new System.Guid(ResourceStrings.Get(23539));
			this.txtFolderName.Location = new System.Drawing.Point(70, 89);
			this.txtFolderName.Name = ResourceStrings.Get(29398);
			this.txtFolderName.Size = new System.Drawing.Size(365, 20);
			this.txtFolderName.StyleController = this.layoutControl;
			this.txtFolderName.TabIndex = 33;
			this.txtFolderName.Title = ResourceStrings.Get(23645);
			this.txtFolderName.UseFormulaButton = ElleNex.FormulaButonType.None;
			this.txtFolderName.Values = null;
			this.txtFolderName.ToolbarVisible = false;
			// 
			// txtFolderPath
			// 
			this.txtFolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFolderPath.BaseText = "";
			this.txtFolderPath.DataSource = CFormulaFunctions.FolderFunctions_Get();
			this.txtFolderPath.Enabled = false;
			this.txtFolderPath.FormulaToolbarType = ElleNex.ToolbarTypes.FunctionAndExpression;
			this.txtFolderPath.IMID = new System.Guid(ResourceStrings.Get(23539));
			this.txtFolderPath.Location = new System.Drawing.Point(70, 113);
			this.txtFolderPath.Name = ResourceStrings.Get(23903);
			this.txtFolderPath.Size = new System.Drawing.Size(339, 20);
			this.txtFolderPath.StyleController = this.layoutControl;
			this.txtFolderPath.TabIndex = 32;
			this.txtFolderPath.Title = ResourceStrings.Get(23645);
			this.txtFolderPath.UseFormulaButton = ElleNex.FormulaButonType.Properties;
			this.txtFolderPath.Values = null;
			this.txtFolderPath.ToolbarVisible = false;
			this.txtFolderPath.FormulaButtonClick += new ElleNex.FormulaButtonEventHandler(this.txtFormula_FormulaButtonClick);
			this.txtFolderPath.FormulaButtonPrepareAction += new ElleNex.FormulaButtonPrepareActionEventHandler(this.txtFormula_FormulaPrepareAction);
			// 
			// txtSiteConn
			// 
			this.txtSiteConn.Location = new System.Drawing.Point(68, 32);
			this.txtSiteConn.Name = ResourceStrings.Get(29413);
			this.txtSiteConn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.txtSiteConn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.txtSiteConn.Size = new System.Drawing.Size(380, 20);
			this.txtSiteConn.StyleController = this.layoutControl;
			this.txtSiteConn.TabIndex = 18;
			this.txtSiteConn.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtSiteConn_ButtonClick);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.Enabled = false;
			this.btnRefresh.Location = new System.Drawing.Point(411, 112);
			this.btnRefresh.Name = ResourceStrings.Get(29460);
			this.btnRefresh.Size = new System.Drawing.Size(24, 22);
			this.btnRefresh.StyleController = this.layoutControl;
			this.btnRefresh.TabIndex = 14;
			this.btnRefresh.Text = ResourceStrings.Get(19677);
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// cboOutputFormat
			// 
			this.cboOutputFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboOutputFormat.Location = new System.Drawing.Point(69, 293);
			this.cboOutputFormat.Name = ResourceStrings.Get(23684);
			this.cboOutputFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboOutputFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboOutputFormat.Size = new System.Drawing.Size(379, 20);
			this.cboOutputFormat.StyleController = this.layoutControl;
			this.cboOutputFormat.TabIndex = 26;
			// 
			// chkCompress
			// 
			this.chkCompress.Location = new System.Drawing.Point(212, 415);
			this.chkCompress.Name = ResourceStrings.Get(23416);
			this.chkCompress.Properties.Caption = ResourceStrings.Get(23439);
			this.chkCompress.Size = new System.Drawing.Size(230, 19);
			this.chkCompress.StyleController = this.layoutControl;
			this.chkCompress.TabIndex = 34;
			this.chkCompress.CheckedChanged += new System.EventHandler(this.chkCompress_CheckedChanged);
			// 
			// txtPassword2
			// 
			this.txtPassword2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPassword2.Enabled = false;
			this.txtPassword2.Location = new System.Drawing.Point(317, 462);
			this.txtPassword2.Name = ResourceStrings.Get(23955);
			this.txtPassword2.Properties.PasswordChar = '*';
			this.txtPassword2.Size = new System.Drawing.Size(125, 20);
			this.txtPassword2.StyleController = this.layoutControl;
			this.txtPassword2.TabIndex = 33;
			// 
			// txtPassword
			// 
			this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPassword.Enabled = false;
			this.txtPassword.Location = new System.Drawing.Point(317, 438);
			this.txtPassword.Name = ResourceStrings.Get(23980);
			this.txtPassword.Properties.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(125, 20);
			this.txtPassword.StyleController = this.layoutControl;
			this.txtPassword.TabIndex = 32;
			// 
			// txtWorkSheetName
			// 
			this.txtWorkSheetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtWorkSheetName.BaseText = "";
			this.txtWorkSheetName.DataSource = CFormulaFunctions.FileFunctions_Get();
			this.txtWorkSheetName.Enabled = false;
			this.txtWorkSheetName.FormulaToolbarType = ElleNex.ToolbarTypes.FunctionAndExpression;
			this.txtWorkSheetName.IMID = new System.Guid(ResourceStrings.Get(23539));
			this.txtWorkSheetName.Location = new System.Drawing.Point(207, 365);
			this.txtWorkSheetName.Name = ResourceStrings.Get(23612);
			this.txtWorkSheetName.Size = new System.Drawing.Size(241, 20);
			this.txtWorkSheetName.StyleController = this.layoutControl;
			this.txtWorkSheetName.TabIndex = 31;
			this.txtWorkSheetName.Title = ResourceStrings.Get(23645);
			this.txtWorkSheetName.UseFormulaButton = ElleNex.FormulaButonType.Properties;
			this.txtWorkSheetName.Values = null;
			this.txtWorkSheetName.ToolbarVisible = false;
			this.txtWorkSheetName.FormulaButtonClick += new ElleNex.FormulaButtonEventHandler(this.txtFormula_FormulaButtonClick);
			this.txtWorkSheetName.FormulaButtonPrepareAction += new ElleNex.FormulaButtonPrepareActionEventHandler(this.txtFormula_FormulaPrepareAction);
			// 
			// looneIfExists
			// 
			this.looneIfExists.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.looneIfExists.EditValue = ResourceStrings.Get(29479);
			this.looneIfExists.Location = new System.Drawing.Point(173, 341);
			this.looneIfExists.Name = ResourceStrings.Get(29494);
			this.looneIfExists.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.looneIfExists.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.looneIfExists.Size = new System.Drawing.Size(275, 20);
			this.looneIfExists.StyleController = this.layoutControl;
			this.looneIfExists.TabIndex = 5;
			// 
			// filterContainer
			// 
			this.filterContainer.AllowAdd = true;
			this.filterContainer.BottomMargin = 6;
			this.filterContainer.CaptionWidth = 120;
			this.filterContainer.DataSource = null;
			this.filterContainer.EnableFormula = true;
			this.filterContainer.HorizontalSpace = 6;
			this.filterContainer.InlineEdit = true;
			this.filterContainer.ItemHeight = 20;
			this.filterContainer.LeftMargin = 6;
			this.filterContainer.Location = new System.Drawing.Point(19, 161);
			this.filterContainer.Name = ResourceStrings.Get(29545);
			this.filterContainer.RightMargin = 6;
			this.filterContainer.Size = new System.Drawing.Size(412, 87);
			this.filterContainer.TabIndex = 10;
			this.filterContainer.TopMargin = 6;
			this.filterContainer.UseFormulaButton = ElleNex.FormulaButonType.Properties;
			this.filterContainer.VerticalDistance = 6;
			this.filterContainer.ItemFormulaButtonClick += new ElleNex.FormulaButtonEventHandler(this.txtFormula_FormulaButtonClick);
			this.filterContainer.ItemFormulaPrepareAction += new ElleNex.FormulaButtonPrepareActionEventHandler(this.txtFormula_FormulaPrepareAction);
			// 
			// layoutControlGroupRoot
			// 
			this.layoutControlGroupRoot.CustomizationFormText = ResourceStrings.Get(24005);
			this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroupRoot.GroupBordersVisible = false;
			this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.lciSiteConn,
				this.lciOutputFormat,
				this.lciIfExists2,
				this.lciIfExists,
				this.emptySpaceItem,
				this.lcgCompression,
				this.lcgFolder,
				this.lciFilename,
				this.lciWorkSheetName,
				this.lciDeliveryName});
			this.layoutControlGroupRoot.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroupRoot.Name = ResourceStrings.Get(24005);
			this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroupRoot.Size = new System.Drawing.Size(450, 490);
			this.layoutControlGroupRoot.Text = ResourceStrings.Get(24005);
			this.layoutControlGroupRoot.TextVisible = false;
			// 
			// lciSiteConn
			// 
			this.lciSiteConn.Control = this.txtSiteConn;
			this.lciSiteConn.CustomizationFormText = ResourceStrings.Get(29564);
			this.lciSiteConn.Location = new System.Drawing.Point(0, 30);
			this.lciSiteConn.Name = ResourceStrings.Get(29577);
			this.lciSiteConn.Size = new System.Drawing.Size(450, 24);
			this.lciSiteConn.Text = ResourceStrings.Get(29564);
			this.lciSiteConn.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciSiteConn.TextSize = new System.Drawing.Size(62, 20);
			this.lciSiteConn.TextToControlDistance = 4;
			// 
			// lciOutputFormat
			// 
			this.lciOutputFormat.Control = this.cboOutputFormat;
			this.lciOutputFormat.CustomizationFormText = ResourceStrings.Get(24162);
			this.lciOutputFormat.Location = new System.Drawing.Point(0, 291);
			this.lciOutputFormat.Name = ResourceStrings.Get(24181);
			this.lciOutputFormat.Size = new System.Drawing.Size(450, 24);
			this.lciOutputFormat.Text = ResourceStrings.Get(24162);
			this.lciOutputFormat.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciOutputFormat.TextSize = new System.Drawing.Size(62, 13);
			this.lciOutputFormat.TextToControlDistance = 5;
			// 
			// lciIfExists2
			// 
			this.lciIfExists2.Control = this.loneIfExists2;
			this.lciIfExists2.CustomizationFormText = ResourceStrings.Get(29596);
			this.lciIfExists2.Location = new System.Drawing.Point(0, 315);
			this.lciIfExists2.Name = ResourceStrings.Get(29641);
			this.lciIfExists2.Size = new System.Drawing.Size(450, 24);
			this.lciIfExists2.Text = ResourceStrings.Get(29596);
			this.lciIfExists2.TextSize = new System.Drawing.Size(167, 13);
			// 
			// lciIfExists
			// 
			this.lciIfExists.Control = this.looneIfExists;
			this.lciIfExists.CustomizationFormText = ResourceStrings.Get(29668);
			this.lciIfExists.Location = new System.Drawing.Point(0, 339);
			this.lciIfExists.Name = ResourceStrings.Get(29743);
			this.lciIfExists.Size = new System.Drawing.Size(450, 24);
			this.lciIfExists.Text = ResourceStrings.Get(29668);
			this.lciIfExists.TextSize = new System.Drawing.Size(167, 13);
			// 
			// emptySpaceItem
			// 
			this.emptySpaceItem.CustomizationFormText = ResourceStrings.Get(29776);
			this.emptySpaceItem.Location = new System.Drawing.Point(0, 387);
			this.emptySpaceItem.MaxSize = new System.Drawing.Size(204, 103);
			this.emptySpaceItem.MinSize = new System.Drawing.Size(204, 103);
			this.emptySpaceItem.Name = ResourceStrings.Get(29776);
			this.emptySpaceItem.Size = new System.Drawing.Size(204, 103);
			this.emptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem.Text = ResourceStrings.Get(29776);
			this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
			// 
			// lcgCompression
			// 
			this.lcgCompression.CustomizationFormText = ResourceStrings.Get(24286);
			this.lcgCompression.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.lciPassword,
				this.lciPassword2,
				this.lciCompress});
			this.lcgCompression.Location = new System.Drawing.Point(204, 387);
			this.lcgCompression.Name = ResourceStrings.Get(24311);
			this.lcgCompression.OptionsItemText.TextToControlDistance = 5;
			this.lcgCompression.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			this.lcgCompression.Size = new System.Drawing.Size(246, 103);
			this.lcgCompression.Text = ResourceStrings.Get(24286);
			// 
			// lciPassword
			// 
			this.lciPassword.Control = this.txtPassword;
			this.lciPassword.CustomizationFormText = ResourceStrings.Get(24394);
			this.lciPassword.Location = new System.Drawing.Point(0, 23);
			this.lciPassword.Name = ResourceStrings.Get(24411);
			this.lciPassword.Size = new System.Drawing.Size(234, 24);
			this.lciPassword.Text = ResourceStrings.Get(24394);
			this.lciPassword.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciPassword.TextSize = new System.Drawing.Size(100, 20);
			this.lciPassword.TextToControlDistance = 5;
			// 
			// lciPassword2
			// 
			this.lciPassword2.Control = this.txtPassword2;
			this.lciPassword2.CustomizationFormText = ResourceStrings.Get(29807);
			this.lciPassword2.Location = new System.Drawing.Point(0, 47);
			this.lciPassword2.Name = ResourceStrings.Get(24369);
			this.lciPassword2.Size = new System.Drawing.Size(234, 24);
			this.lciPassword2.Text = ResourceStrings.Get(29807);
			this.lciPassword2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciPassword2.TextSize = new System.Drawing.Size(100, 20);
			this.lciPassword2.TextToControlDistance = 5;
			// 
			// lciCompress
			// 
			this.lciCompress.Control = this.chkCompress;
			this.lciCompress.CustomizationFormText = ResourceStrings.Get(29840);
			this.lciCompress.Location = new System.Drawing.Point(0, 0);
			this.lciCompress.Name = ResourceStrings.Get(29840);
			this.lciCompress.Size = new System.Drawing.Size(234, 23);
			this.lciCompress.Text = ResourceStrings.Get(29840);
			this.lciCompress.TextSize = new System.Drawing.Size(0, 0);
			this.lciCompress.TextToControlDistance = 0;
			this.lciCompress.TextVisible = false;
			// 
			// lcgFolder
			// 
			this.lcgFolder.CustomizationFormText = ResourceStrings.Get(29869);
			this.lcgFolder.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.lciFolderPath,
				this.lciRefresh,
				this.lciFolderName,
				this.lcgFilter});
			this.lcgFolder.Location = new System.Drawing.Point(0, 54);
			this.lcgFolder.Name = ResourceStrings.Get(29902);
			this.lcgFolder.Size = new System.Drawing.Size(450, 213);
			this.lcgFolder.Text = ResourceStrings.Get(29869);
			// 
			// lciFolderPath
			// 
			this.lciFolderPath.Control = this.txtFolderPath;
			this.lciFolderPath.CustomizationFormText = ResourceStrings.Get(24246);
			this.lciFolderPath.Location = new System.Drawing.Point(0, 24);
			this.lciFolderPath.Name = ResourceStrings.Get(29939);
			this.lciFolderPath.Size = new System.Drawing.Size(398, 24);
			this.lciFolderPath.Text = ResourceStrings.Get(29958);
			this.lciFolderPath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciFolderPath.TextSize = new System.Drawing.Size(50, 13);
			this.lciFolderPath.TextToControlDistance = 5;
			// 
			// lciRefresh
			// 
			this.lciRefresh.Control = this.btnRefresh;
			this.lciRefresh.CustomizationFormText = ResourceStrings.Get(29967);
			this.lciRefresh.Location = new System.Drawing.Point(398, 24);
			this.lciRefresh.Name = ResourceStrings.Get(30004);
			this.lciRefresh.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 1, 0);
			this.lciRefresh.Size = new System.Drawing.Size(26, 24);
			this.lciRefresh.Text = ResourceStrings.Get(30004);
			this.lciRefresh.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciRefresh.TextSize = new System.Drawing.Size(0, 0);
			this.lciRefresh.TextToControlDistance = 0;
			this.lciRefresh.TextVisible = false;
			// 
			// lciFolderName
			// 
			this.lciFolderName.Control = this.txtFolderName;
			this.lciFolderName.CustomizationFormText = ResourceStrings.Get(30035);
			this.lciFolderName.Location = new System.Drawing.Point(0, 0);
			this.lciFolderName.Name = ResourceStrings.Get(30044);
			this.lciFolderName.Size = new System.Drawing.Size(424, 24);
			this.lciFolderName.Text = ResourceStrings.Get(30035);
			this.lciFolderName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciFolderName.TextSize = new System.Drawing.Size(50, 20);
			this.lciFolderName.TextToControlDistance = 5;
			// 
			// lcgFilter
			// 
			this.lcgFilter.CustomizationFormText = ResourceStrings.Get(30059);
			this.lcgFilter.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.lciFilter});
			this.lcgFilter.Location = new System.Drawing.Point(0, 48);
			this.lcgFilter.Name = ResourceStrings.Get(30072);
			this.lcgFilter.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lcgFilter.Size = new System.Drawing.Size(424, 119);
			this.lcgFilter.Text = ResourceStrings.Get(30059);
			// 
			// lciFilter
			// 
			this.lciFilter.Control = this.filterContainer;
			this.lciFilter.CustomizationFormText = ResourceStrings.Get(29967);
			this.lciFilter.Location = new System.Drawing.Point(0, 0);
			this.lciFilter.Name = ResourceStrings.Get(30091);
			this.lciFilter.Size = new System.Drawing.Size(416, 91);
			this.lciFilter.Text = ResourceStrings.Get(30091);
			this.lciFilter.TextSize = new System.Drawing.Size(0, 0);
			this.lciFilter.TextToControlDistance = 0;
			this.lciFilter.TextVisible = false;
			// 
			// lciFilename
			// 
			this.lciFilename.Control = this.txtFilename;
			this.lciFilename.CustomizationFormText = ResourceStrings.Get(24204);
			this.lciFilename.Location = new System.Drawing.Point(0, 267);
			this.lciFilename.Name = ResourceStrings.Get(24223);
			this.lciFilename.Size = new System.Drawing.Size(450, 24);
			this.lciFilename.Text = ResourceStrings.Get(24204);
			this.lciFilename.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciFilename.TextSize = new System.Drawing.Size(62, 20);
			this.lciFilename.TextToControlDistance = 5;
			// 
			// lciWorkSheetName
			// 
			this.lciWorkSheetName.AppearanceItemCaption.Options.UseTextOptions = true;
			this.lciWorkSheetName.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.lciWorkSheetName.Control = this.txtWorkSheetName;
			this.lciWorkSheetName.CustomizationFormText = ResourceStrings.Get(30110);
			this.lciWorkSheetName.Location = new System.Drawing.Point(0, 363);
			this.lciWorkSheetName.Name = ResourceStrings.Get(24079);
			this.lciWorkSheetName.Size = new System.Drawing.Size(450, 24);
			this.lciWorkSheetName.Text = ResourceStrings.Get(30110);
			this.lciWorkSheetName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.lciWorkSheetName.TextSize = new System.Drawing.Size(200, 20);
			this.lciWorkSheetName.TextToControlDistance = 5;
			// 
			// lciDeliveryName
			// 
			this.lciDeliveryName.AppearanceItemCaption.Font = new System.Drawing.Font(ResourceStrings.Get(6202), 8.25F, System.Drawing.FontStyle.Bold);
			this.lciDeliveryName.AppearanceItemCaption.Options.UseFont = true;
			this.lciDeliveryName.Control = this.txtDeliveryName;
			this.lciDeliveryName.CustomizationFormText = ResourceStrings.Get(30139);
			this.lciDeliveryName.Location = new System.Drawing.Point(0, 0);
			this.lciDeliveryName.Name = ResourceStrings.Get(30158);
			this.lciDeliveryName.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 8);
			this.lciDeliveryName.Size = new System.Drawing.Size(450, 30);
			this.lciDeliveryName.Text = ResourceStrings.Get(30139);
			this.lciDeliveryName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lciDeliveryName.TextSize = new System.Drawing.Size(62, 13);
			this.lciDeliveryName.TextToControlDistance = 5;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(472, 47);
			this.btnCancel.Name = ResourceStrings.Get(5546);
			this.btnCancel.Size = new System.Drawing.Size(83, 29);
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = ResourceStrings.Get(5565);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(472, 12);
			this.btnOK.Name = ResourceStrings.Get(5578);
			this.btnOK.Size = new System.Drawing.Size(83, 29);
			this.btnOK.TabIndex = 15;
			this.btnOK.Text = ResourceStrings.Get(5589);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// frmDISharePoint
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(567, 515);
			this.Controls.Add(this.layoutControl);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(583, 413);
			this.Name = ResourceStrings.Get(30181);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = ResourceStrings.Get(30212);
			this.Load += new System.EventHandler(this.frmDISharePoint_Load);
			((System.ComponentModel.ISupportInitialize)(this.loneIfExists2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtDeliveryName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFilename.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFolderName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFolderPath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSiteConn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboOutputFormat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCompress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtWorkSheetName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.looneIfExists.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciSiteConn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciOutputFormat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciIfExists2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciIfExists)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgCompression)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciPassword2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciCompress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgFolder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciFolderPath)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciRefresh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciFolderName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgFilter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciFilter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciFilename)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciWorkSheetName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciDeliveryName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}
	}
}

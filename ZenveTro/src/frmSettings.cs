/*
 * Runs a settings dialog that either offers a navigation tree of categories or, when
 * ActiveSettingType is set before loading, shows one category panel with the tree hidden and only
 * a Close button. In tree mode, loading copies values from the AppSettings singleton into the
 * editors. Focusing a tree node maps its caption to a SettingsTypes value through the Description
 * attributes, saves the outgoing grid layout and swaps which stacked panel is visible. The time,
 * type, user and role categories share one grid; add, edit and delete go through dialogs or
 * DatabaseContext, then the panel reloads. OK writes the editors back into AppSettings and saves,
 * and raises NeedRestart in SettingsResult when the database location differs from the one read at
 * load.
 */
namespace ZenveTro {
   using System;
   using System.Collections.Generic;
   using System.Data;
   using System.Drawing;
   using System.Windows.Forms;
   using App.Singletons;
   using static ElleNex.ExtensionsGrid;
   using ZalriLor;
   using DevExpress.XtraBars;
   using DevExpress.XtraEditors;
   using DevExpress.XtraEditors.Controls;
   using DevExpress.XtraGrid.Columns;
   using DevExpress.XtraGrid.Views.Grid;
   using DevExpress.XtraTreeList;
   using DevExpress.XtraTreeList.Nodes;
   using Security;
   using Description = System.ComponentModel.DescriptionAttribute;


   /// <summary>
   /// Defines a frmSettings
   /// </summary>
   public sealed partial class frmSettings: DevExpress.XtraEditors.XtraForm {
      #region Constants

      /// <summary>
      /// The time and type categories both use this value, so they share one grid name and one
      /// saved layout file.
      /// </summary>
      private const string TABLE_SCHEDULECOLORLIST = "ColorList";
      /// <summary>
      /// Each TABLE_ value does three jobs: it becomes gridView1.Name, it forms the layout file
      /// suffix after "SettingsGrid", and it is the key gridView_MissingLayout switches on.
      /// </summary>
      private const string TABLE_USERLIST = "UserList";
      private const string TABLE_ROLELIST = "RoleList";

      #endregion // Constants

      #region Enumerations

      /// <summary>
      /// NeedRestart is set by btnOk_Click and by popupDatabaseLocation_ButtonClick when the
      /// database location changes.
      /// </summary>
      public enum SettingsResults {
         None,
         NeedRestart
      }

      /// <summary>
      /// ShowSelectedSettings converts tree captions to these values by matching the Description
      /// text, so each description must equal its node caption exactly. The "Settings" root and
      /// "User Settings" have no match and resolve to the Unknown fallback, which leaves every
      /// panel hidden.
      /// </summary>
      public enum SettingsTypes {
         [Description("Unknown")] Unknown,
         [Description("System Settings")] System,
         [Description("Time Settings")] SchCategories,
         [Description("Type Settings")] SchMarkers,
         [Description("Users")] Users,
         [Description("Roles")] Roles,
         [Description("Email Settings")] Email,
         [Description("Document Settings")] Documents,
         [Description("Power User")] PowerUser,
         [Description("Schedule Settings")] Schedule
      }

      #endregion // Enumerations
      #region Fields

      /// <summary>
      /// Holds the connection string that GetDatabaseLocation returned at load. btnOk_Click
      /// compares against it to detect a location change.
      /// </summary>
      private string _startingSettingsType = "";

      private SettingsResults _settingsResult;
      /// <summary>
      /// Recreated on every panel switch by ShowSettingsPanel. DeleteSelectedItem and the focus
      /// restore in ShowSelectedSettings read its current row and positions.
      /// </summary>
      private System.Windows.Forms.BindingSource _dataSettings;
      /// <summary>
      /// True only in single-panel mode, where ShowSelectedSettings uses _settingsType instead of
      /// reading the tree.
      /// </summary>
      private bool _firstNavigationSet;
      private SettingsTypes _settingsType;
      /// <summary>
      /// Set by GetFormValues from the stored connection string and replaced when the database
      /// dialog is accepted. SaveSettings writes its ConnectionString back.
      /// </summary>
      private BDataManager.ConnectionData rtConnection;
      private string settingsMessage;

      #endregion  // Fields

      #region Constructors

      /// <summary>
      /// Creates a new instance of the frmSettings class.
      /// </summary>
      public frmSettings() {
         InitializeComponent();
      }

      #endregion // Constructors

      #region Properties

      /// <summary>
      /// Gets/Sets the Connection
      /// </summary>
      public BDataManager.ConnectionData Connection {
         get { return rtConnection; }
         set { rtConnection = value; }
      }

      /// <summary>
      /// Gets/Sets the SettingsMessage
      /// </summary>
      public string SettingsMessage {
         get { return settingsMessage; }
         set { settingsMessage = value; }
      }
      /// <summary>
      /// Gets/Sets the SettingsResult
      /// </summary>
      public SettingsResults SettingsResult {
         get { return _settingsResult; }
         set { _settingsResult = value; }
      }
      /// <summary>
      /// Gets/Sets the SettingsType
      /// </summary>
      public SettingsTypes ActiveSettingType {
         get { return _settingsType; }
         set { _settingsType = value; }
      }

      #endregion // Properties
      #region Methods

      #region Private

      /// <summary>
      /// The empty catch leaves the editor text unchanged if building the text fails, for example
      /// when Connection was never assigned and a remote database is configured.
      /// </summary>
      private void ShowDatabaseLocation() {
         try {
            if (AppSettings.GetInstance().UseLocalDatabase) {
               popupDatabaseLocation.Text = "Local database";
            } else {
               popupDatabaseLocation.Text = Connection.ToString();
            }
         } catch (Exception) {
         }
      }

      /// <summary>
      /// Panels are hidden first and then docked to Fill. All of them then sit on top of each other
      /// in Panel2, so only visibility decides which one is seen.
      /// </summary>
      private void frmSettings_Load(Object sender, EventArgs e) {
         try {
            // initially hide all optional panels
            HideAllOptionalPanels();

            // dock all optional panels
            DockOptionalPanels();

            // hide all settings check boxes
            chkDisableUser.Visible = false;
            // These three editors are hidden on every load, and nothing in this class makes them
            // visible again.
            chkAutoLogin.Visible = false;
            cboAutoTimeout.Visible = false;

            // Single-panel mode skips GetFormValues and SetTree, so the editors keep their
            // designer defaults and the tree gets no nodes.
            if (ActiveSettingType != SettingsTypes.Unknown) {
               // hide the navigation tree
               splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel2;
               ShowSettingsPanel();
               btnCancel.Text = "Close";
               btnOk.Visible = false;
               _firstNavigationSet = true;
            } else {
               // The encryption combo must be filled before GetFormValues, which selects the
               // stored value in it.
               ElleNex.XtraEx.Combo.LoadBListCollection(popupEncryption, Enums.GetBListCol(EmailEncryptions.None));
               GetFormValues();
               // SetTree focuses the System node, which raises AfterFocusNode and opens the first
               // panel through ShowSelectedSettings.
               SetTree();
            }
            // Runs after SetTree because it addresses nodes by position.
            SetTreePermissions();
            ShowDatabaseLocation();
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
         }
      }

      /// <summary>
      /// The second AppendNode argument is the parent node id, and ids follow append order. So -1
      /// makes the root, 0 attaches to the root, 2 to "Schedule Settings" and 5 to "User Settings".
      /// Top-level children end up as 0 System, 1 Schedule, 2 User Settings, 3 Email, 4 Documents.
      /// The image arguments index imageCollectionTreeMenu.
      /// </summary>
      private void SetTree() {
         treeMenu.ClearNodes();

         TreeListNode root = treeMenu.AppendNode(new Object[] {"Settings"}, -1, 5, 5, -1);
         TreeListNode catSystem = treeMenu.AppendNode(new Object[] {"System Settings"}, 0, 9, 9, -1);
         TreeListNode catSched = treeMenu.AppendNode(new Object[] {"Schedule Settings"}, 0, 5, 5, -1);
         TreeListNode catSchedTime = treeMenu.AppendNode(new Object[] {"Time Settings"}, 2, 7, 7, -1);
         TreeListNode catSchedType = treeMenu.AppendNode(new Object[] {"Type Settings"}, 2, 7, 7, -1);
         TreeListNode catUser = treeMenu.AppendNode(new Object[] {"User Settings"}, 0, 5, 5, -1);
         TreeListNode catUserMan = treeMenu.AppendNode(new Object[] {"Users"}, 5, 7, 7, -1);
         TreeListNode catRoleMan = treeMenu.AppendNode(new Object[] {"Roles"}, 5, 7, 7, -1);
         TreeListNode catPowerUser = treeMenu.AppendNode(new Object[] {"Power User"}, 5, 7, 7, -1);
         TreeListNode catEmail = treeMenu.AppendNode(new Object[] {"Email Settings"}, 0, 8, 8, -1);
         TreeListNode catDoc = treeMenu.AppendNode(new Object[] {"Document Settings"}, 0, 6, 6, -1);

         treeMenu.ExpandAll();
         treeMenu.RefreshDataSource();
         // Focusing "System Settings" raises AfterFocusNode. Because _settingsType is still
         // Unknown, no row focus is carried over.
         treeMenu.SetFocusedNode(treeMenu.Nodes[0].Nodes[0]);
      }

      /// <summary>
      /// The child positions used here match the append order in SetTree: 0 System, 2 User Settings
      /// (children Users, Roles, Power User), 3 Email, 4 Documents. Reordering SetTree requires changing these
      /// indices.
      /// </summary>
      private void SetTreePermissions() {
         try {
            BReport.User user = GlobalProperties.CurrentUser;
            treeMenu.Nodes[0].Nodes[0].Visible = user.Permissions.IsAllowed(BReport.FixedPermissions.SettingsSystem);
            treeMenu.Nodes[0].Nodes[2].Nodes[0].Visible = user.Permissions.IsAllowed(BReport.FixedPermissions.SettingsUsers);
            treeMenu.Nodes[0].Nodes[2].Nodes[1].Visible = user.Permissions.IsAllowed(BReport.FixedPermissions.SettingsRoles);
            TreeListNode userNode = treeMenu.Nodes[0].Nodes[2];
            BReport.PermissionValues permissions = user.Permissions;
            // The "User Settings" parent stays visible if either Users or Roles is allowed. Power
            // User has no check of its own, so it is visible exactly when its parent is.
            userNode.Visible = permissions.IsOneAllowed(new BReport.FixedPermissions[] { BReport.FixedPermissions.SettingsRoles, BReport.FixedPermissions.SettingsUsers });
            treeMenu.Nodes[0].Nodes[3].Visible = user.Permissions.IsAllowed(BReport.FixedPermissions.SettingsEmail);
            treeMenu.Nodes[0].Nodes[4].Visible = user.Permissions.IsAllowed(BReport.FixedPermissions.SettingsDocuments);
         } catch (Exception) {
            // Rethrowing hands any failure, such as the tree having no nodes, to the caller's
            // handler. In frmSettings_Load that handler logs it as a warning.
            throw;
         }
      }

      /// <summary>
      /// Copies every editor into the AppSettings singleton and returns what Save reports. Any
      /// exception is logged as a warning and yields false.
      /// </summary>
      private bool SaveSettings() {
         bool result = false;
         try {
            AppSettings settings = AppSettings.GetInstance();
            settings.DatabaseConnectionString = Connection.ConnectionString;
            // The selected combo item value is converted to int and cast to SecurityModelTypes.
            settings.SecurityModel = (SecurityModelTypes)Convert.ToInt32(ElleNex.XtraEx.Combo.GetSelectedBIListItemValue(cboUserAccessLevel, 0));
            settings.DisableUser = chkDisableUser.Checked;
            settings.AllowAutoLogin = chkAutoLogin.Checked;
            // Only the time of day counts. The designer default of 00:10 saves as 10 minutes. A
            // non-DateTime EditValue throws here, which aborts the save before anything is stored.
            DateTime ttime = (DateTime)cboAutoTimeout.EditValue;
            TimeSpan timeout = ttime.TimeOfDay;
            settings.AutoLoginTimeout = timeout.TotalMinutes;
            // A store that failed to load left the Email section GetFormValues fills unfilled.
            if (settings.Email == null) {
               settings.Email = new EmailServerSettings();
            }
            settings.Email.ServerName.Value = popupSMTPname.Text;
            // The spin value is stored as its decimal string, so a port of 25 is written as "25".
            settings.Email.Port.Value = popupPortno.Value.ToString();
            int encryption = Convert.ToInt32(ElleNex.XtraEx.Combo.GetSelectedBIListItemValue(popupEncryption, 0));
            settings.Email.Encryption.Value = encryption.ToString();
            settings.Email.DisplayName.Value = popupDisplayname.Text;
            settings.Email.UserName.Value = popupUsername.Text;
            settings.Email.Password = popupPassword.Text;
            // The document list is taken from the control as a whole, replacing the stored list.
            settings.Documents = documentListSettings1.DocumentList;
            result = settings.Save();
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
         }
         return result;
      }

      /// <summary>
      /// Fills the editors from AppSettings and repairs missing sections (Email, PowerUser,
      /// Documents) on the singleton itself. Those repairs persist in memory even if the dialog is
      /// cancelled.
      /// </summary>
      private void GetFormValues() {
         try {
            AppSettings settings = AppSettings.GetInstance();
            // Must run before GetDatabaseLocation, which reads Connection when no local database
            // is used.
            Connection = new BDataManager.ConnectionData(settings.DatabaseConnectionString);
            _startingSettingsType = GetDatabaseLocation();
            chkDisableUser.Checked = settings.DisableUser;
            chkAutoLogin.Checked = settings.AllowAutoLogin;
            TimeSpan timeout = TimeSpan.FromMinutes(settings.AutoLoginTimeout);
            // The minutes become ticks on the first day of year 1, and SaveSettings reads back
            // only TimeOfDay. For example, 10 loads as 00:10. Whole days drop out on the round
            // trip: 1500 minutes (25 hours) loads as 01:00 and saves back as 60.
            cboAutoTimeout.EditValue = new DateTime(timeout.Ticks);

            memoLicense.Text = LicenseManager.GetInstance().GetLicenseInfo();

            // Loading the list before selecting lets SelectBIListItemValue find the stored
            // security model.
            ElleNex.XtraEx.Combo.LoadBListCollection(cboUserAccessLevel, Enums.GetBListCol(SecurityModelTypes.Normal));
            ElleNex.XtraEx.Combo.SelectBIListItemValue(cboUserAccessLevel, ZalriLor.Functions.Convert.ToInt(settings.SecurityModel), true);

            if (settings.Email == null) {
               settings.Email = new EmailServerSettings();
            }
            popupSMTPname.Text = settings.Email.ServerName.Value;
            // An empty port resets both port and encryption to "0" on the singleton, so both
            // lookups below get a number.
            if (String.IsNullOrEmpty(settings.Email.Port.Value)) {
               settings.Email.Port.Value = "0";
               settings.Email.Encryption.Value = "0";
            }
            // The port string is turned into an int and then a decimal, because SpinEdit.Value is
            // decimal.
            popupPortno.Value = Convert.ToDecimal(ZalriLor.Functions.Convert.ToInt(settings.Email.Port.Value));
            ElleNex.XtraEx.Combo.SelectBIListItemValue(popupEncryption, ZalriLor.Functions.Convert.ToInt(settings.Email.Encryption.Value), true);
            popupDisplayname.Text = settings.Email.DisplayName.Value;
            popupUsername.Text = settings.Email.UserName.Value;
            popupPassword.Text = settings.Email.Password;
            // The confirm box gets the same stored password, so the test email passes the match
            // check without retyping.
            popupPasswordConfirm.Text = settings.Email.Password;

            if (settings.PowerUser == null) {
               // A DomainUser with three empty strings stands in when none is stored, so Domain
               // and UserName can be read below.
               settings.PowerUser = new DomainUser("", "", "");
            }
            popupMessageChange.Text = settings.PowerUser.Domain;
            popupMessageIndicator.Text = settings.PowerUser.UserName;

            if (settings.Documents == null) {
               settings.Documents = new List<string>();
            }
            documentListSettings1.LoadDocumentList(settings.Documents);
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
         }
      }

      /// <summary>
      /// Returns the local connection string when the local database is in use, otherwise
      /// Connection's. Failures are logged and return an empty string.
      /// </summary>
      private string GetDatabaseLocation() {
         string result = string.Empty;
         try {
            if (AppSettings.GetInstance().UseLocalDatabase) {
               result = GlobalProperties.LocalConnection.ConnectionString;
            } else {
               result = Connection.ConnectionString;
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
         }
         return result;
      }

      /// <summary>
      /// Hides everything, then shows the single panel for _settingsType. Unknown and unmatched
      /// types leave all panels hidden.
      /// </summary>
      private void ShowSettingsPanel() {
         try {
            HideAllOptionalPanels();
            // The previous binding source is disposed before a new one is bound, so each grid type
            // starts from fresh data.
            if (_dataSettings != null) {
               _dataSettings.Dispose();
            }
            _dataSettings = new System.Windows.Forms.BindingSource();
            switch (_settingsType) {
               case SettingsTypes.System:
                  layoutControlSystem.Visible = true;
                  break;

               case SettingsTypes.Email:
                  popupLayoutEmail.Visible = true;
                  break;

               case SettingsTypes.SchCategories:
                  // Columns are cleared so that LayoutLoad, or gridView_MissingLayout when no
                  // layout file exists, rebuilds them for this list.
                  gridView1.Columns.Clear();
                  // The name must be set before LayoutLoad. It selects the layout file and the
                  // column set built by gridView_MissingLayout.
                  gridView1.Name = TABLE_SCHEDULECOLORLIST;
                  _dataSettings.DataSource = DatabaseContext.GetCategoryList(0);
                  gridControl1.DataSource = _dataSettings;
                  gridView1.LayoutLoad(GlobalProperties.GetLayoutFileName(String.Concat("SettingsGrid", gridView1.Name)), new MissingLayoutEventHandler(gridView_MissingLayout));
                  popupLayoutSettings.Visible = true;
                  break;

               case SettingsTypes.SchMarkers:
                  gridView1.Columns.Clear();
                  gridView1.Name = TABLE_SCHEDULECOLORLIST;
                  _dataSettings.DataSource = DatabaseContext.GetMarkerList(0);
                  gridControl1.DataSource = _dataSettings;
                  gridView1.LayoutLoad(GlobalProperties.GetLayoutFileName(String.Concat("SettingsGrid", gridView1.Name)), new MissingLayoutEventHandler(gridView_MissingLayout));
                  popupLayoutSettings.Visible = true;
                  break;

               case SettingsTypes.Users:
                  gridView1.Columns.Clear();
                  gridView1.Name = TABLE_USERLIST;
                  _dataSettings.DataSource = DatabaseContext.GetUserList(0);
                  gridControl1.DataSource = _dataSettings;
                  gridView1.LayoutLoad(GlobalProperties.GetLayoutFileName(String.Concat("SettingsGrid", gridView1.Name)), new MissingLayoutEventHandler(gridView_MissingLayout));
                  popupLayoutSettings.Visible = true;
                  break;

               case SettingsTypes.Roles:
                  gridView1.Columns.Clear();
                  gridView1.Name = TABLE_ROLELIST;
                  _dataSettings.DataSource = DatabaseContext.GetRoleList(0);
                  gridControl1.DataSource = _dataSettings;
                  gridView1.LayoutLoad(GlobalProperties.GetLayoutFileName(String.Concat("SettingsGrid", gridView1.Name)), new MissingLayoutEventHandler(gridView_MissingLayout));
                  popupLayoutSettings.Visible = true;
                  break;

               case SettingsTypes.Documents:
                  SettingsDocument.Visible = true;
                  break;

               case SettingsTypes.PowerUser:
                  popupPowerUser.Visible = true;
                  break;

               case SettingsTypes.Schedule:
                  // The name is only looked up when the box is empty, so a value already set by
                  // browse or create is kept.
                  if (String.IsNullOrEmpty(popupDatabaseName.Text)) {
                     ShowScheduleDatabase();
                  }
                  popupLayoutSchedule.Visible = true;
                  break;
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
         }
      }

      /// <summary>
      /// Missing layout event of the settings grid. Builds the default columns.
      /// </summary>
      /// <param name="sender">The GridView.</param>
      /// <param name="e">The layout name.</param>
      private void gridView_MissingLayout(GridView sender, string e) {
         // Called when no saved layout file exists for the view. It builds the default columns
         // chosen by the view's Name, which ShowSettingsPanel sets just before loading.
         sender.Columns.Clear();
         switch (sender.Name) {
            case TABLE_SCHEDULECOLORLIST:
               sender.OptionsBehavior.Editable = false;
               GridColumn colorId = sender.AddColumn("ID", "ID", false, 0, 0, true, true);
               GridColumn colorColumn = sender.AddColumn("Color", "Color", true, 0, 35, true, false);
               // Equal min and max widths pin the colour swatch column at 35 pixels.
               colorColumn.MinWidth = 35;
               colorColumn.MaxWidth = 35;
               // StringAlignment.Far aligns the colour column to the right.
               BGridUI.SetColumnAlignment(colorColumn, StringAlignment.Far);
               GridColumn colorName = sender.AddColumn("Name", "Name", true, 0, 600, true, true);
               break;

            case TABLE_USERLIST:
               sender.OptionsBehavior.Editable = false;
               GridColumn userId = sender.AddColumn("ID", "ID", false, 0, 0, true, false);
               GridColumn userName = sender.AddColumn("Name", "Name", true, 0, 0, true, true);
               GridColumn userRole = sender.AddColumn("Role", "Role", true, 0, 0, true, true);
               break;

            case TABLE_ROLELIST:
               sender.OptionsBehavior.Editable = false;
               GridColumn roleId = sender.AddColumn("ID", "ID", false, 0, 0, true, false);
               GridColumn roleName = sender.AddColumn("Name", "Name", true, 0, 0, true, true);
               break;
         }
      }

      /// <summary>
      /// Called on tree focus changes and after edits or deletes. It saves the outgoing grid's
      /// layout, switches panels, and keeps the focused row when the same type is reloaded.
      /// </summary>
      private void ShowSelectedSettings() {
         try {
            SettingsTypes settingsType = SettingsTypes.Unknown;
            // In single-panel mode the tree has no nodes, so the preset type is reused.
            if (_firstNavigationSet) {
               settingsType = _settingsType;
            } else {
               TreeListNode node = treeMenu.FocusedNode;
               // The caption in column 0 is matched against the SettingsTypes descriptions. For
               // example, "Users" gives SettingsTypes.Users, while "User Settings" gives the
               // Unknown fallback.
               settingsType = (SettingsTypes)Enums.GetValueFromDescription(node.GetValue(0).ToString(), SettingsTypes.Unknown);
            }

            int focusedId = 0;
            // A focused ID is kept only when the same type is reshown, as happens after an add,
            // edit or delete. Switching to another list starts unfocused.
            if (settingsType == _settingsType) {
               focusedId = ZalriLor.Functions.Convert.ToInt(gridView1.GetFocusedRowCellValue("ID"));
            }

            // store the layout of the grid that is left
            switch (_settingsType) {
               // The layout is saved under the outgoing _settingsType before it is overwritten
               // below.
               case SettingsTypes.SchCategories:
                  gridView1.LayoutSave(GlobalProperties.GetLayoutFileName("SettingsGrid" + TABLE_SCHEDULECOLORLIST));
                  break;

               case SettingsTypes.SchMarkers:
                  gridView1.LayoutSave(GlobalProperties.GetLayoutFileName("SettingsGrid" + TABLE_SCHEDULECOLORLIST));
                  break;

               case SettingsTypes.Users:
                  gridView1.LayoutSave(GlobalProperties.GetLayoutFileName("SettingsGrid" + TABLE_USERLIST));
                  break;

               case SettingsTypes.Roles:
                  gridView1.LayoutSave(GlobalProperties.GetLayoutFileName("SettingsGrid" + TABLE_ROLELIST));
                  break;
            }

            // _settingsType must change before ShowSettingsPanel, which switches on it.
            _settingsType = settingsType;
            ShowSettingsPanel();

            // An ID of 0 means nothing to restore.
            if (focusedId != 0) {
               _dataSettings.Position = 0;
               // Find returns a list index or -1. The index is then converted to a grid row
               // handle, because the view's sorting can reorder rows.
               int index = _dataSettings.Find("ID", focusedId);
               if (index > -1) {
                  index = gridView1.GetRowHandle(index);
                  gridView1.FocusedRowHandle = index;
               }
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
         }
      }

      /// <summary>
      /// The six panels listed here must match those in HideAllOptionalPanels, or a panel could
      /// stay visible under another one.
      /// </summary>
      private void DockOptionalPanels() {
         layoutControlSystem.Dock = DockStyle.Fill;
         popupLayoutSettings.Dock = DockStyle.Fill;
         popupLayoutEmail.Dock = DockStyle.Fill;
         SettingsDocument.Dock = DockStyle.Fill;
         popupPowerUser.Dock = DockStyle.Fill;
         popupLayoutSchedule.Dock = DockStyle.Fill;
      }

      private void HideAllOptionalPanels() {
         layoutControlSystem.Visible = false;
         popupLayoutSettings.Visible = false;
         popupLayoutEmail.Visible = false;
         SettingsDocument.Visible = false;
         popupPowerUser.Visible = false;
         popupLayoutSchedule.Visible = false;
      }

      private void ShowScheduleDatabase() {
         // GetScheduleDatabase supplies the file name shown in the read-only box.
         popupDatabaseName.Text = AppSettings.GetScheduleDatabase().FileName;
      }

      /// <summary>
      /// Deletes the binding source's current row through DatabaseContext according to the list
      /// type. Types without a delete case, and any failure, return false.
      /// </summary>
      private bool DeleteSelectedItem() {
         bool result = false;
         try {
            // A missing current row makes the cast give null. The indexer then throws, the error
            // is logged, and false is returned.
            int id = ZalriLor.Functions.Convert.ToInt((_dataSettings.Current as DataRowView)["ID"]);
            if (id > -1) {
               switch (_settingsType) {
                  case SettingsTypes.SchCategories:
                     result = DatabaseContext.DeleteCategory(id);
                     break;

                  case SettingsTypes.SchMarkers:
                     result = DatabaseContext.DeleteMarker(id);
                     break;

                  case SettingsTypes.Roles:
                     result = DatabaseContext.DeleteRole(id);
                     break;

                  case SettingsTypes.Users:
                     result = DatabaseContext.DeleteUser(id);
                     break;
               }
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Error, "", false, false);
         }
         return result;
      }

      /// <summary>
      /// Add and Edit share this method; addNew decides whether the dialog receives the focused
      /// row's ID.
      /// </summary>
      private void EditItem(bool addNew) {
         try {
            switch (_settingsType) {
               case SettingsTypes.SchCategories:
                  EditColorItem(addNew);
                  break;

               case SettingsTypes.SchMarkers:
                  EditColorItem(addNew);
                  break;

               case SettingsTypes.Roles:
                  EditRole(addNew);
                  break;

               case SettingsTypes.Users:
                  EditUser(addNew);
                  break;
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Error, "", false, false);
         }
      }

      private bool EditRole(bool addNew) {
         bool result = false;
         try {
            frmRole frm = new frmRole();
            if (!addNew) {
               frm.RoleID = ZalriLor.Functions.Convert.ToInt(gridView1.GetFocusedRowCellValue("ID"));
            }
            // On OK, ShowSelectedSettings reloads the list and keeps focus on the same ID, because
            // the type is unchanged.
            if (frm.ShowDialog(this) == DialogResult.OK) {
               result = true;
               ShowSelectedSettings();
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Error, "", false, false);
         }
         return result;
      }

      private bool EditColorItem(bool addNew) {
         bool result = false;
         try {
            BReport.frmItem frm = new BReport.frmItem();
            switch (_settingsType) {
               case SettingsTypes.SchCategories:
                  frm.ItemType = BReport.frmItem.ItemTypes.Color;
                  if (!addNew) {
                     // Colours are stored as ARGB ints. For example, opaque red is -65536, which
                     // Color.FromArgb turns back into red.
                     frm.ItemValue = Color.FromArgb(ZalriLor.Functions.Convert.ToInt(gridView1.GetFocusedRowCellValue("Color")));
                  }
                  break;

               case SettingsTypes.SchMarkers:
                  frm.ItemType = BReport.frmItem.ItemTypes.Color;
                  if (!addNew) {
                     frm.ItemValue = Color.FromArgb(ZalriLor.Functions.Convert.ToInt(gridView1.GetFocusedRowCellValue("Color")));
                  }
                  break;
            }
            if (!addNew) {
               frm.ItemId = gridView1.GetFocusedRowCellValue("ID");
               frm.ItemName = Convert.ToString(gridView1.GetFocusedRowCellValue("Name"));
            }
            if (frm.ShowDialog() == DialogResult.OK) {
               // A new item has no ID, so 0 is passed to SaveColorItem. Any return greater than 0
               // counts as success.
               int id = ZalriLor.Functions.Convert.ToInt(frm.ItemId ?? 0);
               switch (_settingsType) {
                  case SettingsTypes.SchCategories:
                     Color categoryColor = (Color)frm.ItemValue;
                     // Categories are saved as ColorItemTypes.Status and markers as
                     // ColorItemTypes.Label, in the same colour item store.
                     result = DatabaseContext.SaveColorItem(RTShared.ColorItemTypes.Status, id, frm.ItemName, categoryColor.ToArgb()) > 0;
                     break;

                  case SettingsTypes.SchMarkers:
                     Color markerColor = (Color)frm.ItemValue;
                     result = DatabaseContext.SaveColorItem(RTShared.ColorItemTypes.Label, id, frm.ItemName, markerColor.ToArgb()) > 0;
                     break;
               }
               if (result) {
                  ShowSelectedSettings();
               }
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Error, "", false, false);
         }
         return result;
      }

      private bool EditUser(bool addNew) {
         bool result = false;
         try {
            frmUser frm = new frmUser();
            if (!addNew) {
               frm.UserId = ZalriLor.Functions.Convert.ToInt(gridView1.GetFocusedRowCellValue("ID"));
            }
            if (frm.ShowDialog() == DialogResult.OK) {
               result = true;
               ShowSelectedSettings();
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Error, "", false, false);
         }
         return result;
      }

      #region Events

      #region Tree Events

      /// <summary>
      /// Wired to AfterFocusNode, including the focus set by SetTree.
      /// </summary>
      private void treeMenu_FocusedNodeChanged(Object sender, NodeEventArgs e) {
         ShowSelectedSettings();
      }

      #endregion  // Tree Events

      #region Grid

      /// <summary>
      /// Draws the color of the item as a filled rectangle.
      /// </summary>
      /// <param name="sender">The GridView.</param>
      /// <param name="e"></param>
      private void gridView1_CustomDrawCell(Object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
         Pen focusPen;
         SolidBrush colorBrush;
         Rectangle r = default(Rectangle);
         try {
            // Only the Color column is custom drawn; other cells keep default painting.
            if (e.Column.FieldName == "Color") {
               focusPen = new Pen(BGridUI.BORDERCOLOR, 1f);
               colorBrush = new SolidBrush(Color.Empty);
               // The swatch is inset by 4 px on left and right, 2 px at the top and 4 px at the
               // bottom. For example, a 30×20 cell gives a 22×14 rectangle starting at (X+4, Y+2).
               r = new Rectangle(e.Bounds.X + 4, e.Bounds.Y + 2, e.Bounds.Width - 8, e.Bounds.Height - 6);
               Color colorVal = Color.FromArgb(ZalriLor.Functions.Convert.ToInt(e.CellValue));
               colorBrush = new SolidBrush(colorVal);
               e.Graphics.FillRectangle(colorBrush, r);
               e.Graphics.DrawRectangle(focusPen, r);
               // Setting Handled stops the grid from also drawing the raw integer value.
               e.Handled = true;
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
         }
      }

      #endregion // Grid

      #region Buttons

      /// <summary>
      /// btnOk has DialogResult.OK in the designer, so the form closes after this handler runs.
      /// </summary>
      private void btnOk_Click(Object sender, EventArgs e) {
         SaveSettings();
         // The case-insensitive comparison means a location that differs only in letter case does
         // not count as a change.
         if (String.Compare(_startingSettingsType, GetDatabaseLocation(), true) != 0) {
            SettingsResult = SettingsResults.NeedRestart;
            SettingsMessage = "The database location has changed. Please restart the application.";
         }
      }

      /// <summary>
      /// This toolbar button deletes the current row, then reloads the list if the delete
      /// succeeded.
      /// </summary>
      private void barButtonOptions_ItemClick(Object sender, ItemClickEventArgs e) {
         if (DeleteSelectedItem()) {
            ShowSelectedSettings();
         }
      }

      private void barBtnAdd_ItemClick(Object sender, ItemClickEventArgs e) {
         EditItem(true);
      }

      private void barBtnEdit_ItemClick(Object sender, ItemClickEventArgs e) {
         EditItem(false);
      }

      private void btnTestEmail_Click(Object sender, EventArgs e) {
         try {
            // The comparison is case-sensitive. A mismatch shows the password mismatch message and
            // sends nothing.
            if (String.Compare(popupPassword.Text, popupPasswordConfirm.Text, false) == 0) {
               // Only the SSL encryption value turns on the SSL flag passed to the sender.
               EmailEncryptions encryption = (EmailEncryptions)ElleNex.XtraEx.Combo.GetSelectedBIListItemValue(popupEncryption, 0);
               bool sent = BEmail.EmailSender.Send(popupDisplayname.Text, popupSMTPname.Text, Convert.ToInt32(popupPortno.Value), encryption == EmailEncryptions.SSL, popupUsername.Text, popupPassword.Text, popupUsername.Text, "Test email", "This is a test email.", false, "", popupUsername.Text, popupUsername.Text, popupUsername.Text, System.Net.Mail.MailPriority.Normal, "", "", BEmail.Action.None);
               MessageUtils.showWarningMessage("The test email has been sent.", "Email settings", MessageBoxIcon.Asterisk);
            } else {
               MessageUtils.showWarningMessage(Properties.Resources.PasswordMismatch, "Email settings", MessageBoxIcon.Asterisk);
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Error, "", false, false);
         }
      }

      /// <summary>
      /// The dialog edits a clone, so Cancel leaves the stored PowerUser untouched. OK assigns the
      /// result straight to the singleton before any Save.
      /// </summary>
      private void btnTestPowerUser_Click(Object sender, EventArgs e) {
         try {
            frmDomainUser frm = new frmDomainUser();
            AppSettings settings = AppSettings.GetInstance();
            if (settings.PowerUser == null) {
               frm.DomainUser = new DomainUser("", "", "");
            } else {
               frm.DomainUser = settings.PowerUser.CloneData();
            }
            if (frm.ShowDialog() == DialogResult.OK) {
               settings.PowerUser = frm.DomainUser;
               popupMessageChange.Text = settings.PowerUser.Domain;
               popupMessageIndicator.Text = settings.PowerUser.UserName;
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Error, "", false, false);
         }
      }

      private void btnDemoRequest_Click(Object sender, EventArgs e) {
         try {
            // The using block disposes the request dialog; its result is not read.
            using (frmLicenseRequest frm = new frmLicenseRequest()) {
               DialogResult requestResult = frm.ShowDialog();
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Error, "", false, false);
         }
      }

      private void btnImportLicense_Click(Object sender, EventArgs e) {
         try {
            using (frmLicenseImport frm = new frmLicenseImport()) {
               // After a successful import, the memo is refreshed from LicenseManager.
               if (frm.ShowDialog() == DialogResult.OK) {
                  memoLicense.Text = LicenseManager.GetInstance().GetLicenseInfo();
               }
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Error, "", false, false);
         }
      }

      #endregion // Buttons

      #region Schedule

      private void btnBrowseDatabase_Click(Object sender, EventArgs e) {
         ShowScheduleDatabase();
      }

      private void btnDatabaseCreate_Click(Object sender, EventArgs e) {
         try {
            // Uses the server and database names from GlobalProperties.ScheduleSettings and
            // refreshes the name box only on success.
            if (AppSettings.CreateScheduleDatabase(GlobalProperties.ScheduleSettings.ServerName, GlobalProperties.ScheduleSettings.DatabaseName)) {
               ShowScheduleDatabase();
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
         }
      }

      /// <summary>
      /// The timeout editor starts disabled in the designer and is enabled only while auto-login is
      /// checked. Setting Checked in GetFormValues also runs this.
      /// </summary>
      private void chkAutoLogin_CheckedChanged(Object sender, EventArgs e) {
         cboAutoTimeout.Enabled = chkAutoLogin.Checked;
      }

      /// <summary>
      /// GetFormValues setting Checked from the stored value also runs this handler, so the event
      /// log source check can happen during load.
      /// </summary>
      private void chkDisableUser_CheckedChanged(Object sender, EventArgs e) {
         try {
            if (chkDisableUser.Checked) {
               chkAutoLogin.Enabled = false;
               // Disabling the user forces auto-login on and locks it. Setting Checked here also
               // enables the timeout editor through chkAutoLogin_CheckedChanged.
               chkAutoLogin.Checked = true;
               if (!BEventLog.SourceExists("ZenveTro")) {
                  // The message file path is "EventMessages.dll" in the application's startup
                  // folder.
                  string messageFile = System.IO.Path.Combine(Application.StartupPath, "EventMessages.dll");
                  BEventLog.CreateSource("ZenveTro", "ZenveTro", messageFile);
               }
            } else {
               chkAutoLogin.Enabled = true;
            }
         } catch (Exception ex) {
            Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
         }
      }

      #endregion // Schedule

      #region System

      /// <summary>
      /// Opens the database dialog prefilled from AppSettings. An accepted change is confirmed,
      /// saved and ends the settings dialog with NeedRestart. An unchanged result only refreshes
      /// the displayed location.
      /// </summary>
      private void popupDatabaseLocation_ButtonClick(Object sender, ButtonPressedEventArgs e) {
         try {
            frmDatabase frm = new frmDatabase();
            AppSettings settings = AppSettings.GetInstance();
            frm.LocalDatabase = settings.UseLocalDatabase;
            frm.Connection = new BDataManager.ConnectionData(settings.DatabaseConnectionString);
            if (frm.ShowDialog() == DialogResult.OK) {
               bool apply = false;
               // Either a different local flag or a connection string that differs ignoring case
               // counts as a change.
               bool changed = settings.UseLocalDatabase != frm.LocalDatabase || String.Compare(Connection.ConnectionString, frm.Connection.ConnectionString, true) != 0;
               if (changed) {
                  if (XtraMessageBox.Show("Changing the database requires a restart of the application. Do you want to continue?", "Database", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                     apply = true;
                  }
               } else {
                  // Accepting without a change still applies the values, but it neither saves nor
                  // closes.
                  apply = true;
               }
               if (apply) {
                  Connection = frm.Connection;
                  settings.UseLocalDatabase = frm.LocalDatabase;
                  ShowDatabaseLocation();
                  if (changed) {
                     // Saving happens before closing, because the form closes here instead of
                     // through OK. SettingsMessage is left empty on this path.
                     SaveSettings();
                     SettingsResult = SettingsResults.NeedRestart;
                     SettingsMessage = "";
                     DialogResult = DialogResult.OK;
                     Close();
                  }
               }
            }
         } catch (Exception) {
            // Rethrowing passes any failure out of the click handler instead of logging it here.
            throw;
         }
      }

      #endregion // System

      #endregion  // Events

      #endregion  // Private

      #endregion  // Methods
   }
}

using System.ComponentModel;
using ZalriLor;

namespace BReport
{
  #region ExecutionModes
  /// <summary>
  /// List of tasks that report execution performs.
  /// </summary>
  public enum ExecutionModes
  {
    /// <summary>Executes everything.</summary>
    Normal = 0,
    /// <summary>Executes all unit tests.</summary>
    Test,
    /// <summary>Runs on a background worker of the main window.</summary>
    BackgroundWorker,
    /// <summary>Runs in an interactive process of its own.</summary>
    InteractiveExe
  }
  #endregion

  #region SendToActions
  /// <summary>
  /// List of sent to BPrint actions. 
  /// </summary>
  public enum SendToActions
  {
    /// <summary>Preview to screen.</summary>     
    Screen = 0,
    /// <summary>Preview to printer.</summary> 
    Printer
  }
  #endregion

  #region FastFormat
  /// <summary>
  /// Fast format type.
  /// </summary>
  public enum FastFormats
  {
    /// <summary>Default. </summary> 
    Default = 0,
    /// <summary>Text.</summary>
    Text = 1,
    /// <summary>Date.</summary>
    Date = 2,
    /// <summary>DateTime.</summary>
    DateTime = 3,
    /// <summary>Double.</summary>
    Double = 4,
    /// <summary>Integer.</summary>
    Integer = 5,
    /// <summary>Currency.</summary>
    Currency = 6
  }
  #endregion

  #region IgnorePropertyList
  /// <summary>
  /// List of ignore property types.
  /// </summary>
  public enum IgnorePropertyList
  {
    /// <summary>None</summary>
    NA = 0,   
    /// <summary>Parameters</summary>
    Parameters,
    /// <summary>The standard processing: nothing ignored.</summary>
    Standard = NA,
    /// <summary>Names</summary>
    Name = 2,
    /// <summary>Nothing ignored (the name the Crystal report type's formula panel uses).</summary>
    None = NA
  }
  #endregion


  /// <summary>
  /// Defines how and from where report object is created.
  /// </summary>
  public enum ReportOrigins {
    /// <summary>
    /// Instantiate report from file.
    /// </summary>
    File = 0,
    /// <summary>
    /// Instantiate report from script.
    /// </summary>
    Script = 1,
    /// <summary>
    /// Instantiate internal report.
    /// </summary>
    Internal = 2,
    /// <summary>
    /// Instantiate report from the report server.
    /// </summary>
    Server = 3,
    // Names the report types and the report wizard (frmReportData) use for the same origins: a report
    // from a report server's address, the built-in SQL query report, a report-type defined source.
    Url = Server,
    Sql = Internal,
    Built_In = Internal,
    Custom = Script
  }

  /// <summary>
  /// Defines the status of the report.
  /// </summary>
  public enum Status {
    /// <summary>
    /// Report status unknown.
    /// </summary>
    Unknown = 0,
    /// <summary>
    /// Report is initialized.
    /// </summary>
    Initialized = 1,
    /// <summary>
    /// Report is ready.
    /// </summary>
    Ready = 2
  }

  /// <summary>
  /// Defines Report execution mode.
  /// </summary>
  public enum Modes
  {
    /// <summary>
    /// Report is in editing mode.
    /// </summary>
    Edit = 0,
    /// <summary>
    /// Report loaded mode.
    /// </summary>
    Load = 1,
    /// <summary>
    /// Report is in execution process. 
    /// </summary>
    Run = 2,
    /// <summary>
    /// Report loaded to be viewed in the main window (the name it uses for Load).
    /// </summary>
    View = Load
  }


  /// <summary>
  /// List of journal statuses.
  /// </summary>
  public enum JournalStatus
  {
    /// <summary>Unknown</summary>     
    Unknown=0,
    /// <summary>Running</summary>     
    [Description("Running")]
    Running=0x00000002,
    /// <summary>Error</summary>     
    [Description("Error")]
    Error=0x000000004,
    /// <summary>Success</summary>     
    [Description("Succes")]
    Success=0x00000008,
    /// <summary>Not started</summary>
    [Description("Not started")]
    NotStarted=0x00000010,
    /// <summary>Cancelled</summary>
    [Description("Cancelled")]
    Cancelled=0x00000020,
    /// <summary>Inactive</summary>
    Inactive=0x00000040,
    /// <summary>Active</summary>
    Active=0x00000080,
    /// <summary>Present</summary>
    Present=0x00000100,
    /// <summary>Available</summary>
    Available=0x00000200
  }

  /// <summary>
  /// List of report layout item types.
  /// </summary>
  public enum ReportLayoutItemTypes
  {
    /// <summary>Grid control.</summary>     
    Grid = 1,
    /// <summary>Pivot control.</summary>     
    Pivot = 2,
    /// <summary>Chart control.</summary>     
    Chart = 4,
    // The names of the viewer controls the SQL query report type (RTMSSQLServer frmViewer) lays out.
    GridControl = Grid,
    PivotGridControl = Pivot,
    ChartControl = Chart
  }

  #region Permissions
  /// <summary>
  /// List of fixed permissions for report server an report manager.
  /// </summary>
  public enum FixedPermissions
  {
    /// <summary>Report add permission.</summary>    
    [Description("Add")]
    ReportAdd = 1001,
    /// <summary>Report edit permission.</summary>    
    [Description("Edit")]
    ReportEdit = 1002,
    /// <summary>Report disable permission.</summary>    
    [Description("Disable")]
    ReportDisable = 1003,
    /// <summary>Report delete permission.</summary>    
    [Description("Delete")]
    ReportDelete = 1004,
    /// <summary>Report run permission.</summary>    
    [Description("Run")]
    ReportRun = 1005,
    /// <summary>Job add permission.</summary>    
    [Description("Add")]
    JobAdd = 1006,
    /// <summary>Job edit permission.</summary>    
    [Description("Edit")]
    JobEdit = 1007,
    /// <summary>Job disable permission.</summary>    
    [Description("Disable")]
    JobDisable = 1008,
    /// <summary>Job delete permission.</summary>      
    [Description("Delete")]
    JobDelete = 1009,
    /// <summary>Job run permission.</summary>    
    [Description("Run")]
    JobRun = 1010,
    /// <summary>Schedule add permission.</summary>    
    [Description("Add")]
    ScheduleAdd = 1011,
    /// <summary>Schedule edit permission.</summary>      
    [Description("Edit")]
    ScheduleEdit = 1012,
    /// <summary>Schedule disable permission.</summary>      
    [Description("Disable")]
    ScheduleDisable = 1013,
    /// <summary>Schedule delete permission.</summary>      
    [Description("Delete")]
    ScheduleDelete = 1014,    
    /// <summary>Document folder add permission.</summary>     
    [Description("Add")]
    DocumentFolderAdd = 1015,
    /// <summary>Document folder edit permission.</summary>     
    [Description("Edit")]
    DocumentFolderEdit = 1016,
    /// <summary>Document folder disable permission.</summary>     
    [Description("Disable")]
    DocumentFolderDisable = 1017,
    /// <summary>Document folder delete permission.</summary>     
    [Description("Delete")]
    DocumentFolderDelete = 1018,
    /// <summary>Documents add permission.</summary>     
    [Description("Add")]
    DocumentsAdd = 1019,
    /// <summary>Document edit permission.</summary>     
    [Description("Edit")]
    DocumentsEdit = 1020,
    /// <summary>Document delete permission.</summary>     
    [Description("Delete")]
    DocumentsDelete = 1021,
    /// <summary>Document annotate permission.</summary>                  
    [Description("Annotate")]
    DocumentsAnnotate = 1022,
    /// <summary>Document tag add permission.</summary>     
    [Description("Add")]
    DocumentsAddTags = 1023,
    /// <summary>Document tag delete permission.</summary>     
    [Description("Delete")]
    DocumentsDeleteTags = 1024,
    /// <summary>Document notes add permission.</summary>     
    [Description("Add")]
    DocumentsAddNotes = 1025,
    /// <summary>Document notes edit permission.</summary>     
    [Description("Edit")]
    DocumentsEditNotes = 1026,
    /// <summary>Document notes delete permission.</summary>     
    [Description("Delete")]
    DocumentsDeleteNotes = 1027,
    /// <summary>Impersonate user permissions.</summary>     
    [Description("Impersonate User")]
    ImpersonateUser = 1028,

    /// <summary>Manage users permission.</summary>     
    [Description("Manage Users")]
    ManageUsers = 10000,
    /// <summary>Manage roles permission.</summary>     
    [Description("Manage Roles")]
    ManageRoles = 10001,
    /// <summary>Change email settings permission.</summary>     
    [Description("Change Email Settings")]
    ChangeEmailSettings = 10002,
    /// <summary>Change document settings permission.</summary>     
    [Description("Change Document Settings")]
    ChangeDocumentSettings = 10003,

    // Names the program's windows use for the permissions above.
    Report_Add = ReportAdd,
    Report_Edit = ReportEdit,
    Report_Delete = ReportDelete,
    Job_Add = JobAdd,
    Job_Edit = JobEdit,
    Job_Delete = JobDelete,
    Document_Add = DocumentsAdd,
    Document_Edit = DocumentsEdit,
    Document_Delete = DocumentsDelete,
    DocumentsCreateNew = DocumentsAdd,
    ManageDocumentFolders = DocumentFolderEdit,
    UsersManagement = ManageUsers,
    SettingsUsers = ManageUsers,
    GroupsManagement = ManageRoles,
    SettingsRoles = ManageRoles,
    SettingsEmail = ChangeEmailSettings,
    SettingsDocuments = ChangeDocumentSettings,
    ChangeSchedule = ScheduleEdit,

    /// <summary>Report, document and task permissions of the main window.</summary>
    [Description("Print")]
    ReportsPrint = 1029,
    [Description("Print Options")]
    Print = 1030,
    [Description("Print Preview")]
    PrintForm = 1031,
    [Description("Print Schedule")]
    PrintSchedule = 1032,
    [Description("Print Time")]
    PrintTime = 1033,
    [Description("Export")]
    Export = 1034,
    [Description("Export Reports")]
    ReportsExport = 1035,
    [Description("Full Options")]
    FullOptions = 1036,
    [Description("Full Report Options")]
    ReportsFullOptions = 1037,
    [Description("Customer Reports")]
    ReportsCustomer = 1038,
    [Description("Properties")]
    DocumentsProperties = 1039,
    [Description("Customer Documents")]
    DocumentsCustomer = 1040,
    [Description("Change Templates And Access")]
    CanChangeTemplatesAndAccess = 1041,
    [Description("Change Priority")]
    ChangePriority = 1042,
    [Description("Suspend Task")]
    SuspendTask = 1043,
    [Description("Shift Alert")]
    ShiftAlert = 1044,
    [Description("Import")]
    Import_Method = 1045,
    [Description("Import External")]
    ImportExternal_Method = 1046,
    [Description("Permissions")]
    Permission_Method = 1047,
    [Description("Products")]
    Product_Method = 1048,
    [Description("Stock In/Out")]
    InputOutputStock_Method = 1049,
    [Description("Add")]
    Customer_Add = 1050,
    [Description("Edit")]
    Customer_Edit = 1051,
    [Description("Delete")]
    Customer_Delete = 1052,
    [Description("View")]
    Customer_Like = 1053,
    [Description("Method")]
    Customer_Method = 1054,
    [Description("Add")]
    Manager_Add = 1055,
    [Description("Edit")]
    Manager_Edit = 1056,
    [Description("Delete")]
    Manager_Delete = 1057,
    [Description("View")]
    Manager_Like = 1058,
    [Description("Add")]
    Staff_Add = 1059,
    [Description("Edit")]
    Staff_Edit = 1060,
    [Description("Delete")]
    Staff_Delete = 1061,
    [Description("View")]
    Staff_Like = 1062,
    [Description("Add")]
    Supplier_Add = 1063,
    [Description("Edit")]
    Supplier_Edit = 1064,
    [Description("Delete")]
    Supplier_Delete = 1065,
    [Description("View")]
    Supplier_Like = 1066,
    [Description("Method")]
    Supplier_Method = 1067,
    [Description("Add")]
    UserComp_Add = 1068,
    [Description("Edit")]
    UserComp_Edit = 1069,
    [Description("Delete")]
    UserComp_Delete = 1070,
    [Description("View")]
    UserComp_Like = 1071,
    [Description("Add")]
    Position_Add = 1072,
    [Description("Edit")]
    Position_Edit = 1073,
    [Description("View")]
    Position_Like = 1074,
    [Description("Add")]
    Stock_Add = 1075,
    [Description("View")]
    Stock_Like = 1076,

    /// <summary>Settings and user management permissions.</summary>
    [Description("System Settings")]
    SettingsSystem = 10004,
    [Description("General Settings")]
    SettingsGeneral = 10005,
    [Description("Database Settings")]
    SettingsDatabase = 10006,
    [Description("Backup Settings")]
    SettingsBackup = 10007,
    [Description("Language Settings")]
    SettingsLanguage = 10008,
    [Description("License Settings")]
    SettingsLicense = 10009,
    [Description("Log Settings")]
    SettingsLog = 10010,
    [Description("Plug-in Settings")]
    SettingsPlugins = 10011,
    [Description("Create Users")]
    UsersCreate = 10012,
    [Description("Delete Users")]
    UsersDelete = 10013,
    [Description("Users Journal")]
    UsersJournal = 10014,
  }
  #endregion

  #region PermissionValueList
  /// <summary>
  /// List of available values for report and job server permissions.
  /// </summary>
  public enum PermissionValueList
  {
    /// <summary>Not allowed.</summary>    
    [Description("Not Allowed")]
    NotAllowed = 0,
    /// <summary>Allowed.</summary>    
    [Description("Allowed")]
    Allowed = 1,
    /// <summary>Not Set.</summary>
    [Description("Not Set")]
    NotSet = 3,
    // Names the role dialog (frmRole) uses for the values above.
    Deny = NotAllowed,
    Allow = Allowed,
    None = NotSet
  }
  #endregion

}

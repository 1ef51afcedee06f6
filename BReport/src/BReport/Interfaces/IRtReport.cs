using System;
using System.Windows.Forms;
using System.Xml;
using ElleNex;
using BDataManager;
using BDataManager.Interfaces;
using BEvents;
using BFilter;
using ZalriLor;
using ZalriLor.Interfaces;
using BSource;
using BReport.Expressions;
using System.Data;
namespace BReport.Interfaces
{
  /// <summary>
  /// Execution finished event handler delegate. 
  /// </summary>
  /// <param name="key">Key of the execution method.</param>
  /// <param name="report">Report object.</param>
  /// <param name="show">Whether to process output or not.</param>
  public delegate void ExecutionFinishedHandler(
    IRtReport report,System.Guid key, bool show, ref bool isShown);  
    
  /// <summary>
  /// Defines the behavior of an object that can be used as a report object.
  /// </summary>
  public partial interface IRtReport : IParametersOwner,  IConnectionOwner, 
    IMultivalueSupport, IExecutable, IRtReportData, ILayoutSupport,
    IAttachedFunctionOwner, IParent, IXMLSupport, ICloneable, IDisposable
  {
    /// <summary>
    /// Occurs when execution is finished.
    /// </summary>
    event ExecutionFinishedHandler ExecutionFinished;
    /// <summary>
    /// Gets and sets report identification number. 
    /// </summary>
    /// <remarks>
    /// Report id is managed by the instanciator.
    /// </remarks>
    int ReportID { get; set; }
    /// <summary>
    /// Gets and sets report identification string. 
    /// </summary>
    /// <remarks>
    /// Report name used for presentation purposes and can change.
    /// IIdentifiedMember.Key is main report identification key
    /// </remarks>
    string ReportName { get; set; }
    /// <summary>
    /// Gets the name of the output file.
    /// </summary>
    string OutputFileName { get; }
    /// <summary>
    /// Gets and sets the default email settings.
    /// </summary>
    /// <remarks>
    /// These setting can be overriden by using specific controls within report
    /// </remarks> 
    EmailSettings DefaultEmailSettings { get; set; }
    /// <summary>
    /// Gets and sets the report application domain.
    /// </summary>
    Domain AppDomain { get; set; }
    /// <summary>
    /// Gets and sets report system tray icon.
    /// </summary>
    System.Drawing.Icon TreeIcon { get; set; }
    /// <summary>
    /// Gets and sets report default output format.
    /// </summary>
    int DefaultOutputFormat { get; set; }
    /// <summary>
    /// Gets report viewer.
    /// </summary>
    ReportViewer Viewer { get; set; }
    /// <summary>
    /// Gets report additional properties.
    /// </summary>
    /// <remarks>
    /// This is usefull when report is shared between applications.
    /// External Meaning:
    ///   if button Exterior true, defines external correspondence(report id, job id..)
    ///   if Search datagrid True, defines external correspondence(report id, job id..)  
    /// </remarks>
    AdditionalProperties AdditionalProperties { get; }
    /// <summary>
    /// Gets and sets the delivery list.
    /// </summary>
    DeliveryList DeliveryList { get; set; }
    /// <summary>
    /// Gets the execution mode.
    /// </summary>
    ExecutionModes Mode { get; set; }
    /// <summary>
    /// Indicates whether report's data source can be changed by passing
    /// an data connection
    /// </summary> 
    bool CanUseExternalDataSource { get; }
    /// <summary>
    /// If true, an existing export file will be replaced.
    /// </summary>
    bool ReplaceExportFileIfExist { get; set; }
    /// <summary>
    /// Gets and sets the report printer name.
    /// </summary>
    /// <remarks>Used on export.</remarks>
    string PrinterName { get; set; }
    /// <summary>
    /// Gets report path.
    /// </summary>
    /// <remarks>
    /// Path to the physical file(if report origin is file).
    /// </remarks>
    string ReportPath { get; set; }
    /// <summary>
    /// ReportInstrcution.
    /// </summary>    
    /// <example>
    /// Used by report server to publish te report as web page.
    /// </example> 
    string ReportInstructions { get; set; }
    /// <summary>
    /// Gets and sets the report description.
    /// </summary>
    string ReportDescription { get; set; }
    /// <summary>
    /// Gets and sets the report data sources: commands.
    /// </summary>
    Commands DataSources { get; set; }
    /// <summary>
    /// Gets and sets the datamember. 
    /// </summary>
    /// <example>
    /// Datamemeber when the output includes multiple tables.
    /// </example>
    string DataMember { get; set; }
    /// <summary>
    /// Gets the subreports.
    /// </summary>
    Subreports Subreports { get; }
    /// <summary>
    /// Gets whether report is using external source.
    /// </summary>
    bool UseExternalSource { get; set; }
    /// <summary>
    /// Gets report status.
    /// </summary>
    Status Status { get; }
    /// <summary>
    /// Sets the report password
    /// </summary>
    string Password { set; }
    /// <summary>
    /// Gets the report result.
    /// </summary>
    Results Result { get; }
    /// <summary>
    /// Gets and sets report user interface holder object.
    /// </summary>
    Control UIHolder { get; set; }
    /// <summary>
    /// Indicates whether report needs sync context when exporting
    /// </summary>
    bool RequiresUISynchronizationForExport { get; }
    /// <summary>
    /// Indicates whether report parameter types can be changed
    /// </summary>
    bool AllowParameterTypeChange { get; }
    /// <summary>
    /// Indicates whether report requires connection in order to process.
    /// </summary>
    bool ConnectionRequired { get; }
    /// <summary>
    /// Gets where the report connection is set.
    /// </summary>
    ConnectionPositions ConnectionPosition { get; }
    /// <summary>
    /// Get and sets the journal id.
    /// </summary>
    int JournalID { get; set; }
    /// <summary>
    /// Gets adnd sets additional data.
    /// </summary>
    /// <remarks>
    /// Used for storing child report, job or schedule data.
    /// </remarks>
    AdditionalData AdditionalData { get; set; }
    /// <summary>
    /// Indicates whether report has internal viewer.
    /// </summary>
    bool RequireViewer { get; }
    /// <summary>
    /// Indicates whether report accepts the cache.
    /// </summary>
    bool IsCacheSupported { get; }
    /// <summary>
    /// Indicates whether report has cache attached.
    /// </summary>
    bool HasCache { get; }
    /// <summary>
    /// Initialize the internal report viwer.
    /// </summary>
    /// <param name="format">Unique identifier of a report format. The available values are listed on ZalriLor.Constants.ExportDefines</param>
    void InitViewer(int format);
    /// <summary>
    /// Imports subreports into current report. 
    /// </summary>
    /// <param name="subreports">Subreports to import.</param>
    /// <returns>True if success.</returns>
    bool ImportSubreports(Subreports subreports);
    /// <summary>
    /// Synchronizes parameters between reports.
    /// </summary>
    /// <param name="report">Report with parameters to synchronize from
    /// </param>
    void SynchronizeParameters(IRtReport report);
    /// <summary>
    /// Choose report - applicable to external source.
    /// </summary>
    /// <returns>AdditionalData with report id.</returns>         
    AdditionalData ChooseReport();
    /// <summary>
    /// Shows the parameters.
    /// </summary>
    /// <param name="container">Container with parameters</param>
    /// <param name="updateContainer">If true, performs general refresh after parameters window is closed.</param>
    /// <returns>True if success.</returns>
    bool ShowParameters(BContainer container, bool updateContainer);
    /// <summary>
    /// Updates dependent parameters.
    /// </summary>
    /// <param name="container">Parameter container.</param>
    /// <param name="parameterIndex">Index of the parameter.</param>
    /// <returns></returns>
    bool UpdateDependentParameters(BContainer container, int parameterIndex);
    /// <summary>
    /// Sets the default values to all parameters and data sources
    /// </summary>
    /// <param name="alwaysUpdateDefaultValues">Flag that indicates wheather default values should be calculated even if already set</param>
    /// <param name="limitToParameterIndex">Index of last parameter that should be updated</param>
    /// <returns></returns>
    bool SetParameterValues(bool alwaysUpdateDefaultValues, int limitToParameterIndex);
    /// <summary>
    /// Updates all parameters.
    /// </summary>
    /// <returns>True if success.</returns>
    bool UpdateParameters();
    /// <summary>
    /// Gets report cache data.
    /// </summary>
    /// <param name="format">Output format.</param>
    /// <param name="deliveryData">Delivery data object.</param>
    /// <returns>Path.</returns>
    string CacheRender(OutputFormat format, DeliveryData deliveryData);
    /// <summary>
    /// Sets the report datasource with the specific name
    /// </summary>
    /// <param name="name">An alias of a data source</param>
    /// <param name="conn">Database connection</param>
    /// <param name="type">Command type</param>
    /// <returns></returns>
    bool SetDataSource(string name, ConnectionData conn, Command.CommandTypes type);
    /// <summary>
    /// Removes the parameter value items from the specific parameter
    /// </summary>
    /// <param name="parameterName">Parameter name</param>    
    /// <returns></returns>
    bool ParameterValuesClear(string parameterName);
    /// <summary>
    /// Adds the parameter value to specific parameter
    /// </summary>
    /// <param name="parameterName">Parameter name</param>    
    /// <param name="value">Value</param>
    /// <returns></returns>
    bool ParameterValueAdd(string parameterName, object value);
    /// <summary>
    /// Processes the input conditions (visibility, minimum, maximum) of the report parameters.
    /// </summary>
    /// <param name="data">Result of the input conditions SQL query</param>    
    /// <returns>True success</returns>
    bool ParameterInputConditionsSet(System.Data.DataTable data);
    /// <summary>
    /// Processes the delivery procedure.
    /// </summary>
    /// <param name="format">Output format.</param>
    /// <param name="deliveryData">Container for delivery data.</param>
    /// <returns>True if success.</returns>
    bool ProcessDelivery(OutputFormat format, DeliveryData deliveryData);
    /// <summary>
    /// Creates output file.
    /// </summary>
    /// <param name="edt">EDT.</param>
    /// <param name="format">Output format.</param>
    /// <param name="deliveryData">Container for delivery data.</param>
    /// <param name="file">Exported file name.</param>
    /// <returns>True if success.</returns>
    bool CreateFile(OutputFormat format, DeliveryData deliveryData, BReport.Expressions.DataTable edt, out string file);
    /// <summary>
    /// Gets the report xml. 
    /// </summary>
    /// <returns>Report xml node string.</returns>
    string GetXML();
    /// <summary>
    /// Updates the report from the xml node.
    /// </summary>
    /// <param name="node">Xml node with report data.</param>
    /// <returns>True if success.</returns>
    bool UpdateFromXMLNode(XmlNode node);
    /// <summary>
    /// Loads the report from the xml string.
    /// </summary>
    /// <param name="XML">Report xml string.</param>
    /// <returns>True if success.</returns>
    bool LoadFromXML(string XML);
    /// <summary>
    /// Create the report object instance from the string data. 
    /// </summary>
    /// <param name="data">Unique report identification key.</param>
    /// <returns>True if success.</returns>
    /// <remarks>
    /// This separate CreateInstance method is needed to maintain the 
    /// singleton design pattern.
    /// </remarks>
    bool CreateInstance(object data);
    /// <summary>
    /// Gets or sets the user's permission bits for report. 
    /// </summary>
    int Permissions { get; set; }
    /// <summary>
    /// Gets the report event handler.
    /// </summary>
    Events Events { get; set; }

    /// <summary>
    /// Loads the specified file in viewer and displays its content.
    /// </summary>
    /// <param name="file">Path to the file.</param>
    /// <returns>Viewer control.</returns>
    Control LoadInViewer(string file);
    /// <summary>
    /// Runs event if has one and returns the result.
    /// </summary>
    /// <param name="eventValue">Event to run.</param>
    /// <param name="parameters">Parameters to passed.</param>
    /// <returns>Return result of the run code. </returns>
    bool RunEvent(ObjectEvents eventValue, object[] parameters);
    /// <summary>
    /// Gets the report cache data. 
    /// </summary>
    /// <param name="refresh">Whether to refresh the cache content.</param>
    /// <returns>Cache data object.</returns>
    object CacheGet(bool refresh);
    /// <summary>
    /// Sets report cache to specific cache data.
    /// </summary>
    /// <param name="cacheData">Cache data object to set.</param>
    /// <returns>True if success.</returns>
    bool CacheSet(object cacheData);
    /// <summary>
    /// Cleares report cache to specific cache data. 
    /// </summary>
    /// <returns>True if success.</returns>
    bool CacheClear();
  }
}

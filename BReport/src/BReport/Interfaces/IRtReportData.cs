using ZalriLor;
using BSource;
using System;
using BReport.Interfaces;
using System.Windows.Forms;

namespace BReport.Interfaces {
  /// <summary>
  /// Defines the data of an object that can be used as a report object.
  /// </summary>
  public partial interface IRtReportData {
    /// <summary>
    /// Gets the report type.
    /// </summary>
    string ReportType { get; }
    /// <summary>
    /// Returns full report type name.
    /// </summary>
    /// <remarks>
    /// Report type name is used to lookup report from user or role config files or to distinguish personal report configurations.
    /// For example a single report instance hierarchy might be composed from both TableViewer and BarChart implementations. In that case both TableViewer and BarChart are IRtReport.
    /// type names. In case report hierarchy is composed only from BarChart instanced than type name is BarChart.
    /// </remarks>
    string ReportTypeFullName { get; }
    /// <summary>
    /// Gets the report type category.
    /// </summary>
    string ReportTypeCategory { get; }
    /// <summary>
    /// Gets the report type version.
    /// </summary> 
    double ReportTypeVersion { get; }
    /// <summary>
    /// Gets the object containing report configuration.
    /// </summary>
    /// <remarks>In assembly based reports, this would be EDT.</remarks>
    object ReportObject { get; }
    /// <summary>
    /// Gets the available file extensions.
    /// </summary>    
    string[] FileExtensions { get; }
    /// <summary>
    /// Gets the origin of the report object.
    /// </summary>
    ReportOrigins ReportOrigin { get; }
    /// <summary>
    /// Gets and sets the cache creation date.
    /// </summary> 
    DateTime CacheCreatedDate { get; set; }
    /// <summary>
    /// Gets all report output formats.
    /// </summary>
    OutputFormats AvailableOutputFormats { get; }
    /// <summary>
    /// Gets the report properties collection.
    /// </summary>
    BReportSettingsDataCollection SettingsControls { get; }
    /// <summary>
    /// Inits report settings container.
    /// </summary>
    /// <remarks>This method is executed only if "SettingsControls" property returns null.</remarks>
    void InitSettingsControls();
  }
}

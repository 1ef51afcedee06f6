using System.Data;
using ZalriLor;
namespace BReport.Interfaces
{
  /// <summary>
  /// Interface for creating a report viewer within report.
  /// </summary>
  public interface IReportViewer
  {
    /// <summary>
    /// Get and sets the report.
    /// </summary>
    IRtReport Report { get; set; }
    /// <summary>
    /// Sets data for preview in viewer.
    /// </summary>
    /// <param name="arr">DataSet array containing report output.</param>
    void SetData(DataSet[] arr);
    /// <summary>
    /// Loads the specific report layout. 
    /// </summary>
    /// <param name="layout">Report layout that we want to load.</param>
    void LayoutLoad(ReportLayout layout);
    /// <summary>
    /// Loads the specific report layout. 
    /// </summary> 
    /// <param name="layoutName">Key of the layout that we want to load.</param>
    /// <returns>False if failed.</returns>
    bool LayoutLoad(string layoutName);
    /// <summary>
    /// Method to export within report viewer (preview)
    /// </summary>
    /// <param name="path">Path.</param>
    /// <param name="format">Format of the export.</param>
    /// <param name="show">Whether to show</param>
    /// <param name="manageAutoWidth">If true, autowidth property will be managed
    /// (on for export, off for show)</param>
    /// <returns>Exported file name.</returns>
    string ExportTo(string path, string format, bool show,bool manageAutoWidth);

  }
}

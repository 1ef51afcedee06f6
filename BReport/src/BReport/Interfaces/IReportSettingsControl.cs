using ZalriLor.Interfaces;

namespace BReport.Interfaces
{
  /// <summary>
  /// Interface for creating report settings controls.   
  /// </summary>
  public interface IReportSettingsControl : IOrdered, IXMLSupport, System.IComparable
  {
    /// <summary>
    /// Gets and sets the key of the control.
    /// </summary>
    string Key { get; set; }
    /// <summary>
    /// Gets and sets the caption of the control.
    /// </summary>
    string Caption { get; set; }
    /// <summary>
    ///  Gets and sets whether the control is active.
    /// </summary>
    /// <remarks>
    /// Used for optional controls.
    /// </remarks>
    bool IsActive { get; set; }
    /// <summary>
    /// Gets report to witch this control belongs.
    /// </summary>
    BReportSettingsControl Control { get; set; }
    /// <summary>
    /// Validates the data entered.
    /// </summary>
    /// <returns>True if success.</returns>
    bool CheckData();
    /// <summary>
    /// Gets report to witch this control belongs.
    /// </summary>
    ReportBase Report { get; set; }
    /// <summary>
    /// Creates report setting control
    /// </summary>
    /// <returns>Control object. </returns>
    BReportSettingsControl CreateControl();
  }
}

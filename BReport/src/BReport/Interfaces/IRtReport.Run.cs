using System.Windows.Forms;

namespace BReport.Interfaces
{
  public partial interface IRtReport
  {
    /// <summary>
    /// Gets the title the report is shown under.
    /// </summary>
    string Title { get; }
    /// <summary>
    /// Gets the key the report is known by (its ID as text).
    /// </summary>
    string Key { get; }
    /// <summary>
    /// Gets the file dialog filter of the report type's files ("description|pattern" pairs).
    /// </summary>
    string FileFilter { get; }
    /// <summary>
    /// Gets and sets the output layout (format ID) of the run; null until the host sets one.
    /// </summary>
    int? Layout { get; set; }
    /// <summary>
    /// Gets the control that shows the object with this code.
    /// </summary>
    Control GetViewerControl(string objectCode);
    /// <summary>
    /// Gets the report's identifier in the report tree (its ID).
    /// </summary>
    int Identifier { get; }
    /// <summary>
    /// Gets the file a report of this type reads when none was chosen.
    /// </summary>
    string DefaultFileName { get; }
    /// <summary>
    /// Copies the report type's settings pages of another report into this one.
    /// </summary>
    void CopySettings(IRtReport report);
  }
}

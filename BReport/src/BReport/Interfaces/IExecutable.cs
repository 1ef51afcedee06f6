using System.Data;
using ZalriLor;

namespace BReport.Interfaces
{
  /// <summary>
  /// Defines the behavior of an object that can be executed.
  /// </summary>
  public interface IExecutable
  {
    /// <summary>
    /// Calculates the values.
    /// </summary>
    /// <param name="values">DataRow of values.</param>
    /// <param name="recompile">If true causes recompiling.</param>
    /// <returns>True if success.</returns>
    bool CalculateValues(DataRow values, bool recompile);
    /// <summary>
    /// Executes the object.
    /// </summary>
    /// <returns>Execution result.</returns>
    Results Execute();
    /// <summary>
    /// Executes the object with the specific output format.
    /// </summary>
    /// <param name="format">Output format.</param>
    /// <param name="show">Whether to show the output.</param>
    /// <returns>Execution result.</returns>
    Results Execute(int format, bool show);
  }
}

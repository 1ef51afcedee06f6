using System.Data;
using BFilter;
using BDataManager.Interfaces;
using ZalriLor.Interfaces;
using BSource;
namespace BReport.Interfaces
{
  /// <summary>
  /// Defines a behavior for an object that can have parameters. 
  /// </summary>
  public partial interface IParametersOwner : IConnectionOwner, 
    IMultivalueSupport, IIdentifiedMember, ISourceCodeOwner
  {
    /// <summary>
    /// Get and sets the parameters of the report. 
    /// </summary>
    FilterComponents.Parameters Parameters { get; set; }
    /// <summary>
    /// Parameters container.
    /// </summary>
    BContainer Container { get; }
    /// <summary>
    /// Calculates the values of the parameters.
    /// </summary>
    /// <param name="parameters">Parameters list.</param>
    /// <param name="values">DataRow of parameters and it's values.</param>
    /// <param name="recompile">If true causes recompiling.</param>
    /// <returns>True if success</returns>
    bool CalculateParameterValues(FilterComponents.Parameters parameters, 
      DataRow values, bool recompile);
    /// <summary>
    /// Get the last parameter value for specific parameter.
    /// </summary>
    /// <param name="key">Key of the parameter.</param>
    /// <param name="value">ArrayList of last parameter values</param>
    /// <returns>True if success.</returns>
    bool GetParameterLastValue(string key, ref System.Collections.ArrayList value);
  }
}

namespace BReport
{
  /// <summary>
  /// List of variables used in command.
  /// </summary>
  public enum CommandVariablesList
  {
    /// <summary>No variables. </summary> 
    NoVariables = -1,
    /// <summary>None. </summary> 
    NA = 0,
    /// <summary>Functions within commands.</summary>
    Functions = 2,
    /// <summary>Parameters within commands.</summary>
    Parameters = 4
  }
}

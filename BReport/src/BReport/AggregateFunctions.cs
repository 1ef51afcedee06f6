namespace BReport
{
  /// <summary>
  /// List of data aggregate functions.
  /// </summary>
  public enum AggregateFunctions
  {
    /// <summary>None. </summary> 
    None = 0,
    /// <summary>Count.</summary>
    Count = 1,
    /// <summary>Sum.</summary>
    Sum = 2,
    /// <summary>Average.</summary>
    Average = 3,
    /// <summary>Min.</summary>
    Min = 4,
    /// <summary>Max.</summary>
    Max = 5
  }
}

namespace BReport
{
  /// <summary>
  /// List of column alignments.
  /// </summary>
  public enum Alignments
  {
    /// <summary>Default. </summary> 
    Default = 0,
    /// <summary>Left.</summary>
    Left = 1,
    /// <summary>Center.</summary>
    Center = 2,
    /// <summary>Right.</summary>
    Right = 3
  }
}

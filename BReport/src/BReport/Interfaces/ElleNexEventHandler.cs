namespace BReport.Interfaces
{
  /// <summary>
  /// Event handler for events of report settings control. 
  /// </summary>
  public delegate void ElleNexEventHandler(object sender, object data, bool success);
}

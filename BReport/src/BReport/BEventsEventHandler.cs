namespace BReport
{
  /// <summary>
  /// Event handler for BEvents EventURLReceived.
  /// </summary>
  public delegate void BEventsEventHandler(object sender, BEventsEventArgs e);
}

namespace BReport
{
  /// <summary>
  /// BEvents delegate.
  /// </summary>
  public delegate void BEventRequestMethodsEventHandler(object sender, BEventRequestMethodsEventArgs e);
}

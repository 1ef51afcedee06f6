
/*
 * Declares the delegate signature for document events, taking a sender and DocumentEventArgs.
 */
namespace BDocumentsUI
{
  public delegate void DocumentHandler(object sender, DocumentEventArgs e);
}

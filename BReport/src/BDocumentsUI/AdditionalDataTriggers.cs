/*
 * Lists when additional data appears: never, on row change, on double-click, or on both.
 */
namespace BDocumentsUI
{
  public enum AdditionalDataTriggers
  {
    DoNotShow,
    OnRowChange,
    OnDoubleClick,
    OnRowAndDoubleClick
  }
}

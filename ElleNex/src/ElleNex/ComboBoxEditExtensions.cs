using DevExpress.XtraEditors;

namespace ElleNex
{
    /// <summary>
    /// Selection of a combo's item by the value it holds (the items are Col.BListItem, whose Value
    /// is what the form reads back).
    /// </summary>
    public static class ComboBoxEditExtensions
    {
        /// <summary>
        /// Selects the first item whose value equals the given one; the combo's change events are
        /// raised (the callers rely on them). Returns false when no item holds the value.
        /// </summary>
        public static bool SelectItemByValue(this ComboBoxEdit combo, object value, bool raiseEvents)
        {
            foreach (object item in combo.Properties.Items)
            {
                Col.BListItem listItem = item as Col.BListItem;
                object itemValue = listItem != null ? listItem.Value : item;
                if (object.Equals(itemValue, value))
                {
                    combo.EditValue = item;
                    return true;
                }
            }
            return false;
        }
    }
}

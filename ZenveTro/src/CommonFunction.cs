using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZenveTro
{
    /// <summary>
    /// Selecting an item of the forms' combo boxes by the value it stands for.
    /// </summary>
    internal static class CommonFunction
    {
        /// <summary>
        /// Selects the item whose value (a list item's Value, or the item itself) equals value;
        /// false when none does (the selection then stays) or, with select false, only tells.
        /// </summary>
        public static bool SelectComboItem(ComboBoxEdit combo, object value, bool select)
        {
            for (int index = 0; index < combo.Properties.Items.Count; index++) {
                object item = combo.Properties.Items[index];
                Col.BListItem listItem = item as Col.BListItem;
                if (Equals(listItem != null ? listItem.Value : item, value)) {
                    if (select)
                        combo.SelectedIndex = index;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Selects the image combo item with this value; the message tells that no item has it.
        /// </summary>
        public static void SelectImageComboItem(ImageComboBoxEdit combo, object value, string notFoundMessage)
        {
            foreach (object item in combo.Properties.Items) {
                ImageComboBoxItem imageItem = item as ImageComboBoxItem;
                if (imageItem != null && Equals(imageItem.Value, value)) {
                    combo.EditValue = imageItem.Value;
                    return;
                }
            }
            throw new ArgumentException(notFoundMessage);
        }
    }
}

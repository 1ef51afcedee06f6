using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

namespace ElleNex
{
    public static class CommonFunctions
    {
        /// <summary>
        /// Gives an identifier that has none a new one.
        /// </summary>
        public static void GenerateIMID(ref Guid imid)
        {
            if (imid == Guid.Empty)
                imid = Guid.NewGuid();
        }
    }

    public static class clsValidation
    {
        /// <summary>
        /// Marks the control on the error provider when it is empty (the message names the
        /// field), clears the mark otherwise. True when the control has a value.
        /// </summary>
        public static bool ValidateDevExpressDXErrorProviderForNull(ref DXErrorProvider provider, Control control, string fieldName)
        {
            bool isEmpty = string.IsNullOrEmpty(control.Text) || string.IsNullOrEmpty(control.Text.Trim());
            provider.SetError(control, isEmpty ? fieldName : "", isEmpty ? ErrorType.Critical : ErrorType.None);
            return !isEmpty;
        }
    }

    public static class clsFile
    {
        /// <summary>
        /// True when another entry of the delivery list (one with another key) already has the
        /// name.
        /// </summary>
        public static bool IsValidObjectName(DeliveryList list, string name, string key)
        {
            return list != null && list.CheckIfNameExists(name, key);
        }
    }

    public static class AppUtils
    {
        /// <summary>
        /// The file extension kept with the selected output format, or defaultValue.
        /// </summary>
        public static string GetPathFromDataBaseAllObject(ComboBox combo, string defaultValue)
        {
            Col.BListItem item = combo.SelectedItem as Col.BListItem;
            return item == null || item.Tag == null ? defaultValue : Convert.ToString(item.Tag);
        }

        /// <summary>
        /// Removes the items that stand for value; true when one was removed.
        /// </summary>
        public static bool CheckIfValuesInMessageAreIn(System.Collections.Generic.IList<object> items, object value)
        {
            bool removed = false;
            for (int i = items.Count - 1; i >= 0; i--)
            {
                Col.BListItem item = items[i] as Col.BListItem;
                if (object.Equals(items[i], value) || (item != null && object.Equals(item.Value, value)))
                {
                    items.RemoveAt(i);
                    removed = true;
                }
            }
            return removed;
        }
    }

    public static class DocumentsUtils
    {
        /// <summary>
        /// True when the path ends with the element (case is ignored).
        /// </summary>
        public static bool IfPathIsLastElement(string path, string element)
        {
            return !string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(element)
                && path.EndsWith(element, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// Fills and selects the items (Col.BListItem) of a combo box.
    /// </summary>
    public static class ComboBoxOp
    {
        public static bool FillByEnum(ComboBox combo, Col.BListItem[] items)
        {
            combo.Items.Clear();
            combo.Items.AddRange(items);
            return items.Length > 0;
        }

        /// <summary>
        /// Selects the item whose value equals value (an enum value or its number). When none
        /// does and clearIfMissing is set, the selection is cleared.
        /// </summary>
        public static bool SelectItemByStyle(ComboBox combo, object value, bool clearIfMissing)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                Col.BListItem item = combo.Items[i] as Col.BListItem;
                if (item != null && item.Value != null && Convert.ToInt64(item.Value) == Convert.ToInt64(value))
                {
                    combo.SelectedIndex = i;
                    return true;
                }
            }
            if (clearIfMissing)
                combo.SelectedIndex = -1;
            return false;
        }
    }

    public static class EnumOp
    {
        /// <summary>
        /// One list item for each value of the enum that value belongs to.
        /// </summary>
        public static Col.BListItem[] GetListItems(Enum value)
        {
            List<Col.BListItem> items = new List<Col.BListItem>();
            foreach (Enum member in Enum.GetValues(value.GetType()))
                items.Add(new Col.BListItem(member));
            return items.ToArray();
        }
    }

}

using System;
using System.Windows.Forms;
using Col;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace ZenveTro
{
    /// <summary>
    /// Small helpers of the job editor (frmJobData): its type list, wait cursor and step tree walk.
    /// </summary>
    internal static class FormHelper
    {
        /// <summary>Fills the combo with the list's items (text shown, Value kept).</summary>
        public static bool FillItems(ComboBoxEdit combo, BListCollection items)
        {
            combo.Properties.Items.Clear();
            foreach (BListItem item in items)
                combo.Properties.Items.Add(item);
            return true;
        }

        /// <summary>
        /// Selects the item whose Value is value (byValue), else the item at that index. False
        /// when there is none.
        /// </summary>
        public static bool SelectCBItem(ComboBoxEdit combo, int value, bool byValue)
        {
            for (int i = 0; i < combo.Properties.Items.Count; i++)
            {
                BListItem item = combo.Properties.Items[i] as BListItem;
                if (byValue ? item != null && Convert.ToInt32(item.Value) == value : i == value)
                {
                    combo.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>The Value of the selected item, or defaultValue when nothing is selected.</summary>
        public static int GetCBItemValue(ComboBoxEdit combo, int defaultValue)
        {
            BListItem item = combo.SelectedItem as BListItem;
            return item != null ? Convert.ToInt32(item.Value) : defaultValue;
        }

        public static void SetWaitCursor(bool wait, Form form)
        {
            if (form != null)
                form.Cursor = wait ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// The node after this one in a depth-first walk of the tree (its first child, else its
        /// next sibling or that of the nearest parent); null after the last.
        /// </summary>
        public static TreeListNode GetNextNode(TreeListNode node)
        {
            if (node.FirstNode != null)
                return node.FirstNode;
            while (node != null)
            {
                if (node.NextNode != null)
                    return node.NextNode;
                node = node.ParentNode;
            }
            return null;
        }
    }
}

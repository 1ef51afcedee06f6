using System;

namespace ElleNex
{
    public partial class BComboTree
    {
        /// <summary>
        /// The value of the selected node (null: none); setting it selects the node with that key.
        /// </summary>
        public object SelectedItemData
        {
            get { return _SelectedItem != null ? _SelectedItem.NodeValue : null; }
            set
            {
                if (value == null)
                    _SelectedItem = null;
                else
                    SelectItem(Convert.ToString(value));
            }
        }

        /// <summary>The text the combo shows for the selection.</summary>
        public string SelectedText
        {
            get { return _comboControl != null ? _comboControl.Text : ""; }
            set
            {
                if (_comboControl != null)
                    _comboControl.Text = value ?? "";
            }
        }
    }
}

// Stand-in for DevExpress WinForms (CheckedComboBoxEdit, RepositoryItemCheckedComboBoxEdit, CheckedListBoxItem),
// written for this project from its callers (ZenveTro frmJournalDataFilter); not the vendor's code.
// A button editor whose drop-down is a CheckedListBox over Properties.Items: checking an item sets its
// CheckState; the box shows the descriptions of the checked items and EditValue holds their values.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        CheckState checkState;
        internal CheckedListBoxItemCollection Owner;
        /// <summary>The item's check; a change is told to the editor that shows the item.</summary>
        public CheckState CheckState { get => checkState; set { if (checkState == value) return; checkState = value; Owner?.ItemChanged(); } }
        public override string ToString() => Description ?? Convert.ToString(Value);
    }

    public class CheckedListBoxItemCollection : NotifyingCollection<CheckedListBoxItem>
    {
        public void AddRange(CheckedListBoxItem[] items) => base.AddRange(items);
        protected override void InsertItem(int index, CheckedListBoxItem item) { item.Owner = this; base.InsertItem(index, item); }
        internal void ItemChanged() => OnChanged();
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public RepositoryItemCheckedComboBoxEdit() { Items.Changed += OnChanged; }
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public bool SelectAllItemVisible { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public char SeparatorChar { get; set; } = ',';
    }
}

namespace DevExpress.XtraEditors
{
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        ToolStripDropDown dropDown;

        public CheckedComboBoxEdit() { ReadOnly = true; }
        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckedComboBoxEdit();
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)fProperties;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ReadOnly = true;
            RefreshCheckedText();
        }

        /// <summary>A click in the box opens the list too (the drop-down button may be hidden by ShowButtons).</summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (IsPopupOpen) ClosePopup(); else ShowPopup();
        }

        protected override bool DoShowPopup()
        {
            var list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None, IntegralHeight = false };
            foreach (CheckedListBoxItem item in Properties.Items) list.Items.Add(item, item.CheckState);
            list.ItemCheck += (s, e) => ((CheckedListBoxItem)list.Items[e.Index]).CheckState = e.NewValue;
            list.Size = new Size(Math.Max(Width, 80), Math.Max(list.ItemHeight * Properties.Items.Count + 4, 20));
            dropDown = DropDownHost.Create(list);
            dropDown.Closed += (s, e) => { if (IsPopupOpen) ClosePopup(); };
            dropDown.Show(this, new Point(0, Height));
            return true;
        }

        protected override void DoClosePopup()
        {
            DropDownHost.Close(ref dropDown);
            RefreshCheckedText();
        }

        /// <summary>EditValue becomes the checked values joined by the separator; the box shows their descriptions.</summary>
        void RefreshCheckedText()
        {
            var values = new List<string>();
            var texts = new List<string>();
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                if (item.CheckState != CheckState.Checked) continue;
                values.Add(Convert.ToString(item.Value));
                texts.Add(item.ToString());
            }
            string sep = Properties.SeparatorChar + " ";
            EditValue = string.Join(sep, values.ToArray());
            Text = string.Join(sep, texts.ToArray());
        }
    }
}

// Stand-in for DevExpress WinForms (ImageComboBoxEdit, and the LayoutConverter component of
// DevExpress.XtraLayout.Converter), written for this project from its callers (ZenveTro
// frmReportData); not the vendor's code. ImageComboBoxEdit is a ComboBoxEdit over
// Properties.Items of ImageComboBoxItem: the selected item's Value is the EditValue.
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemImageComboBox();
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)fProperties;

        protected override void SelectValue(object value)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i] is ImageComboBoxItem item && Equals(item.Value, value)) { SelectedIndex = i; return; }
            }
            SelectedIndex = -1;
        }
        protected override object ValueOfSelection() => SelectedItem is ImageComboBoxItem item ? item.Value : SelectedItem;
        protected override bool TextIsValue => false;
    }
}

namespace DevExpress.XtraLayout.Converter
{
    /// <summary>Design-time helper that turns a form's plain layout into a layout control; at run time it does nothing.</summary>
    public class LayoutConverter : Component
    {
    }
}

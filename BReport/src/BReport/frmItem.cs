using System;
using System.Drawing;
using System.Windows.Forms;

namespace BReport
{
    /// <summary>
    /// Dialog for one named item: a note subject (Simple), a tree folder or layout name (Layout),
    /// a category or marker with its colour (Color). ItemId and ItemValue are carried for the
    /// caller; a Color item's ItemValue is its colour.
    /// </summary>
    public partial class frmItem : DevExpress.XtraEditors.XtraForm
    {
        public enum ItemTypes
        {
            Simple,
            Layout,
            Color
        }

        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtDescription = new TextBox();
        private readonly Button btnColor = new Button();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        private ItemTypes _itemType = ItemTypes.Simple;
        private object _itemValue;

        public frmItem()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(320, 130);
            txtName.SetBounds(10, 10, 300, 20);
            txtDescription.SetBounds(10, 40, 300, 20);
            btnColor.SetBounds(10, 70, 80, 23);
            btnColor.Visible = false;
            btnColor.Click += (s, e) =>
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = btnColor.BackColor;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        ItemValue = dialog.Color;
                }
            };
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(150, 100, 75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(235, 100, 75, 23);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { txtName, txtDescription, btnColor, btnOK, btnCancel });
        }

        public ItemTypes ItemType
        {
            get { return _itemType; }
            set
            {
                _itemType = value;
                btnColor.Visible = value == ItemTypes.Color;
                if (value == ItemTypes.Color && !(_itemValue is Color))
                    ItemValue = btnColor.BackColor;
            }
        }

        public object ItemId { get; set; }

        public string ItemName
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }

        public object ItemDescription
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = Convert.ToString(value); }
        }

        public object ItemValue
        {
            get { return _itemValue; }
            set
            {
                _itemValue = value;
                if (value is Color)
                    btnColor.BackColor = (Color)value;
            }
        }
    }
}

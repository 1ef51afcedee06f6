namespace BDocumentsUI
{
    using System;
    using System.Windows.Forms;
    using DevExpress.Data.Filtering.Helpers;
    using DevExpress.XtraEditors;

    /// <summary>
    /// One clause of a document folder's filter on a document property: the property's name, the
    /// comparison and the values (one a line), as frmTagFilterItem does for the folder's columns.
    /// </summary>
    public class frmPropertyFilterItem : XtraForm
    {
        private TextBox txtProperty;
        private ComboBox cmbComparison;
        private TextBox txtValues;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public frmPropertyFilterItem()
        {
            this.InitializeComponent();
            foreach (ClauseType type in Enum.GetValues(typeof(ClauseType)))
                this.cmbComparison.Items.Add(type);
            this.Comparison = ClauseType.Equals;
        }

        public BDocuments.DocumentFolder DocumentFolder { get; set; }

        public string PropertyName
        {
            get { return this.txtProperty.Text; }
            set { this.txtProperty.Text = value; }
        }

        public ClauseType Comparison
        {
            get { return (ClauseType)this.cmbComparison.SelectedItem; }
            set { this.cmbComparison.SelectedItem = value; }
        }

        public Col.BListCollection PropertyValues
        {
            get { return FilterItemValues.Get(this.txtValues); }
            set { FilterItemValues.Set(this.txtValues, value); }
        }

        private void InitializeComponent()
        {
            this.txtProperty = new TextBox();
            this.cmbComparison = new ComboBox();
            this.txtValues = new TextBox();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.txtProperty.Location = new System.Drawing.Point(12, 12);
            this.txtProperty.Size = new System.Drawing.Size(260, 20);
            this.cmbComparison.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbComparison.Location = new System.Drawing.Point(12, 39);
            this.cmbComparison.Size = new System.Drawing.Size(260, 21);
            this.txtValues.Multiline = true;
            this.txtValues.Location = new System.Drawing.Point(12, 66);
            this.txtValues.Size = new System.Drawing.Size(260, 100);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(116, 176);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 176);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 211);
            this.Controls.Add(this.txtProperty);
            this.Controls.Add(this.cmbComparison);
            this.Controls.Add(this.txtValues);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Property filter item";
            this.ResumeLayout(false);
        }
    }
}

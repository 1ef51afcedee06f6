namespace BDocumentsUI
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using DevExpress.Data.Filtering.Helpers;
    using DevExpress.XtraEditors;

    /// <summary>
    /// One clause of a document folder's filter on the folder's data columns: the column (one of
    /// the folder's or a new name), the comparison and the values (one a line). ColumnValues comes
    /// in as the clause's operands and goes out as the values to set (text, List source).
    /// </summary>
    public class frmTagFilterItem : FilterItemForm
    {
        public frmTagFilterItem() : base(new ComboBox(), "Filter item")
        {
        }

        public string ColumnName
        {
            get { return this.nameField.Text; }
            set { this.nameField.Text = value; }
        }

        /// <summary>
        /// The full name of the column's type: the folder column's, System.String for a new name.
        /// </summary>
        public string ColumnType
        {
            get
            {
                DataRow props = this.DocumentFolder == null ? null : this.DocumentFolder.Props;
                if (props != null && props.Table.Columns.Contains(this.ColumnName))
                    return props.Table.Columns[this.ColumnName].DataType.FullName;
                return typeof(string).FullName;
            }
        }

        public Col.BListCollection ColumnValues
        {
            get { return this.Values; }
            set { this.Values = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DataRow props = this.DocumentFolder == null ? null : this.DocumentFolder.Props;
            if (props != null)
                foreach (DataColumn column in props.Table.Columns)
                    ((ComboBox)this.nameField).Items.Add(column.ColumnName);
        }
    }

    /// <summary>
    /// The dialog of one clause of a document folder's filter: a name field (given by the kind of
    /// clause), the comparison and the values in a text box, one a line.
    /// </summary>
    public class FilterItemForm : XtraForm
    {
        protected readonly Control nameField;
        private ComboBox cmbComparison;
        private TextBox txtValues;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        protected FilterItemForm(Control nameField, string text)
        {
            this.nameField = nameField;
            this.InitializeComponent();
            this.Text = text;
            foreach (ClauseType type in Enum.GetValues(typeof(ClauseType)))
                this.cmbComparison.Items.Add(type);
            this.Comparison = ClauseType.Equals;
        }

        public BDocuments.DocumentFolder DocumentFolder { get; set; }

        public ClauseType Comparison
        {
            get { return (ClauseType)this.cmbComparison.SelectedItem; }
            set { this.cmbComparison.SelectedItem = value; }
        }

        /// <summary>
        /// The lines as values for BFilterControl.EditClause (the text with a List source); set,
        /// the clause's operands (the items' values), one a line.
        /// </summary>
        protected Col.BListCollection Values
        {
            get
            {
                Col.BListCollection values = new Col.BListCollection();
                foreach (string line in this.txtValues.Lines)
                    if (line.Length > 0)
                        values.Add(new Col.BListItem(line, FilterComponents.Parameter.ValueSourceTypes.List));
                return values;
            }
            set
            {
                System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
                if (value != null)
                    foreach (Col.BListItem item in value)
                        lines.Add(Convert.ToString(item.Value));
                this.txtValues.Lines = lines.ToArray();
            }
        }

        private void InitializeComponent()
        {
            this.cmbComparison = new ComboBox();
            this.txtValues = new TextBox();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.nameField.Location = new System.Drawing.Point(12, 12);
            this.nameField.Size = new System.Drawing.Size(260, 21);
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
            this.Controls.Add(this.nameField);
            this.Controls.Add(this.cmbComparison);
            this.Controls.Add(this.txtValues);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}

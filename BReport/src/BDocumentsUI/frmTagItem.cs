namespace BDocumentsUI
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Picks a tag of the data source (one the document uses or one available) and sets its value.
    /// On OK, DataItem is the tag with the value entered.
    /// </summary>
    public class frmTagItem : XtraForm
    {
        private ListBoxControl lstTags;
        private TextEdit txtValue;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private DocumentTags mDataSource;
        private DocumentTag mDataItem;

        public frmTagItem()
        {
            this.InitializeComponent();
        }

        public DocumentTag DataItem
        {
            get { return this.mDataItem; }
        }

        public void SetDataSource(DocumentTags dataSource)
        {
            this.mDataSource = dataSource;
            this.lstTags.Items.Clear();
            if (dataSource != null)
                foreach (DocumentTag tag in dataSource)
                    this.lstTags.Items.Add(tag.Name);
        }

        private void lstTags_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.lstTags.SelectedIndex;
            this.txtValue.Text = (index >= 0) ? Convert.ToString(this.mDataSource[index].Value) : "";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int index = this.lstTags.SelectedIndex;
            if (index >= 0)
            {
                this.mDataItem = this.mDataSource[index];
                this.mDataItem.Deleted = false;
                this.mDataItem.SetValue(this.txtValue.Text);
            }
        }

        private void InitializeComponent()
        {
            this.lstTags = new ListBoxControl();
            this.txtValue = new TextEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lstTags.Location = new System.Drawing.Point(12, 12);
            this.lstTags.Size = new System.Drawing.Size(260, 160);
            this.lstTags.SelectedIndexChanged += new EventHandler(this.lstTags_SelectedIndexChanged);
            this.txtValue.Location = new System.Drawing.Point(12, 180);
            this.txtValue.Size = new System.Drawing.Size(260, 20);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(116, 210);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 210);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 245);
            this.Controls.Add(this.lstTags);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = "Tag";
            this.ResumeLayout(false);
        }
    }
}

namespace BDocumentsUI
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Edits a document type: its description, the name its attachments are filed under and its
    /// properties (each edited in frmNewDocumentProperty). OK stores the type in the document
    /// store's types (BDocumentTypesAdapter).
    /// </summary>
    public class frmDocumentType : XtraForm
    {
        private TextEdit txtDescription;
        private TextEdit txtAttachmentName;
        private ListBoxControl lstProperties;
        private SimpleButton btnAdd;
        private SimpleButton btnEdit;
        private SimpleButton btnRemove;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public frmDocumentType()
        {
            this.InitializeComponent();
        }

        public BDocumentProperties DocProperties { get; set; }

        /// <summary>
        /// Shows the type's data; on OK the edited type is stored.
        /// </summary>
        public DialogResult ShowFormDialog(IWin32Window owner)
        {
            this.txtDescription.Text = this.DocProperties.Description;
            this.txtAttachmentName.Text = this.DocProperties.AttachmentName;
            this.FillProperties();
            return this.ShowDialog(owner);
        }

        /// <summary>
        /// Removes the type from the store; false when there is no such type.
        /// </summary>
        public static bool DeleteRecord(int typeID)
        {
            return BDocumentTypesAdapter.Delete(typeID);
        }

        private void FillProperties()
        {
            this.lstProperties.Items.Clear();
            foreach (BDocumentProperty property in this.DocProperties)
                this.lstProperties.Items.Add(property.Caption ?? property.Key);
        }

        private void EditProperty(string key)
        {
            frmNewDocumentProperty dialog = new frmNewDocumentProperty();
            dialog.DocumentProperties = this.DocProperties;
            dialog.EditedKey = key;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                this.FillProperties();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.EditProperty(null);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            int index = this.lstProperties.SelectedIndex;
            if (index >= 0)
                this.EditProperty(this.DocProperties[index].Key);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = this.lstProperties.SelectedIndex;
            if (index >= 0)
            {
                this.DocProperties.RemoveAt(index);
                this.FillProperties();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.DocProperties.Description = this.txtDescription.Text;
                this.DocProperties.AttachmentName = this.txtAttachmentName.Text;
                BDocumentTypesAdapter.Save(this.DocProperties);
            }
            catch (Exception ex)
            {
                // The dialog stays open when the type could not be stored.
                this.DialogResult = DialogResult.None;
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        private void InitializeComponent()
        {
            this.txtDescription = new TextEdit();
            this.txtAttachmentName = new TextEdit();
            this.lstProperties = new ListBoxControl();
            this.btnAdd = new SimpleButton();
            this.btnEdit = new SimpleButton();
            this.btnRemove = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.txtDescription.Location = new System.Drawing.Point(12, 12);
            this.txtDescription.Size = new System.Drawing.Size(360, 20);
            this.txtAttachmentName.Location = new System.Drawing.Point(12, 38);
            this.txtAttachmentName.Size = new System.Drawing.Size(360, 20);
            this.lstProperties.Location = new System.Drawing.Point(12, 64);
            this.lstProperties.Size = new System.Drawing.Size(279, 180);
            this.btnAdd.Text = "Add";
            this.btnAdd.Location = new System.Drawing.Point(297, 64);
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnEdit.Text = "Edit";
            this.btnEdit.Location = new System.Drawing.Point(297, 93);
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnRemove.Text = "Remove";
            this.btnRemove.Location = new System.Drawing.Point(297, 122);
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(216, 254);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 254);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 289);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtAttachmentName);
            this.Controls.Add(this.lstProperties);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Document type";
            this.ResumeLayout(false);
        }
    }
}

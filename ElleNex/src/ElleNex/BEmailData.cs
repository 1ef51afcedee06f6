using System;
using System.Windows.Forms;

namespace ElleNex
{
    /// <summary>
    /// Edits the recipients, subject and body of an e-mail delivery.
    /// </summary>
    public class BEmailData : DevExpress.XtraEditors.XtraUserControl
    {
        public event FormulaButtonEventHandler ItemFormulaButtonClick;
        public event FormulaButtonPrepareActionEventHandler ItemFormulaPrepareAction;
        public event FormulaButtonPrepareActionEventHandler ParentPropertyChanged;
        public event ExpressionRequestEventHandler ExpressionRequest;

        private EmailData _data;
        internal readonly BTextBox txtTo = new BTextBox();
        internal readonly BTextBox txtCc = new BTextBox();
        internal readonly BTextBox txtBcc = new BTextBox();
        internal readonly BTextBox txtSubject = new BTextBox();
        internal readonly TextBox txtBody = new TextBox();

        public BEmailData()
        {
            TableLayoutPanel layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = 2;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(layout, "To", txtTo);
            AddRow(layout, "Cc", txtCc);
            AddRow(layout, "Bcc", txtBcc);
            AddRow(layout, "Subject", txtSubject);
            txtBody.Multiline = true;
            txtBody.Height = 80;
            AddRow(layout, "Body", txtBody);
            Controls.Add(layout);
        }

        private static void AddRow(TableLayoutPanel layout, string caption, Control editor)
        {
            editor.Dock = DockStyle.Fill;
            layout.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(editor);
        }

        /// <summary>
        /// The e-mail shown; setting it fills the editors.
        /// </summary>
        public EmailData Data
        {
            get { return _data; }
            set
            {
                _data = value;
                SetData(_data);
            }
        }

        public EmailData DataSource
        {
            get { return Data; }
            set { Data = value; }
        }

        /// <summary>
        /// Fills the editors from the e-mail (empty for null).
        /// </summary>
        public bool SetData(EmailData data)
        {
            _data = data;
            txtTo.Text = data == null ? "" : data.To;
            txtCc.Text = data == null ? "" : data.Cc;
            txtBcc.Text = data == null ? "" : data.Bcc;
            txtSubject.Text = data == null ? "" : data.Subject;
            txtBody.Text = data == null ? "" : data.Body;
            return data != null;
        }

        public bool SetEmailData(EmailData data)
        {
            return SetData(data);
        }

        /// <summary>
        /// The e-mail with the entered values; null, with the reason in message, when the entries
        /// are not valid.
        /// </summary>
        public EmailData GetData(ref string message)
        {
            if (!ValidData(ref message))
                return null;
            EmailData data = _data ?? new EmailData();
            TakeEntries(data);
            _data = data;
            return data;
        }

        /// <summary>
        /// An e-mail needs at least one recipient. Valid entries are taken into the e-mail shown
        /// (Data), as the dialogs read it back from there.
        /// </summary>
        public bool ValidData(ref string message)
        {
            if (string.IsNullOrWhiteSpace(txtTo.Text) && string.IsNullOrWhiteSpace(txtCc.Text) && string.IsNullOrWhiteSpace(txtBcc.Text))
            {
                message = "At least one recipient is needed.";
                return false;
            }
            if (_data != null)
                TakeEntries(_data);
            return true;
        }

        private void TakeEntries(EmailData data)
        {
            data.To = txtTo.Text.Trim();
            data.Cc = txtCc.Text.Trim();
            data.Bcc = txtBcc.Text.Trim();
            data.Subject = txtSubject.Text;
            data.Body = txtBody.Text;
        }

        protected void OnItemFormulaButtonClick(object sender, FormulaButtonEventArgs e)
        {
            if (ItemFormulaButtonClick != null)
                ItemFormulaButtonClick(sender, e);
        }

        protected void OnItemFormulaPrepareAction(object sender, BFormulaProperties.PropertyActions action, object param)
        {
            if (ItemFormulaPrepareAction != null)
                ItemFormulaPrepareAction(sender, action, param);
            if (ParentPropertyChanged != null)
                ParentPropertyChanged(sender, action, param);
        }

        protected void OnExpressionRequest(ExpressionRequestEventArgs e)
        {
            if (ExpressionRequest != null)
                ExpressionRequest(this, e);
        }
    }
}

using System.Windows.Forms;

namespace BReport
{
    /// <summary>
    /// Asks for the text of a command (the name of a stored procedure) to run on a connection
    /// (GlobalFunctions.GetSPName).
    /// </summary>
    public class frmCommandText : Form
    {
        private readonly TextBox txtCommandText = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public frmCommandText()
        {
            this.ClientSize = new System.Drawing.Size(420, 84);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.txtCommandText.SetBounds(12, 12, 396, 20);
            this.btnOK.SetBounds(252, 48, 75, 24);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.SetBounds(333, 48, 75, 24);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { this.txtCommandText, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
        }

        /// <summary>
        /// The connection the command is for; its data source is the dialog's title.
        /// </summary>
        public void SetConnectionData(BDataManager.ConnectionData connection)
        {
            this.Text = connection != null ? connection.DataSource : "";
        }

        public string CommandText
        {
            get { return this.txtCommandText.Text; }
            set { this.txtCommandText.Text = value; }
        }
    }
}

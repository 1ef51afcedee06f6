using System;
using System.Windows.Forms;

namespace DalviRex
{
    /// <summary>
    /// Dialog around the Connect control: edits the SharePoint connection of SharePointData and
    /// gives it back on OK.
    /// </summary>
    public class frmConnection : DevExpress.XtraEditors.XtraForm
    {
        private readonly Connect connect;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        public frmConnection()
        {
            connect = new Connect();
            connect.Dock = DockStyle.Fill;
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(btnOK);
            buttons.Controls.Add(btnCancel);
            Controls.Add(connect);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
            btnOK.Click += new EventHandler(btnOK_Click);
        }

        public SharePointFileData SharePointData
        {
            get { return connect.SharePoint; }
            set { connect.SharePoint = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The entries are checked and written into SharePointData; the dialog stays open
            // while a field is marked. Then the site is connected to: its caller keeps the
            // connection when it is valid.
            if (!connect.CheckData() || !connect.UpdateData(false))
                DialogResult = DialogResult.None;
            else
                SharePointData.TestConnection();
        }
    }
}

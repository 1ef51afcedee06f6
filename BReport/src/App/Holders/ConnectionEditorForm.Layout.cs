using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;

namespace App.Holders
{
    partial class ConnectionEditorForm
    {
        /// <summary>
        /// The dialog: tabs for the way to connect, the accounts and the connection's attributes,
        /// and the OK and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.xtraTabControl1 = new XtraTabControl();
            this.tpSelectMethod = new XtraTabPage();
            this.tpAccounts = new XtraTabPage();
            this.tpAttributes = new XtraTabPage();
            this.gridControl1 = new GridControl();
            this.gView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdAttributes = new GridControl();
            this.viewAttributes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gView;
            this.tpAccounts.Controls.Add(this.gridControl1);
            this.tpAccounts.Text = "Accounts";
            this.grdAttributes.Dock = DockStyle.Fill;
            this.grdAttributes.MainView = this.viewAttributes;
            this.tpAttributes.Controls.Add(this.grdAttributes);
            this.tpAttributes.Text = "Attributes";
            this.tpSelectMethod.Text = "Connect";
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] { this.tpSelectMethod, this.tpAccounts, this.tpAttributes });
            this.xtraTabControl1.Location = new System.Drawing.Point(8, 8);
            this.xtraTabControl1.Size = new System.Drawing.Size(480, 300);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(332, 316);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(413, 316);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(496, 348);
            this.Controls.AddRange(new Control[] { this.xtraTabControl1, this.btnOk, this.btnCancel });
            this.Name = "ConnectionEditorForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}

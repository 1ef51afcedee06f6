using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace App.Holders
{
	internal partial class ConnectionForm
	{
		/// <summary>
		/// The dialog: a name box, the connection text and the OK, test and cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new Label();
			this.textEdit1 = new TextEdit();
			this.label2 = new Label();
			this.memoEdit1 = new MemoEdit();
			this.simpleButton1 = new SimpleButton();
			this.simpleButton2 = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.dxErrorProvider = new DXErrorProvider();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Size = new System.Drawing.Size(80, 13);
			this.label1.Text = "Name";
			this.textEdit1.Location = new System.Drawing.Point(98, 12);
			this.textEdit1.Size = new System.Drawing.Size(334, 20);
			this.label2.Location = new System.Drawing.Point(12, 41);
			this.label2.Size = new System.Drawing.Size(80, 13);
			this.label2.Text = "Connection";
			this.memoEdit1.Location = new System.Drawing.Point(98, 38);
			this.memoEdit1.Size = new System.Drawing.Size(334, 96);
			this.simpleButton1.Location = new System.Drawing.Point(98, 144);
			this.simpleButton1.Size = new System.Drawing.Size(75, 23);
			this.simpleButton1.Text = "Test";
			this.simpleButton2.DialogResult = DialogResult.OK;
			this.simpleButton2.Location = new System.Drawing.Point(276, 144);
			this.simpleButton2.Size = new System.Drawing.Size(75, 23);
			this.simpleButton2.Text = "OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(357, 144);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.simpleButton2;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(444, 179);
			this.Controls.AddRange(new Control[] { this.label1, this.textEdit1, this.label2, this.memoEdit1, this.simpleButton1, this.simpleButton2, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "ConnectionForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;
using App.Singletons;
using DevExpress.XtraEditors;

namespace ZenveTro
{
    /// <summary>
    /// The licence request (frmSettings' demo request): the text the user sends to the publisher
    /// to be issued a licence for this workstation; the licence text that comes back is pasted
    /// into frmLicenseImport.
    /// </summary>
    public sealed class frmLicenseRequest : XtraForm
    {
        private readonly TextEdit txtOrganization = new TextEdit();
        private readonly MemoEdit txtRequest = new MemoEdit();
        private readonly SimpleButton btnCopy = new SimpleButton();
        private readonly SimpleButton btnClose = new SimpleButton();

        public frmLicenseRequest()
        {
            Text = "Licence request";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(480, 240);
            Controls.Add(new Label { Text = "Organization", Location = new Point(12, 15), AutoSize = true });
            txtOrganization.SetBounds(110, 12, 260, 20);
            txtOrganization.Text = LicenseManager.GetCurrent().Organization;
            txtOrganization.EditValueChanged += (s, e) => ShowRequest();
            txtRequest.SetBounds(12, 44, 358, 184);
            txtRequest.Properties.ReadOnly = true;
            btnCopy.Text = "Copy";
            btnCopy.SetBounds(385, 12, 83, 29);
            btnCopy.Click += (s, e) => Clipboard.SetText(txtRequest.Text);
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.SetBounds(385, 47, 83, 29);
            Controls.AddRange(new Control[] { txtOrganization, txtRequest, btnCopy, btnClose });
            CancelButton = btnClose;
            ShowRequest();
        }

        private void ShowRequest()
        {
            txtRequest.Text = "Organization: " + txtOrganization.Text + Environment.NewLine
                + "Workstation: " + Functions.GetWorkstationName() + Environment.NewLine
                + "Current licence: " + LicenseManager.GetCurrent().LicenseType;
        }
    }
}

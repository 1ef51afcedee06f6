namespace ZenveTro
{

    using RTShared;

    partial class
        frmLicenseImport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new(typeof(frmLicenseImport));
            this.txtOrganizationName = new DevExpress.XtraEditors.TextEdit();
            this.lbOrganizationName = new DevExpress.XtraEditors.LabelControl();
            this.grpLicenseInfo = new DevExpress.XtraEditors.GroupControl();
            this.lbOrganizationName2 = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.txtLicenseFile = new DevExpress.XtraEditors.MemoEdit();
            this.lbLicenseInfo = new DevExpress.XtraEditors.LabelControl();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.txtLicense = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrganizationName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLicenseInfo)).BeginInit();
            this.grpLicenseInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicenseFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicense.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtOrganizationName
            // 
            this.txtOrganizationName.Location = new System.Drawing.Point(126, 92);
            this.txtOrganizationName.Name = "txtOrganizationName";
            this.txtOrganizationName.Size = new System.Drawing.Size(344, 20);
            this.txtOrganizationName.TabIndex = 54;
            // 
            // lbOrganizationName
            // 
            this.lbOrganizationName.Location = new System.Drawing.Point(21, 95);
            this.lbOrganizationName.Name = "lbOrganizationName";
            this.lbOrganizationName.Size = new System.Drawing.Size(56, 13);
            this.lbOrganizationName.TabIndex = 53;
            this.lbOrganizationName.Text = "Organization";
            // 
            // grpLicenseInfo
            // 
            this.grpLicenseInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpLicenseInfo.Controls.Add(this.txtLicense);
            this.grpLicenseInfo.Location = new System.Drawing.Point(126, 129);
            this.grpLicenseInfo.Name = "grpLicenseInfo";
            this.grpLicenseInfo.Size = new System.Drawing.Size(344, 225);
            this.grpLicenseInfo.TabIndex = 50;
            this.grpLicenseInfo.Text = "fdsfsdf";
            // 
            // lbOrganizationName2
            // 
            this.lbOrganizationName2.Location = new System.Drawing.Point(21, 22);
            this.lbOrganizationName2.Name = "lbOrganizationName2";
            this.lbOrganizationName2.Size = new System.Drawing.Size(79, 13);
            this.lbOrganizationName2.TabIndex = 46;
            this.lbOrganizationName2.Text = "License File Path";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(498, 56);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(83, 29);
            this.btnOK.TabIndex = 45;
            this.btnOK.Text = "&Cancel";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.Location = new System.Drawing.Point(498, 21);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 29);
            this.btnCancel.TabIndex = 58;
            this.btnCancel.Text = "&OK";
            this.btnCancel.Click += new System.EventHandler(this.BtOK_Click);
            // 
            // txtLicenseFile
            // 
            this.txtLicenseFile.Location = new System.Drawing.Point(126, 19);
            this.txtLicenseFile.Name = "txtLicenseFile";
            this.txtLicenseFile.Size = new System.Drawing.Size(344, 67);
            this.txtLicenseFile.TabIndex = 59;
            this.txtLicenseFile.EditValueChanged += new System.EventHandler(this.TxtLicenseFile_EditValueChanged);
            // 
            // lbLicenseInfo
            // 
            this.lbLicenseInfo.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLicenseInfo.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.lbLicenseInfo.Location = new System.Drawing.Point(126, 129);
            this.lbLicenseInfo.Name = "lbLicenseInfo";
            this.lbLicenseInfo.Size = new System.Drawing.Size(151, 16);
            this.lbLicenseInfo.TabIndex = 63;
            this.lbLicenseInfo.Text = "Invalid license file format";
            this.lbLicenseInfo.Visible = false;
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // txtLicense
            // 
            this.txtLicense.Location = new System.Drawing.Point(5, 26);
            this.txtLicense.Name = "txtLicense";
            this.txtLicense.Size = new System.Drawing.Size(334, 194);
            this.txtLicense.TabIndex = 60;
            // 
            // frmLicenseImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 366);
            this.Controls.Add(this.txtLicenseFile);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtOrganizationName);
            this.Controls.Add(this.lbOrganizationName);
            this.Controls.Add(this.lbOrganizationName2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbLicenseInfo);
            this.Controls.Add(this.grpLicenseInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Name = "frmLicenseImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import your license";
            this.Load += new System.EventHandler(this.FrmUserUpdate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtOrganizationName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLicenseInfo)).EndInit();
            this.grpLicenseInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLicenseFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicense.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.TextEdit txtOrganizationName;
        private DevExpress.XtraEditors.LabelControl lbOrganizationName;
        private DevExpress.XtraEditors.GroupControl grpLicenseInfo;
        private DevExpress.XtraEditors.LabelControl lbOrganizationName2;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.MemoEdit txtLicenseFile;
        private DevExpress.XtraEditors.LabelControl lbLicenseInfo;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private DevExpress.XtraEditors.MemoEdit txtLicense;
    }
}

namespace BDocumentsUI
{
    partial class frmNewDocumentData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewDocumentData));
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.txtAttachmentName = new DevExpress.XtraEditors.TextEdit();
            this.lbAttachmentName = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.lkpDocument = new DevExpress.XtraEditors.LookUpEdit();
            this.lbDocument = new DevExpress.XtraEditors.LabelControl();
            this.componentContainer1 = new BFilter.BContainer();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttachmentName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lkpDocument.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(384, 323);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(79, 28);
            this.cancelButton.TabIndex = 33;
            this.cancelButton.Text = "CancelB";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(299, 323);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(79, 28);
            this.okButton.TabIndex = 32;
            this.okButton.Text = "OKB";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // txtAttachmentName
            // 
            this.txtAttachmentName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAttachmentName.Location = new System.Drawing.Point(102, 297);
            this.txtAttachmentName.Name = "txtAttachmentName";
            this.txtAttachmentName.Size = new System.Drawing.Size(361, 20);
            this.txtAttachmentName.TabIndex = 35;
            // 
            // lbAttachmentName
            // 
            this.lbAttachmentName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbAttachmentName.Location = new System.Drawing.Point(18, 300);
            this.lbAttachmentName.Name = "lbAttachmentName";
            this.lbAttachmentName.Size = new System.Drawing.Size(78, 13);
            this.lbAttachmentName.TabIndex = 36;
            this.lbAttachmentName.Text = "AttachmentNames";
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.componentContainer1);
            this.groupControl1.Location = new System.Drawing.Point(13, 48);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(450, 243);
            this.groupControl1.TabIndex = 37;
            this.groupControl1.Text = "Parameters";
            // 
            // lkpDocument
            // 
            this.lkpDocument.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lkpDocument.Location = new System.Drawing.Point(99, 22);
            this.lkpDocument.Name = "lkpDocument";
            this.lkpDocument.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpDocument.Properties.NullText = "";
            this.lkpDocument.Size = new System.Drawing.Size(364, 20);
            this.lkpDocument.TabIndex = 38;
            this.lkpDocument.EditValueChanged += new System.EventHandler(this.cmbDocument_EditValueChanged);
            // 
            // lbDocument
            // 
            this.lbDocument.Location = new System.Drawing.Point(18, 25);
            this.lbDocument.Name = "lbDocument";
            this.lbDocument.Size = new System.Drawing.Size(75, 13);
            this.lbDocument.TabIndex = 39;
            this.lbDocument.Text = "Document type";
            // 
            // componentContainer1
            // 
            this.componentContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.componentContainer1.BottomMargin = 6;
            this.componentContainer1.CaptionWidth = 120;
            this.componentContainer1.DataSource = null;
            this.componentContainer1.DisplayHeader = false;
            this.componentContainer1.HorizontalSpace = 6;
            this.componentContainer1.IsExpandable = false;
            this.componentContainer1.ItemHeight = 20;
            this.componentContainer1.LeftMargin = 6;
            this.componentContainer1.Location = new System.Drawing.Point(5, 25);
            this.componentContainer1.Name = "componentContainer1";
            this.componentContainer1.RightMargin = 6;
            this.componentContainer1.Size = new System.Drawing.Size(440, 213);
            this.componentContainer1.TabIndex = 34;
            this.componentContainer1.TopMargin = 6;
            this.componentContainer1.UseFormulaButton = ElleNex.FormulaButonType.None;
            this.componentContainer1.VerticalDistance = 6;
            this.componentContainer1.ValueChanged += new ElleNex.ValueEventHandler(this.componentContainer1_ValueChanged);
            this.componentContainer1.ItemInternalValueChange += new System.EventHandler(this.componentContainer1_ParametersChanged);
            // 
            // frmNewDocumentData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(475, 363);
            this.Controls.Add(this.lbDocument);
            this.Controls.Add(this.lkpDocument);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.lbAttachmentName);
            this.Controls.Add(this.txtAttachmentName);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewDocumentData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Document data";
            this.Shown += new System.EventHandler(this.frmNewDocumentData_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.txtAttachmentName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lkpDocument.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private BFilter.BContainer componentContainer1;
        private DevExpress.XtraEditors.TextEdit txtAttachmentName;
        private DevExpress.XtraEditors.LabelControl lbAttachmentName;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LookUpEdit lkpDocument;
        private DevExpress.XtraEditors.LabelControl lbDocument;

    }
}

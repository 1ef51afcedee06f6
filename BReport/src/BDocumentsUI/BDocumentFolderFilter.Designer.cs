namespace BDocumentsUI {
    partial class BDocumentFolderFilter {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if( disposing ) {
                if( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lDescription = new DevExpress.XtraEditors.LabelControl();
            this.ucFilter = new ElleNex.BFilterControl();
            this.lCaption = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lDescription
            // 
            this.lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lDescription.Appearance.Options.UseTextOptions = true;
            this.lDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lDescription.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lDescription.Location = new System.Drawing.Point(5, 184);
            this.lDescription.Margin = new System.Windows.Forms.Padding(5);
            this.lDescription.Name = "lDescription";
            this.lDescription.Size = new System.Drawing.Size(487, 48);
            this.lDescription.TabIndex = 15;
            // 
            // ucFilter
            // 
            this.ucFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucFilter.AvailableColumns = null;
            this.ucFilter.Location = new System.Drawing.Point(97, 0);
            this.ucFilter.Name = "ucFilter";
            this.ucFilter.Size = new System.Drawing.Size(400, 176);
            this.ucFilter.TabIndex = 14;
            this.ucFilter.Text = "";
            this.ucFilter.ShowMenu += new ElleNex.BFilterControl.ShowElementMenuDelegate(this.FocusedElementChanged);
            this.ucFilter.FilterChanged += new DevExpress.XtraEditors.FilterChangedEventHandler(this.NodesCollectionChanged);
            // 
            // lCaption
            // 
            this.lCaption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lCaption.Appearance.Options.UseFont = true;
            this.lCaption.Location = new System.Drawing.Point(3, 0);
            this.lCaption.Name = "lCaption";
            this.lCaption.Size = new System.Drawing.Size(73, 52);
            this.lCaption.TabIndex = 16;
            this.lCaption.Text = "Test Caption";
            // 
            // BDocumentFolderFilter
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lDescription);
            this.Controls.Add(this.ucFilter);
            this.Controls.Add(this.lCaption);
            this.Name = "BDocumentFolderFilter";
            this.Size = new System.Drawing.Size(497, 237);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private DevExpress.XtraEditors.LabelControl lDescription;
        private ElleNex.BFilterControl ucFilter;
        private DevExpress.XtraEditors.LabelControl lCaption;




    }
}

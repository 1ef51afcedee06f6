namespace ZenveTro
{

    using App.Singletons;
    using RTShared;

    partial class
        frmJournalDataFilter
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem = new DevExpress.Utils.ToolTipTitleItem();
            System.ComponentModel.ComponentResourceManager resources = new(typeof(frmJournalDataFilter));
            this.CboOperation = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.DtFrom = new DevExpress.XtraEditors.DateEdit();
            this.DtTo = new DevExpress.XtraEditors.DateEdit();
            this.BtOK = new DevExpress.XtraEditors.SimpleButton();
            this.BtCancel = new DevExpress.XtraEditors.SimpleButton();
            this.LbFrom = new DevExpress.XtraEditors.LabelControl();
            this.LbTo = new DevExpress.XtraEditors.LabelControl();
            this.LbActivated = new DevExpress.XtraEditors.LabelControl();
            this.grpLogPeriod = new DevExpress.XtraEditors.GroupControl();
            this.chkActivated = new System.Windows.Forms.CheckBox();
            this.LbUser = new DevExpress.XtraEditors.LabelControl();
            this.leUser = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.CboOperation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DtFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DtFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DtTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogPeriod)).BeginInit();
            this.grpLogPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leUser.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // CboOperation
            // 
            this.CboOperation.EditValue = "";
            this.CboOperation.Location = new System.Drawing.Point(110, 30);
            this.CboOperation.Name = "CboOperation";
            this.CboOperation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.CboOperation.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] { new DevExpress.XtraEditors.Controls.CheckedListBoxItem("4", "Insert"), new DevExpress.XtraEditors.Controls.CheckedListBoxItem("16", "Update"), new DevExpress.XtraEditors.Controls.CheckedListBoxItem("32", "Delete") });
            this.CboOperation.Properties.SelectAllItemVisible = false;
            this.CboOperation.Properties.ShowButtons = false;
            this.CboOperation.Size = new System.Drawing.Size(179, 20);
            this.CboOperation.TabIndex = 1;
            // 
            // DtFrom
            // 
            this.DtFrom.EditValue = null;
            this.DtFrom.Location = new System.Drawing.Point(98, 32);
            this.DtFrom.Name = "DtFrom";
            this.DtFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.DtFrom.Properties.DisplayFormat.FormatString = "d";
            this.DtFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.DtFrom.Properties.EditFormat.FormatString = "d";
            this.DtFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.DtFrom.Properties.Mask.EditMask = "d";
            this.DtFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.DtFrom.Size = new System.Drawing.Size(165, 20);
            this.DtFrom.TabIndex = 2;
            // 
            // DtTo
            // 
            this.DtTo.EditValue = null;
            this.DtTo.Location = new System.Drawing.Point(98, 58);
            this.DtTo.Name = "DtTo";
            this.DtTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.DtTo.Properties.DisplayFormat.FormatString = "d";
            this.DtTo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.DtTo.Properties.EditFormat.FormatString = "d";
            this.DtTo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.DtTo.Properties.Mask.EditMask = "d";
            this.DtTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.DtTo.Size = new System.Drawing.Size(165, 20);
            this.DtTo.TabIndex = 3;
            // 
            // BtOK
            // 
            this.BtOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtOK.Location = new System.Drawing.Point(310, 56);
            this.BtOK.Name = "BtOK";
            this.BtOK.Size = new System.Drawing.Size(79, 29);
            this.BtOK.TabIndex = 20;
            this.BtOK.Text = "&Cancel";
            // 
            // BtCancel
            // 
            this.BtCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtCancel.Location = new System.Drawing.Point(310, 21);
            this.BtCancel.Name = "BtCancel";
            this.BtCancel.Size = new System.Drawing.Size(79, 29);
            this.BtCancel.TabIndex = 19;
            this.BtCancel.Text = "&OK";
            this.BtCancel.Click += new System.EventHandler(this.BtOK_Click);
            // 
            // LbFrom
            // 
            this.LbFrom.Location = new System.Drawing.Point(28, 33);
            this.LbFrom.Name = "LbFrom";
            this.LbFrom.Size = new System.Drawing.Size(31, 13);
            this.LbFrom.TabIndex = 22;
            this.LbFrom.Text = "Action";
            // 
            // LbTo
            // 
            this.LbTo.Location = new System.Drawing.Point(16, 39);
            this.LbTo.Name = "LbTo";
            this.LbTo.Size = new System.Drawing.Size(50, 13);
            this.LbTo.TabIndex = 23;
            this.LbTo.Text = "Date From";
            // 
            // LbActivated
            // 
            this.LbActivated.Location = new System.Drawing.Point(16, 65);
            this.LbActivated.Name = "LbActivated";
            this.LbActivated.Size = new System.Drawing.Size(38, 13);
            this.LbActivated.TabIndex = 24;
            this.LbActivated.Text = "Date To";
            // 
            // grpLogPeriod
            // 
            this.grpLogPeriod.Controls.Add(this.DtFrom);
            this.grpLogPeriod.Controls.Add(this.LbActivated);
            this.grpLogPeriod.Controls.Add(this.DtTo);
            this.grpLogPeriod.Controls.Add(this.LbTo);
            this.grpLogPeriod.Location = new System.Drawing.Point(12, 59);
            this.grpLogPeriod.Name = "grpLogPeriod";
            this.grpLogPeriod.Size = new System.Drawing.Size(277, 87);
            this.grpLogPeriod.TabIndex = 25;
            this.grpLogPeriod.Text = "Date";
            // 
            // chkActivated
            // 
            this.chkActivated.AutoSize = true;
            this.chkActivated.Checked = true;
            this.chkActivated.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActivated.Location = new System.Drawing.Point(28, 159);
            this.chkActivated.Name = "chkActivated";
            this.chkActivated.Size = new System.Drawing.Size(188, 17);
            this.chkActivated.TabIndex = 27;
            this.chkActivated.Text = "Activate date filter";
            this.chkActivated.UseVisualStyleBackColor = true;
            // 
            // LbUser
            // 
            this.LbUser.Location = new System.Drawing.Point(28, 59);
            this.LbUser.Name = "LbUser";
            this.LbUser.Size = new System.Drawing.Size(22, 13);
            this.LbUser.TabIndex = 29;
            this.LbUser.Text = "User";
            this.LbUser.Visible = false;
            // 
            // leUser
            // 
            this.leUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.leUser.Location = new System.Drawing.Point(110, 56);
            this.leUser.Name = "leUser";
            this.leUser.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem.Text = EmbeddedResources.GetString(13621);
            superToolTip.Items.Add(toolTipTitleItem);
            this.leUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject, "", null, superToolTip, true) });
            this.leUser.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("User_Id", "User_Id", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default), new DevExpress.XtraEditors.Controls.LookUpColumnInfo("userName", "userName") });
            this.leUser.Properties.NullText = "";
            this.leUser.Properties.ShowFooter = false;
            this.leUser.Properties.ShowHeader = false;
            this.leUser.Properties.ShowLines = false;
            this.leUser.Size = new System.Drawing.Size(179, 20);
            this.leUser.TabIndex = 30;
            this.leUser.Visible = false;
            this.leUser.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.LeUser_ButtonClick);
            // 
            // frmJournalDataFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 189);
            this.Controls.Add(this.leUser);
            this.Controls.Add(this.LbUser);
            this.Controls.Add(this.chkActivated);
            this.Controls.Add(this.grpLogPeriod);
            this.Controls.Add(this.LbFrom);
            this.Controls.Add(this.BtOK);
            this.Controls.Add(this.BtCancel);
            this.Controls.Add(this.CboOperation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Name = "frmJournalDataFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select";
            this.Load += new System.EventHandler(this.FrmDepreciationData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.CboOperation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DtFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DtFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DtTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogPeriod)).EndInit();
            this.grpLogPeriod.ResumeLayout(false);
            this.grpLogPeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leUser.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.CheckedComboBoxEdit CboOperation;
        private DevExpress.XtraEditors.DateEdit DtFrom;
        private DevExpress.XtraEditors.DateEdit DtTo;
        private DevExpress.XtraEditors.SimpleButton BtOK;
        private DevExpress.XtraEditors.SimpleButton BtCancel;
        private DevExpress.XtraEditors.LabelControl LbFrom;
        private DevExpress.XtraEditors.LabelControl LbTo;
        private DevExpress.XtraEditors.LabelControl LbActivated;
        private DevExpress.XtraEditors.GroupControl grpLogPeriod;
        private System.Windows.Forms.CheckBox chkActivated;
        private DevExpress.XtraEditors.LabelControl LbUser;
        private DevExpress.XtraEditors.LookUpEdit leUser;
        private System.Data.DataTable dtbUser;
    }
}

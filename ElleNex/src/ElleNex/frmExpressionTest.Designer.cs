using ZalriLor;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleNex
{
    partial class frmExpressionTest
    {
        private global::System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.MemoEdit MyTextBox;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton MyButtonSave;
        private DevExpress.XtraEditors.SimpleButton MyButtonCheckSyntax;
        private DevExpress.XtraVerticalGrid.VGridControl MyGridControl;

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmExpressionTest));
            label1 = new DevExpress.XtraEditors.LabelControl();
            MyTextBox = new DevExpress.XtraEditors.MemoEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            MyButtonSave = new DevExpress.XtraEditors.SimpleButton();
            MyButtonCheckSyntax = new DevExpress.XtraEditors.SimpleButton();
            MyGridControl = new DevExpress.XtraVerticalGrid.VGridControl();
            ((System.ComponentModel.ISupportInitialize)(MyTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(MyGridControl)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(12, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(43, 13);
            label1.TabIndex = 1;
            label1.Text = "Parameters";
            // 
            // MyTextBox
            // 
            MyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            MyTextBox.Location = new System.Drawing.Point(12, 224);
            MyTextBox.Name = "MyTextBox";
            MyTextBox.Size = new System.Drawing.Size(324, 87);
            MyTextBox.TabIndex = 2;
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(12, 205);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(30, 13);
            labelControl1.TabIndex = 3;
            labelControl1.Text = "Formula";
            // 
            // MyButtonSave
            // 
            MyButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            MyButtonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            MyButtonSave.Location = new System.Drawing.Point(260, 319);
            MyButtonSave.Name = "MyButtonSave";
            MyButtonSave.Size = new System.Drawing.Size(75, 24);
            MyButtonSave.TabIndex = 4;
            MyButtonSave.Text = "Save";
            // 
            // MyButtonCheckSyntax
            // 
            MyButtonCheckSyntax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            MyButtonCheckSyntax.Location = new System.Drawing.Point(260, 188);
            MyButtonCheckSyntax.Name = "MyButtonCheckSyntax";
            MyButtonCheckSyntax.Size = new System.Drawing.Size(75, 24);
            MyButtonCheckSyntax.TabIndex = 5;
            MyButtonCheckSyntax.Text = "Check";
            MyButtonCheckSyntax.Click += new System.EventHandler(this.MyButtonCheckSyntax_Click);
            // 
            // MyGridControl
            // 
            MyGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            MyGridControl.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            MyGridControl.Location = new System.Drawing.Point(12, 31);
            MyGridControl.Name = "MyGridControl";
            MyGridControl.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.Default;
            MyGridControl.Size = new System.Drawing.Size(324, 151);
            MyGridControl.TabIndex = 6;
            // 
            // frmExpressionTest
            // 
            AcceptButton = MyButtonSave;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(348, 355);
            Controls.Add(MyGridControl);
            Controls.Add(MyButtonCheckSyntax);
            Controls.Add(MyButtonSave);
            Controls.Add(labelControl1);
            Controls.Add(MyTextBox);
            Controls.Add(label1);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(364, 393);
            Name = "frmExpressionTest";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Test Expression";
            Load += new System.EventHandler(this.frmExpressionTest_Load);
            ((System.ComponentModel.ISupportInitialize)(MyTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(MyGridControl)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

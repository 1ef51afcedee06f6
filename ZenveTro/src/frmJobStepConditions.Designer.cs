using System;
using System.Collections.Generic;

namespace ZenveTro
{
    public sealed partial class frmJobStepConditions
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ComboBoxEdit cbJobSteps;
        private DevExpress.XtraEditors.GroupControl gcDefinition;
        private DevExpress.XtraEditors.GroupControl gcThenActions;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton bCancel;
        private DevExpress.XtraEditors.SimpleButton bOK;
        private System.Windows.Forms.Label lDescription;
        private DevExpress.XtraEditors.GroupControl gcDescription;
        private ElleNex.BFilterControl fcDefinition;
        private ElleNex.BPopup bpopupTables;
        private ElleNex.BDBTree dbTables;
        private DevExpress.XtraEditors.SimpleButton bOKHidden;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmJobStepConditions));
            this.cbJobSteps = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gcDefinition = new DevExpress.XtraEditors.GroupControl();
            this.fcDefinition = new ElleNex.BFilterControl();
            this.lDescription = new System.Windows.Forms.Label();
            this.gcThenActions = new DevExpress.XtraEditors.GroupControl();
            this.label2 = new System.Windows.Forms.Label();
            this.bCancel = new DevExpress.XtraEditors.SimpleButton();
            this.bOK = new DevExpress.XtraEditors.SimpleButton();
            this.gcDescription = new DevExpress.XtraEditors.GroupControl();
            this.dbTables = new ElleNex.BDBTree();
            this.bOKHidden = new DevExpress.XtraEditors.SimpleButton();
            this.bpopupTables = new ElleNex.BPopup();
            ((System.ComponentModel.ISupportInitialize)(this.cbJobSteps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDefinition)).BeginInit();
            this.gcDefinition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcThenActions)).BeginInit();
            this.gcThenActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcDescription)).BeginInit();
            this.gcDescription.SuspendLayout();
            this.SuspendLayout(); 
            // cbJobSteps
            //
            this.cbJobSteps.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbJobSteps.Location = new System.Drawing.Point(51, 25);
            this.cbJobSteps.Name = "cbJobSteps";
            this.cbJobSteps.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbJobSteps.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbJobSteps.Size = new System.Drawing.Size(604, 20);
            this.cbJobSteps.TabIndex = 4;
            this.cbJobSteps.SelectedIndexChanged += new System.EventHandler(this.cbJobSteps_SelectedIndexChanged);
            // 
            // gcDefinition
            // 
            this.gcDefinition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcDefinition.Controls.Add(this.fcDefinition);
            this.gcDefinition.Location = new System.Drawing.Point(13, 12);
            this.gcDefinition.Name = "gcDefinition";
            this.gcDefinition.Size = new System.Drawing.Size(662, 233);
            this.gcDefinition.TabIndex = 5;
            this.gcDefinition.Text = "When/If";
            // 
            // fcDefinition
            // 
            this.fcDefinition.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.fcDefinition.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.fcDefinition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fcDefinition.Location = new System.Drawing.Point(2, 22);
            this.fcDefinition.Name = "fcDefinition";
            this.fcDefinition.Size = new System.Drawing.Size(658, 209);
            this.fcDefinition.TabIndex = 1;
            this.fcDefinition.Text = "fcDefinition";
            this.fcDefinition.ShowMenu += new ElleNex.BFilterControl.ShowElementMenuDelegate(this.ShowDragDropForm);
            this.fcDefinition.FilterChanged += new DevExpress.XtraEditors.FilterChangedEventHandler(this.fcDefinition_FilterChanged);
            // 
            // lDescription
            // 
            this.lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lDescription.Location = new System.Drawing.Point(5, 22);
            this.lDescription.Name = "lDescription";
            this.lDescription.Size = new System.Drawing.Size(651, 56);
            this.lDescription.TabIndex = 23;
            // 
            // gcThenActions
            // 
            this.gcThenActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcThenActions.Controls.Add(this.label2);
            this.gcThenActions.Controls.Add(this.cbJobSteps);
            this.gcThenActions.Location = new System.Drawing.Point(13, 333);
            this.gcThenActions.Name = "gcThenActions";
            this.gcThenActions.Size = new System.Drawing.Size(662, 53);
            this.gcThenActions.TabIndex = 6;
            this.gcThenActions.Text = "Then Go To";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Step:";
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(596, 392);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(79, 28);
            this.bCancel.TabIndex = 20;
            this.bCancel.Text = "Cancel";
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(509, 392);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(79, 28);
            this.bOK.TabIndex = 19;
            this.bOK.Text = "OK";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // gcDescription
            // 
            this.gcDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcDescription.Controls.Add(this.dbTables);
            this.gcDescription.Controls.Add(this.lDescription);
            this.gcDescription.Location = new System.Drawing.Point(13, 248);
            this.gcDescription.Name = "gcDescription";
            this.gcDescription.Size = new System.Drawing.Size(662, 81);
            this.gcDescription.TabIndex = 7;
            this.gcDescription.Text = "Rule Description";
            // 
            // bpopupTables
            // 
            this.bpopupTables.AnimationDirection = ElleNex.AnimationDirection.MiddleCenter;
            this.bpopupTables.AnimationSpeed = 0;
            this.bpopupTables.AnimationStep = 15;
            this.bpopupTables.AutoHide = true;
            this.bpopupTables.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.bpopupTables.DockImageMargin = new System.Windows.Forms.Padding(0);
            this.bpopupTables.DockParent = null;
            this.bpopupTables.FadeIn = false;
            this.bpopupTables.Location = new System.Drawing.Point(529, 600);
            this.bpopupTables.Name = "bpopupTables";
            this.bpopupTables.PopupShowDelay = 0;
            this.bpopupTables.ReallyAutoHide = true;
            this.bpopupTables.ShowInDesignMode = true;
            this.bpopupTables.Size = new System.Drawing.Size(39, 28);
            this.bpopupTables.TabIndex = 22;
            this.bpopupTables.PopupType = ElleNex.PopupType.Popup;
            this.bpopupTables.UseParentTheme = false;
            this.bpopupTables.UseThemeSkin = "";
            this.bpopupTables.Visible = false;
            // 
            // dbTables
            // 
            this.dbTables.DELETESQLStatement = null;
            this.dbTables.INSERTSQLStatement = null;
            this.dbTables.Location = new System.Drawing.Point(206, 35);
            this.dbTables.Name = "dbTables";
            this.dbTables.OrderBy = null;
            this.dbTables.PrimaryKey = null;
            this.dbTables.ProviderName = null;
            this.dbTables.Size = new System.Drawing.Size(361, 212);
            this.dbTables.TabIndex = 23;
            this.dbTables.UPDATESQLStatement = null;
            this.dbTables.Visible = false;
            this.dbTables.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.dbTables_NodeMouseClick);
            // 
            // bOKHidden
            // 
            this.bOKHidden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOKHidden.Location = new System.Drawing.Point(-209, 392);
            this.bOKHidden.Name = "bOKHidden";
            this.bOKHidden.Size = new System.Drawing.Size(79, 28);
            this.bOKHidden.TabIndex = 24;
            this.bOKHidden.Text = "OK";
            // 
            // frmJobStepConditions
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(691, 432);
            this.Controls.Add(this.bOKHidden);
            this.Controls.Add(this.bpopupTables);
            this.Controls.Add(this.gcDescription);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.gcThenActions);
            this.Controls.Add(this.gcDefinition);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "frmJobStepConditions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conditions";
            this.Shown += new System.EventHandler(this.frmJobStepConditions_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.cbJobSteps.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDefinition)).EndInit();
            this.gcDefinition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcThenActions)).EndInit();
            this.gcThenActions.ResumeLayout(false);
            this.gcThenActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcDescription)).EndInit();
            this.gcDescription.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

namespace RTCrystalReports2011
{
    using ElleNex;
    using BReport;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public sealed partial class RecordFormula : BReportSettingsControl
    {
        private System.ComponentModel.IContainer components;
        private MemoEdit txtFormula;
        private CheckEdit chkUseRecordSelectionFormula;
        private SimpleButton btnApplyRecordSelectionFormula;
        private LayoutControl LayoutControl1;
        private LayoutControlGroup Root;
        private LayoutControlItem layoutControlItem1;
        private BFormulaProperties propertiesGridControl1;
        private LayoutControlItem layoutControlItem2;

        /// <summary>
        /// The layout, including the handlers for the Insert button and panel visibility, is wired
        /// up here.
        /// </summary>
        public RecordFormula()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtFormula = new MemoEdit();
            this.LayoutControl1 = new LayoutControl();
            this.propertiesGridControl1 = new BFormulaProperties();
            this.Root = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.layoutControlItem2 = new LayoutControlItem();
            this.chkUseRecordSelectionFormula = new CheckEdit();
            this.btnApplyRecordSelectionFormula = new SimpleButton();
            this.txtFormula.Properties.BeginInit();
            this.LayoutControl1.BeginInit();
            this.LayoutControl1.SuspendLayout();
            this.Root.BeginInit();
            this.layoutControlItem1.BeginInit();
            this.layoutControlItem2.BeginInit();
            this.chkUseRecordSelectionFormula.Properties.BeginInit();
            base.SuspendLayout();
            this.txtFormula.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFormula.Location = new System.Drawing.Point(2, 2);
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.Size = new System.Drawing.Size(422, 0x16b);
            this.txtFormula.StyleController = this.LayoutControl1;
            this.txtFormula.TabIndex = 0;
            this.LayoutControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.LayoutControl1.BackColor = Color.FromArgb(0xeb, 0xec, 0xef);
            this.LayoutControl1.Controls.Add(this.propertiesGridControl1);
            this.LayoutControl1.Controls.Add(this.txtFormula);
            this.LayoutControl1.Location = new System.Drawing.Point(5, 0x25);
            this.LayoutControl1.Name = "LayoutControl1";
            this.LayoutControl1.Root = this.Root;
            this.LayoutControl1.Size = new System.Drawing.Size(633, 367);
            this.LayoutControl1.TabIndex = 3;
            this.Root.CustomizationFormText = "Root";
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[] { this.layoutControlItem1, this.layoutControlItem2 });
            this.Root.Location = new System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(633, 367);
            this.Root.Text = "Root";
            this.Root.TextVisible = false;
            this.layoutControlItem1.Control = this.txtFormula;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(426, 367);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            this.propertiesGridControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.propertiesGridControl1.PropertiesToolBar = null;
            this.propertiesGridControl1.IdentityColumnText = "";
            this.propertiesGridControl1.Location = new System.Drawing.Point(428, 2);
            this.propertiesGridControl1.Name = "propertiesGridControl1";
            this.propertiesGridControl1.ToolItemsVisible = true;
            this.propertiesGridControl1.Size = new System.Drawing.Size(203, 363);
            this.propertiesGridControl1.TabIndex = 4;
            this.propertiesGridControl1.ToolbarType = ToolbarTypes.None;
            this.layoutControlItem2.Control = this.propertiesGridControl1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0x1aa, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(207, 367);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            this.chkUseRecordSelectionFormula.Location = new System.Drawing.Point(3, 12);
            this.chkUseRecordSelectionFormula.Name = "chkUseRecordSelectionFormula";
            this.chkUseRecordSelectionFormula.Properties.Caption = "Use Record Selection Formula to Filter Records";
            this.chkUseRecordSelectionFormula.Size = new System.Drawing.Size(0x138, 0x13);
            this.chkUseRecordSelectionFormula.TabIndex = 1;
            this.btnApplyRecordSelectionFormula.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnApplyRecordSelectionFormula.Location = new System.Drawing.Point(0x20d, 10);
            this.btnApplyRecordSelectionFormula.Name = "btnApplyRecordSelectionFormula";
            this.btnApplyRecordSelectionFormula.Size = new System.Drawing.Size(0x72, 0x15);
            this.btnApplyRecordSelectionFormula.TabIndex = 2;
            this.btnApplyRecordSelectionFormula.Text = "Insert";
            this.btnApplyRecordSelectionFormula.Click += new EventHandler(this.btnApplyRecordSelectionFormula_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.LayoutControl1);
            base.Controls.Add(this.btnApplyRecordSelectionFormula);
            base.Controls.Add(this.chkUseRecordSelectionFormula);
            base.Name = "RecordFormula";
            base.Size = new System.Drawing.Size(0x282, 0x199);
            base.PanelVisibleChanged += new EventHandler(this.RecordFormula_PanelVisibleChanged);
            this.txtFormula.Properties.EndInit();
            this.LayoutControl1.EndInit();
            this.LayoutControl1.ResumeLayout(false);
            this.Root.EndInit();
            this.layoutControlItem1.EndInit();
            this.layoutControlItem2.EndInit();
            this.chkUseRecordSelectionFormula.Properties.EndInit();
            base.ResumeLayout(false);
        }
    }
}

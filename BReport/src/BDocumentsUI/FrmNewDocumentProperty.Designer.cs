namespace BDocumentsUI
{
    partial class frmNewDocumentProperty
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.layoutItems = new DevExpress.XtraLayout.LayoutControl();
            this.EnableCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.OriginalValueRTF = new DevExpress.XtraEditors.MemoEdit();
            this.DataSourceAlias = new DevExpress.XtraEditors.TextEdit();
            this.OriginalValueBoolean = new ElleNex.BCheckBox();
            this.OriginalValueText = new ElleNex.BTextBox();
            this.OriginalValueDate = new ElleNex.BFilterDate();
            this.DataSourceCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.DiscreteValues = new ElleNex.BDiscreteValueTableControl();
            this.Command = new BReport.BSQLCommand();
            this.ParameterName = new BReport.BTagName();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemParameter = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemDataSource = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemValueDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemValueText = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemValueBoolean = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemAlias = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemComments = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemDiscreteValues = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemCommand = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemEnabled = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItems)).BeginInit();
            this.layoutItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EnableCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalValueRTF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceAlias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalValueBoolean.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalValueText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParameterName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemParameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemValueDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemValueText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemValueBoolean)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemAlias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDiscreteValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCommand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemEnabled)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutItems
            // 
            this.layoutItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutItems.Controls.Add(this.EnableCheckBox);
            this.layoutItems.Controls.Add(this.OriginalValueRTF);
            this.layoutItems.Controls.Add(this.DataSourceAlias);
            this.layoutItems.Controls.Add(this.OriginalValueBoolean);
            this.layoutItems.Controls.Add(this.OriginalValueText);
            this.layoutItems.Controls.Add(this.OriginalValueDate);
            this.layoutItems.Controls.Add(this.DataSourceCombo);
            this.layoutItems.Controls.Add(this.DiscreteValues);
            this.layoutItems.Controls.Add(this.Command);
            this.layoutItems.Controls.Add(this.ParameterName);
            this.layoutItems.Location = new System.Drawing.Point(12, 12);
            this.layoutItems.Margin = new System.Windows.Forms.Padding(0);
            this.layoutItems.Name = "layoutItems";
            this.layoutItems.Root = this.layoutControlGroup;
            this.layoutItems.Size = new System.Drawing.Size(593, 325);
            this.layoutItems.TabIndex = 0;
            this.layoutItems.Text = "layoutItems";
            // 
            // EnableCheckBox
            // 
            this.EnableCheckBox.Location = new System.Drawing.Point(87, 178);
            this.EnableCheckBox.Name = "EnableCheckBox";
            this.EnableCheckBox.Properties.Caption = "";
            this.EnableCheckBox.Size = new System.Drawing.Size(504, 19);
            this.EnableCheckBox.StyleController = this.layoutItems;
            this.EnableCheckBox.TabIndex = 29;
            // 
            // OriginalValueRTF
            // 
            this.OriginalValueRTF.Location = new System.Drawing.Point(87, 123);
            this.OriginalValueRTF.Name = "OriginalValueRTF";
            this.OriginalValueRTF.Size = new System.Drawing.Size(504, 51);
            this.OriginalValueRTF.StyleController = this.layoutItems;
            this.OriginalValueRTF.TabIndex = 28;
            // 
            // DataSourceAlias
            // 
            this.DataSourceAlias.Location = new System.Drawing.Point(87, 26);
            this.DataSourceAlias.Name = "DataSourceAlias";
            this.DataSourceAlias.Size = new System.Drawing.Size(504, 20);
            this.DataSourceAlias.StyleController = this.layoutItems;
            this.DataSourceAlias.TabIndex = 27;
            // 
            // OriginalValueBoolean
            // 
            this.OriginalValueBoolean.Alias = "";
            this.OriginalValueBoolean.BackColor = System.Drawing.SystemColors.Control;
            this.OriginalValueBoolean.FormulaToolbarType = ElleNex.ToolbarTypes.None;
            this.OriginalValueBoolean.IMID = new System.Guid("00000000-0000-0000-0000-000000000001");
            this.OriginalValueBoolean.Location = new System.Drawing.Point(87, 98);
            this.OriginalValueBoolean.Name = "OriginalValueBoolean";
            this.OriginalValueBoolean.Properties.AutoWidth = false;
            this.OriginalValueBoolean.Properties.Caption = "";
            this.OriginalValueBoolean.Size = new System.Drawing.Size(504, 21);
            this.OriginalValueBoolean.StyleController = this.layoutItems;
            this.OriginalValueBoolean.TabIndex = 24;
            this.OriginalValueBoolean.UseFormulaButton = ElleNex.FormulaButonType.None;
            this.OriginalValueBoolean.FormulaValue = null;
            this.OriginalValueBoolean.Visible = false;
            // 
            // OriginalValueText
            // 
            this.OriginalValueText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OriginalValueText.Alias = "";
            this.OriginalValueText.BackColor = System.Drawing.SystemColors.Control;
            this.OriginalValueText.FormulaToolbarType = ElleNex.ToolbarTypes.None;
            this.OriginalValueText.IMID = new System.Guid("00000000-0000-0000-0000-000000000002");
            this.OriginalValueText.Location = new System.Drawing.Point(87, 74);
            this.OriginalValueText.Name = "OriginalValueText";
            this.OriginalValueText.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.OriginalValueText.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.OriginalValueText.Properties.Appearance.Options.UseBackColor = true;
            this.OriginalValueText.Properties.Appearance.Options.UseForeColor = true;
            this.OriginalValueText.Size = new System.Drawing.Size(504, 20);
            this.OriginalValueText.StyleController = this.layoutItems;
            this.OriginalValueText.TabIndex = 22;
            this.OriginalValueText.UseFormulaButton = ElleNex.FormulaButonType.None;
            this.OriginalValueText.FormulaValue = null;
            // 
            // OriginalValueDate
            // 
            this.OriginalValueDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OriginalValueDate.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.OriginalValueDate.Appearance.Options.UseBackColor = true;
            this.OriginalValueDate.Caption = "";
            this.OriginalValueDate.Date = new System.DateTime(2008, 2, 12, 5, 34, 57, 656);
            this.OriginalValueDate.UseTime = true;
            this.OriginalValueDate.FormulaToolbarType = ElleNex.ToolbarTypes.None;
            this.OriginalValueDate.Location = new System.Drawing.Point(87, 50);
            this.OriginalValueDate.Name = "OriginalValueDate";
            this.OriginalValueDate.ReadOnly = false;
            this.OriginalValueDate.ParentFilter = null;
            this.OriginalValueDate.SQLFieldName = "";
            this.OriginalValueDate.ShowTime = true;
            this.OriginalValueDate.Size = new System.Drawing.Size(504, 21);
            this.OriginalValueDate.TabIndex = 23;
            this.OriginalValueDate.UseFormulaButton = ElleNex.FormulaButonType.None;
            this.OriginalValueDate.AllowNull = true;
            this.OriginalValueDate.ShowToolbar = true;
            this.OriginalValueDate.FormulaValue = null;
            // 
            // DataSourceCombo
            // 
            this.DataSourceCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataSourceCombo.EditValue = "";
            this.DataSourceCombo.Location = new System.Drawing.Point(87, 201);
            this.DataSourceCombo.Name = "DataSourceCombo";
            this.DataSourceCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DataSourceCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.DataSourceCombo.Size = new System.Drawing.Size(504, 20);
            this.DataSourceCombo.StyleController = this.layoutItems;
            this.DataSourceCombo.TabIndex = 26;
            this.DataSourceCombo.SelectedIndexChanged += new System.EventHandler(this.ParameterDataSource_SelectedIndexChanged);
            this.DataSourceCombo.EditValueChanged += new System.EventHandler(this.DataSourceCombo_EditValueChanged);
            // 
            // DiscreteValues
            // 
            this.DiscreteValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DiscreteValues.AutoLoad = false;
            this.DiscreteValues.Location = new System.Drawing.Point(87, 225);
            this.DiscreteValues.Name = "DiscreteValues";
            this.DiscreteValues.ReadOnly = false;
            this.DiscreteValues.Size = new System.Drawing.Size(207, 98);
            this.DiscreteValues.TabIndex = 21;
            this.DiscreteValues.Visible = false;
            // 
            // Command
            // 
            this.Command.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Command.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Command.Appearance.Options.UseBackColor = true;
            this.Command.Command = null;
            this.Command.Location = new System.Drawing.Point(383, 225);
            this.Command.Name = "Command";
            this.Command.KeyValue = null;
            this.Command.ShowToolbar = true;
            this.Command.Size = new System.Drawing.Size(208, 98);
            this.Command.TabIndex = 22;
            // 
            // ParameterName
            // 
            this.ParameterName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ParameterName.AutoLoad = true;
            this.ParameterName.Location = new System.Drawing.Point(87, 2);
            this.ParameterName.Name = "ParameterName";
            this.ParameterName.ParameterType = FilterComponents.ParameterTypes.None;
            this.ParameterName.ShowAll = false;
            this.ParameterName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ParameterName.Properties.NullText = "";
            this.ParameterName.Size = new System.Drawing.Size(504, 20);
            this.ParameterName.StyleController = this.layoutItems;
            this.ParameterName.TabIndex = 13;
            this.ParameterName.EditValueChanged += new System.EventHandler(this.ParameterName_EditValueChanged);
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "layoutControlGroup";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemParameter,
            this.itemDataSource,
            this.itemValueDate,
            this.itemValueText,
            this.itemValueBoolean,
            this.itemAlias,
            this.itemComments,
            this.itemDiscreteValues,
            this.itemCommand,
            this.itemEnabled});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.OptionsItemText.TextToControlDistance = 10;
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(593, 325);
            this.layoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Text = "layoutControlGroup";
            this.layoutControlGroup.TextVisible = false;
            // 
            // itemParameter
            // 
            this.itemParameter.Control = this.ParameterName;
            this.itemParameter.CustomizationFormText = "Parameter";
            this.itemParameter.Location = new System.Drawing.Point(0, 0);
            this.itemParameter.MaxSize = new System.Drawing.Size(0, 24);
            this.itemParameter.MinSize = new System.Drawing.Size(128, 24);
            this.itemParameter.Name = "itemParameter";
            this.itemParameter.Size = new System.Drawing.Size(593, 24);
            this.itemParameter.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemParameter.Text = "Parameter";
            this.itemParameter.TextSize = new System.Drawing.Size(75, 13);
            // 
            // itemDataSource
            // 
            this.itemDataSource.Control = this.DataSourceCombo;
            this.itemDataSource.CustomizationFormText = "Data Source";
            this.itemDataSource.Location = new System.Drawing.Point(0, 199);
            this.itemDataSource.MaxSize = new System.Drawing.Size(0, 24);
            this.itemDataSource.MinSize = new System.Drawing.Size(128, 24);
            this.itemDataSource.Name = "itemDataSource";
            this.itemDataSource.Size = new System.Drawing.Size(593, 24);
            this.itemDataSource.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemDataSource.Text = "Data Source";
            this.itemDataSource.TextSize = new System.Drawing.Size(75, 13);
            // 
            // itemValueDate
            // 
            this.itemValueDate.Control = this.OriginalValueDate;
            this.itemValueDate.CustomizationFormText = "Default Date";
            this.itemValueDate.Location = new System.Drawing.Point(0, 48);
            this.itemValueDate.MaxSize = new System.Drawing.Size(0, 24);
            this.itemValueDate.MinSize = new System.Drawing.Size(178, 24);
            this.itemValueDate.Name = "itemValueDate";
            this.itemValueDate.ShowInCustomizationForm = false;
            this.itemValueDate.Size = new System.Drawing.Size(593, 24);
            this.itemValueDate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemValueDate.Text = "Default Value";
            this.itemValueDate.TextSize = new System.Drawing.Size(75, 13);
            this.itemValueDate.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // itemValueText
            // 
            this.itemValueText.Control = this.OriginalValueText;
            this.itemValueText.CustomizationFormText = "Default Text";
            this.itemValueText.Location = new System.Drawing.Point(0, 72);
            this.itemValueText.Name = "itemValueText";
            this.itemValueText.ShowInCustomizationForm = false;
            this.itemValueText.Size = new System.Drawing.Size(593, 24);
            this.itemValueText.Text = "Default Value";
            this.itemValueText.TextSize = new System.Drawing.Size(75, 13);
            // 
            // itemValueBoolean
            // 
            this.itemValueBoolean.Control = this.OriginalValueBoolean;
            this.itemValueBoolean.CustomizationFormText = "Default Value";
            this.itemValueBoolean.Location = new System.Drawing.Point(0, 96);
            this.itemValueBoolean.Name = "itemValueBoolean";
            this.itemValueBoolean.ShowInCustomizationForm = false;
            this.itemValueBoolean.Size = new System.Drawing.Size(593, 25);
            this.itemValueBoolean.Text = "Default Value";
            this.itemValueBoolean.TextSize = new System.Drawing.Size(75, 13);
            this.itemValueBoolean.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // itemAlias
            // 
            this.itemAlias.Control = this.DataSourceAlias;
            this.itemAlias.CustomizationFormText = "Alias";
            this.itemAlias.Location = new System.Drawing.Point(0, 24);
            this.itemAlias.MaxSize = new System.Drawing.Size(0, 24);
            this.itemAlias.MinSize = new System.Drawing.Size(128, 24);
            this.itemAlias.Name = "itemAlias";
            this.itemAlias.Size = new System.Drawing.Size(593, 24);
            this.itemAlias.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemAlias.Text = "Alias";
            this.itemAlias.TextSize = new System.Drawing.Size(75, 13);
            // 
            // itemComments
            // 
            this.itemComments.AppearanceItemCaption.Options.UseTextOptions = true;
            this.itemComments.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.itemComments.Control = this.OriginalValueRTF;
            this.itemComments.CustomizationFormText = "Comments";
            this.itemComments.Location = new System.Drawing.Point(0, 121);
            this.itemComments.Name = "itemComments";
            this.itemComments.Size = new System.Drawing.Size(593, 55);
            this.itemComments.Text = "Comments";
            this.itemComments.TextSize = new System.Drawing.Size(75, 13);
            // 
            // itemDiscreteValues
            // 
            this.itemDiscreteValues.Control = this.DiscreteValues;
            this.itemDiscreteValues.CustomizationFormText = "Discrete Values";
            this.itemDiscreteValues.Location = new System.Drawing.Point(0, 223);
            this.itemDiscreteValues.Name = "itemDiscreteValues";
            this.itemDiscreteValues.ShowInCustomizationForm = false;
            this.itemDiscreteValues.Size = new System.Drawing.Size(296, 102);
            this.itemDiscreteValues.Text = "Discrete Values";
            this.itemDiscreteValues.TextSize = new System.Drawing.Size(75, 13);
            this.itemDiscreteValues.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // itemCommand
            // 
            this.itemCommand.Control = this.Command;
            this.itemCommand.CustomizationFormText = "Data Source";
            this.itemCommand.Location = new System.Drawing.Point(296, 223);
            this.itemCommand.Name = "itemCommand";
            this.itemCommand.ShowInCustomizationForm = false;
            this.itemCommand.Size = new System.Drawing.Size(297, 102);
            this.itemCommand.Text = "Command";
            this.itemCommand.TextSize = new System.Drawing.Size(75, 13);
            this.itemCommand.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // itemEnabled
            // 
            this.itemEnabled.Control = this.EnableCheckBox;
            this.itemEnabled.CustomizationFormText = "Enabled";
            this.itemEnabled.Location = new System.Drawing.Point(0, 176);
            this.itemEnabled.Name = "itemEnabled";
            this.itemEnabled.Size = new System.Drawing.Size(593, 23);
            this.itemEnabled.Text = "Enabled";
            this.itemEnabled.TextSize = new System.Drawing.Size(75, 13);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(526, 347);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 28);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(441, 347);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(79, 28);
            this.btnOK.TabIndex = 32;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // frmNewDocumentProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 387);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.layoutItems);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(633, 408);
            this.Name = "frmNewDocumentProperty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Document Property";
            this.Load += new System.EventHandler(this.frmNewDocumentProperty_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutItems)).EndInit();
            this.layoutItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EnableCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalValueRTF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceAlias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalValueBoolean.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalValueText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParameterName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemParameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemValueDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemValueText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemValueBoolean)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemAlias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDiscreteValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCommand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemEnabled)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutItems;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private BReport.BTagName ParameterName;
        private DevExpress.XtraLayout.LayoutControlItem itemParameter;
        private BReport.BSQLCommand Command;
        private DevExpress.XtraLayout.LayoutControlItem itemCommand;
        private ElleNex.BDiscreteValueTableControl DiscreteValues;
        private DevExpress.XtraLayout.LayoutControlItem itemDiscreteValues;
        private ElleNex.BFilterDate OriginalValueDate;
        private ElleNex.BTextBox OriginalValueText;
        private ElleNex.BCheckBox OriginalValueBoolean;
        private DevExpress.XtraEditors.ComboBoxEdit DataSourceCombo;
        private DevExpress.XtraLayout.LayoutControlItem itemDataSource;
        private DevExpress.XtraLayout.LayoutControlItem itemValueDate;
        private DevExpress.XtraLayout.LayoutControlItem itemValueText;
        private DevExpress.XtraLayout.LayoutControlItem itemValueBoolean;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.TextEdit DataSourceAlias;
        private DevExpress.XtraLayout.LayoutControlItem itemAlias;
        private DevExpress.XtraEditors.MemoEdit OriginalValueRTF;
        private DevExpress.XtraLayout.LayoutControlItem itemComments;
        private DevExpress.XtraEditors.CheckEdit EnableCheckBox;
        private DevExpress.XtraLayout.LayoutControlItem itemEnabled;
    }
}

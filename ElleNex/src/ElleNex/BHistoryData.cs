/*
 * A DevExpress panel that edits a history setting made of four radio-style CheckEdits sharing
 * radio group 1, two spinners and a period combo. DataSet writes values into the controls, DataGet
 * reads them back, and the checked radio is mapped to an index through the RadioButtons array.
 * Only the second and third radios have CheckedChanged handlers, which call EnableItems so that
 * each option's fields follow its radio. The designer code starts with the first radio checked and
 * every edit field disabled.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace ElleNex
{
	/// <summary>
	/// Panel for choosing how long run history is kept, with four radio options in one group.
	/// </summary>
	public partial class BHistoryData : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Filled on first use of RadioButtons from the designer fields, which InitializeComponent
		/// creates in the constructor.
		/// </summary>
		DevExpress.XtraEditors.CheckEdit[] cbCBs;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.SpinEdit cntKeepRuns;
		private DevExpress.XtraEditors.SpinEdit cntKeepTime;
		private DevExpress.XtraEditors.CheckEdit cbListRuns;
		private DevExpress.XtraEditors.CheckEdit cbListNoHistory;
		private DevExpress.XtraEditors.CheckEdit cbListDays;
		private DevExpress.XtraEditors.CheckEdit cbDeleteAfterRun;
		private DevExpress.XtraEditors.ComboBoxEdit optRunsPeriod;

		public BHistoryData()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}


		/// <summary>
		/// The order of this array defines SelectedIndex and must match the History.HistoryTypes
		/// values: 0 list runs, 1 keep a count of runs, 2 keep days, 3 delete after run.
		/// </summary>
		public DevExpress.XtraEditors.CheckEdit[] RadioButtons
		{
			get
			{
                if (cbCBs == null)
                {
                    cbCBs = new DevExpress.XtraEditors.CheckEdit[] { cbListRuns, cbListNoHistory, cbListDays, cbDeleteAfterRun };
                }
				return cbCBs;
			}
		}

		public int SelectedIndex
		{
			get
			{
               // Returns the first checked radio in array order, so a radio checked in code
               // outside the group rule still gives a defined result.
               for (int i = 0; i < RadioButtons.Length; i++)
                {
                    if (RadioButtons[i].Checked)
                    {
						return i;
					}
				}
				return -1;
			}

			// Values outside -1 to 3 are ignored; -1 clears the selection.
			set
			{
				// The old radio is unchecked before the new one is checked. For example, going
				// from 2 to 1 unchecks the days radio, whose handler disables its fields, then
				// checks radio 1, whose handler enables the runs fields.
				int cnCurrentIndex = this.SelectedIndex;
				if (cnCurrentIndex == value)
					return;
				if (value < -1 || value >= RadioButtons.Length)
					return;
				if (cnCurrentIndex != -1)
					RadioButtons[cnCurrentIndex].Checked = false;
				if (value != -1)
                    RadioButtons[value].Checked = true;
			}
		}

        /// <summary>
        /// A negative runs or days value leaves that spinner unchanged. The period is used directly
        /// as a combo index, so it must lie within the nine listed items.
        /// </summary>
        public bool DataSet(int runsToKeep, History.PeriodToKeepTypes period, int daysToKeep, History.HistoryTypes type)
        {
            bool cnOK = false;

            // The catch only rethrows, so the method returns true or throws. Controls set before
            // the failing step keep their new values.
            try
            {
                if (runsToKeep > -1)
                {
                    cntKeepRuns.Value = runsToKeep;
                }

                optRunsPeriod.SelectedIndex = (int)period;

                if (daysToKeep > -1)
                {
                    cntKeepTime.Value = Convert.ToDecimal(daysToKeep);
                }

                // A type outside -1 to 3 is ignored by the setter, so the radio that was checked
                // before stays checked.
                this.SelectedIndex = (int)type;

                cnOK = true;

            }
            catch (System.Exception)
            {
                throw;
            }
            return cnOK;
        }
        public bool DataGet(ref int runsToKeep, ref History.PeriodToKeepTypes period, ref int daysToKeep, ref History.HistoryTypes type)
        {
            // As in DataSet, an exception reaches the caller, and any ref arguments assigned
            // before it keep their new values.
            bool cnOK = false;

            try
            {
                // The spinners have a minimum of 1 and a maximum of 10000, so the values read back
                // are in that range even when the option is not selected.
                daysToKeep = Convert.ToInt32(cntKeepTime.Value);
                period = (History.PeriodToKeepTypes)optRunsPeriod.SelectedIndex;
                runsToKeep = Convert.ToInt32(cntKeepRuns.Value);
                // With no radio checked this casts -1 into HistoryTypes.
                type = (History.HistoryTypes)this.SelectedIndex;

                cnOK = true;

            }
            catch (System.Exception)
            {
                throw;
            }

            return cnOK;
        }
        /// <summary>
        /// The index must be 0 to 3 or the array access throws. Enabling option 1 or 2 while its
        /// radio is unchecked still leaves its fields disabled.
        /// </summary>
        public void ItemEnable(int index, bool enabled)
        {
            RadioButtons[index].Enabled = enabled;
            EnableItems(index, enabled);
        }
        /// <summary>
        /// The edit fields for an option are enabled only while its radio is checked; only options
        /// 1 and 2 have fields.
        /// </summary>
        private void EnableItems(int index, bool enabled)
        {
            enabled = !RadioButtons[index].Checked ? false : enabled;
			switch (index)
			{
                case 1:
                    cntKeepRuns.Enabled = enabled;
                    label2.Enabled = enabled;
                    optRunsPeriod.Enabled = enabled;
					break;
                case 2:
                    cntKeepTime.Enabled = enabled;
                    label3.Enabled = enabled;
					break;
			}
		}

        /// <summary>
        /// Runs on every CheckedChanged event, including unchecking, so the fields are disabled
        /// again when the radio is cleared.
        /// </summary>
        private void rbClickNumberOfRuns(System.Object sender, System.EventArgs e)
        {
            EnableItems(1, true);
        }
        /// <summary>
        /// Handles cbListDays in the same way that the runs handler serves option 1.
        /// </summary>
        private void rbClickDaysHistory(System.Object sender, System.EventArgs e)
        {
            EnableItems(2, true);
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                // Child controls are disposed by the base Dispose through the Controls collection;
                // components is disposed only when it was created.
                if (components != null)
                {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cntKeepRuns = new DevExpress.XtraEditors.SpinEdit();
            this.cntKeepTime = new DevExpress.XtraEditors.SpinEdit();
            this.cbListRuns = new DevExpress.XtraEditors.CheckEdit();
            this.cbListNoHistory = new DevExpress.XtraEditors.CheckEdit();
            this.cbListDays = new DevExpress.XtraEditors.CheckEdit();
            this.cbDeleteAfterRun = new DevExpress.XtraEditors.CheckEdit();
            this.optRunsPeriod = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cntKeepRuns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cntKeepTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbListRuns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbListNoHistory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbListDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDeleteAfterRun.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optRunsPeriod.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(138, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "Day(s)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(140, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "Runs";
            // 
            // cntKeepRuns
            // 
            this.cntKeepRuns.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.cntKeepRuns.Enabled = false;
            this.cntKeepRuns.Location = new System.Drawing.Point(73, 30);
            this.cntKeepRuns.Name = "cntKeepRuns";
            this.cntKeepRuns.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cntKeepRuns.Properties.IsFloatValue = false;
            this.cntKeepRuns.Properties.Mask.EditMask = "N00";
            this.cntKeepRuns.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.cntKeepRuns.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.cntKeepRuns.Size = new System.Drawing.Size(61, 20);
            this.cntKeepRuns.TabIndex = 42;
            // 
            // cntKeepTime
            // 
            this.cntKeepTime.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.cntKeepTime.Enabled = false;
            this.cntKeepTime.Location = new System.Drawing.Point(73, 55);
            this.cntKeepTime.Name = "cntKeepTime";
            this.cntKeepTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cntKeepTime.Properties.IsFloatValue = false;
            this.cntKeepTime.Properties.Mask.EditMask = "N00";
            this.cntKeepTime.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.cntKeepTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.cntKeepTime.Size = new System.Drawing.Size(61, 20);
            this.cntKeepTime.TabIndex = 43;
            // 
            // cbListRuns
            // 
            this.cbListRuns.EditValue = true;
            this.cbListRuns.Location = new System.Drawing.Point(3, 5);
            this.cbListRuns.Name = "cbListRuns";
            this.cbListRuns.Properties.Caption = "List runs";
            this.cbListRuns.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbListRuns.Properties.RadioGroupIndex = 1;
            this.cbListRuns.Size = new System.Drawing.Size(185, 19);
            this.cbListRuns.TabIndex = 44;
            // 
            // cbListNoHistory
            // 
            this.cbListNoHistory.Location = new System.Drawing.Point(3, 30);
            this.cbListNoHistory.Name = "cbListNoHistory";
            this.cbListNoHistory.Properties.Caption = "Keep";
            this.cbListNoHistory.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbListNoHistory.Properties.RadioGroupIndex = 1;
            this.cbListNoHistory.Size = new System.Drawing.Size(69, 19);
            this.cbListNoHistory.TabIndex = 45;
            this.cbListNoHistory.TabStop = false;
            this.cbListNoHistory.CheckedChanged += new System.EventHandler(this.rbClickNumberOfRuns);
            // 
            // cbListDays
            // 
            this.cbListDays.Location = new System.Drawing.Point(3, 55);
            this.cbListDays.Name = "cbListDays";
            this.cbListDays.Properties.Caption = "Days";
            this.cbListDays.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbListDays.Properties.RadioGroupIndex = 1;
            this.cbListDays.Size = new System.Drawing.Size(69, 19);
            this.cbListDays.TabIndex = 46;
            this.cbListDays.TabStop = false;
            this.cbListDays.CheckedChanged += new System.EventHandler(this.rbClickDaysHistory);
            // 
            // cbDeleteAfterRun
            // 
            this.cbDeleteAfterRun.Location = new System.Drawing.Point(3, 80);
            this.cbDeleteAfterRun.Name = "cbDeleteAfterRun";
            this.cbDeleteAfterRun.Properties.Caption = "Delete after run";
            this.cbDeleteAfterRun.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbDeleteAfterRun.Properties.RadioGroupIndex = 1;
            this.cbDeleteAfterRun.Size = new System.Drawing.Size(185, 19);
            this.cbDeleteAfterRun.TabIndex = 47;
            this.cbDeleteAfterRun.TabStop = false;
            // 
            // optRunsPeriod
            // 
            this.optRunsPeriod.Enabled = false;
            this.optRunsPeriod.Location = new System.Drawing.Point(187, 30);
            this.optRunsPeriod.Name = "optRunsPeriod";
            this.optRunsPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.optRunsPeriod.Properties.Items.AddRange(new object[] {
            "Since start",
            "Since beginning of day",
            "Since beginning of week",
            "Since beginning of month",
            "Since beginning of year",
            "Last invocation",
            "Last successful invocation",
            "Previous invocation",
            "Previous successful invocation"});
            this.optRunsPeriod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.optRunsPeriod.Size = new System.Drawing.Size(64, 20);
            this.optRunsPeriod.TabIndex = 49;
            // 
            // BHistoryData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.optRunsPeriod);
            this.Controls.Add(this.cbDeleteAfterRun);
            this.Controls.Add(this.cbListDays);
            this.Controls.Add(this.cbListNoHistory);
            this.Controls.Add(this.cbListRuns);
            this.Controls.Add(this.cntKeepTime);
            this.Controls.Add(this.cntKeepRuns);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Name = "BHistoryData";
            this.Size = new System.Drawing.Size(256, 109);
            ((System.ComponentModel.ISupportInitialize)(this.cntKeepRuns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cntKeepTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbListRuns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbListNoHistory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbListDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDeleteAfterRun.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optRunsPeriod.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

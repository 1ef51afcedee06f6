using BReport.Interfaces;

namespace RTCrystalReports2011
{
    public sealed partial class RecordFormula
    {
        /// <summary>The settings the panel edits are those RecordFormulaData.CreateControl gives it as ParentObject.</summary>
        protected override IReportSettingsControl iReport
        {
            get { return this.m_ParentObject; }
        }
    }
}

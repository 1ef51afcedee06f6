namespace RTCrystalReports2011
{
    public sealed partial class RecordFormulaData
    {
        /// <summary>The panel made by CreateControl, so the data can reach it later.</summary>
        internal RecordFormula RecordFormulaWindow { get; set; }
    }
}

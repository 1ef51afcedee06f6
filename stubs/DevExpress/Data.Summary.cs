// Stand-in for DevExpress.Data custom summaries, written for this project from its callers
// (RTMSSQLServer/src/frmViewer.Designer.cs); not the vendor's code.
using System;

namespace DevExpress.Data
{
    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    /// <summary>Asks a handler for the value of a custom summary (of a group, or of all rows).</summary>
    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(object item, CustomSummaryProcess process, int groupRowHandle, bool isGroupSummary, object fieldValue)
        {
            Item = item; SummaryProcess = process; GroupRowHandle = groupRowHandle; IsGroupSummary = isGroupSummary; FieldValue = fieldValue;
        }
        public object Item { get; }
        public CustomSummaryProcess SummaryProcess { get; }
        public int GroupRowHandle { get; }
        public bool IsGroupSummary { get; }
        public bool IsTotalSummary => !IsGroupSummary;
        public object FieldValue { get; }
        public object TotalValue { get; set; }
    }
    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}

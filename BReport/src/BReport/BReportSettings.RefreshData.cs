namespace BReport
{
    public partial class BReportSettingsControl
    {
        /// <summary>
        /// Shows the settings' values again (the wizard calls it each time the page is entered);
        /// a report type's settings control reads its values here.
        /// </summary>
        public virtual void RefreshData()
        {
        }
    }
}

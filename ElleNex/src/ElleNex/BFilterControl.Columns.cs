namespace ElleNex
{
    public partial class BFilterControl
    {
        /// <summary>
        /// The columns the filter offers (a column collection of the filtered source); null
        /// offers the filter columns set on the control.
        /// </summary>
        public BDataManager.ColumnsCollection AvailableColumns { get; set; }
    }
}

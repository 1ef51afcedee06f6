namespace ElleNex
{
    public partial class BHistoryData
    {
        /// <summary>
        /// The number of runs the designer starts the control with; DataSet sets the shown value.
        /// </summary>
        public int RunsToKeep { get; set; }
    }
}

namespace BDataManager
{
    public partial class ColumnData
    {
        /// <summary>
        /// The number the column is known by in the expression tables (its column there is named
        /// after it).
        /// </summary>
        public int ID { get; set; }
    }
}

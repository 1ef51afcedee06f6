namespace BDataManager
{
    /// <summary>
    /// How the header of a result column is aligned in a lookup list.
    /// </summary>
    public partial class ColumnData
    {
        public DevExpress.Utils.HorzAlignment Alignment { get; set; }
    }
}

using System;

namespace BDataManager
{
    /// <summary>
    /// Settings the editors keep on a result column: how its header is aligned in a lookup list,
    /// and for a data-value source column the user-defined value column it reads.
    /// </summary>
    public partial class ColumnData
    {
        public DevExpress.Utils.HorzAlignment Alignment { get; set; }

        public UDValueColumn xUDValueColumn { get; set; } = new UDValueColumn();
    }

    /// <summary>
    /// The user-defined value column a data-value source column refers to.
    /// </summary>
    public class UDValueColumn
    {
        public Guid UniqueValueColumnID { get; set; }
    }
}

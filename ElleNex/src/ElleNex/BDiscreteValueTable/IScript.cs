using BDataManager;

namespace ElleNex.BDiscreteValueTable
{
    /// <summary>
    /// The owner of the column properties dialog that knows the column a data-value source
    /// currently reads.
    /// </summary>
    public interface IScript
    {
        ColumnData GetCurrentColumn(ColumnTypes type);
    }
}

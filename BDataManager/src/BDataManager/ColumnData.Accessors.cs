using System;
using FilterComponents;

namespace BDataManager
{
    /// <summary>
    /// The method form in which the discrete-values tables and data sources read and write the
    /// properties of a column.
    /// </summary>
    public partial class ColumnData
    {
        public string GetName() { return this.Name; }
        public Type GetColumnType() { return this.Type; }
        public void SetColumnType(Type type) { this.Type = type; }
        public void SetColumnType(ParameterTypes type) { this.Type = type.GetMaxSystemType(); }
        public ColumnTypes GetColumnFunction() { return this.ColumnType; }
        public void SetColumnFunction(ColumnTypes columnType) { this.ColumnType = columnType; }
        public bool GetIsUniqueColumn() { return this.Unique; }
        public void SetIsUniqueColumn(bool unique) { this.Unique = unique; }
        public bool GetIsVisibleColumn() { return this.Visible; }
        public void SetIsVisibleColumn(bool visible) { this.Visible = visible; }
        public int GetInitialWidth() { return this.Width; }
        public void SetInitialWidth(int width) { this.Width = width; }
        public string GetFormat() { return this.Format; }
        public void SetFormat(string format) { this.Format = format; }
        public int GetColumnOrder() { return this.OrderIndex; }
        public void SetColumnOrder(int order) { this.OrderIndex = order; }
        public int CellWidth { get { return this.Width; } }
    }
}

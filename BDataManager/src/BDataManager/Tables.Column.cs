using System;
using System.Data;

namespace BDataManager
{
    /// <summary>
    /// The settings the discrete-values table editor shows for a column besides those written back
    /// by UpdateColumn: its name (the title), the parameter type, whether it takes empty values,
    /// its description and default value.
    /// </summary>
    public partial class BDiscreteValuesTableColumn
    {
        public ColumnData ColumnData
        {
            get { return _column; }
        }

        public string Name
        {
            get { return Title; }
            set { Title = value; }
        }

        public FilterComponents.ParameterTypes ParameterType
        {
            get { return Type; }
            set { Type = value; }
        }

        /// <summary>
        /// True once a parameter type was chosen; the system type is then taken from it.
        /// </summary>
        public bool UseParameterType
        {
            get { return GetTypeChanged(); }
        }

        public Type DataType
        {
            get { return GetSystemType(); }
        }

        public bool AllowNull { get; set; } = true;

        public string Description { get; set; }

        public object DefaultValue { get; set; }

        public Guid ID
        {
            get { return _column == null ? Guid.Empty : _column.IMID; }
        }

        /// <summary>
        /// The column a data-value source column takes its values from.
        /// </summary>
        public Guid ReferenceColumnID { get; set; }

        /// <summary>
        /// A column needs a name.
        /// </summary>
        public bool Validate()
        {
            return !string.IsNullOrEmpty(Title);
        }
    }
}

namespace BDataManager
{
    public partial class BDiscreteValuesTable
    {
        /// <summary>
        /// Registers a column made in the table editor in ResultColumns and adds it to the
        /// DataTable with its default value and whether it takes empty values; the description is
        /// the column's title. A name that exists already gives null.
        /// </summary>
        public ColumnData AddColumn(string name, Type type, object defaultValue, int width, ColumnTypes columnType, bool allowNull, string description)
        {
            ColumnData returnValue = null;
            try
            {
                if (!Columns.Contains(name))
                {
                    returnValue = new ColumnData();
                    returnValue.Name = name;
                    returnValue.SetColumnType(type);
                    returnValue.SetInitialWidth(width);
                    returnValue.SetColumnFunction(columnType);
                    returnValue.AllowNull = allowNull;
                    returnValue.Title = description;
                    ResultColumns.AddItem(returnValue);
                    DataColumn dc = new DataColumn(name, type);
                    dc.AllowDBNull = allowNull;
                    if (defaultValue != null)
                        dc.DefaultValue = defaultValue;
                    Columns.Add(dc);
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Core.Instance.LogError(ex);
            }
            return returnValue;
        }
    }

    public partial class ColumnData
    {
        /// <summary>
        /// Whether the column takes empty values.
        /// </summary>
        public bool AllowNull { get; set; } = true;
    }
}

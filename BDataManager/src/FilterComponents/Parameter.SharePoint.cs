namespace FilterComponents
{
    /// <summary>
    /// A parameter made for a column of a SharePoint list (DalviRex): whether the column takes
    /// an empty value and its SQL type.
    /// </summary>
    public partial class Parameter
    {
        public bool AllowNull { get; set; } = true;

        public System.Data.SqlDbType SqlType { get; set; } = System.Data.SqlDbType.NVarChar;

        public static Parameter NewParameter()
        {
            return new Parameter();
        }
    }
}

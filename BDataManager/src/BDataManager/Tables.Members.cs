namespace BDataManager
{
    public partial class BDiscreteValuesTable
    {
        /// <summary>
        /// Set when the value column holds dates, whose type has to be forced back when the table
        /// is read from XML.
        /// </summary>
        public bool ForcedDataTableColTypeFixer { get; set; }
    }

    public partial class ColumnsCollection
    {
        /// <summary>
        /// False when the columns come from a single result table and are not to be edited.
        /// </summary>
        public bool Modifiable { get; set; } = true;
    }

    public partial class Command
    {
        /// <summary>
        /// The connection text handed to the command before Prepare.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Prepares the command's connection with the supporting password and saved-connections
        /// data given when the command was loaded.
        /// </summary>
        public bool Prepare()
        {
            return this.Connection != null && this.Connection.PrepareConnection(_supPassword, _supConnectionData, false);
        }
    }

    /// <summary>
    /// The resource texts of the data layer, by name. No resource file ships with this part, so a
    /// text is its name followed by the values.
    /// </summary>
    public sealed class BSystemManagementSupport
    {
        public static readonly BSystemManagementSupport Instance = new BSystemManagementSupport();

        public string GetResourceStringAsFormat(string name, params object[] values)
        {
            return name + ": " + string.Join(", ", values);
        }
    }
}

namespace ElleNex
{
    /// <summary>
    /// The statements and keys of a tree bound to a table, as the designers assign them; the tree
    /// is filled by its callers (AddNode), so nothing reads them back.
    /// </summary>
    public partial class BDBTree
    {
        public string DELETESQLStatement { get; set; }

        public string INSERTSQLStatement { get; set; }

        public string UPDATESQLStatement { get; set; }

        public string OrderBy { get; set; }

        public string PrimaryKey { get; set; }

        public string ProviderName { get; set; }
    }
}

namespace FilterComponents
{
    /// <summary>
    /// What a filter item (BFilter.Item) needs of its parameter: the key it is kept under, how
    /// the value is shown, where a list of values comes from and whether several can be chosen.
    /// </summary>
    public partial class Parameter
    {
        /// <summary>
        /// The name in normalised form (ZalriLor.Functions.GetNormalKey).
        /// </summary>
        public string NORMNAME
        {
            get { return ZalriLor.Functions.GetNormalKey(Name ?? ""); }
        }

        /// <summary>
        /// Whether the value is a plain value, a master key or its detail.
        /// </summary>
        public ParameterTypes VisualType { get; set; } = ParameterTypes.Value;

        /// <summary>
        /// The source of the list of values an ID combo offers.
        /// </summary>
        public BDataManager.BDataSource DataSource { get; set; }

        public InputConditions InputConditions { get; set; }

        /// <summary>
        /// A condition on the rows of the source; with one the list is not read up front.
        /// </summary>
        public string SelectionCondition { get; set; }

        /// <summary>
        /// Several values can be chosen whenever a scenario other than the default is set.
        /// </summary>
        public bool IsMultivalued
        {
            get { return MultivalueScenario != MultivalueScenarios.Default; }
        }

        public bool IsSelectable { get; set; }

        public object SelectableValues { get; set; }
    }
}

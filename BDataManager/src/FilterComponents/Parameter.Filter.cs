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

        /// <summary>
        /// The values a filter panel gave the parameter (the lower end of a range), and the upper
        /// end of a range.
        /// </summary>
        public System.Collections.ArrayList LowerValue { get; set; }

        public object UpperValue { get; set; }

        /// <summary>
        /// Whether the parameter is compared by a range scenario (In, NotIn, Between ...) rather
        /// than by a single value.
        /// </summary>
        public bool RangeOperator { get; set; }

        /// <summary>
        /// A parameter computed by a custom expression; the filter panel shows no item for it.
        /// </summary>
        public bool CustExpression { get; set; }

        /// <summary>
        /// The password the connection of the parameter's command is opened with.
        /// </summary>
        public string DefaultPassword { get; set; }

        /// <summary>
        /// The values a filter item shows: those the panel gave last, else the default values.
        /// </summary>
        public System.Collections.ArrayList GetControlParamValues()
        {
            if (LowerValue != null && LowerValue.Count > 0)
                return new System.Collections.ArrayList(LowerValue);
            return new System.Collections.ArrayList(DefaultValues);
        }
    }
}

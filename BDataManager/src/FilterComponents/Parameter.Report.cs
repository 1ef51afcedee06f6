namespace FilterComponents
{
    public partial class Parameter
    {
        /// <summary>
        /// The parameter of the report's command this filter parameter gives its value to (the SQL
        /// query report type); empty when it gives it to none.
        /// </summary>
        public string ReportParameterName { get; set; }

        /// <summary>The type of that command parameter.</summary>
        public ParameterTypes ReportParameterType { get; set; }

        /// <summary>Whether the user may give the parameter several values.</summary>
        public bool AllowMultiValue { get; set; }
    }
}

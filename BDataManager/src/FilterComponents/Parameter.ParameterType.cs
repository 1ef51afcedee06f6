namespace FilterComponents
{
    public partial class Parameter
    {
        /// <summary>
        /// The data type of the parameter's value (a document property's editor follows it).
        /// </summary>
        public ParameterTypes ParameterType { get; set; }
    }
}

namespace BDataManager
{
    public partial class ValueFromFunction
    {
        /// <summary>
        /// The value taken when the function's placeholder gives none.
        /// </summary>
        public object DefaultValue { get; set; }
    }
}

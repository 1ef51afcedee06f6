namespace BDataManager
{
    public partial class BValueSource
    {
        /// <summary>
        /// The name of the property the value source belongs to (shown in the formula caption).
        /// </summary>
        public string PropertyName { get; set; }
    }
}

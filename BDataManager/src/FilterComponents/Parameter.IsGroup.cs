namespace FilterComponents
{
    public partial class Parameter
    {
        /// <summary>
        /// Set on the parameter of a filter item whose value is answered as a group form.
        /// </summary>
        public bool IsGroup { get; set; }
    }
}

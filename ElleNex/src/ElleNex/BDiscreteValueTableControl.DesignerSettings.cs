namespace ElleNex
{
    public partial class BDiscreteValueTableControl
    {
        /// <summary>
        /// A setting the forms' designers give the control; the forms set DataSource themselves.
        /// </summary>
        public bool AutoLoad { get; set; }
    }
}

namespace ElleNex
{
    public partial class BSpinEdit
    {
        /// <summary>
        /// The report field or parameter the value refers to (see ApplyValueFromFunction).
        /// </summary>
        public string EmbeddedReferenceName { get; set; }
    }
}

namespace ElleNex
{
    public partial class BFilterControl
    {
        /// <summary>
        /// Raised when the focused clause is switched to another column (the column's name).
        /// </summary>
        public event System.Action<object, string> PropertyChanged;
    }
}

namespace ElleNex
{
    public partial class FormulaPart
    {
        private bool _isCalculated;

        /// <summary>
        /// The ID of the value the part names (a parameter, record field, property or variable).
        /// </summary>
        public string ValueID
        {
            get { return ParentID; }
        }

        /// <summary>
        /// The part's column in an expression table: its kind followed by the value's ID, so a
        /// value used by several formulas has one column.
        /// </summary>
        public string Key
        {
            get { return SourceType.ToString() + ParentID; }
        }

        /// <summary>
        /// Whether the part's value has been put in the expression table's row.
        /// </summary>
        public bool GetIsCalculated()
        {
            return _isCalculated;
        }

        public void SetIsCalculated(bool calculated)
        {
            _isCalculated = calculated;
        }
    }
}

namespace ElleNex
{
    public partial class FormulaParts
    {
        /// <summary>
        /// Whether a part with this key is in the list.
        /// </summary>
        public bool Contains(string key)
        {
            return Exists(part => part.Key == key);
        }
    }
}

using System.Collections;

namespace ElleNex
{
    public partial class BCheckboxLookUp
    {
        /// <summary>
        /// The keys of the checked rows.
        /// </summary>
        public ArrayList CheckedValues
        {
            get { return new ArrayList(_checkedItems.Keys); }
        }
    }
}

using ElleNex;

namespace BFilter
{
    public partial class BContainer
    {
        /// <summary>
        /// Raised for each item added to the panel, before it is laid out; sender is the item and
        /// the value its parameter.
        /// </summary>
        public event ValueEventHandler ItemCreating;

        /// <summary>
        /// Whether the items take the height their editors ask for (a designer setting).
        /// </summary>
        public bool ItemAutoHeight { get; set; }
    }
}

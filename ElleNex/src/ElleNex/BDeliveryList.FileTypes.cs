namespace ElleNex
{
    public partial class BDeliveryList
    {
        /// <summary>
        /// The kinds of delivery the list offers (None: every kind).
        /// </summary>
        public DeliveryFileTypes FileTypes { get; set; }
    }
}

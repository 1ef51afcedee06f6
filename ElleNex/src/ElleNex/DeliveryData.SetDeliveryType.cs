namespace ElleNex
{
    public partial class DeliveryData
    {
        /// <summary>
        /// Sets the delivery type from its number (a grid cell's value).
        /// </summary>
        public void SetDeliveryType(int deliveryType)
        {
            DeliveryFileType = (DeliveryFileTypes)deliveryType;
        }
    }
}

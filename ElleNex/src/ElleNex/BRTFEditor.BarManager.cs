namespace ElleNex
{
    public partial class BRTFEditor
    {
        /// <summary>
        /// Lets the user customize the bars (customization menu and form) or not.
        /// </summary>
        public void BarManagerIsEnable(bool enable)
        {
            barManager.AllowCustomization = enable;
            barManager.AllowQuickCustomization = enable;
        }
    }
}

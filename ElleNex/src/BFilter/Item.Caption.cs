namespace BFilter
{
    public partial class Item
    {
        /// <summary>
        /// The text of the item's title.
        /// </summary>
        public string Caption
        {
            get { return this.TitleControl.Text; }
            set { this.TitleControl.Text = value; }
        }
    }
}

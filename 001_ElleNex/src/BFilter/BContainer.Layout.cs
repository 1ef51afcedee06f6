namespace BFilter
{
    public partial class BContainer
    {
        /// <summary>
        /// Gives the item the caption width of the panel and places it at the layout cursor with
        /// the given width and height.
        /// </summary>
        protected void InitControl(Item cntrItem, int width, int height)
        {
            cntrItem.TitleWidth = _intCaptionWidth;
            cntrItem.Width = width;
            AddControl(cntrItem, width, height);
        }
    }
}

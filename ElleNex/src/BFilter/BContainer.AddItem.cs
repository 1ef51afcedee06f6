namespace BFilter
{
    public partial class BContainer
    {
        /// <summary>
        /// Adds a new item for the parameter, with the editor its parameter asks for, at the end
        /// of the panel.
        /// </summary>
        public Item AddItem(FilterComponents.Parameter parameter, bool isSelectable, bool isReadOnly, int height)
        {
            Item item = new Item(this, parameter, GetItemControlType(parameter), isSelectable, isReadOnly, null, _useFormulaButton);
            AddParameterControl(item, height);
            return item;
        }
    }
}

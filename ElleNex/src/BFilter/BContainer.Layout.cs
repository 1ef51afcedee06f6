using ZalriLor;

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

namespace BFilter
{
    public partial class BContainer
    {
        /// <summary>
        /// While set, the panel keeps the value source last edited on each item.
        /// </summary>
        public bool IsInEditMode { get; set; }

        /// <summary>
        /// The space between items placed side by side (a designer setting).
        /// </summary>
        public int HorizontalSpace { get; set; }

        /// <summary>
        /// The item of the parameter (by its parameter name); when there is none yet it is made
        /// with the editor its parameter asks for and added to the panel.
        /// </summary>
        public Item EnsureItem(FilterComponents.Parameter parameter, bool isSelectable, bool isReadOnly, int height)
        {
            Item item = this[parameter.ParameterName];
            if (item == null)
            {
                item = new Item(this, parameter, GetItemControlType(parameter), isSelectable, isReadOnly, null, _useFormulaButton);
                AddParameterControl(item, height);
            }
            return item;
        }

        /// <summary>
        /// A list source gives an ID combo; otherwise the value type decides: a date editor, a
        /// check box, a spin editor for numbers, a text box for the rest.
        /// </summary>
        private static ItemControlType GetItemControlType(FilterComponents.Parameter parameter)
        {
            if (parameter.DataSourceType != FilterComponents.Parameter.DataSourceTypes.None)
                return ItemControlType.IDComboBox;
            System.Type type = parameter.DataType;
            if (type == typeof(System.DateTime))
                return ItemControlType.Date;
            if (type == typeof(bool))
                return ItemControlType.CheckBox;
            if (type != null && type.IsNumeric())
                return ItemControlType.Spin;
            return ItemControlType.Text;
        }
    }
}

namespace BFilter
{
    /// <summary>
    /// Settings of the panel the dialogs assign, and the sizing of a panel whose size is not
    /// fixed: as wide as its owner allows, as high as its items.
    /// </summary>
    public partial class BContainer
    {
        public bool AllowAdd { get; set; }

        public bool InlineEdit { get; set; }

        public bool EnableFormula { get; set; }

        public object DataSource { get; set; }

        public bool FixedFilterSize { get; set; }

        /// <summary>
        /// Unless the size is fixed, the panel takes the width its owner leaves right of it.
        /// </summary>
        public void SetFilterSize(System.Windows.Forms.Control owner)
        {
            if (!FixedFilterSize && owner != null)
                this.Width = owner.ClientSize.Width - this.Left - _intRightMargin;
        }

        /// <summary>
        /// Ends a rebuild: unless the size is fixed the panel is made as high as its rows.
        /// </summary>
        public void CompleteFilter()
        {
            if (!FixedFilterSize)
                this.Height = _intCurrentTop + _intCurrentMaxHeight + _intBottomMargin;
            this.Refresh();
        }
    }
}

using System.Collections;

namespace BFilter
{
    public partial class Item
    {
        /// <summary>
        /// The name the item's parameter is looked up by in a parameter list (the key when the item
        /// has no parameter).
        /// </summary>
        public string SearchItem
        {
            get { return this.Parameter != null ? this.Parameter.Name : this.Key; }
        }

        /// <summary>
        /// The upper end of a range value (none for a single value).
        /// </summary>
        public object UpperValue { get; set; }

        /// <summary>
        /// Makes a parameter for an item that has none, named by its key, with the item's value
        /// type and visual type.
        /// </summary>
        public FilterComponents.Parameter CustomizeParameter()
        {
            FilterComponents.Parameter parameter = new FilterComponents.Parameter(this.Key, null);
            parameter.DataType = this.ValueType;
            parameter.VisualType = this.Type;
            this.Parameter = parameter;
            return parameter;
        }

        /// <summary>
        /// The value as a list: the list itself, one element for a single value, empty for none.
        /// </summary>
        public ArrayList GetValues()
        {
            object value = this.Value;
            if (value is ArrayList)
                return (ArrayList)value;
            ArrayList values = new ArrayList();
            if (value != null)
                values.Add(value);
            return values;
        }
    }
}

namespace BFilter
{
    public partial class Item
    {
        /// <summary>
        /// Shows or hides the controls of the item that have the given role.
        /// </summary>
        public void SetInternalControlStateVisible(ControlInternalType type, bool visible)
        {
            foreach (object obj in this.GetControls(type))
            {
                ((System.Windows.Forms.Control)obj).Visible = visible;
            }
        }
    }
}

using System.Collections;
using System.Text;

namespace BFilter
{
    public partial class Item
    {
        /// <summary>
        /// The value of the item as text; the values of a list are joined by commas.
        /// </summary>
        public string GetCache()
        {
            object value = this.Value;
            if (value is IEnumerable && !(value is string))
            {
                StringBuilder sb = new StringBuilder();
                foreach (object item in (IEnumerable)value)
                {
                    if (sb.Length > 0)
                        sb.Append(',');
                    sb.Append(Strings.ValidText(item));
                }
                return sb.ToString();
            }
            return Strings.ValidText(value);
        }
    }
}

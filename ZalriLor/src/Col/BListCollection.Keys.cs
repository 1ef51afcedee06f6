namespace Col
{
    public partial class BListCollection
    {
        /// <summary>
        /// The key of the item stored under the text, else of the first item whose Value equals
        /// it; null when none.
        /// </summary>
        public string GetKey(string text)
        {
            return Contains(text) ? text : GetKeyByValue(text);
        }

        /// <summary>
        /// The item stored under the key; null when none.
        /// </summary>
        public BListItem GetListItem(string key)
        {
            return key != null && Contains(key) ? this[key] : null;
        }
    }

    public partial class BListItem
    {
        /// <summary>
        /// The name the item is referred to by in a value list.
        /// </summary>
        public string TagReference { get; set; }

        /// <summary>
        /// The kind of value the item stands for.
        /// </summary>
        public object Type { get; set; }

        /// <summary>
        /// The value list entry the item was read from (for a document property: its type).
        /// </summary>
        public object ValueList { get; set; }
    }
}

namespace Col
{
    public partial class BListItem
    {
        /// <summary>
        /// An item for a code (its text) and its description (its value).
        /// </summary>
        public BListItem(int code, string description, object tag)
            : this(System.Convert.ToString(code), description, tag)
        {
            Code = code;
            Description = description;
        }

        /// <summary>
        /// The ID the item stands for.
        /// </summary>
        public int Code { get; set; }

        public string Description { get; set; }
    }
}

using System;

namespace ZalriLor
{
    /// <summary>
    /// A required data item (an ID, a text) was not given.
    /// </summary>
    public class BEmptyDataItemException : ArgumentException
    {
        public BEmptyDataItemException(string itemName)
            : base(itemName + " is empty.", itemName)
        {
            ItemName = itemName;
        }

        public string ItemName { get; private set; }
    }
}

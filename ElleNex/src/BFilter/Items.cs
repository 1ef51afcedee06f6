using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace BFilter
{
    /// <summary>
    /// Class definition 
    /// </summary>
    public partial class Items : KeyedCollection<string, Item>
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        public Items()
        {
        }

        /// <summary>
        /// Called by the base class to retrieve the key of element in this collection object. The Key is what is used to 
        /// check for existance in the collection. 
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override string GetKeyForItem(Item item)
        {
            return item.Key;
        }

        /// <summary>
        /// Removes the last item from the list 
        /// </summary>
        public void RemoveLast()
        {
            try
            {
                // On an empty list this does nothing instead of throwing.
                if (Count > 0)
                    RemoveItem(Count - 1);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the item whose value matches the given title, case and space inclusive. 
        /// If no match is found this method returns null. 
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public Item FindByTitle(string title)
        {
            // The title is compared against Value.ToString() with exact case and spacing. Items
            // with a null Value are skipped, and the first match wins.
            Item ret = null;
            try
            {
                foreach (Item item in this)
                {
                    if (item.Value != null)
                    {
                        if (item.Value.ToString() == title)
                        {
                            ret = item;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Local, "", false, false);
            }
            return ret;
        }
    }
        
}

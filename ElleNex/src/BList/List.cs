/*
 * Keeps ListItem objects keyed by Name, each with a 1-based Index, and reads and writes them as
 * XML. Append numbers a new item past the count, removal renumbers items by position, and MoveItem
 * swaps Index values with a neighbour while leaving collection order alone.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;

using ZalriLor;
using ZalriLor.Interfaces;

namespace BList
{
    public class List : KeyedCollection<string, ListItem>, IXMLSupport
    {
        private ItemType m_type;

        public List(ItemType type)
        {
            Type = type;
        }

        [UsedImplicitly]
        private List()
        {
        }

	    public ItemType Type
	    {
	        get { return m_type; }
	        set { m_type = value; }
	    }

	    /// <summary>
	    /// Renumbers in collection order, so after removing the second of three items the two left
	    /// get Index 1 and 2 with no gap.
	    /// </summary>
	    protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Globals.RequestGC(this);

            int i = 1;

            foreach (ListItem item in this)
            {
                item.Index = i;
                i += 1;
            }
        }

        protected override string GetKeyForItem(ListItem item)
        {
            return item.Name;
        }

        /// <summary>
        /// Returns the 0-based position, not the item's Index, or -1 when no item has that Name.
        /// </summary>
        public int GetIndex(string key)
        {
            int index = -1;

            for (int i = 0; i < Count; i += 1)
            {
                if (this[i].Name == key)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Swaps Index values with the neighbouring item; the first item moving up or the last
        /// moving down is left unchanged.
        /// </summary>
        public void MoveItem(string key, bool up)
        {
            int index = this.GetIndex(key);
            int curpos = this[index].Index;
            int newpos = 0;

            if (up)
            {
                if (index > 0)
                {
                    newpos = this[index - 1].Index;
                    // The moving item is parked at -1 first so the two items never hold the same
                    // Index at once.
                    this[index].Index = -1;
                    this[index - 1].Index = curpos;
                    this[index].Index = newpos;
                }
            }
            else
            {
                if (index < this.Count - 1)
                {
                    newpos = this[index + 1].Index;
                    this[index].Index = -1;
                    this[index + 1].Index = curpos;
                    this[index].Index = newpos;
                }
            }

            Globals.RequestGC(this);
        }

        public void Append(ListItem item)
        {
            // With three items the new one gets Index 4; Add rejects a Name already present.
            item.Index = Count + 1;
            this.Add(item);
        }

        public void Replace(int index, ListItem item)
        {
            // base.RemoveItem skips the renumbering override, so the new item keeps the old one's
            // number and position.
            item.ItemType = this[index].ItemType;
            item.Index = this[index].Index;
            base.RemoveItem(index);
            this.Insert(index, item);
            Globals.RequestGC(this);
        }

        public void Sort()
        {
            try
            {
                // Items is the wrapped List<ListItem>, sorted in place by ListItem's default
                // comparison; any exception is swallowed.
                List<ListItem> s = this.Items as List<ListItem>;
                s.Sort();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gives null if creating the element fails, or the element with the items written so far
        /// if a later item fails; items get no password and options 0.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement dataNode = null;

            try
            {
                dataNode = xmlDoc.CreateElement(name);

                foreach (ListItem item in this)
                {
                    dataNode.AppendChild(item.XMLNodeGet(xmlDoc, item.Name, null, 0));
                }
            }
            catch (Exception)
            {
            }

            return dataNode;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool success = false;

            try
            {
                // Each child becomes an item typed by this list's Type; one that fails to parse or
                // to add, such as a duplicate Name, is skipped and the result stays true.
                foreach (XmlNode itemNode1 in node.ChildNodes)
                {
                    try
                    {
                        ListItem item = new ListItem();
                        item.DataSource = this.Type;
                        bool result = item.XMLNodeSet(itemNode1, password, options);
                        if (result)
                        {
                            this.Add(item);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                success = true;
            }
            catch (Exception)
            {
            }

            return success;
        }
    }
}

namespace BDocumentsUI
{
    using ZalriLor.Interfaces;
    using System;
    using System.Collections.ObjectModel;
    using System.Xml;

    /// <summary>
    /// Collection of Tag items keyed by "ParentID|Name", so adding a second tag with the same
    /// parent and name throws. XMLNodeGet writes one child element per tag, named after the tag.
    /// XMLNodeSet adds a tag for each child node. Name lookups that ignore the key scan the items
    /// in order.
    /// </summary>
    public class Tags : KeyedCollection<string, Tag>, IXMLSupport
    {
        protected override string GetKeyForItem(Tag item)
        {
            return Tag.GetKey(item.ParentID, item.Name);
        }

        /// <summary>
        /// The new key need not equal Tag.GetKey for the item, so a later lookup built from
        /// ParentID and Name can miss it. An index out of range throws.
        /// </summary>
        public void UpdateKey(int index, string key)
        {
            base.ChangeItemKey(base[index], key);
        }

        /// <summary>
        /// Only top-level tags (ParentID 0) match, using an exact, case-sensitive comparison. The
        /// first match wins, and null is returned otherwise.
        /// </summary>
        public Tag GetTagByName(string name)
        {
            Tag result = null;
            foreach (Tag tag in this)
            {
                if (tag.ParentID == 0 && string.Equals(tag.Name, name))
                {
                    result = tag;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null if the element cannot be created. If a child fails, the element holding the
        /// children appended so far is returned.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = null;
            try
            {
                element = xmlDoc.CreateElement(name);
                foreach (Tag current in this)
                {
                    element.AppendChild(current.XMLNodeGet(xmlDoc, current.Name, null, 0));
                }
            }
            catch (Exception)
            {
            }
            return element;
        }

        /// <summary>
        /// Each child is loaded and added in its own try, so a duplicate key or a bad child is
        /// skipped and the rest still load. Existing items are kept, not cleared.
        /// </summary>
        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool flag = false;
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    try
                    {
                        Tag tag = new Tag(childNode, password, options);
                        this.Add(tag);
                    }
                    catch (Exception)
                    {
                    }
                }
                flag = true;
            }
            catch (Exception)
            {
            }
            return flag;
        }
    }
}

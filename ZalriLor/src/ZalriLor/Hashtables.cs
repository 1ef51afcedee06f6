/*
 * A Hashtable of string key/value pairs that can be written to and read back from XML, plus the
 * marker characters ValueParser uses to find variable tokens. XMLNodeGet writes each entry as a
 * child element carrying key and value attributes; XMLNodeSet clears the table and rebuilds it
 * from such children, so a node made by one can be loaded by the other.
 */
using System;
using ZalriLor.Interfaces;
using System.Collections;
using System.Xml;

namespace ZalriLor
{
    public class XMLHashtable : Hashtable, IXMLSupport
    {
        public XMLHashtable()
        {
        }

        /// <summary>
        /// Adds or replaces; the result is false in both cases, so it does not tell the caller
        /// which happened. A null key makes Contains throw, and the exception is rethrown.
        /// </summary>
        public bool SetItemValue(string key, string value)
        {
            bool returnValue = false;

            try
            {
                //if key is already in the hash then replace it, else add it
                if (this.Contains(key))
                {
                    this[key] = value;
                }
                else
                {
                    this.Add(key, value);
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// A missing key gives the empty string; a key holding null makes ToString throw, which is
        /// rethrown.
        /// </summary>
        public string GetItemValue(string key)
        {
            string returnValue = "";

            try
            {
                if (this.Contains(key))
                {
                    returnValue = this[key].ToString();
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// The container and each entry element share the given name, e.g. name "Settings" gives a
        /// Settings element holding one Settings child per entry. The element is created but not
        /// attached to xmlDoc, so the caller must append it; entry order follows the hashtable's
        /// enumeration, not insertion order.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement XMLNode = null;

            try
            {
                XMLNode = xmlDoc.CreateElement(name);

                foreach (DictionaryEntry de in this)
                {
                    XmlElement keynode = xmlDoc.CreateElement(name);

                    if (xmlDoc.ForceXMLAttribute(ref keynode, "key", de.Key))
                    {
                    }

                    if (xmlDoc.ForceXMLAttribute(ref keynode, "value", de.Value.ToString()))
                    {
                    }

                    XmlNode node = XMLNode.AppendChild(keynode);
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return XMLNode;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool returnValue = false;

            try
            {
                // Existing entries are dropped before reading, so the table ends up holding only
                // what the node supplies; a child lacking a key or value attribute reads it as the
                // empty string.
                Clear();

                foreach (XmlNode item in node.ChildNodes)
                {
                    // A child that cannot be added, such as a non-element node or a repeated key,
                    // is skipped. Reading then goes on with the next child, so entries loaded
                    // before and after it are kept.
                    try
                    {
                        string key = ((XmlElement)item).GetAttribute("key", "");
                        string value = ((XmlElement)item).GetAttribute("value", "");
                        this.Add(key, value);
                    }
                    catch (Exception ex)
                    {
                        //inner try catch because we want this to continue uninterrupted
                        continue;
                    }
                }

                returnValue = true;
            }
            catch (Exception ex)
            {
                throw;
            }

            return returnValue;
        }
    }

    public partial class Constants
    {
        /// <summary>
        /// Delimit the variable tokens that ValueParser finds and replaces.
        /// </summary>
        public const char Start = '«';
        public const char End = '»';

        public Constants()
        {
        }

        public const string ParameterStartMarker = "[";
        public const string ParameterEndMarker = "]";
    }
}

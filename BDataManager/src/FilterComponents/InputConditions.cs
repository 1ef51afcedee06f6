using System;
using System.Linq;
using ZalriLor;
using ZalriLor.Interfaces;
using System.Xml;

namespace FilterComponents
{
    /// <summary>
    /// Class controls and maintains conditions for variable inputs
    /// </summary>
    public class InputConditions : IXMLSupport
    {
        private int _id = 0;
        private string _mask;
        private int _type = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        public InputConditions()
        {

        }

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="id">Int</param>
        /// <param name="mask">String</param>
        /// <param name="type">Int</param>
        public InputConditions(int id, string mask, int type)
        {
            // The ID goes straight to the field while mask and type go through their properties.
            _id = id;
            this.Mask = mask;
            this.Type = type;
        }

        #region Properties
        /// <summary>
        /// ID Property
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Mask Property
        /// </summary>
        public string Mask
        {
            get { return _mask; }
            set { _mask = value; }
        }

        /// <summary>
        /// Type Property
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Resets the conditions to their defaults
        /// </summary>
        /// <returns>Bool</returns>
        public bool Reset()
        {
            bool flag = false;
            try
            {
                _id = 0;
                this.Mask = "";
                this.Type = 0;
            }
            catch (Exception ex)
            {
                Global.ShowException(ex, ErrorTypes.Error);
            }

            // Always returns false, even when the reset succeeds.
            return flag;
        }
        #endregion

        #region IXMLSupport Members
        /// <summary>
        /// Creates and serializes a variable input to an XML element
        /// </summary>
        /// <param name="name">String</param>
        /// <param name="xmlDoc">XMLDocument</param>
        /// <param name="password">String</param>
        /// <param name="options">Bitwise options</param>
        /// <returns>XMLElement</returns>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, String name, String password, int options)
        {
            XmlElement xmlInputCondition = null;
            try
            {
                //serialize base values
                bool blnAppend = Global.AppendTextNode(xmlDoc, ref xmlInputCondition, "ID", this.ID);
                // The element starts as null and is passed by reference so AppendTextNode can
                // create it; the name argument is not used.
                blnAppend = Global.AppendTextNode(xmlDoc, ref xmlInputCondition, "Type", this.Type);
                blnAppend = Global.AppendTextNode(xmlDoc, ref xmlInputCondition, "Mask", this.Mask);
            }
            catch (Exception)
            {

            }

            return xmlInputCondition;
        }

        /// <summary>
        /// Deserializes from an XML node a variable input definition
        /// </summary>
        /// <param name="node">XMLNode</param>
        /// <param name="password">String</param>
        /// <param name="options">Bitwise options</param>
        /// <returns>Bool</returns>
        public bool XMLNodeSet(XmlNode node, String password, int options)
        {
            bool flag = false;
            try
            {
                // Deserialize
                this.ID = Global.GetTextNodeValue(node, "ID", 0);
                this.Type = Global.GetTextNodeValue(node, "Type", 0);
                this.Mask = Global.GetTextNodeValue(node, "Mask", "");
                flag = true;
            }
            catch (Exception)
            {
    
            }

            return flag;
        }
        #endregion
    }
}

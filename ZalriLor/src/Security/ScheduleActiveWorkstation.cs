/*
 * Stores a workstation name and an integer ID as attributes of one XML element and restores them
 * through XMLHelper in the same shape. The string constructor parses a document and passes its
 * first child to XMLNodeSet, and XMLNodeGet is the writing half.
 */
using System;
using System.Xml;
using ZalriLor;
using ZalriLor.Interfaces;

namespace Security
{
    public class ScheduleActiveWorkstation : IXMLSupport, ICloneable
    {
        private string _workstation;
        private int _id = 0;

        public ScheduleActiveWorkstation(string workstation, int id)
        {
            Workstation = workstation;
            ID = id;
        }

        public ScheduleActiveWorkstation(string xml, string password, int options)
        {
            try
            {
                // A null or empty string skips parsing, leaving Workstation null and ID 0.
                if (!String.IsNullOrEmpty(xml))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(xml);
                    XmlNode node = doc.ChildNodes[0];
                    this.XMLNodeSet(node, password, options);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        public string Workstation
        {
            get { return _workstation; }
            set { _workstation = value; }
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        #region XMLProvider Members

        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement ret = null;
            try
            {
                ret = xmlDoc.CreateElement(name);
                XMLHelper.AppendNonEmptyAttribute(xmlDoc, ref ret, "Workstation", Workstation);
                // AppendNonEmptyAttribute drops empty text and, for values it classes as integers,
                // zero. A null workstation or an ID of 0 therefore writes no attribute.
                XMLHelper.AppendNonEmptyAttribute(xmlDoc, ref ret, "ID", ID);
            }
            catch (Exception )
            {
            }

            return ret;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool ret = false;
            try
            {
                Workstation = XMLHelper.GetAttributeValue(node, "Workstation", "");
                // A missing or non-numeric ID reads back as 0, and a missing workstation reads
                // back as an empty string, so a null Workstation returns as "" after a round trip.
                // Bad values never make this method return false, because the helpers catch their
                // own errors.
                ID = XMLHelper.GetAttributeValue(node, "ID", 0);
                ret = true;
            }
            catch (Exception )
            {

            }
            return ret;
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            ScheduleActiveWorkstation tmp = new ScheduleActiveWorkstation(this.Workstation, this.ID);
            return tmp;
        }

        public ScheduleActiveWorkstation CloneData()
        {
            return (ScheduleActiveWorkstation)this.Clone();
        }

        #endregion
    }
}

/*
 * Holds journal search criteria (record, user, status, job data type, a start-date range and a
 * details flag) and loads them from a Filter XML element. The string constructor parses the XML
 * and hands the Filter root to XMLNodeSet, which reads each child element with a default when it
 * is absent. The properties are plain wrappers over the backing fields.
 */
using System;
using System.Xml;

using BSource;
using ZalriLor;
using ZalriLor.Interfaces;

namespace ZenveTro
{
    /// <summary>
    /// Journal filter
    /// </summary>
    public sealed partial class JournalFilter : IXMLSupport
    {
        // local variables
        //.
        private Int32 _ID = 0;
        /// <summary>
        /// Numeric ids stay 0 when not set or absent from the XML.
        /// </summary>
        private Int32 _UserID = 0;
        private Int32 _Status = 0;
        /// <summary>
        /// Both range dates default to DateTime.MinValue.
        /// </summary>
        private DateTime _StartedDateFrom = DateTime.MinValue;
        private DateTime _StartedDateTo = DateTime.MinValue;
        private Int32 _DataType = 0;
        private bool _ShowDetails = false;

        public JournalFilter()
        {
            
        }

        /// <summary>
        /// A null or empty string keeps all defaults; any parse or load error is swallowed, so a
        /// malformed string yields defaults or only the values read before the failure.
        /// </summary>
        public JournalFilter(string xml)
        {
			try
            {
                #region Structure
                // <Filter>
                //      <ID>10008</ID>                
                //      <UserID>10003</UserID>
                //      <Status>10002</Status>
                //      <StartedDateFrom>'2007/07/12'</StartedDateFrom>
                //      <StartedDateTo>'2007/10/12'</StartedDateTo>
                //      <DataType>10010</DataType>
                //      <ShowDetails>True</ShowDetails>
                // </Filter>
                #endregion
                // check xml string
                //
                if (!String.IsNullOrEmpty(xml))
                {
                    // read node
                    //
                    XmlDocument doc = new XmlDocument();
                    // A null resolver stops external entities and DTDs from being fetched while
                    // loading.
                    doc.XmlResolver = null;
                    doc.LoadXml(xml);
                    // Finds the root element only when it is named Filter; otherwise node is null.
                    XmlNode node = doc.SelectSingleNode("Filter");
                    // call node upload procedure
                    //
                    XMLNodeSet(node, null, 0);
                }
            }
			catch(Exception ex)
            {}
        }

        /// <summary>
        /// record identifier
        /// </summary>
        public Int32 ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// user identifier or NULL
        /// </summary>
        public Int32 UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        /// <summary>
        /// status identifier or NULL
        /// </summary>
        public Int32 Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        /// <summary>
        /// start date
        /// </summary>
        public DateTime StartedDateFrom
        {
            get { return _StartedDateFrom; }
            set { _StartedDateFrom = value; }
        }
        /// <summary>
        /// finish date
        /// </summary>
        public DateTime StartedDateTo
        {
            get { return _StartedDateTo; }
            set { _StartedDateTo = value; }
        }
        /// <summary>
        /// job data type or NULL
        /// </summary>
        public Int32 DataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }
        /// <summary>
        /// show details
        /// </summary>
        public bool ShowDetails
        {
            get { return _ShowDetails; }
            set { _ShowDetails = value; }
        }

        #region IXMLSupport Members
        /// <summary>
        /// password and options are not used here; values are read in a fixed order and any
        /// exception is rethrown, so a failure part-way leaves earlier properties already assigned.
        /// </summary>
        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool result = false;
            try
            {
                #region Structure
                // <Filter>
                //      <ID>10008</ID>                
                //      <UserID>10003</UserID>
                //      <Status>10002</Status>
                //      <StartedDateFrom>'2007/07/12'</StartedDateFrom>
                //      <StartedDateTo>'2007/10/12'</StartedDateTo>
                //      <DataType>10010</DataType>
                //      <ShowDetails>True</ShowDetails>
                // </Filter>
                #endregion
                // check node
                //.
                this.ID = XmlDocumentEx.XmlNode(node, "ID", 0);
                this.UserID = XmlDocumentEx.XmlNode(node, "UserID", 0);
                this.Status = XmlDocumentEx.XmlNode(node, "Status", 0);
                // Dates are parsed with the quoted year/month/day format shown in the structure
                // comment, quotes included; a missing element passes an empty string to the
                // converter.
                this.StartedDateFrom = Conversions.ToDateTime(XmlDocumentEx.XmlNode(node, "StartedDateFrom", ""), "'yyyy/MM/dd'");
                this.StartedDateTo = Conversions.ToDateTime(XmlDocumentEx.XmlNode(node, "StartedDateTo", ""), "'yyyy/MM/dd'");
                this.DataType = XmlDocumentEx.XmlNode(node, "DataType", 0);
                // A missing ShowDetails element passes the default 0 to Conversions.ToBoolean.
                this.ShowDetails = Conversions.ToBoolean(XmlDocumentEx.XmlNode(node, "ShowDetails", 0));

                result = true;
            }
            catch (Exception ex)
            {
                throw;
            }

            return result;
        }
        #endregion
    }
}

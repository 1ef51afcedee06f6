/*
 * Holds one subreport's name, the DataMember it binds to and the name of its parent report.
 * XMLNodeSet fills these from XML attributes, and CloneObject copies them into a new instance.
 */
using System;
using System.Xml;
using ZalriLor;
using ZalriLor.Interfaces;

namespace BReport
{
	/// <summary>
	/// Subreport bound to a DataMember of its parent report.
	/// </summary>
	public partial class Subreport : IXMLSupport, ICloneable
    {
		string _name;
        string _datamember;
        string _parentReport;

        public Subreport()
        {
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string DataMember
        {
            get { return _datamember; }
            set { _datamember = value; }
        }

        public string ParentReport
        {
            get { return _parentReport; }
            set { _parentReport = value; }
        }

        #region IXMLSupport Members

        /// <summary>
        /// Each missing attribute becomes an empty string, so all three properties are non-null
        /// after a successful read. Any exception is reported as Fatal.
        /// </summary>
        public virtual bool XMLNodeSet(XmlNode nNode, string password, Int32 options)
		{
			bool bRet = false;
			try
			{
				this.Name = XMLHelper.GetAttributeValue(nNode, cAttrName, "");
                this.DataMember = XMLHelper.GetAttributeValue(nNode, cAttrDataMember, "");

                this.ParentReport = XMLHelper.GetAttributeValue(nNode, cAttrParentReport, "");
			}
			catch (Exception ex)
			{
                ZalriLor.Errors.Handle(ex, ErrorTypes.Fatal, "", false, false);
			}

			return bRet;
		}

		#endregion

        #region ICloneable Members

        /// <summary>
        /// Copies the three string properties into a new Subreport. Clone wraps this for ICloneable
        /// and returns the result as object.
        /// </summary>
        public Subreport CloneObject()
        {
            Subreport subRep = new Subreport();
            subRep.Name = this.Name;
            subRep.ParentReport = this.ParentReport;
            subRep.DataMember = this.DataMember;
           
            return subRep;
        }

        public object Clone()
        {
            return this.CloneObject();
        }

        #endregion
    }
}

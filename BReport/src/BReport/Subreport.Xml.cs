using System.Xml;

namespace BReport
{
	public partial class Subreport
	{
		private const string cAttrName = "Name";
		private const string cAttrDataMember = "DataMember";
		private const string cAttrParentReport = "ParentReport";

		/// <summary>
		/// The subreport in the form XMLNodeSet reads: name, data member and parent report.
		/// </summary>
		public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
		{
			XmlElement element = xmlDoc.CreateElement(name);
			element.SetAttribute(cAttrName, this.Name ?? "");
			element.SetAttribute(cAttrDataMember, this.DataMember ?? "");
			element.SetAttribute(cAttrParentReport, this.ParentReport ?? "");
			return element;
		}
	}
}
